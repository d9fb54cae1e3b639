/*
 * Keeps the backpack config table as a lazily created singleton, loading BackpackConfig rows from
 * the "BackpackAttrs" config file into a dictionary keyed by index and reloading them when the
 * update callback reports that file. The current backpack item ID is stored through PlayerUtils,
 * so it persists across sessions and reads as -1 when unset. IData exposes the same rows as a
 * cached IPayData list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.Events;

public class BackpackManager : IManager
{
    /// <summary>
    /// Keyed by BackpackConfig.index; Dictionary.Add throws if the file holds two rows with the
    /// same index.
    /// </summary>
    private Dictionary<int, BackpackConfig> m_dictBackPack = new Dictionary<int, BackpackConfig>();
    private const string c_fileNameBackPack = "BackpackAttrs";

    private static BackpackManager s_instance;
    public static BackpackManager instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new BackpackManager();
                s_instance.init();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Backed by PlayerUtils storage rather than a field, so ICurrentID and the get and set methods
    /// share one stored value.
    /// </summary>
    private int m_curBackpackItemID
    {
        get
        {
            return PlayerUtils.GetInt("cur_backpack_itemID", -1);
        }
        set
        {
            PlayerUtils.Save("cur_backpack_itemID", value);
        }

    }

    public int getCurBackpackItemID()
    {
        return m_curBackpackItemID;
    }

    public void setCurBackpackItemID(int itemID)
    {
        m_curBackpackItemID = itemID;
    }

    public int getBackpackCount()
    {
        return m_dictBackPack.Count;
    }

    private void init()
    {
        LoadConfig();
    }

    private void LoadConfig()
    {
        m_dictBackPack.Clear();
        // Dropping the cached list makes IData rebuild from the reloaded rows.
        _IData = null;
        List<BackpackConfig> backpackConfigs = new List<BackpackConfig>();
        FileUtil.loadConfig(c_fileNameBackPack, ref backpackConfigs, OnCfgUpdateResult, false);
        foreach (BackpackConfig cfg in backpackConfigs)
        {
            cfg.init();
            m_dictBackPack.Add(cfg.index, cfg);
        }
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName.Equals(c_fileNameBackPack))
        {
            LoadConfig();
        }
    }

    public BackpackConfig getBackpackConfigByIndex(int index)
    {
        if (m_dictBackPack.ContainsKey(index))
        {
            return m_dictBackPack[index];
        }
        return null;
    }

    /// <summary>
    /// Scans the rows linearly and returns the first one with a matching itemID, or null.
    /// </summary>
    public BackpackConfig getBackpackConfigByItemID(int itemID)
    {
        foreach (var cfg in m_dictBackPack)
        {
            if (cfg.Value.itemID == itemID)
            {
                return cfg.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// An itemid of -1 stores 0; otherwise the stored value is itemid + 1 - 500. For example, 500
    /// stores 1 and 503 stores 4.
    /// </summary>
    public void syncBackpackByItemID(int itemid)
    {
        if (itemid == -1)
        {
            GameDataManager.setVal(G_DataType.BackPack, 0);
        }
        else
        {
            GameDataManager.setVal(G_DataType.BackPack, itemid + 1 - 500); 
        }
    }

    private List<IPayData> _IData;

    public List<IPayData> IData
    {
        get
        {
            // The cached list is rebuilt after each config load, or when its count differs from the
            // table's count.
            if (_IData == null || _IData.Count != m_dictBackPack.Count)
                _IData = m_dictBackPack.Values.Select(cfg => cfg as IPayData).ToList();
            return _IData;
        }
    }

    public int ICurrentID
    {
        get
        {
            return m_curBackpackItemID;
        }

        set
        {
            m_curBackpackItemID = value;
        }
    }

    public List<int> ICurrentIDs
    {
        get
        {
            throw new NotImplementedException();
        }

        set
        {
            throw new NotImplementedException();
        }
    }
}
