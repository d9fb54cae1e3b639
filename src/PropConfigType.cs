/// <summary>
/// Lists six prop config kinds, numbered zero through five by default.
/// </summary>
public enum PropConfigType
{
  Normal,
  Model,
  PropGift,
  RoleGift,
  PetGift,
  RiderGift,
}
