/// <summary>
/// Describes one monster generator entry: create point name, monster id, timing, maximum count,
/// scale, health, attack force and distance, speed, wait time, hurt and show flags, show effect id
/// and size, facing settings, and drop type, item id and count. The defaults are duration 2,
/// isTowardPlayer true and towardSpeed 10; the other fields start at zero, false or null. Serialize
/// exchanges each of the twenty fields once, under a key equal to its name, but not in declaration
/// order: attackDistance follows speed, and the show-effect and facing keys come before
/// afterMoveEndWaitTime, HurtStillMove and isShowAni.
/// </summary>
public class MonsterGeneratorInfoData : IDataSerializable
{
  [DataSerializable]
  public string createPointName;
  [DataSerializable]
  public int MonsterID;
  [DataSerializable]
  public float duration = 2f;
  [DataSerializable]
  public float createTime;
  [DataSerializable]
  public int maxNum;
  [DataSerializable]
  public float monsterScale;
  [DataSerializable]
  public float health;
  [DataSerializable]
  public int attackforce;
  [DataSerializable]
  public float speed;
  [DataSerializable]
  public float afterMoveEndWaitTime;
  [DataSerializable]
  public bool HurtStillMove;
  [DataSerializable]
  public bool isShowAni;
  [DataSerializable]
  public int showEffectID;
  [DataSerializable]
  public float showEffectSize;
  [DataSerializable]
  public bool isTowardPlayer = true;
  [DataSerializable]
  public float towardSpeed = 10f;
  [DataSerializable]
  public int dropType;
  [DataSerializable]
  public int dropItemId;
  [DataSerializable]
  public int dropItemNum;

  [DataSerializable]
  public float attackDistance;
  public void Serialize(DataSerializer dataSerializer)
  {
    dataSerializer.Serialize("createPointName", ref this.createPointName);
    dataSerializer.Serialize("MonsterID", ref this.MonsterID);
    dataSerializer.Serialize("duration", ref this.duration);
    dataSerializer.Serialize("createTime", ref this.createTime);
    dataSerializer.Serialize("maxNum", ref this.maxNum);
    dataSerializer.Serialize("monsterScale", ref this.monsterScale);
    dataSerializer.Serialize("health", ref this.health);
    dataSerializer.Serialize("attackforce", ref this.attackforce);
    dataSerializer.Serialize("speed", ref this.speed);
    dataSerializer.Serialize("attackDistance", ref this.attackDistance);
    dataSerializer.Serialize("showEffectID", ref this.showEffectID);
    dataSerializer.Serialize("showEffectSize", ref this.showEffectSize);
    dataSerializer.Serialize("isTowardPlayer", ref this.isTowardPlayer);
    dataSerializer.Serialize("towardSpeed", ref this.towardSpeed);
    dataSerializer.Serialize("afterMoveEndWaitTime", ref this.afterMoveEndWaitTime);
    dataSerializer.Serialize("HurtStillMove", ref this.HurtStillMove);
    dataSerializer.Serialize("isShowAni", ref this.isShowAni);
    dataSerializer.Serialize("dropType", ref this.dropType);
    dataSerializer.Serialize("dropItemId", ref this.dropItemId);
    dataSerializer.Serialize("dropItemNum", ref this.dropItemNum);
  }
}
