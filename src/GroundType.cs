/// <summary>
/// 地面类型，主要用于声音播放
/// </summary>
public enum GroundType
{
    /// <summary>
    /// Normal is 0 and is the default ground for sound selection.
    /// </summary>
    Normal,
    IsLoading,
    Rainbow,
    Boss,
    Tutorial,
}
