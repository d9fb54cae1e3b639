using UnityEngine;
using UnityEngine.UI;
using Common.ResMgr;
using UI;
using ECV1;

public enum GuessResult
{
    Win,
    Lose,
    BigWin,
}
