/// <summary>
/// Pick-up kinds, read through GameDataManager.getVali(PickUpType), which casts by number: each
/// value must be the number of its G_DataType slot. No kind is named in this fragment.
/// </summary>
public enum PickUpType
{
}
