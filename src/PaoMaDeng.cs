using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One marquee lamp. While the board runs, the lamps of one group are lit in the first half of the
/// panel's paomadengcount cycle and those of the other group in the second half.
/// </summary>
public class PaoMaDeng : MonoBehaviour
{
    public Image lamp;
    public bool secondGroup;
    public Color onColor = new Color(1f, 0.9f, 0.2f, 1f);
    public Color offColor = new Color(0.4f, 0.4f, 0.4f, 1f);

    void Update()
    {
        UIGuessMainPanel panel = UIGuessMainPanel.instance;
        if (PaoMaDengsBegin.SharedPaoMaDengsBegin().doingPaoMaDengsBegin || panel.gamePause)
            return;
        if (panel.guessState != GuessState.ChooseStart && panel.guessState != GuessState.Choosing)
            return;
        bool firstHalf = panel.paomadengcount <= panel.PaoMaDengSpeed / 2;
        lamp.color = firstHalf != secondGroup ? onColor : offColor;
    }

    public void LightUp()
    {
        lamp.color = onColor;
    }

    public void ResetColor()
    {
        lamp.color = offColor;
    }
}
