/// <summary>
/// Two implicitly numbered choices; the first, zero, is the default value.
/// </summary>
public enum FishCreatType
{
    道路,
    奖励关,
}
