using UnityEngine;

public class WordConfig {
    //resurrectui upgrade tip word
    public const string RESURRECTUI_UPGRADE_TIP = "人家需要更厉害的船啦！";

    //resurrectui reslurrect tip word
    public const string RESURRECTUI_RESURRECT_TIP = "动感超人，快救救我！";

    //canvasui hanbao sprite name
    public const string GAMERUNUI_HANBAO_SPRITENAME = "hanbao";

    //canvasui xuegao sprite name
    public const string GAMERUNUI_XUEGAO_SPRITENAME = "xuegao";

    //canvasui binggan sprite name
    public const string GAMERUNUI_BINGGANHE_SPRITENAME = "binggan";

    //player prefab path
    public static string PLAYER_MODEL_RESOURCE_PATH {
        get {
            // With no ProjectControl instance, such as before it starts, the plain Players folder
            // is used.
            if (ProjectControl.instance != null) {
                // The weapon folder is picked on every read, so callers should not cache this path
                // if IsWeaponShow can change.
                if (ProjectControl.instance.IsWeaponShow) {
                    // The path ends in "Player_" so callers append a model id to it.
                    return "ATMWeaponPrefab/Player_";
                }
                return "Players/Player_";
            }
            return "Players/Player_";
        }
    }

    //pet mode;l resource path
    public const string PET_MODEL_RESOURCE_PATH = "Players/Pets/Pet_";

    //skakeboard model resource path
    public const string SKAKEBOARD_MODEL_RESOURCE_PATH = "Players/Skateboard/Skateboard_";

    //driver model resource path
    public const string DRIVER_MODEL_RESOURCE_PATH = "Players/Driver/Driver_";

    //npc model resource path
    public const string NPC_MODEL_RESOURCE_PATH = "Npc/Npc_";

}
