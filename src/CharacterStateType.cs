/// <summary>
/// 角色状态类
/// </summary>
public enum CharacterStateType
{
    /// <summary>
    /// Values start at 0, so Running is what a default-initialised field holds.
    /// </summary>
    Running,
    SplineRun,
    PathRun,
}
