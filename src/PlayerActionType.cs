/// <summary>
/// Two implicitly numbered action kinds; the first, zero, is the default.
/// </summary>
public enum PlayerActionType
{
    移到指定道路,
    更改道路编号,
}
