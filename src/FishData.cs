/// <summary>
/// A caught fish as the fish reward item shows it.
/// </summary>
public class FishData
{
    public float weight;//kg
    public float length;//cm
}
