/// <summary>
/// Eight implicitly numbered kinds, zero to seven, in declaration order; the first is the default.
/// </summary>
public enum CommonBossThrowType
{
    雷管,
    铃铛,
    冰锥,
    小火球,
    加速带,
    龙卷风,
    横刀光,
    竖刀光
}
