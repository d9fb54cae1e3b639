/*
 * Two serializable holders group Unity UI Image references so the Inspector can assign them: three
 * images per wheel, plus a GameObject with its image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System;

[System.Serializable]
public class Wheel
{
    public Image starsprite;
    public Image signsprite;
    public Image numsprite;
}
[System.Serializable]
public class WheelDeng
{
    public GameObject BigWheelDengObj;
    public Image dengSprite;
}
