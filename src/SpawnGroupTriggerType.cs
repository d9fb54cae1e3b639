/// <summary>
/// Three implicitly numbered activation kinds, zero to two; the first is the default.
/// </summary>
public enum SpawnGroupTriggerType
{
    默认距离激活,
    自定义距离激活,
    触发器激活,
}
