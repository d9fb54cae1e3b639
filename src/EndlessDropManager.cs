/*
 * Picks drop spawn ids for endless mode. Each config covers a time window since level load.
 * GetCurDropConfig caches the window covering the current time and parses its item strings when it
 * is selected. GetCurSpawnId keeps per-item counts for that window, rolls each item in order with
 * a chance based on its count and on how far through the window the game is, and returns the first
 * id that succeeds or -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessDropManager : MonoBehaviour
{
    public static EndlessDropManager Instance;

    public EndLessDropConfig[] dropConfigs;

    public float lowCountPer = 0.1f;
    public float overTimePer = 0.2f;
    public float overCountPer = 0.05f;

    EndLessDropConfig curDropConfig;
    EndLessDropConfig lastDropConfig;

    Dictionary<int, int> dropCounts;

    float lastEndTime;


    void Awake()
    {
        Instance = this;
    }

    public EndLessDropConfig GetCurDropConfig()
    {
        float t = Time.timeSinceLevelLoad;
        // The cached window is reused until its end time. After that the array is searched in
        // order, and the first window that covers the current time wins.
        if (curDropConfig != null && t < curDropConfig.endTime)
        {
            return curDropConfig;
        }
        else
        {
            foreach (EndLessDropConfig dropConfig in dropConfigs)
            {
                if (t >= dropConfig.startTime && t < dropConfig.endTime)
                {
                    curDropConfig = dropConfig;
                    // Init runs each time a window is selected, which rebuilds its item list from
                    // the strings.
                    curDropConfig.Init();
                    return curDropConfig;
                }
            }
            // Returns null when no window covers the current time. GetCurSpawnId turns that into
            // -1.
            return null;
        }
    }

    public int GetCurSpawnId()
    {
        curDropConfig = GetCurDropConfig();

        if (curDropConfig == null)
        {
            return -1;
        }
        else
        {
            //一个段落第一次取id
            if (curDropConfig != lastDropConfig)
            {
                dropCounts = new Dictionary<int, int>();
                foreach (RangeCountItemConfig itemConfig in curDropConfig.dropItemConfigs)
                {
                    dropCounts.Add(itemConfig.dropSpawnId, 0);
                }

                lastDropConfig = curDropConfig;
            }
            // The denominator is positive because a window is selected only when startTime ≤ now <
            // endTime. Example: in a 60–120 s window at 100 s, t is about 0.67.
            float t = (Time.timeSinceLevelLoad - curDropConfig.startTime) / (curDropConfig.endTime - curDropConfig.startTime);
            for (int i = 0; i < curDropConfig.dropItemConfigs.Length; ++i)
            {
                RangeCountItemConfig dropItemConfig = curDropConfig.dropItemConfigs[i];

                int dropCount = dropCounts[dropItemConfig.dropSpawnId];
                float per = 0.0f;
                // An item still below minCount gets lowCountPer (0.1) in the first half of the
                // window and overTimePer (0.2) in the second half. At or above minCount it gets
                // overCountPer (0.05). maxCount is not read here.
                if (dropCount < dropItemConfig.minCount)
                {
                    per = lowCountPer;
                    if (t > 0.5f)
                    {
                        per = overTimePer;
                    }
                }
                else
                {
                    per = overCountPer;
                }

                float roll = Random.Range(0f, 1f);

                // The first successful roll ends the call, so earlier items come first and at most
                // one id is returned per call.
                if (roll < per)
                {
                    dropCount++;
                    dropCounts[dropItemConfig.dropSpawnId] = dropCount;
                    return dropItemConfig.dropSpawnId;
                }
            }

            return -1;
        }
    }
}

[System.Serializable]
public class EndLessDropConfig
{
    public float startTime;
    public float endTime;

    public string[] dropItems;

    public RangeCountItemConfig[] dropItemConfigs;


    public void Init()
    {
        dropItemConfigs = new RangeCountItemConfig[dropItems.Length];
        for (int i = 0; i < dropItems.Length; ++i)
        {
            // Each entry has the form id_min_max. For example, "12_2_5" gives id 12, min 2 and max
            // 5. int.Parse throws on a part that is not a number.
            string[] parts = dropItems[i].Split('_');
            if (parts.Length == 3)
            {
                RangeCountItemConfig config = new RangeCountItemConfig();
                config.dropSpawnId = int.Parse(parts[0]);
                config.minCount = int.Parse(parts[1]);
                config.maxCount = int.Parse(parts[2]);

                dropItemConfigs[i] = config;
            }
            else
            {
                // Any entry that does not split into exactly three parts is logged together with
                // this window's start time.
                Debug.Log("开始时间为" + startTime + "的配表有问题");
            }
        }
        // A malformed entry is logged and left out, so no slot stays null.
        dropItemConfigs = System.Array.FindAll(dropItemConfigs, c => c != null);
    }
}

public class RangeCountItemConfig
{
    public int dropSpawnId;
    public int minCount;
    public int maxCount;
}
