using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The day's missions from the "TaskConfig" config; the current mission is the first one not
/// completed. Created on first access.
/// </summary>
public class TaskManger
{
    private const string c_fileNameTask = "TaskConfig";

    private static TaskManger s_instance;
    public static TaskManger instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new TaskManger();
                s_instance.LoadConfig();
            }
            return s_instance;
        }
    }

    private List<TaskConfig> m_missions = new List<TaskConfig>();

    private void LoadConfig()
    {
        m_missions = new List<TaskConfig>();
        FileUtil.loadConfig(c_fileNameTask, ref m_missions, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName.Equals(c_fileNameTask))
        {
            LoadConfig();
        }
    }

    public List<TaskConfig> DayMissions()
    {
        return m_missions;
    }

    /// <summary>
    /// The first mission not completed; the last one when all are; a blank one (no city, three
    /// blank pictures) when the day has none.
    /// </summary>
    public TaskConfig GetMission()
    {
        foreach (TaskConfig mission in m_missions)
        {
            if (mission.state != 1)
                return mission;
        }
        return m_missions.Count > 0 ? m_missions[m_missions.Count - 1] : new TaskConfig { pics = ",," };
    }

    public TaskConfig GetRandomMission()
    {
        return m_missions[Random.Range(0, m_missions.Count)];
    }

    public bool IsTaskComplete()
    {
        foreach (TaskConfig mission in m_missions)
        {
            if (mission.state != 1)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Where the mission map moves to when it zooms in on the current mission's city.
    /// </summary>
    public Vector3 TargetPos()
    {
        TaskConfig mission = GetMission();
        return new Vector3(mission.mapX, mission.mapY, 0f);
    }
}
