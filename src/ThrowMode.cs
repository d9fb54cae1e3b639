/// <summary>
/// Seven implicitly numbered choices, zero to six; the first is the default.
/// </summary>
public enum ThrowMode
{
    指定,
    随机,
    与主角同道,
    与主角不同道,
    与Boss同道,
    与Boss上一路同道,
    指定并强制boss同道,
}
