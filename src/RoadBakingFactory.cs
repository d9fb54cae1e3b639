using Howin;
using UnityEngine;

//序列化类：序列化道路烘焙数据的生成工厂

public class RoadBakingFactory: DefaultDataSerializableFactory<RoadBakingData>
{
	
}
