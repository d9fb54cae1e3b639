/// <summary>
/// Groups an array of generator entries with a spawn interval, 3 by default, and camera, mech,
/// first-view and boss-fight switches. generators starts as an empty array, not null. Its attribute
/// names MonsterGeneratorInfoFactory and sets visible to false, while Serialize passes
/// DefaultDataSerializableFactory&lt;MonsterGeneratorInfoData&gt;.Instance for the elements.
/// Serialize exchanges the scalar settings first and the generators array last.
/// </summary>
public class MonsterGeneratorConfigInfoData : IDataSerializable
{
  [DataSerializable(factory = typeof (MonsterGeneratorInfoFactory), visible = false)]
  public MonsterGeneratorInfoData[] generators = new MonsterGeneratorInfoData[0];
  [DataSerializable]
  public float interval = 3f;
  [DataSerializable]
  public bool changeCamera = false;
  [DataSerializable]
  public int changeCameraId = 0;
  [DataSerializable]
  public bool changeToMech = false;
  [DataSerializable]
  public int mechId = 0;
  [DataSerializable]
  public bool useFirstView = false;
  [DataSerializable]
  public bool isBossFight = false;

  public void Serialize(DataSerializer dataSerializer) {
    dataSerializer.Serialize("interval", ref this.interval);
    dataSerializer.Serialize("changeCamera", ref this.changeCamera);
    dataSerializer.Serialize("changeCameraId", ref this.changeCameraId);
    dataSerializer.Serialize("changeToMech", ref this.changeToMech);
    dataSerializer.Serialize("mechId", ref this.mechId);
    dataSerializer.Serialize("useFirstView", ref this.useFirstView);
    dataSerializer.Serialize("isBossFight", ref this.isBossFight);
    dataSerializer.Serialize<MonsterGeneratorInfoData>("generators", ref this.generators, DefaultDataSerializableFactory<MonsterGeneratorInfoData>.Instance);
  }
}
