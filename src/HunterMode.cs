/// <summary>
/// Seven implicitly numbered modes; None is zero and therefore the default.
/// </summary>
public enum HunterMode
{
    None,
    Left,       // 向左方向移动
    Right,      // 向右方向移动
    HitLeft,
    HitRight,
    Jump,
    Slide,
}
