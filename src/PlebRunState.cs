/// <summary>
/// Enum with two members numbered 0 and 1 in declaration order.
/// </summary>
public enum PlebRunState
{
	正常行走,
	逆向行走
}
