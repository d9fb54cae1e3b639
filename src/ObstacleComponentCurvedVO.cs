/*
 * Holds the settings for curving an obstacle. They default to on, a zero target, a distance of 100
 * and a duration of 2, and each carries an inspector label. Serialize exchanges the four fields by
 * key, and SetData overwrites them from another instance.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ObstacleComponentCurvedVO : IDataSerializable
{
  [HowinInspectorLabel("是否弯曲")]
  [DataSerializable]
  public bool isOpen = true;
  [HowinInspectorLabel("弯曲目标")]
  [DataSerializable]
  public Vector2 target = Vector2.zero;
  [HowinInspectorLabel("弯曲距离")]
  [DataSerializable]
  public float distance = 100f;
  [DataSerializable]
  [HowinInspectorLabel("动画时间")]
  public float duration = 2f;

  public void Serialize(DataSerializer dataSerializer)
  {
    dataSerializer.Serialize("isOpen", ref this.isOpen);
    dataSerializer.Serialize("target", ref this.target);
    dataSerializer.Serialize("distance", ref this.distance);
    dataSerializer.Serialize("duration", ref this.duration);
  }

  /// <summary>
  /// other must not be null, because its fields are read directly; target is updated in place with
  /// Set.
  /// </summary>
  public void SetData(ObstacleComponentCurvedVO other)
  {
    this.isOpen = other.isOpen;
    this.target.Set(other.target.x, other.target.y);
    this.distance = other.distance;
    this.duration = other.duration;
  }
}
