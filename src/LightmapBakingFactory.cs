using Howin;
using UnityEngine;

//序列化类3/3：序列化光照贴图数据的生成工厂
public class LightmapBakingFactory: DefaultDataSerializableFactory<LightmapBakingData>
{
	
}
