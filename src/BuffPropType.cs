/// <summary>
/// Seven kinds numbered one to seven, so zero, the enum default, names none of them.
/// </summary>
public enum BuffPropType
{
    跟踪导弹 = 1,
    护盾 = 2,
    香蕉皮 = 3,
    加速器 = 4,
    大水泡 = 5,
    飞碟 = 6,
    红包 = 7,
}
