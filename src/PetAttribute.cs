using UnityEngine;

/// <summary>
/// A pet's config and the player's evolve level of it (kept in PlayerPrefs). Evolving goes one
/// step of the config's evolve steps at a time.
/// </summary>
public class PetAttribute
{
    public const string PetUpgradeChangeEventTag = "PetUpgradeChangeEventTag";

    public PetConfig m_Config;
    public int m_EvoLevel;

    public PetAttribute(PetConfig config)
    {
        m_Config = config;
        m_EvoLevel = PlayerUtils.GetInt("pet_evo_level_" + config.petId, 0);
    }

    public int GetMaxEvoLevel()
    {
        int max = 0;
        foreach (EvolveInfo info in m_Config.evolveInfos) {
            if (info.evolveLevel > max)
                max = info.evolveLevel;
        }
        return max;
    }

    /// <summary>
    /// The step after evoLevel, or null at the top.
    /// </summary>
    EvolveInfo GetNextEvolve(int evoLevel)
    {
        foreach (EvolveInfo info in m_Config.evolveInfos) {
            if (info.evolveLevel > evoLevel)
                return info;
        }
        return null;
    }

    /// <summary>
    /// The evolve level one evolve reaches from evoLevel (evoLevel itself at the top).
    /// </summary>
    public int GetEvoTargetLevel(int evoLevel)
    {
        EvolveInfo next = GetNextEvolve(evoLevel);
        return next != null ? next.evolveLevel : evoLevel;
    }

    /// <summary>
    /// Pay config id of evolving from the current level at once; 0 at the top.
    /// </summary>
    public int GetOneKeyEvoPrice()
    {
        EvolveInfo next = GetNextEvolve(m_EvoLevel);
        return next != null ? next.quickEvolvePayConfigId : 0;
    }

    /// <summary>
    /// Pays the one-key evolve price and evolves one step; listeners hear PetUpgradeChangeEventTag.
    /// </summary>
    public void OneKeyUpgradePet(PayPos pos)
    {
        if (m_EvoLevel >= GetMaxEvoLevel()) {
            return;
        }
        PayTools.Pay(GetOneKeyEvoPrice(), m_Config.petId, 1, delegate(bool paid) {
            if (paid) {
                m_EvoLevel = GetEvoTargetLevel(m_EvoLevel);
                PlayerUtils.Save("pet_evo_level_" + m_Config.petId, m_EvoLevel);
                GameEventDispatcher.dispatcherEvent(this, new GameEvent(PetUpgradeChangeEventTag));
            }
        });
    }
}
