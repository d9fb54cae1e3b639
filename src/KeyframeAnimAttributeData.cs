/*
 * Holds one keyframe animation record: type, keyframe and total frame counts, time, run and
 * keyframe animation names, player speed, waypoint index, delta distance and position. Serialize
 * passes all ten fields by ref under keys equal to their names, in declaration order.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class KeyframeAnimAttributeData : IDataSerializable
{
  [DataSerializable]
  public int keyframeAnimType;
  [DataSerializable]
  public int keyframe;
  [DataSerializable]
  public int totalFrame;
  [DataSerializable]
  public float time;
  [DataSerializable]
  public string runAnimName;
  [DataSerializable]
  public string keyframeAnimName;
  [DataSerializable]
  public float playerSpeed;
  [DataSerializable]
  public int wayPointIndex;
  [DataSerializable]
  public float deltaDistance;
  [DataSerializable]
  public Vector3 position;

  /// <summary>
  /// No call depends on a condition, so each one runs whatever keyframeAnimType holds.
  /// </summary>
  public void Serialize(DataSerializer dataSerializer)
  {
    dataSerializer.Serialize("keyframeAnimType", ref this.keyframeAnimType);
    dataSerializer.Serialize("keyframe", ref this.keyframe);
    dataSerializer.Serialize("totalFrame", ref this.totalFrame);
    dataSerializer.Serialize("time", ref this.time);
    dataSerializer.Serialize("runAnimName", ref this.runAnimName);
    dataSerializer.Serialize("keyframeAnimName", ref this.keyframeAnimName);
    dataSerializer.Serialize("playerSpeed", ref this.playerSpeed);
    dataSerializer.Serialize("wayPointIndex", ref this.wayPointIndex);
    dataSerializer.Serialize("deltaDistance", ref this.deltaDistance);
    dataSerializer.Serialize("position", ref this.position);
  }
}
