/// <summary>
/// Sources of the daily activity value.
/// </summary>
public enum ActiveValueSrcID
{
    FlowerLen = 1,
}
