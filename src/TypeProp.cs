/// <summary>
/// Numbering starts at 3 with no member for 0, so a default TypeProp holds an unnamed value.
/// </summary>
public enum TypeProp {
    /// <summary>
    /// 双倍
    /// </summary>
    Double=3,
    /// <summary>
    /// 盾牌
    /// </summary>
    Shield=4,
    /// <summary>
    /// 清除
    /// </summary>
    Clear=5,
    /// <summary>
    /// 双倍金币
    /// </summary>
    DoubleCoin=6,
    /// <summary>
    /// 磁铁
    /// </summary>
    Magnet=7
}
