using UnityEngine;

/// <summary>
/// 子弹的大类
/// </summary>
public enum ShotClass
{
    /// <summary>
    /// Zero means no shot class.
    /// </summary>
    空 = 0,
    导弹 = 1,
    飞镖 = 2,
    激光 = 3,
}
