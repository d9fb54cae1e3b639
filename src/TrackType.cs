/// <summary>
/// 道路类型
/// </summary>
public enum TrackType
{
    /// <summary>
    /// Values are lane offsets, so Left is -1 and Right is 1 around the middle at 0.
    /// </summary>
    Left = -1,
    Middle = 0,
    Right = 1,
}
