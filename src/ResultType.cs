/*
 * Explicit values keep each result kind's integer stable if members are reordered.
 */
using UnityEngine;

/// <summary>
/// 游戏结算类型,0=默认，1=分数，2=金币，3=距离
/// </summary>
public enum ResultType
{
    None = 0,
    Score = 1,
    Coin = 2,
    Distance = 3,


}
