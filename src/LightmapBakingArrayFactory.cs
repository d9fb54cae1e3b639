using Howin;
using UnityEngine;

//序列化类2/3：序列化子prefab集合的生成工厂
public class LightmapBakingArrayFactory: DefaultDataSerializableFactory<LightmapBakingArrayData>
{
	
}
