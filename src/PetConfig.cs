using System.Collections.Generic;

/// <summary>
/// One pet's row of the "PetConfig" config: the pet's item id, its model view (Resources path), the
/// pay config id of buying it and its evolve steps in order.
/// </summary>
public class PetConfig
{
    public int petId;
    public string model;
    public int payConfigId;
    public List<EvolveInfo> evolveInfos = new List<EvolveInfo>();
}
