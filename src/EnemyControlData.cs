/*
 * Holds one enemy's serializable setup: local and child transforms, ids, level and HP, speeds, two
 * sets of track length, index and delta distance, offsets, keep settings, and arrays of boss
 * attack, anger and reward entries. Serialize passes every field by ref with a string key to the
 * DataSerializer. The three object arrays also pass the default factory instance for their element
 * type, while the int array curveIds goes through the plain overload.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class EnemyControlData : IDataSerializable
{
  [DataSerializable]
  public Vector3 localPosition;
  [DataSerializable]
  public Quaternion localRotation;
  [DataSerializable]
  public Vector3 childLocalPos;
  [DataSerializable]
  public Quaternion childLocalRot;
  [DataSerializable]
  public int containerID;
  [DataSerializable]
  public int enemyType;
  [DataSerializable]
  public int enemyId;
  [DataSerializable]
  public int[] curveIds;
  [DataSerializable]
  public int level;
  [DataSerializable]
  public int HP;
  [DataSerializable]
  public float distance;
  [DataSerializable]
  public float enterSpeed;
  [DataSerializable]
  public float runSpeed;
  [DataSerializable]
  public int trackType;
  [DataSerializable]
  public float height;
  [DataSerializable]
  public float shiftTarget;
  [DataSerializable]
  public float trackLength;
  [DataSerializable]
  public int curIndex;
  [DataSerializable]
  public float deltaDistance;
  [DataSerializable]
  public float track2Length;
  [DataSerializable]
  public int track2Index;
  [DataSerializable]
  public float track2DeltaDistance;
  [DataSerializable]
  public float shiftOffset;
  [DataSerializable]
  public float distaceOffset;
  [DataSerializable]
  public int dirType;
  [DataSerializable]
  public BossAttackRandomData[] bossAttackRandom;
  [DataSerializable]
  public BossAttackRandomData[] bossAngryRandom;
  [DataSerializable]
  public int npcPassType;
  /// <summary>
  /// Starts true, while every other field starts at its type's default value.
  /// </summary>
  [DataSerializable]
  public bool lookPlayer = true;
  [DataSerializable]
  public float keepDuration;
  [DataSerializable]
  public float keepDistance;
  [DataSerializable]
  public float keepSpeed;
  [DataSerializable]
  public BossRewardData[] bossReward;

  /// <summary>
  /// Makes one call per field, in declaration order. The serializer receives the key strings, not
  /// the field names, so renaming a field leaves its key unchanged. A new field also needs its own
  /// call here before this method will exchange it.
  /// </summary>
  public void Serialize(DataSerializer dataSerializer) {
    dataSerializer.Serialize("localPosition", ref this.localPosition);
    dataSerializer.Serialize("localRotation", ref this.localRotation);
    dataSerializer.Serialize("childLocalPos", ref this.childLocalPos);
    dataSerializer.Serialize("childLocalRot", ref this.childLocalRot);
    dataSerializer.Serialize("containerID", ref this.containerID);
    dataSerializer.Serialize("enemyType", ref this.enemyType);
    dataSerializer.Serialize("enemyId", ref this.enemyId);
    dataSerializer.Serialize("curveIds", ref this.curveIds);
    dataSerializer.Serialize("level", ref this.level);
    dataSerializer.Serialize("HP", ref this.HP);
    dataSerializer.Serialize("distance", ref this.distance);
    dataSerializer.Serialize("enterSpeed", ref this.enterSpeed);
    dataSerializer.Serialize("runSpeed", ref this.runSpeed);
    dataSerializer.Serialize("trackType", ref this.trackType);
    dataSerializer.Serialize("height", ref this.height);
    dataSerializer.Serialize("shiftTarget", ref this.shiftTarget);
    dataSerializer.Serialize("trackLength", ref this.trackLength);
    dataSerializer.Serialize("curIndex", ref this.curIndex);
    dataSerializer.Serialize("deltaDistance", ref this.deltaDistance);
    dataSerializer.Serialize("track2Length", ref this.track2Length);
    dataSerializer.Serialize("track2Index", ref this.track2Index);
    dataSerializer.Serialize("track2DeltaDistance", ref this.track2DeltaDistance);
    dataSerializer.Serialize("shiftOffset", ref this.shiftOffset);
    // The key keeps the field's own spelling, distaceOffset, so changing the string or the field
    // alone makes the two differ.
    dataSerializer.Serialize("distaceOffset", ref this.distaceOffset);
    dataSerializer.Serialize("dirType", ref this.dirType);
    // Both boss arrays hold BossAttackRandomData, so both calls pass that type's factory instance
    // for their elements.
    dataSerializer.Serialize<BossAttackRandomData>("bossAttackRandom", ref this.bossAttackRandom, DefaultDataSerializableFactory<BossAttackRandomData>.Instance);
    dataSerializer.Serialize<BossAttackRandomData>("bossAngryRandom", ref this.bossAngryRandom, DefaultDataSerializableFactory<BossAttackRandomData>.Instance);
    dataSerializer.Serialize("npcPassType", ref this.npcPassType);
    dataSerializer.Serialize("lookPlayer", ref this.lookPlayer);
    dataSerializer.Serialize("keepDuration", ref this.keepDuration);
    dataSerializer.Serialize("keepDistance", ref this.keepDistance);
    dataSerializer.Serialize("keepSpeed", ref this.keepSpeed);
    // The reward array passes the BossRewardData factory instance, matching its element type.
    dataSerializer.Serialize<BossRewardData>("bossReward", ref this.bossReward, DefaultDataSerializableFactory<BossRewardData>.Instance);
  }
}
