/*
 * Shows a fish's weight and length on two labels; init must run first, since it stores the fish
 * that Refresh reads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UIFishRewardButtonItem:MonoBehaviour {
    private FishData m_fish = null;
    public Text m_labelWeight;
    public Text m_labelHeight;

    public void init(FishData data) {
        m_fish = data;
        Refresh();
    }
    void Refresh() {
        // N2 gives two decimals, so 1.5 shows as 1.50.
        m_labelWeight.text = String.Format("重量:{0:N2}kg", m_fish.weight);
        m_labelHeight.text = String.Format("长度:{0:N2}cm", m_fish.length);
    }
}
