using UnityEngine;

/// <summary>
/// 移动指定路线距离的移动类型
/// </summary>
public enum MoveSpaceType
{
    /// <summary>
    /// World-relative movement is 0 and is used when the field is left unset.
    /// </summary>
    相对世界位置移动,
    相对局部位置移动
}
