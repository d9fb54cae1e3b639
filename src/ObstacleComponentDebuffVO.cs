/*
 * Holds an obstacle debuff's settings: a life time, add and remove speeds, a minimum, maximum and
 * current value (0, 100 and 50 by default), a type, another id and its removal distance, and a
 * list of ids. Serialize exchanges them by key and uses the generic overload for the
 * ObstacleDebuffType enum. SetData copies every field from another instance.
 */
using System;

[Serializable]
public class ObstacleComponentDebuffVO : IDataSerializable
{
  [DataSerializable]
  public float debuffLifeTime = 2f;
  [DataSerializable]
  public float debuffAddSpeed = 1f;
  [DataSerializable]
  public float debuffRemoveSpeed = 1f;
  [DataSerializable]
  public float debuffMin = 0.0f;
  [DataSerializable]
  public float debuffMax = 100f;
  [DataSerializable]
  public float debuffCurr = 50f;
  [DataSerializable]
  public ObstacleDebuffType debuffType = ObstacleDebuffType.NPC;
  [DataSerializable]
  public int debuffOtherId = 1;
  [DataSerializable]
  public int debuffOtherRemoveDistance = 48;
  /// <summary>
  /// Starts as an empty array, not null, so a default-built source passed to SetData yields an
  /// empty copy.
  /// </summary>
  [DataSerializable]
  public int[] debuffSeflLiveIdList = new int[0];

  public void Serialize(DataSerializer dataSerializer)
  {
    dataSerializer.Serialize("debuffLifeTime", ref this.debuffLifeTime);
    dataSerializer.Serialize("debuffAddSpeed", ref this.debuffAddSpeed);
    dataSerializer.Serialize("debuffRemoveSpeed", ref this.debuffRemoveSpeed);
    dataSerializer.Serialize("debuffMin", ref this.debuffMin);
    dataSerializer.Serialize("debuffMax", ref this.debuffMax);
    dataSerializer.Serialize("debuffCurr", ref this.debuffCurr);
    dataSerializer.Serialize<ObstacleDebuffType>("debuffType", ref this.debuffType);
    dataSerializer.Serialize("debuffOtherId", ref this.debuffOtherId);
    dataSerializer.Serialize("debuffOtherRemoveDistance", ref this.debuffOtherRemoveDistance);
    dataSerializer.Serialize("debuffSeflLiveIdList", ref this.debuffSeflLiveIdList);
  }

  /// <summary>
  /// Copies the scalars directly and gives this instance its own new array filled element by
  /// element, so later edits to either list leave the other alone. For example, a source list of 3
  /// and 7 becomes a separate array holding 3 and 7. A null other, or a null source list, throws
  /// when it is accessed.
  /// </summary>
  public void SetData(ObstacleComponentDebuffVO other) {
    this.debuffLifeTime = other.debuffLifeTime;
    this.debuffAddSpeed = other.debuffAddSpeed;
    this.debuffRemoveSpeed = other.debuffRemoveSpeed;
    this.debuffMin = other.debuffMin;
    this.debuffMax = other.debuffMax;
    this.debuffCurr = other.debuffCurr;
    this.debuffType = other.debuffType;
    this.debuffOtherId = other.debuffOtherId;
    this.debuffOtherRemoveDistance = other.debuffOtherRemoveDistance;
    this.debuffSeflLiveIdList = new int[other.debuffSeflLiveIdList.Length];
    for (int index = 0; index < this.debuffSeflLiveIdList.Length; ++index)
      this.debuffSeflLiveIdList[index] = other.debuffSeflLiveIdList[index];
  }
}
