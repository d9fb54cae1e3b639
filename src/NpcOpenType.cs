/// <summary>
/// Three implicitly numbered choices, zero to two; the first is the default.
/// </summary>
public enum NpcOpenType
{
    从后方跑出,
    前方待机触发跑,
    迎面受惊吓掉头跑,
}
