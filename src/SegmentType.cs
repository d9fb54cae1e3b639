/// <summary>
/// Segment kinds; None is zero, so an unset field of this type reads as None.
/// </summary>
public enum SegmentType
{
    None = 0,
    Sequence = 1,
}
