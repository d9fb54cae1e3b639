/*
 * Collects lightmap baking data from the prefabs placed under this object into roadBakingDic,
 * grouped by child name and then by buildId. SaveData consumes the children one at a time. For
 * each, it records the renderers under its model and under the build chosen by its
 * RoadBakingTools.buildId, then destroys it. The public GetRoadBakingData overload later finds
 * entries by road name and buildId. A static instance is set in Awake or looked up on the object
 * named Baking.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using TrackMaterialType;
using Howin;

//烘焙数据收集类
public class RoadBakingReceiver : MonoBehaviour
{

	//烘焙数据序列化列表
	public Dictionary<string, List<RoadBakingData>> roadBakingDic = new Dictionary<string, List<RoadBakingData>> ();

	static RoadBakingReceiver instance;

	void Awake ()
	{
		instance = this;
	}

	public static RoadBakingReceiver Instance {
		get {
			if (instance == null) {
				// GameObject.Find sees only active objects and returns null when nothing is named
				// Baking; in that case instance stays null.
				if (GameObject.Find ("Baking")) {
					instance = GameObject.Find ("Baking").GetComponent<RoadBakingReceiver> ();
				}
			}
			return instance;
		}
	}
	
	/**** public methods ***/
	// 保存 -> 序列化器
	public void SaveData ()
	{	
		roadBakingDic.Clear ();	//每次保存默认置空
		// Each pass always takes child 0 and destroys it at the end. DestroyImmediate removes the
		// child at once, so childCount drops; a deferred Destroy would leave this loop on the same
		// child.
		while (transform.childCount > 0) {		// 读取所有子prefab -> 序列化器
			Transform build = transform.GetChild (0);
			string roadName = build.name;
			DataSerializableProxyBehavior[] proxies = build.Find ("Builds").GetComponent<DataSerializableArrayBehavior> ().GetSortedProxies ();
			RoadBakingTools rb = build.GetComponent<RoadBakingTools> ();	//默认只有一个
			if (!roadBakingDic.ContainsKey (roadName)) {
				List<RoadBakingData> list = new List<RoadBakingData> ();
				RoadBakingData rbd = new RoadBakingData ();
				rbd.buildId = rb.buildId;
				rbd.roadBakingData = GetRoadBakingData (build);
				// The sorted proxies are indexed by buildId, so the build recorded is the proxy at
				// that position in the sorted order.
				rbd.buildBakingData = GetBuildBakingData (proxies [rb.buildId].transform);
				list.Add (rbd);
				roadBakingDic [roadName] = list;
			} else {
				List<RoadBakingData> list = roadBakingDic [roadName];
				// A second child with the same name and buildId is logged and skipped, but it is
				// still destroyed below.
				if (!CheckBakingExist (list, rb.buildId)) {
					RoadBakingData rbd = new RoadBakingData ();
					rbd.buildId = rb.buildId;
					rbd.roadBakingData = GetRoadBakingData (build);
					rbd.buildBakingData = GetBuildBakingData (proxies [rb.buildId].transform);
					list.Add (rbd);
				} else {
					Debug.LogError (roadName + "的第" + rb.buildId + "个装饰已存在，忽略");
				}
			}
			DestroyImmediate (build.gameObject);
		}	
	}
	
	//清除数据
	public void ClearData ()
	{

		roadBakingDic.Clear ();	
		
	}

	/**** private methods ***/
	bool CheckBakingExist (List<RoadBakingData> list, int buildId)
	{
		for (int i = 0; i < list.Count; i++) {
			if (list [i].buildId == buildId) {
				return true;
			}
		}
		return false;
	}

	LightmapBakingData[] GetRoadBakingData (Transform road)
	{
		MeshRenderer[] mrs = road.Find ("model").GetComponentsInChildren<MeshRenderer> ();
		if (mrs != null) {
			LightmapBakingData[] mLBD = new LightmapBakingData[mrs.Length];
			
			for (int i = 0; i < mrs.Length; i++) {
				mLBD [i] = new LightmapBakingData ();
				mLBD [i].lightmapIndex = mrs [i].lightmapIndex;
				mLBD [i].lightmapTilingOffset = mrs [i].lightmapScaleOffset;
		
			}
			return mLBD;
		}
		return null;
	}

	/// <summary>
	/// Only children with at least one Renderer add an element. With three children where the
	/// middle one has none, the result has two entries, and indices no longer match child
	/// positions.
	/// </summary>
	LightmapBakingArrayData[] GetBuildBakingData (Transform build)
	{
		List<LightmapBakingArrayData> list = new List<LightmapBakingArrayData> ();
		int buildCount = build.childCount;
		if (buildCount > 0) {
			for (int i = 0; i < buildCount; i++) {	//build个数肯定不为0
				Transform t = build.GetChild (i);
				Renderer[] rs = t.GetComponentsInChildren<Renderer> ();
				if (rs != null && rs.Length > 0) {
					LightmapBakingArrayData l = new LightmapBakingArrayData ();
					l.lightmapBakingData = new LightmapBakingData[rs.Length];
					for (int j = 0; j < rs.Length; j++) {
						l.lightmapBakingData [j] = new LightmapBakingData ();
						l.lightmapBakingData [j].lightmapIndex = rs [j].lightmapIndex;
						l.lightmapBakingData [j].lightmapTilingOffset = rs [j].lightmapScaleOffset;
				
					}
					list.Add (l);
				}
			}		
		}
		return list.ToArray ();
	}

	/// <summary>
	/// Returns the first entry with that buildId, or null when the name or the id is absent.
	/// SaveData keeps ids unique per name.
	/// </summary>
	public RoadBakingData GetRoadBakingData (string roadName, int buildId)
	{
		if (roadBakingDic.ContainsKey (roadName)) {
			List<RoadBakingData> list = roadBakingDic [roadName];
			for (int i = 0; i < list.Count; i++) {
				if (list [i].buildId == buildId) {
					return list [i];
				}
			}
		}
		return null;
	}

}
