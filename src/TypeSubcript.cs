/// <summary>
/// Holds a single member, TypePackage, which is also its zero default.
/// </summary>
public enum TypeSubcript
{
  TypePackage,
}
