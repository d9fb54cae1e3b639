/// <summary>
/// Lists five equipment skill kinds, with None as the zero default value.
/// </summary>
public enum TypeEquipmentSkill
{
  None,
  Evolution,
  UnlockRole,
  None_Game,
  Evolution_Game,
}
