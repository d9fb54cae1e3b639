/*
 * Keeps the level list panel filled. Awake loads the prefabs and publishes the static instance.
 * Start wires a GameLevelAdapter to the CustomGrid over the shared messages list, and each later
 * OnEnable refills that list from ModelLevelManager and notifies the adapter. Closing hides the
 * panel and then calls BackModelLevelListAndShow on ModelLevelImpl.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ModelLevelListPanel : MonoBehaviour {
    public const string Name = "ModelLevelListPanel";
    private Dictionary<int, UI_LevelItem> scripts = new Dictionary<int, UI_LevelItem>();
    /// <summary>
    /// The adapter holds this same list object, so refilling it in OnEnable changes what the grid
    /// shows without building a new adapter.
    /// </summary>
    private List<ModelLevelSimpleMessage> messages = new List<ModelLevelSimpleMessage>();
    private List<LevelSymbolItem> symbols = new List<LevelSymbolItem>();
    private GameObject Level_Item_Prefab;
    public Transform levelItemGrid;

    public CustomGrid mGrid;

    private GameLevelAdapter mAdapter;

    public GameObject Level_Symbol_Prefab;
    public Transform SymbolPosition;
    public GameObject drag;
    private RaycastHit hit;
    private Camera sceneCamera;

    public void OnEnable() {
        messages.Clear();
        messages.AddRange(ModelLevelManager.instance.getAllLevelMessage());
        // Unity runs OnEnable before Start, so on the first enable the adapter does not exist yet,
        // and Start builds it from the list just filled.
        if (mAdapter != null) {
            mAdapter.OnNotify();
        }
        // Looked up by name on every enable, replacing any inspector value; this throws if no
        // object has that name.
        SymbolPosition = GameObject.Find("SymbolPosition").transform;
        // Turning drag off and on makes Unity run its OnDisable and OnEnable again.
        drag.SetActive(false);
        drag.SetActive(true);
    }

    void Start() {
        mAdapter = new GameLevelAdapter(messages, mGrid);
        mGrid.SetAdapter(mAdapter);
        drag.SetActive(false);
        drag.SetActive(true);
        // The camera is looked up by name, so a missing object throws here.
        sceneCamera = GameObject.Find("SceneCamera1").GetComponent<Camera>();
    }


    public void OnClickPurchaseDiamond() {
        ModelLevelUIController.ModelLevelImpl.PurchaseDiamond();
    }
    public void OnClickPurchaseCoin() {
        ModelLevelUIController.ModelLevelImpl.PurchaseCoin();
    }

    public void OnClickCloseButton() {
        // The panel is hidden before ModelLevelImpl is notified; OnClose takes the same path.
        UIManager.instance.HidePanel(UI_ModelLevelListPanel.Name);
        ModelLevelUIController.ModelLevelImpl.BackModelLevelListAndShow();
    }
    void OnClose() {
        OnClickCloseButton();
    }
    void Awake() {
        // The as cast yields null if the resource is missing or is not a GameObject; the symbol
        // prefab loaded here replaces any inspector value.
        Level_Item_Prefab = Resources.Load("UI/ModelLevelUIPrefab/ModelLevelUI_ListItem") as GameObject;
        Level_Symbol_Prefab = Resources.Load("UI/ModelLevelUIPrefab/ModelLevel/LevelSymbol") as GameObject;
        _instance = this;
    }
    private static UI_ModelLevelListPanel _instance;
    public static UI_ModelLevelListPanel instance {
        get { return _instance; }
    }


    private void CreateSymbol() {
        for (int i = 0; i < messages.Count; i++) {

            GameObject symbol = Instantiate(Level_Symbol_Prefab);
            LevelSymbolItem script = symbol.GetComponent<LevelSymbolItem>();
            InitSymbolTransform(symbol);
            symbol.transform.localPosition = new Vector3(4 * Mathf.Sin(i * Mathf.PI / 3), i * 7, 0);
            symbol.name = "level" + messages[i].id;
            if (script != null) {
                script.bindMessage(messages[i]);
            } else
                Debug.LogError("script == null");
            symbols.Add(script);

        }

    }


    private void InitSymbolTransform(GameObject go) {
        go.transform.parent = SymbolPosition;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
    }

}
