/// <summary>
/// Lists three activity kinds, numbered zero through two by default.
/// </summary>
public enum TypeActivity
{
  Fish,
  Shoot,
  Run,
}
