/*
 * Three guess outcomes with implicit values: Win is 0, Lose 1, BigWin 2.
 */
using UnityEngine;
using UnityEngine.UI;

public enum GuessResult
{
    Win,
    Lose,
    BigWin,
}
