/*
 * Groups the lightmap entries of one prefab child's renderers, so that they serialize as a single
 * array element.
 */
using Howin;
using UnityEngine;

//每个prefab获取一个LightmapBakingArrayData
public class LightmapBakingArrayData: IDataSerializable
{
    
	[DataSerializable] //子prefab上所有的lightmapIndex和tilingOffset
	public LightmapBakingData[] lightmapBakingData;
	
    public void Serialize(DataSerializer dataSerializer)
    {
	    // The key equals the field name, and the elements are typed through the shared
	    // LightmapBakingData factory.
	    dataSerializer.Serialize<LightmapBakingData> ("lightmapBakingData", ref lightmapBakingData, DefaultDataSerializableFactory<LightmapBakingData>.Instance);
    }
	
}
