using UnityEngine;

/// <summary>
/// The game's start: the object the first scene holds. It initializes the game values, creates the
/// managers, loads their configs, hands the level mode the game's implementation and opens the level map.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        GameDataManager.Initialize();
        GameDataManager.setVal(G_DataType.Role, GameDataManager.getCurrentRoleId());
        new GameObject("UIRoot").AddComponent<UIManager>();
        new GameObject("UIBossActionManager").AddComponent<UIBossActionManager>();
        new GameObject("StoryManager").AddComponent<StoryManager>();
        new GameObject("ModelLevelManager").AddComponent<ModelLevelManager>();
        // The plain singletons: the stamina system fills a new player's stamina before the map reads it.
        PhysicalSystem.instance.getPhysicalPoint();
        StoryManager.instance.Initialize();
        ModelLevelManager.instance.Initialize();
        ModelLevelUIController.ModelLevelImpl = new ModelLevelImplementation();
    }

    void Start()
    {
        ModelLevel_Gamelevel.Show(false);
    }
}
