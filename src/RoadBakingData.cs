/*
 * Records the lightmap data of one road and one of its builds, keyed by buildId. It holds one
 * entry per road model renderer, plus one LightmapBakingArrayData per build child that has
 * renderers.
 */
using Howin;
using UnityEngine;

public class RoadBakingData: IDataSerializable
{
    
	[DataSerializable]
	public int buildId;
	
	[DataSerializable]
	public LightmapBakingData[] roadBakingData;
	
	[DataSerializable]
	public LightmapBakingArrayData[] buildBakingData;
	
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("buildId", ref buildId);
        dataSerializer.Serialize<LightmapBakingData> ("roadBakingData", ref roadBakingData, DefaultDataSerializableFactory<LightmapBakingData>.Instance);
        // The nested array type uses its own factory, so each element carries its inner renderer
        // array.
        dataSerializer.Serialize<LightmapBakingArrayData> ("buildBakingData", ref buildBakingData, DefaultDataSerializableFactory<LightmapBakingArrayData>.Instance);
    }
	
}
