/*
 * Holds the settings for one executed step: execute and wave ids, camera name, start time,
 * animation values, targets, path, player speed, time scale, obstacle, shake, color, and tutorial
 * fields. Serialize always exchanges the common fields by key, then adds a tutorial group only for
 * particular executeType values, so the set of keys handled depends on that one number.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ExecuteConfigInfoData : IDataSerializable
{
  [DataSerializable]
  public int ExecuteID;
  [DataSerializable]
  public int WaveID;
  [DataSerializable]
  public string cameraName;
  [DataSerializable]
  public float startTime;
  [DataSerializable]
  public int executeType;
  [DataSerializable]
  public int aniType;
  [DataSerializable]
  public int aniparam;
  [DataSerializable]
  public float aniSecondParam;
  [DataSerializable]
  public int ID;
  [DataSerializable]
  public string aniname;
  [DataSerializable]
  public string TargetIDs;
  [DataSerializable]
  public int TargetNum;
  [DataSerializable]
  public int pathID;
  [DataSerializable]
  public float fixPlayerSpeed;
  [DataSerializable]
  public float timeScale;
  [DataSerializable]
  public float timeScaleTime;
  [DataSerializable]
  public int obstacleID;
  [DataSerializable]
  public float durationTime;
  [DataSerializable]
  public float shakeIntensity;
  [DataSerializable]
  public float shakeTime;
  [DataSerializable]
  public Color color;
  [DataSerializable]
  public string tutorialTextString;
  /// <summary>
  /// Whenever executeType is not 47 this field is not serialized and keeps its initializer of 2.
  /// </summary>
  [DataSerializable]
  public float tutorialShowTime = 2f;
  [DataSerializable]
  public int gesture;
  [DataSerializable]
  public int shootTutorialStep;

  /// <summary>
  /// executeType is exchanged before either check, so when the ref call fills it from data, the
  /// branches below test the loaded value. Moving that call below the checks would make them test
  /// the previous value.
  /// </summary>
  public void Serialize(DataSerializer dataSerializer)
  {
    dataSerializer.Serialize("ExecuteID", ref this.ExecuteID);
    dataSerializer.Serialize("WaveID", ref this.WaveID);
    dataSerializer.Serialize("startTime", ref this.startTime);
    dataSerializer.Serialize("executeType", ref this.executeType);
    dataSerializer.Serialize("aniType", ref this.aniType);
    dataSerializer.Serialize("aniparam", ref this.aniparam);
    dataSerializer.Serialize("aniSecondParam", ref this.aniSecondParam);
    dataSerializer.Serialize("ID", ref this.ID);
    dataSerializer.Serialize("aniname", ref this.aniname);
    dataSerializer.Serialize("TargetIDs", ref this.TargetIDs);
    dataSerializer.Serialize("TargetNum", ref this.TargetNum);
    dataSerializer.Serialize("pathID", ref this.pathID);
    dataSerializer.Serialize("fixPlayerSpeed", ref this.fixPlayerSpeed);
    dataSerializer.Serialize("timeScale", ref this.timeScale);
    dataSerializer.Serialize("timeScaleTime", ref this.timeScaleTime);
    // cameraName is handled here, after timeScaleTime, rather than in its declared position.
    dataSerializer.Serialize("cameraName", ref this.cameraName);
    dataSerializer.Serialize("obstacleID", ref this.obstacleID);
    dataSerializer.Serialize("durationTime", ref this.durationTime);
    dataSerializer.Serialize("shakeIntensity", ref this.shakeIntensity);
    dataSerializer.Serialize("shakeTime", ref this.shakeTime);
    dataSerializer.Serialize("color", ref this.color);
    // Example: executeType 47 adds tutorialTextString, tutorialShowTime and gesture, then the next
    // check returns, so shootTutorialStep is skipped.
    if (this.executeType == 47)
    {
      dataSerializer.Serialize("tutorialTextString", ref this.tutorialTextString);
      dataSerializer.Serialize("tutorialShowTime", ref this.tutorialShowTime);
      dataSerializer.Serialize("gesture", ref this.gesture);
    }
    // Example: executeType 48 skips the block above and reaches the shootTutorialStep call; any
    // value other than 47 or 48 adds neither group.
    if (this.executeType != 48)
      return;
    dataSerializer.Serialize("shootTutorialStep", ref this.shootTutorialStep);
  }
}
