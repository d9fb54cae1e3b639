/*
 * Describes one placed monster, including its pose, combat stats, show and attack ranges, idle
 * movement, awakening and drop settings, and moves it through a DataSerializer. Serialize passes
 * each field by ref under a string key, so the same method serves both writing and reading. Field
 * initializers give a new record its starting values until Serialize fills the fields in.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Record for one placed monster. Several fields start above zero, such as showRate 1, hurtDistance
/// 1000, dropSpeed 10 and AwakeDistance 150. A new record keeps these until they are edited or
/// loaded.
/// </summary>
public class MonsterFieldInfoData : IDataSerializable
{
  [DataSerializable]
  public int monsterID;
  [DataSerializable]
  public Vector3 localPosition;
  [DataSerializable]
  public Quaternion localRotation;
  [DataSerializable]
  public Vector3 localScale;
  [DataSerializable]
  public bool isSpawned;
  [DataSerializable]
  public bool isHide;
  /// <summary>
  /// health is a float and attack is an int; the ref argument's type picks the Serialize overload,
  /// so changing a field's type changes which overload stores it.
  /// </summary>
  [DataSerializable]
  public float health;
  [DataSerializable]
  public int attack;
  [DataSerializable]
  public float showDistance;
  [DataSerializable]
  public float attackDistance;
  [DataSerializable]
  public BaseMovePathInfoData idleMoveInfo;
  [DataSerializable]
  public float showRate = 1f;
  /// <summary>
  /// The explicit false matches the C# default for bool, so this initializer and the one on
  /// isCheckRoadDis change nothing.
  /// </summary>
  [DataSerializable]
  public bool isLookPlayer = false;
  [DataSerializable]
  public float hurtDistance = 1000f;
  /// <summary>
  /// towardSpeed and hpScale also start at 1, while floats without an initializer, such as
  /// afterMoveEndWaitTime, start at 0.
  /// </summary>
  [DataSerializable]
  public float towardSpeed = 1f;
  [DataSerializable]
  public float afterMoveEndWaitTime;
  [DataSerializable]
  public bool HurtStillMove;
  [DataSerializable]
  public int flyPosId;
  [DataSerializable]
  public bool isCheckRoadDis = false;
  /// <summary>
  /// Vector3.zero is the default for a Vector3 field anyway, so a new record holds the origin
  /// whether or not this initializer is present.
  /// </summary>
  [DataSerializable]
  public Vector3 dropPosition = Vector3.zero;
  [DataSerializable]
  public float dropSpeed = 10f;
  [DataSerializable]
  public float hpScale = 1f;
  /// <summary>
  /// isShowAni is the only flag here that starts true, so a new record has it on unless it is
  /// loaded or edited to false.
  /// </summary>
  [DataSerializable]
  public bool isShowAni = true;
  [DataSerializable]
  public bool isNeedAwake = false;
  [DataSerializable]
  public float AwakeDistance = 150f;
  [DataSerializable]
  public float walkAwakeDistance = 10f;
  [DataSerializable]
  public int dropType;
  [DataSerializable]
  public int dropItemId;
  [DataSerializable]
  public int dropItemNum;
  
  /// <summary>
  /// Keys are stored in a different order from the declarations; flyPosId, for example, comes after
  /// hpScale. Only the key names match stored values to fields.
  /// </summary>
  public void Serialize(DataSerializer dataSerializer)
  {
    // Each key repeats its field name exactly, including the capitalised HurtStillMove and
    // AwakeDistance, so renaming a key here stops it matching values stored under the old name.
    dataSerializer.Serialize("monsterID", ref this.monsterID);
    dataSerializer.Serialize("localPosition", ref this.localPosition);
    dataSerializer.Serialize("localRotation", ref this.localRotation);
    dataSerializer.Serialize("localScale", ref this.localScale);
    dataSerializer.Serialize("isSpawned", ref this.isSpawned);
    dataSerializer.Serialize("isHide", ref this.isHide);
    dataSerializer.Serialize("health", ref this.health);
    dataSerializer.Serialize("attack", ref this.attack);
    dataSerializer.Serialize("showDistance", ref this.showDistance);
    dataSerializer.Serialize("attackDistance", ref this.attackDistance);
    // idleMoveInfo is a nested record, so the serializer needs a factory to create the
    // BaseMovePathInfoData instance when reading.
    dataSerializer.Serialize<BaseMovePathInfoData>("idleMoveInfo", ref this.idleMoveInfo, DefaultDataSerializableFactory<BaseMovePathInfoData>.Instance);
    dataSerializer.Serialize("showRate", ref this.showRate);
    dataSerializer.Serialize("isLookPlayer", ref this.isLookPlayer);
    dataSerializer.Serialize("hurtDistance", ref this.hurtDistance);
    dataSerializer.Serialize("towardSpeed", ref this.towardSpeed);
    dataSerializer.Serialize("afterMoveEndWaitTime", ref this.afterMoveEndWaitTime);
    dataSerializer.Serialize("HurtStillMove", ref this.HurtStillMove);
    dataSerializer.Serialize("isCheckRoadDis", ref this.isCheckRoadDis);
    dataSerializer.Serialize("dropPosition", ref this.dropPosition);
    dataSerializer.Serialize("dropSpeed", ref this.dropSpeed);
    dataSerializer.Serialize("hpScale", ref this.hpScale);
    dataSerializer.Serialize("flyPosId", ref this.flyPosId);
    dataSerializer.Serialize("isShowAni", ref this.isShowAni);
    dataSerializer.Serialize("isNeedAwake", ref this.isNeedAwake);
    dataSerializer.Serialize("AwakeDistance", ref this.AwakeDistance);
    dataSerializer.Serialize("walkAwakeDistance", ref this.walkAwakeDistance);
    dataSerializer.Serialize("dropType", ref this.dropType);
    dataSerializer.Serialize("dropItemId", ref this.dropItemId);
    dataSerializer.Serialize("dropItemNum", ref this.dropItemNum);
  }
}
