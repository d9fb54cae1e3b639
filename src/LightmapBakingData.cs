/*
 * Holds one renderer's lightmap index and scale/offset, passed by ref to the serializer under keys
 * equal to the field names.
 */
using Howin;
using UnityEngine;

public class LightmapBakingData: IDataSerializable
{
    
	[DataSerializable]//序列化标记
	public int lightmapIndex;
	
	[DataSerializable]
	public Vector4 lightmapTilingOffset;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("lightmapIndex", ref lightmapIndex);
        dataSerializer.Serialize("lightmapTilingOffset", ref lightmapTilingOffset);
    }
	
}
