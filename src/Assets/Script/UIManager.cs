/*
 * Central window manager for an NGUI client. It turns server request names into UI prefab names,
 * loads those prefabs from Resources under its own transform, and keeps one current window that is
 * destroyed before the next one opens. CreateUIName and GetCurLoadUI resolve a name through
 * SingleInterface, returnName and UIMessage; SetCamera switches cameras and clears the old window;
 * StartShowUI then instantiates the prefab, caches its manager component and records it in
 * deleTran. Lazy properties give other code each window's manager, found by child name when the
 * cache is empty. The class also runs timed coroutines for sweep runs and automatic boss
 * challenges, stacks floating tip texts, and shows message and gold-confirmation boxes whose
 * answers go back by SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Sfs2X.Entities.Data;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Child and prefab names of the windows. StartShowUI names each window after its constant, so
    /// the lazy properties and DeleteLastUI can find it again by name.
    /// </summary>
    private const string battlerName = "BattlerUI";
    private const string _chatName = "_Chat";
    private const string _bagName = "Bag";
    private const string _friendName = "Friend";
    private const string _visitName = "Visit_UI";
    private const string _visitCompareName = "Visit_Compare_UI";
    private const string _mailName = "Mail";
    private const string _djtName = "DJT";
    private const string _mainUI = "Main_UI";
    private const string _gdName = "Ground";
    private const string _sbfName = "SBF";
    private const string _duplicateName = "Duplicate";
    private const string _rankingName = "_Ranking";
    private const string _armyName = "ArmyGroup";
    private const string _battleRewardName = "BattleReward";
    private const string _xunbaoName = "XB_UI";
    private const string _yzName = "YZ";
    private const string _taskName = "_Task";
    private const string _daytaskName = "_DayTask";
    private const string _AnnouncementName = "Announcement";
    private const string _freshman_bookName = "freshman_book_new";
    private const string _luckytreeName = "LuckyTreeUI";
    private const string _freshman_instrustionName = "freshman_instrustion";
    public const string _comBatName = "CombatWindow";
    public const string _armyWarName = "Armywar";
    public const string _worldBossName = "WorldBossInfoUI";
    public const string _activityName = "Activity_UI";
    private const string _ArmyBossName = "ArmyBossInfo";
    private const string _ArmyBossCallName = "ArmyBoss";
    private const string _worldBossTipName = "WorldBossTip";

    public const string _heroDungeonsName = "HeroDungeons";
    public const string _SaoDangName = "SaoDang";
    public const string _Common_rankName = "Common_rank";
    private const string _ystName = "YST";

    /// <summary>
    /// Resources folder prefix put before every window name or sub path, e.g. LoadPath + "Bag". It
    /// is serialized, so it comes from the scene or prefab data.
    /// </summary>
    [SerializeField]
    string LoadPath;

    /// <summary>
    /// Cached own transform, assigned at the end of Start. Every lazy property searches under it,
    /// so they can only be used after Start has run.
    /// </summary>
    private Transform onself;
    /// <summary>
    /// Scale applied to windows made by StartShowUI. Only x and y are used; z is always set to 1.
    /// </summary>
    private Vector3 size = Vector3.one;

    /// <summary>
    /// The window currently open. DeleteObJ destroys it, and DeleteLastUI clears its cached manager
    /// by its name.
    /// </summary>
    public Transform deleTran;
    /// <summary>
    /// Copy of the last window StartShowUI created. StartShowUI destroys it before showing a new
    /// window, except for the world boss info overlay.
    /// </summary>
    public Transform deledTran;
    /// <summary>
    /// Prefab name resolved by GetCurLoadUI and then read by StartShowUI, so within one request the
    /// two must run in that order.
    /// </summary>
    private string UIName = string.Empty;

    #region List  Mess
    /// <summary>
    /// Maps a module prefix or a full request name to a prefab name; filled by SetUIMessage.
    /// </summary>
    private Dictionary<string, string> UIMessage = new Dictionary<string, string>();
    /// <summary>
    /// Prefab names that GetCurLoadUI accepts as they are, without any UIMessage lookup.
    /// </summary>
    private List<string> SingleInterface = new List<string>();
    /// <summary>
    /// Request names that GetUIName returns whole instead of cutting them at the first dot.
    /// </summary>
    private List<string> returnName = new List<string>();
    #endregion

    [HideInInspector]
    public string enemy_head = string.Empty;

    public string jump_ui;
    public static bool firsttime_in = true;
    #region ArrayList
    public ArrayList tx_warming = new ArrayList();
    #endregion

    /// <summary>
    /// Selected city and stronghold for a sweep. -1 means none, and Saodang_go resets both to -1
    /// when the run ends.
    /// </summary>
    public int InnerCity_ChengID = -1;
    public int InnerCity_ChooseID = -1;


    public int tips_step;
    public bool tips_lock;

    public string taskid;
    public GameObject tx_warm;

    public string mission_complate;

    /// <summary>
    /// Resources path of the level-up prefab loaded by level_up.
    /// </summary>
    public string level_up_g;

    /// <summary>
    /// Resources path of the main screen prefab. GetLoadUI(Transform, string) uses it in place of
    /// LoadPath.
    /// </summary>
    public string main_ui;

    public UISprite ClickScenceEff;
    /// <summary>
    /// Static flag read by other code. StartShowUI sets it true only for the main, visit and world
    /// boss windows, and several loaders set it false.
    /// </summary>
    public static bool isClickScreen = false;
    #region Sweep Setting
    /// <summary>
    /// Sweep data keyed by int; Saodang_go empties it when the sweep finishes.
    /// </summary>
    public Dictionary<int, ISFSObject> saodang_list = new Dictionary<int, ISFSObject>();
    #endregion

    public Camera tip_cam_p;
    public float click_wait;

    /// <summary>
    /// Auto-challenge switches. While a lock is false, autoboss or auto_legion_boss stops for that
    /// boss type at its next tick.
    /// </summary>
    public static bool worldboss_lock = false;
    public static bool legiondboss_lock = false;

    public static bool new_man_in = false;

    /// <summary>
    /// World boss info overlay, kept apart from deleTran so it survives normal window switches.
    /// SetCamera destroys it for battles and for most other windows.
    /// </summary>
    public Transform bossInfoUI;
    /// <summary>
    /// Last window made by GetLoadUI(Transform, string); DeleteLoadUI destroys it.
    /// </summary>
    public GameObject LoadUI_child;

    /// <summary>
    /// Seconds left before the legion boss auto challenge; auto_legion_boss counts it down once a
    /// second.
    /// </summary>
    public int legion_boss_time;
    int world_boss_time;

    public GameObject m_uiSwitchLoading;

    /// <summary>
    /// Static map shared by every instance, handed out by getwarm_list.
    /// </summary>
    public static Dictionary<float, Transform> warm_save_list = new Dictionary<float, Transform>();

    [SerializeField]
    private JumpManager jump_manager;

    /// <summary>
    /// Shows the server picker first, then fills the three lookup tables. onself is set last, so
    /// the lazy properties only work after Start has finished.
    /// </summary>
    void Start()
    {
        LoadChooseServer();

        SetUIMessage();
        SetSingleInterface();
        SetreturnName();
        onself = transform;
    }
    /// <summary>
    /// Instantiates the server choice screen under this object with the prefab's own position and
    /// scale, then hides the loading overlay.
    /// </summary>
    void LoadChooseServer()
    {
        GameObject her = Resources.Load("UI/Login/ChooseServer") as GameObject;
        GameObject gg = Instantiate(her) as GameObject;
        gg.name = her.name;
        gg.transform.parent = transform;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.localScale = her.transform.localScale;

        UISwitchLoading.StopLoading();
    }

    IEnumerator caching_deb()
    {
        yield return new WaitForSeconds(5);
        StartCoroutine(caching_deb());
        long availableSpace = Caching.maximumAvailableDiskSpace / 1048576;
    }

    #region Saodang
    public ISFSArray saodang_monsters;
    public int times;

    /// <summary>
    /// Sweep loop that starts a new copy of itself each second while SaoDang.time_can_go holds.
    /// Each pass first sends Dungeons.clearStrongHoldOnce and resets the count when time_count
    /// equals perusetime. It then refreshes the sweep window if that window is open, and ends with
    /// a green tip when times is 0. Example with perusetime 2, time_count 0 and times 3: the count
    /// climbs 0, 1, 2, the request goes out on the third pass, and the fourth pass finds times 0
    /// and ends.
    /// </summary>
    public IEnumerator Saodang_go()
    {
        if (!SaoDang.time_can_go)
            yield break;
        Debug.Log("time" +SaoDang.times);
        if (SaoDang.time_count == SaoDang.perusetime)
        {
            SFSObject obj = new SFSObject();
            obj.PutInt("mainId", InnerCity_ChengID);
            obj.PutInt("subId", InnerCity_ChooseID);

            _System.netWorld.Sendqestion("Dungeons.clearStrongHoldOnce", obj, false);

            SaoDang.time_count = 0;
        }
        // Refresh the countdown only when the sweep window exists under this manager; otherwise
        // the loop runs without a visible window.
        Transform tran = UISystemManager.uiManager.transform.FindChild(_SaoDangName);
        if (tran != null)
        {
            UISystemManager.uiManager._SaoDang.set_tme();
        }
        if (SaoDang.times == 0)
        {
            InnerCity_ChengID = -1;
            InnerCity_ChooseID = -1;
            // With time_can_go false, a later start of Saodang_go returns at once until something
            // sets the flag again.
            SaoDang.time_can_go = false;
            saodang_list.Clear();
            UISystemManager.uiManager.Load_Tx_Warming("扫荡已完成", 1);
            yield break;
        }
        yield return new WaitForSeconds(1);
        SaoDang.times--;
        SaoDang.time_count++;
        // The loop continues by starting a fresh coroutine rather than by looping, so every pass
        // re-checks time_can_go and times from the start.
        StartCoroutine(Saodang_go());
    }

    #endregion
    public void sure_click_screen()
    {
        isClickScreen = true;
    }

    public void load_level_up()
    {
        StartCoroutine(level_up());
    }

    /// <summary>
    /// Waits 0.2 seconds, then loads the prefab at level_up_g and adds it under this manager.
    /// </summary>
    IEnumerator level_up()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject her = Resources.Load(level_up_g) as GameObject;
        load_gameobject(her);
    }

    /// <summary>
    /// Instantiates a prefab under this manager, keeping the prefab's local position and name but
    /// using unit scale. Because the copy carries the prefab's name, callers can find it afterwards
    /// with FindChild.
    /// </summary>
    void load_gameobject(GameObject g)
    {
        GameObject gg = Instantiate(g) as GameObject;
        gg.name = g.name;
        gg.transform.parent = transform;
        gg.transform.localPosition = g.transform.localPosition;
        gg.transform.localScale = Vector3.one;
        gg.name = g.name;
    }

    /// <summary>
    /// After half a second, turns the scene camera back on and sets NetWorld.OneType to 0, the same
    /// value SetCamera uses when returning to the main scene.
    /// </summary>
    public IEnumerator open_cam()
    {
        yield return new WaitForSeconds(0.5f);
        _System.Instance.SetScenceCamera(true, true);
        NetWorld.OneType = 0;
        StopCoroutine("open_cam");
    }

    /// <summary>
    /// Starts a new server link, then has the loader destroy the main scene objects.
    /// </summary>
    void lost_server()
    {
        _System.netWorld.StartLink();
        _System.loadRes.DestryMain();
    }

    #region NGUI
    public void GetLoadUI(string name)
    {
    }

    /// <summary>
    /// Creates the window named by UIName from LoadPath + UIName and makes it current. It returns
    /// null, without touching the old window, when the prefab is missing. For every request except
    /// the world boss info, the previous window in deledTran is destroyed and the new one becomes
    /// both deleTran and deledTran. The world boss overlay goes to bossInfoUI instead, so the
    /// window beneath it stays open and stays current.
    /// </summary>
    GameObject StartShowUI(string _name)
    {
        GameObject her = Resources.Load(LoadPath + UIName) as GameObject;
        if (her == null)
        {
            return null;
        }
        if (deledTran != null && _name != "WorldBoss.getWorldBossInfo")
        {
            Destroy(deledTran.gameObject);
        }
        GameObject gg = Instantiate(her) as GameObject;
        gg.transform.parent = transform;
        gg.transform.name = UIName;
        // Layer 8 is set on the root object only; its children keep the prefab's layers.
        gg.layer = 8;
        gg.transform.localPosition = new Vector3(0f, 0f, 0f);
        gg.transform.localScale = new Vector3(size.x, size.y, 1);
        if (deledTran != null && _name != "WorldBoss.getWorldBossInfo")
        {
            Destroy(deledTran.gameObject);
        }
        // Caches the manager of windows that have a property, so the getter need not search.
        // Windows not listed here, such as mail or friend, are left to the lazy lookup.
        switch (UIName)
        {
            case _mainUI:
                _mainInfo = gg.GetComponent<Main_Info>();
                // Clears NGUI's static current checkbox whenever the main screen opens.
                UICheckbox.current = null;
                break;
            case battlerName:
                battlerUI = gg.GetComponent<BattlerUI>();
                break;
            case _chatName:
                _chat = gg.GetComponent<ChatManager>();
                break;
            case _bagName:
                _bag = gg.GetComponent<BagManager>();
                break;
            case _djtName:
                _djt = gg.GetComponent<DJTManeger>();
                break;
            case _gdName:
                _gd = gg.GetComponent<GDManager>();
                break;
            case _sbfName:
                _sbf = gg.GetComponent<SBFManager>();
                break;
            case _duplicateName:
                _duplicate = gg.GetComponent<Duplicate>();
                break;
            case _rankingName:
                _ranking = gg.GetComponent<RankManager>();
                break;
            case _battleRewardName:
                _battleReward = gg.GetComponent<BattleRewardManager>();
                break;
            case _xunbaoName:
                _xunbao = gg.GetComponent<XBManager>();
                break;
            case _yzName:
                _yz = gg.GetComponent<YZManager>();
                break;
            case _taskName:
                _task = gg.GetComponent<TaskManager>();
                break;
            case _daytaskName:
                _daytask = gg.GetComponent<DayTaskManager>();
                break;
            case _AnnouncementName:
                _Announcement = gg.GetComponent<AnnouncementManager>();
                break;
            case _freshman_bookName:
                _freshman_book = gg.GetComponent<FreshManBookManager>();
                break;
            case _luckytreeName:
                _luckytree = gg.GetComponent<LuckyTreeManager>();
                break;
            case _freshman_instrustionName:
                _freshman_instrustion = gg.GetComponent<freshman_instrustion>();
                break;
            case _worldBossName:
                _worldBoss = gg.GetComponent<WorldBossManager>();
                break;
            case _activityName:
                _activity = gg.GetComponent<Activity_Manager>();
                break;
            case _ArmyBossName:
                _armyBoss = gg.GetComponent<ArmyBossInfo>();
                break;
            case _ArmyBossCallName:
                _armyBosscall = gg.GetComponent<ArmyBossCall>();
                break;
            case _worldBossTipName:
                _worldBossInfo = gg.GetComponent<WorldBossTip>();
                break;
            case _heroDungeonsName:
                _heroDungeons = gg.GetComponent<DupHeroManager>();
                break;
            case _SaoDangName:
                _SaoDang = gg.GetComponent<SaoDang>();
                break;
            case _Common_rankName:
                _Common_rank = gg.GetComponent<Common_rank>();
                break;
            case _ystName:
                _yst = gg.GetComponent<YSTManager>();
                break;
            default:
                break;
        }
        if (_name == "WorldBoss.getWorldBossInfo")
        {
            bossInfoUI = gg.transform;
        }
        else
        {
            deleTran = gg.transform;
            deledTran = deleTran;
        }
        // Only the main, visit and world boss windows allow clicks on the scene and its buildings;
        // every other window blocks them.
        if (UIName == _mainUI || UIName == _visitName || UIName == _worldBossName)
        {
            isClickScreen = true;
            ScenceManager.isClickScenceBuilding = true;
        }
        else
        {
            isClickScreen = false;
            ScenceManager.isClickScenceBuilding = false;
        }
        her = null;
        return gg;
    }


    /// <summary>
    /// Wraps StartShowUI so GetCurLoadUI can wait on it. The window is fully built inside
    /// StartShowUI before the yield hands the result to the scheduler.
    /// </summary>
    IEnumerator StartCreateUi(string _name)
    {
        yield return StartShowUI(_name);
    }

    /// <summary>
    /// Resolves a request or window name to a prefab and opens it. Names in SingleInterface are
    /// used as they are; others go through GetUIName and UIMessage, and an unknown key ends the
    /// coroutine with nothing opened. Example: "Dungeons.getDungeonsPage" is not in returnName, so
    /// GetUIName gives "Dungeons", which UIMessage maps to "Duplicate". "Challenge.challenge" is in
    /// returnName and maps straight to "BattlerUI".
    /// </summary>
    public IEnumerator GetCurLoadUI(string _name)
    {
        if (SingleInterface.Contains(_name))
        {
            UIName = _name;
        }
        else
        {
            if (!UIMessage.ContainsKey(GetUIName(_name)))
            {
                yield break;
            }
            UIName = UIMessage[GetUIName(_name)];
        }

        // If a window with that name is already open, the request does nothing, so repeated
        // requests do not stack copies.
        if (onself.FindChild(UIName) != null)
        {
            yield break;
        }
        #region resource deling 
        // Skipped for the world boss overlay, which opens on top of the current screen.
        if (_name != "WorldBoss.getWorldBossInfo")
            UpdateSystem.DestroyResource();
        #endregion
        // Camera setup and removal of the old window must finish before the new window is made,
        // because StartShowUI overwrites deleTran and deledTran.
        yield return StartCoroutine(SetCamera(_name));
        yield return StartCoroutine(StartCreateUi(_name));
        yield break;
    }

    /// <summary>
    /// Prepares the scene for the window a request leads to. It chooses which cameras are on, sets
    /// NetWorld.OneType, and removes the current window, the loading UI and the boss overlay as
    /// each group of requests needs. Every case ends with ReleaseAsset.
    /// </summary>
    public IEnumerator SetCamera(string _name)
    {
        switch (_name)
        {
            // Friend visit and options: scene and battle cameras both on, old window and loading
            // UI removed, then the scene camera's movement is reset for the new view.
            case "Friend.visitFriend":
            case "Friend.getOptionInfo":
                yield return _System.Instance.SetScenceCamera(true, true);
                NetWorld.OneType = 1;
                yield return _System.Instance.SetBattleCamera(true);
                yield return DeleteObJ();
                DeleteLoadUI();

                Camera ca = _System.Instance.ScenceCamera;
                ca.GetComponent<CameraMove>().StartCameraInit();
                break;
            // These requests only close the current window; the cameras stay as they are.
            case "Friend.sendAddRequest":
            case "LuckyTree.getDropDownReward":
            case "LuckyTree.getLuckyTreeInfo":
            case "User.createUserRole":
            case "WorldBoss.pickupWorldBossDeadReward":
                yield return DeleteObJ();
                break;
            // Battle requests: battle camera on, scene camera off, the shown role model removed,
            // and the world boss overlay destroyed so it cannot cover the fight.
            case "Challenge.getFightReplay":
            case "LegionWar.getLegionWarFightingData":
            case "CampTeamWar.getCampTeamWarFightingData":
            case "HeroQuest.challenge":
            case "Dungeons.attackMaster":
            case "Dungeons.attackHeroDungeons":
            case "Challenge.challenge":
            case "Dungeons.attackStrongHold":
            case "Battle.getHeader":
            case "WorldBoss.challageWorldBoss":
            case "LegionBoss.challageLegionBoss":
            case "Battle.show":
                NetWorld.OneType = 1;
                yield return _System.Instance.SetBattleCamera(true);
                yield return _System.Instance.SetScenceCamera(false, false);

                _System.battle.showRole.DestroyShoeRoleMod();
                yield return DeleteObJ();
                if (bossInfoUI != null)
                {
                    Destroy(bossInfoUI.gameObject);
                    bossInfoUI = null;
                }
                break;
            // Back to the main scene: scene camera on, battle camera off, and OneType 0.
            case "User.mainData":
            case "User.loginData":
                yield return _System.Instance.SetScenceCamera(true, true);
                yield return _System.Instance.SetBattleCamera(false);
                NetWorld.OneType = 0;
                yield return DeleteObJ();
                DeleteLoadUI();
                break;
            // The world boss overlay leaves cameras, windows and the loading UI untouched, since
            // it opens over the current window.
            case "WorldBoss.getWorldBossInfo":
                break;
            // Any other window: close the current one, turn the scene camera off, drop the boss
            // overlay and remove the loading UI.
            default:
                yield return DeleteObJ();
                NetWorld.OneType = 1;
                yield return _System.Instance.SetScenceCamera(false, false);
                if (bossInfoUI != null)
                {
                    DestroyResources(bossInfoUI.gameObject);
                    bossInfoUI = null;
                }
                #region check loadingUI
                DeleteLoadUI();
                #endregion
                break;
        }
        // Runs after every case, the world boss overlay included, so unused assets are unloaded on
        // each window change.
        ReleaseAsset();
    }

    public void InstrRecordTransform()
    {
        StartCoroutine(InstrRecord());
    }

    /// <summary>
    /// Opens the dungeon window, asks the server for its page, adds the InnerCity panel inside it,
    /// then asks for the stronghold page of Duplicate.ClickChengID. The order matters because the
    /// duplicate property only finds its window after GetCurLoadUI has created it. "Duplicate" is
    /// in SingleInterface, so no UIMessage lookup is involved.
    /// </summary>
    IEnumerator InstrRecord()
    {
        yield return UISwitchLoading.StartLoading();
        yield return StartCoroutine(GetCurLoadUI(_duplicateName));
        _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", false);
        yield return GetJumpLoadUI(_duplicateName, duplicate.transform, "InnerCity");
        SFSObject obj = new SFSObject();
        obj.PutInt("mainid", Duplicate.ClickChengID);
        _System.netWorld.Sendqestion("Dungeons.getStrongHoldPage", obj, false);

    }
    #endregion

    /// <summary>
    /// Returns the shared static dictionary itself, so changes made by a caller are seen
    /// everywhere.
    /// </summary>
    Dictionary<float, Transform> getwarm_list()
    {
        return warm_save_list;
    }

    /// <summary>
    /// Shows one floating tip. It instantiates tx_warm under this manager, moves it into the
    /// warm_object container (created at the origin on first use), and colours the text with an
    /// NGUI colour tag: green for type 1, red for type 2. Any other type leaves the prefab's label
    /// text unchanged. Finally the tip is renamed to its text.
    /// </summary>
    public void Load_Tx_Warming(string tex, int type)
    {
        load_gameobject(tx_warm);
        Transform warm_t = transform.FindChild("warm_object");
        if (warm_t == null)
        {
            GameObject warm_g = new GameObject();
            warm_t = warm_g.transform;
            warm_t.name = "warm_object";
            warm_t.transform.parent = transform;
            warm_t.localPosition = Vector3.zero;
            warm_t.localScale = Vector3.one;
        }
        // Earlier tips sit under warm_object, and FindChild only searches direct children, so this
        // finds the copy just made. That holds only while the tx_warm prefab is named "tx_warm",
        // because load_gameobject copies the prefab's name.
        Transform tran = UISystemManager.uiManager.transform.FindChild("tx_warm");
        tran.parent = warm_t;
        tx_warm_manager wma = tran.GetComponent<tx_warm_manager>();
        UILabel wm_lab = wma.tx;
        if (type == 1)
        {
            wm_lab.text = "[00CC00]" + tex;
        }
        else if (type == 2)
        {
            wm_lab.text = "[ff2222]" + tex;
        }
        tran.name = tex;
    }

    /// <summary>
    /// Shows a fixed red (type 2) tip.
    /// </summary>
    public void Warm_Less_gold()
    {
        Load_Tx_Warming("元宝不足", 2);
    }

    /// <summary>
    /// Shows one green tip per reward item. goodsindex and goodscount are read as parallel arrays,
    /// and the four currency keys are skipped. Every other key must exist in toolinfo, whose tool
    /// name replaces the key. Example: indexs {"gold", "t1"} with counts {100, 2} shows one tip,
    /// the name of t1 followed by "x2".
    /// </summary>
    public void Warm_get_item(ISFSObject reward)
    {
        string[] indexs = reward.GetUtfStringArray("goodsindex");
        int[] counts = reward.GetIntArray("goodscount");
        for (int i = 0; i < indexs.Length; i++)
        {
            string _index = indexs[i];
            if (_index == "gold" || _index == "assets" || _index == "reputation" || _index == "jianghun")
                continue;
            Tools to = _System.dateBase.toolinfo[_index];
            _index = to.name;
            Load_Tx_Warming(_index + "x" + counts[i].ToString(), 1);
        }
    }

    /// <summary>
    /// Starts rewarm unless rewarming is set.
    /// </summary>
    public void re_warm()
    {
        if (!rewarming)
        {
            StartCoroutine(rewarm());
        }
    }
    bool rewarming = false;
    /// <summary>
    /// Reactivates the tips under warm_object one by one, 0.2 seconds apart. The child count is
    /// read once at the start, so tips added later are not included.
    /// </summary>
    IEnumerator rewarm()
    {
        Transform warm_g = transform.FindChild("warm_object");
        if (warm_g == null)
        {
            yield break;
        }
        int childcount = warm_g.childCount;
        if(childcount>0)
        {
            for (int i =0;i<childcount;i++)
            {
                yield return new WaitForSeconds(0.2f);
                if (warm_g.GetChild(i) != null)
                    warm_g.GetChild(i).gameObject.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Switches from a friend panel to a private chat with that sender. It destroys tran, closes
    /// the current window, and loads the chat window under this manager as the new current window.
    /// It then sets the sender, resets the private unread count and selects the private channel.
    /// </summary>
    public void Friend_to_Chat(sender sinfo, Transform tran)
    {
        if (tran != null)
        {
            DestroyResources(tran.gameObject);
        }
        name_link nl = new name_link();
        nl.sender_info = sinfo;
        DeleteObJ();
        GetLoadUI(transform, _chatName);
        ChatManager ct = UISystemManager.uiManager.chatUI;
        deleTran = ct.transform;
        ct.setinfo(nl);
        _System.chatDate.private_new_num = 0;
        ct.Set_chattype(Chat_Type.Private, ct.transform, "private");
        Debug.Log("in");
        UISystemManager.uiManager.chatUI.delete_new_chat(Chat_Type.Private);
        ct.change_sendType();
        Debug.Log("in");
    }

    /// <summary>
    /// Forwards to the JumpManager assigned in the inspector; from defaults to None.
    /// </summary>
    public void jump_to_ui(jump_type type,jump_from from = jump_from.None)
    {
        jump_manager.Set_JumpUI(type, from);
    }


    /// <summary>
    /// Opens window _name as the current window, then one of its sub panels. For the Ground window
    /// the sub name picks the first tab: BuZhen_UI gives 2, General_UI gives 1, anything else 0.
    /// For YST with XQ_UI it calls Click_XQ and returns before any sub panel loads. In all other
    /// cases it ends by loading LoadPath + _name + "/" + sub_name inside the window.
    /// </summary>
    public IEnumerator JumpToUI(string _name, string sub_name)
    {
        yield return UISwitchLoading.StartLoading();
        UISystemManager.uiManager.DeleteObJ();
        UISystemManager.uiManager.GetLoadUI(transform, _name);
        // The new window becomes the one the next DeleteObJ will close.
        UISystemManager.uiManager.deleTran = transform.FindChild(_name);
        switch (_name)
        {
            case _gdName:
                {
                    int gd_tap_type = 0;
                    switch (sub_name)
                    {
                        case "BuZhen_UI":
                            gd_tap_type = 2;
                            break;
                        case "General_UI":
                            gd_tap_type = 1;
                            break;
                    }
                    if (UISystemManager.uiManager.gdUI.GetComponent<TabManager_h>())
                    {
                        UISystemManager.uiManager.gdUI.GetComponent<TabManager_h>().set_first(gd_tap_type);
                    }
                    else
                    {
                        Debug.LogError("找不到标签");
                    }
                    gdUI.DeleteObject();
                    break;
                }
            case _ystName:
                {
                    if (sub_name == "XQ_UI")
                    {
                        if (UISystemManager.uiManager.ystUI.GetComponent<TabManager_h>())
                        {
                            UISystemManager.uiManager.ystUI.Click_XQ();
                            yield break;
                        }
                        else
                        {
                            Debug.LogError("找不到标签");
                        }
                    }
                    break;
                }
            case _yzName:
                {
                    if (sub_name == "SmartEarn")
                    {
                        UISystemManager.uiManager.yzUI.GetComponent<TabManager_h>().set_first(2);
                    }
                    break;
                }
            default:
                break;
        }
        UISystemManager.uiManager.GetLoadUI(_name, transform.FindChild(_name), sub_name);
    }

    /// <summary>
    /// Loads LoadPath + _path + "/" + _name as a child of parent, with the prefab's scale and
    /// position. It returns null both when a child of that name already exists and when the prefab
    /// is missing, so callers cannot tell these cases apart. On success it can also stop the
    /// loading overlay.
    /// </summary>
    public Transform GetLoadUI(string _path, Transform parent, string _name, bool closeLoading = false)
    {
        if (parent.FindChild(_name) != null)
        {
            return null;
        }

        GameObject her = Resources.Load(LoadPath + _path + "/" + _name) as GameObject;
        if (her == null)
        {
            return null;
        }
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.transform.parent = parent;
        gg.layer = 8;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.name = _name;

        her = null;
        if (closeLoading)
        {
            UISwitchLoading.StopLoading();
        }
        return gg.transform;
    }

    /// <summary>
    /// Starts the countdown for an automatic boss challenge; nothing happens when open is false.
    /// World boss countdowns each run in their own autoboss coroutine, so two calls give two
    /// countdowns. The legion countdown is stored in legion_boss_time and restarted by name, so a
    /// new call replaces the old one.
    /// </summary>
    public void auto_boss(bool open, int times, string name)
    {
        if (open)
        {
            if (name == "world")
            {
                StartCoroutine(autoboss(times, name));
            }
            else if (name == "legion")
            {
                legion_boss_time = times;
                StopCoroutine("auto_legion_boss");
                StartCoroutine("auto_legion_boss");
            }
        }
    }

    /// <summary>
    /// Counts time down once a second and sends the auto challenge when it reaches 0. Example: time
    /// 2 sends on the third pass, about two seconds later; the next pass sees -1 and ends. The
    /// countdown stops early once stop_autoboss reports the lock off. The legion branch also clears
    /// legiondboss_lock after sending.
    /// </summary>
    IEnumerator autoboss(int time, string name)
    {
        if (time < 0 || stop_autoboss(name))
            yield break;
        if (time == 0)
        {
            if (name == "world")
            {
                _System.netWorld.SendQuestionScenceInfo("WorldBoss.autoChallageWorldBoss", false);
            }
            else if (name == "legion")
            {
                _System.netWorld.SendQuestionScenceInfo("LegionBoss.autoChallageLegionBoss", false);
                legiondboss_lock = false;
            }
        }
        yield return new WaitForSeconds(1);
        time--;
        StartCoroutine(autoboss(time, name));
    }

    /// <summary>
    /// Same countdown on the shared field legion_boss_time, restarted by name each second so
    /// auto_boss can stop and replace it. It needs legiondboss_lock to be true to continue, and
    /// does not clear it after sending.
    /// </summary>
    IEnumerator auto_legion_boss()
    {
        if (legion_boss_time < 0 || !legiondboss_lock)
            yield break;
        if (legion_boss_time == 0)
        {
            _System.netWorld.SendQuestionScenceInfo("LegionBoss.autoChallageLegionBoss", false);
        }
        yield return new WaitForSeconds(1);
        legion_boss_time--;
        StopCoroutine("auto_legion_boss");
        StartCoroutine("auto_legion_boss");
    }

    /// <summary>
    /// True when the lock for the named boss is off. Names other than world and legion never stop.
    /// </summary>
    bool stop_autoboss(string name)
    {
        if ((!worldboss_lock && name == "world") || (!legiondboss_lock && name == "legion"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Static loader that creates a prefab from a full Resources path under parent, unless parent
    /// already has a child with that name. A null or empty name means the prefab's own name is
    /// used. The check for an existing child uses the name as passed, before that substitution.
    /// </summary>
    public static Transform CreateAssestUnique(string _path,string name,Transform parent)
    {
        if (parent.FindChild(name) != null)
        {
            return null;
        }

        GameObject her = Resources.Load(_path) as GameObject;
        if (her == null)
        {
            Debug.LogError("LoadUI is null--" + _path);
            return null;
        }
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.layer = 8;
        if(name == null || name == string.Empty)
        {
            name = her.name;
        }
        gg.transform.name = name;

        gg.transform.parent = parent;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;

        return gg.transform;
    }

    /// <summary>
    /// Same loading rule as the path overload of GetLoadUI, but it returns true only when a new
    /// child was made, and it logs a missing prefab.
    /// </summary>
    public bool GetJumpLoadUI(string _path, Transform parent, string _name)
    {
        if (parent.FindChild(_name) != null)
        {
            return false;
        }

        GameObject her = Resources.Load(LoadPath + _path + "/" + _name) as GameObject;
        if (her == null)
        {
            Debug.LogError("LoadUI is null--" + LoadPath + _path + "/" + _name);
            return false;
        }
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.transform.parent = parent;
        gg.layer = 8;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.name = _name;

        her = null;

        return true;
    }

    /// <summary>
    /// Sets the layer on _tran and its direct children only; grandchildren keep their layers.
    /// </summary>
    public void setlayer(Transform _tran,GameLayer layer)
    {
        _tran.gameObject.layer = (int)layer;
        int childCount = _tran.GetChildCount();
        if (childCount == 0) return;
        for (int i = 0; i < childCount; i++)
        {
            if (_tran.GetChild(i).gameObject.layer != (int)layer)
            {
                _tran.GetChild(i).gameObject.layer = (int)layer;
            }
        }

    }

    /// <summary>
    /// Toggles _tran itself and all of its descendants.
    /// </summary>
    public void set_enable(Transform _tran, bool type)
    {
        set_enable(_tran, type, true);
    }

    /// <summary>
    /// Recursive toggle of NGUI drawing components and box colliders; the GameObjects themselves
    /// stay active. Recursive calls pass set_own false because the loop has already toggled each
    /// child, so no object is toggled twice. A null _tran does nothing.
    /// </summary>
    public void set_enable(Transform _tran, bool type, bool set_own)
    {
        if (_tran == null)
            return;
        int childCount = _tran.GetChildCount();
        if (set_own)
            Set_objectEnable(_tran, type);

        if (childCount == 0) return;

        for (int i = 0; i < childCount; i++)
        {
            Transform tr = _tran.GetChild(i);
            Set_objectEnable(tr, type);
            set_enable(tr, type, false);
        }
    }

    /// <summary>
    /// Enables or disables each listed component type the object has; objects without them are left
    /// alone.
    /// </summary>
    void Set_objectEnable(Transform tran, bool type)
    {
        if (tran.GetComponent<UIPanel>())
        {
            tran.GetComponent<UIPanel>().enabled = type;

        }
        if (tran.GetComponent<UILabel>())
        {
            tran.GetComponent<UILabel>().enabled = type;

        }
        if (tran.GetComponent<UISprite>())
        {
            tran.GetComponent<UISprite>().enabled = type;

        }
        if (tran.GetComponent<UISlicedSprite>())
        {
            tran.GetComponent<UISlicedSprite>().enabled = type;

        }
        if (tran.GetComponent<BoxCollider>())
        {
            tran.GetComponent<BoxCollider>().enabled = type;

        }
        if (tran.GetComponent<UITexture>())
        {
            tran.GetComponent<UITexture>().enabled = type;
        }
    }

    /// <summary>
    /// Loads LoadPath + _name under parent and records it in LoadUI_child so DeleteLoadUI can
    /// remove it later. The main screen is a special case: it is loaded from main_ui under this
    /// manager rather than parent, and the method still returns false. True is returned only for a
    /// new non-main window, after scene clicks are blocked, the loading overlay is optionally
    /// stopped and the weak guide is hidden.
    /// </summary>
    public bool GetLoadUI(Transform parent, string _name, bool closeLoading = false)
    {
        if (parent.FindChild(_name) != null)
        {
            return false;
        }
        if (_name == _mainUI)
        {
            GameObject gg = Resources.Load(main_ui) as GameObject;
            load_gameobject(gg);
            return false;
        }

        GameObject her = Resources.Load(LoadPath + _name) as GameObject;
        if (her == null)
        {
            Debug.LogError("LoadUI is null--" + LoadPath + "/" + _name);
            return false;
        }
        LoadUI_child = Instantiate(her.transform.gameObject) as GameObject;
        LoadUI_child.transform.name = _name;
        LoadUI_child.transform.parent = parent;
        LoadUI_child.transform.localScale = her.transform.localScale;
        LoadUI_child.transform.localPosition = her.transform.localPosition;

        isClickScreen = false;
        her = null;
        if (closeLoading)
        {
            UISwitchLoading.StopLoading();
        }
        if (WeakGuide.isWeakGuide)
        {
            WeakGuide.SetGuideObjShow(false);
        }
        return true;
    }


    /// <summary>
    /// Adds a window from LoadPath + name under this manager, keeping the prefab's name, position
    /// and scale. Unlike GetLoadUI, it does not check for an existing copy.
    /// </summary>
    public void GetLoadWondows(string name)
    {
        GameObject her = Resources.Load(LoadPath + name) as GameObject;
        GameObject gg = Instantiate(her) as GameObject;
        gg.name = her.name;
        gg.transform.parent = transform;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.localScale = her.transform.localScale;
        name = GetName(name);
        her = null;
    }
    /// <summary>
    /// Same as the overload above, but places the window under tran and uses unit scale.
    /// </summary>
    public void GetLoadWondows(string name, Transform tran)
    {


        GameObject her = Resources.Load(LoadPath + name) as GameObject;
        GameObject gg = Instantiate(her) as GameObject;
        gg.name = her.name;
        gg.transform.parent = tran;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.localScale = Vector3.one;
        name = GetName(name);
        her = null;
    }


    /// <summary>
    /// Same as the first GetLoadWondows but with unit scale, and it returns the new transform.
    /// </summary>
    public Transform GetLoadinstruction(string name)
    {
        GameObject her = Resources.Load(LoadPath + name) as GameObject;
        GameObject gg = Instantiate(her) as GameObject;
        gg.name = her.name;
        gg.transform.parent = transform;
        gg.transform.localPosition = her.transform.localPosition;
        gg.transform.localScale = Vector3.one;
        name = GetName(name);
        her = null;
        return gg.transform;
    }

    /// <summary>
    /// Shows the common message box under parent, with text in its Label child.
    /// </summary>
    public void MessageBox(Transform parent, string text)
    {
        GameObject her = Resources.Load("UI/Common/MessageBox") as GameObject;
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.transform.name = her.name;
        gg.transform.parent = parent;
        gg.layer = 8;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;

        gg.transform.FindChild("Label").GetComponent<UILabel>().text = text;
        her = null;
    }

    /// <summary>
    /// Same box, and also passes parent and the callback method name to the box's confirm handler.
    /// </summary>
    public void MessageBox(Transform parent, string text, string callback)
    {
        GameObject her = Resources.Load("UI/Common/MessageBox") as GameObject;
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.transform.name = her.name;
        gg.transform.parent = parent;
        gg.layer = 8;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;

        gg.transform.FindChild("Label").GetComponent<UILabel>().text = text;
        gg.transform.GetComponent<MessageBox>().SetConfirmEventHandler(parent, callback);
        her = null;
    }

    /// <summary>
    /// Uses OnTipsDialgCancelEvent as the cancel callback name.
    /// </summary>
    public static void ConfirmMessageBox(Transform parent, string text, string confirmCallback)
    {
        ConfirmMessageBox(parent, text, confirmCallback, "OnTipsDialgCancelEvent");
    }

    /// <summary>
    /// Confirm box with both buttons wired by method name on parent.
    /// </summary>
    public static void ConfirmMessageBox(Transform parent, string text, string confirmCallback, string cancelCallback)
    {
        GameObject her = Resources.Load("UI/Common/ConfirmMessageBox") as GameObject;
        GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
        gg.transform.name = her.name;
        gg.transform.parent = parent;
        gg.layer = 8;
        gg.transform.localScale = her.transform.localScale;
        gg.transform.localPosition = her.transform.localPosition;

        gg.transform.FindChild("Label").GetComponent<UILabel>().text = text;
        gg.transform.GetComponent<MessageBox>().SetConfirmEventHandler(parent, confirmCallback);
        gg.transform.GetComponent<MessageBox>().SetCancelEventHandler(parent, cancelCallback);
        her = null;
    }

    /// <summary>
    /// Resets the stored skip flag saveName to 0 when no time is stored under saveName + "_Time" or
    /// the stored time has already passed, so the gold prompt shows again. A future time leaves the
    /// flag as it is.
    /// </summary>
    void RefreshGoldUseTipTime(string saveName)
    {
        string time = PlayerPrefs.GetString(saveName + "_Time");
        if (time != string.Empty)
        {
            System.DateTime saveTime = System.DateTime.Parse(time);
            System.DateTime cdnTime = System.DateTime.Now.ToLocalTime();
            if (cdnTime.CompareTo(saveTime) > 0)
            {
                PlayerPrefs.SetInt(saveName, 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt(saveName, 0);
        }
    }

    /// <summary>
    /// Asks before spending gold unless the stored flag says to skip. Flag 0 shows the GoldUseTips
    /// box with the amount and returns it, and the box receives saveName and yesHandler. Any other
    /// value calls yesHandler on parent at once through SendMessage and returns null.
    /// </summary>
    public Transform GoldUseMessageBox(Transform parent, string saveName, int gold, string yesHandler)
    {
        RefreshGoldUseTipTime(saveName);
        int _int = PlayerPrefs.GetInt(saveName);
        if (_int == 0)
        {
            GameObject her = Resources.Load("UI/Common/GoldUseTips") as GameObject;
            GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
            gg.transform.name = her.name;
            gg.transform.parent = parent;
            gg.layer = 8;
            gg.transform.localScale = her.transform.localScale;
            gg.transform.localPosition = her.transform.localPosition;

            gg.transform.FindChild("Gold").GetComponent<UILabel>().text = string.Empty + gold;
            gg.transform.GetComponent<GoldUseTips>().saveName = saveName;
            gg.transform.GetComponent<GoldUseTips>().yesEventHandler = yesHandler;
            her = null;
            return gg.transform;
        }
        else
        {
            parent.SendMessage(yesHandler);
        }
        return null;
    }

    /// <summary>
    /// Same flow with free text instead of the amount. The main label is moved and set to text, the
    /// amount labels are blanked, and scene clicks are blocked while the box is up.
    /// </summary>
    public Transform GoldUseMessageBox(Transform parent, string saveName, int gold, string yesHandler, string text)
    {
        RefreshGoldUseTipTime(saveName);
        int _int = PlayerPrefs.GetInt(saveName);
        if (_int == 0)
        {
            isClickScreen = false;
            GameObject her = Resources.Load("UI/Common/GoldUseTips") as GameObject;
            GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
            gg.transform.name = her.name;
            gg.transform.parent = parent;
            gg.layer = 8;
            gg.transform.localScale = her.transform.localScale;
            gg.transform.localPosition = her.transform.localPosition;

            UILabel lab = gg.transform.FindChild("Label").GetComponent<UILabel>();
            lab.transform.localPosition = new Vector3(3, 61.5f, 0);
            lab.text = text;
            gg.transform.FindChild("Label1").GetComponent<UILabel>().text = string.Empty;
            gg.transform.FindChild("Gold").GetComponent<UILabel>().text = string.Empty;

            gg.transform.GetComponent<GoldUseTips>().saveName = saveName;
            gg.transform.GetComponent<GoldUseTips>().yesEventHandler = yesHandler;
            her = null;
            return gg.transform;
        }
        else
        {
            parent.SendMessage(yesHandler);
        }
        return null;
    }

    /// <summary>
    /// Same flow, but the keys are prefixed with the role name, so the skip choice is kept per
    /// character: for role R and saveName S the keys are RS and RS_Time. Label2 shows tx1, then the
    /// amount in red closed by the NGUI [-] tag, then tx2, scaled by scale.
    /// </summary>
    public Transform GoldUseMessageBox(Transform parent, string saveName, int gold, string yesHandler, string tx1, string tx2, int scale)
    {

        string name = _System.gamedate.GetMainDate().userRoleName;
        string time = PlayerPrefs.GetString(name + saveName + "_Time");
        if (time != string.Empty)
        {
            System.DateTime saveTime = System.DateTime.Parse(time);
            System.DateTime cdnTime = System.DateTime.Now.ToLocalTime();
            if (cdnTime.CompareTo(saveTime) > 0)
            {
                PlayerPrefs.SetInt(name + saveName, 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt(name + saveName, 0);
        }

        int _int = PlayerPrefs.GetInt(name + saveName);
        if (_int == 0)
        {
            GameObject her = Resources.Load("UI/Common/GoldUseTips") as GameObject;
            GameObject gg = Instantiate(her.transform.gameObject) as GameObject;
            gg.transform.name = her.name;
            gg.transform.parent = parent;
            gg.layer = 8;
            gg.transform.localScale = her.transform.localScale;
            gg.transform.localPosition = her.transform.localPosition;

            gg.transform.FindChild("Gold").GetComponent<UILabel>().text = string.Empty;
            gg.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
            gg.transform.FindChild("Label1").GetComponent<UILabel>().text = string.Empty;
            UILabel lab = gg.transform.FindChild("Label2").GetComponent<UILabel>();
            lab.text = tx1 + "[ff2222]" + gold + "[-]" + tx2;
            lab.transform.localScale = new Vector3(scale, scale, 1);

            gg.transform.GetComponent<GoldUseTips>().saveName = name + saveName;
            gg.transform.GetComponent<GoldUseTips>().yesEventHandler = yesHandler;
            her = null;
            return gg.transform;
        }
        else
        {
            parent.SendMessage(yesHandler);
        }
        return null;
    }

    /// <summary>
    /// Adds the first pay tips under the manager unless a child of that name exists; the empty name
    /// makes CreateAssestUnique use the prefab's name.
    /// </summary>
    public static void OpenFirstPayTips()
    {
        CreateAssestUnique("UI/Common/FirstPay", string.Empty, UISystemManager.uiManager.transform);
    }

    #region Menu
    /// <summary>
    /// Requests the legion war state and clears stored battle info; no window is created here.
    /// </summary>
    public void OpenArmywar()
    {
        _System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarState", true);
        _System.battle.actionInfo.ClearAllBattleInfo();
        isClickScreen = false;
    }

    public OptionBoxCommon.SaveData OptionBoxSaveData;
    /// <summary>
    /// Stores the target player for the options box and requests Friend.getOptionInfo for them.
    /// SetCamera treats that request like a friend visit.
    /// </summary>
    public void OptionBox(Transform parent, string name, int userId, int roleId, bool enableVisit)
    {
        OptionBoxSaveData = new OptionBoxCommon.SaveData();

        OptionBoxSaveData.parent = parent;
        OptionBoxSaveData.name = name;
        OptionBoxSaveData.userId = userId;
        OptionBoxSaveData.roleId = roleId;
        OptionBoxSaveData.enableVisit = enableVisit;

        SFSObject obj = new SFSObject();
        obj.PutInt("userId", userId);
        obj.PutInt("roleId", roleId);
        _System.netWorld.Sendqestion("Friend.getOptionInfo", obj, false);
    }

    #endregion
    /// <summary>
    /// Returns the part after the first slash, e.g. "Activity/Rank_activity_UI" gives
    /// "Rank_activity_UI"; it returns null when there is no slash.
    /// </summary>
    string GetName(string _name)
    {
        int i = _name.IndexOf("/");
        if (i == -1)
        {
            return null;
        }
        _name = _name.Substring(i + 1, _name.Length - i - 1);
        return _name;
    }
    IEnumerator black_out(float wait,GameObject _obj)
    {
        yield return new WaitForSeconds(wait);
    }

    /// <summary>
    /// Clears the cached manager of the window about to be destroyed, chosen by the window's name.
    /// Closing the battle window also clears the battle reward cache. Afterwards the getters search
    /// again instead of returning the old reference.
    /// </summary>
    void DeleteLastUI()
    {
        if (deleTran == null)
        {
            return;
        }
        switch (deleTran.name)
        {
            case _mainUI:
                _mainInfo = null;
                break;
            case battlerName:
                battlerUI = null;
                _battleReward = null;
                break;
            case _chatName:
                _chat = null;
                break;
            case _bagName:
                _bag = null;
                break;
            case _djtName:
                _djt = null;
                break;
            case _gdName:
                _gd = null;
                break;
            case _sbfName:
                _sbf = null;
                break;
            case _duplicateName:
                _duplicate = null;
                break;
            case _rankingName:
                _ranking = null;
                break;
            case _battleRewardName:
                _battleReward = null;
                break;
            case _xunbaoName:
                _xunbao = null;
                break;
            case _yzName:
                _yz = null;
                break;
            case _taskName:
                _task = null;
                break;
            case _daytaskName:
                _daytask = null;
                break;
            case _AnnouncementName:
                _Announcement = null;
                break;
            case _freshman_bookName:
                _freshman_book = null;
                break;
            case _friendName:
                _friend = null;
                break;
            case _visitName:
                _visit = null;
                break;
            case _visitCompareName:
                _visitCompare = null;
                break;
            case _luckytreeName:
                _luckytree = null;
                break;
            case _freshman_instrustionName:
                _freshman_instrustion = null;
                break;
            case _ArmyBossCallName:
                _armyBosscall = null;
                break;
            case _ArmyBossName:
                _armyBoss = null;
                break;
            case _heroDungeonsName:
                _heroDungeons = null;
                break;
            case _armyWarName:
                _armyWar = null;
                break;
            case _activityName:
                _activity = null;
                break;
            case _worldBossName:
                _worldBoss = null;
                break;
            case _worldBossTipName:
                _worldBossInfo = null;
                break;
            case _SaoDangName:
                _SaoDang = null;
                break;
            case _comBatName:
                _comBat = null;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Closes the current window and returns false when none is tracked. deleTran itself is not
    /// cleared here, and Unity destroys the object only at the end of the frame, so FindChild in
    /// the same frame may still see it.
    /// </summary>
    public bool DeleteObJ()
    {

        if (deleTran == null)
        {
            return false;
        }
        DeleteLastUI();
        Destroy(deleTran.gameObject);
        return true;
    }

    /// <summary>
    /// Removes the window made by GetLoadUI(Transform, string). While GameDate.isNewPlay is true
    /// the window is kept, except one named Loading_atk, which is always removed.
    /// </summary>
    public void DeleteLoadUI()
    {
        if (LoadUI_child == null)
        {
            return;
        }
        if (!GameDate.isNewPlay || LoadUI_child.name == "Loading_atk")
        {
            Destroy(LoadUI_child);
        }
    }

    public Dictionary<string, string> GetUIMessage()
    {
        return UIMessage;
    }

    /// <summary>
    /// Logs every non-empty key of a server object.
    /// </summary>
    public static void debug_object(ISFSObject result)
    {
        string[] tempKeys = result.GetKeys();
        int num = tempKeys.Length;
        for (int i = 0; i < num; ++i)
        {
            if(tempKeys[i]!=string.Empty)
                Debug.Log(tempKeys[i]);
        }
    }



    #region New man process

    /// <summary>
    /// Requests lucky tree info from the server.
    /// </summary>
    public void NoviceProcessEnd()
    {
        _System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeInfo", true);
    }
    #endregion

    /// <summary>
    /// Entry point for opening a window by request name: shows the loading overlay, then runs
    /// GetCurLoadUI.
    /// </summary>
    public void CreateUIName(string _name)
    {
        UISwitchLoading.StartLoading();
        StartCoroutine(GetCurLoadUI(_name));
    }
    
    /// <summary>
    /// Keys are module prefixes or full request names and are case-sensitive, so both hero and Hero
    /// are listed. Dictionary.Add throws on a duplicate key, so a repeated key here would fail in
    /// Start.
    /// </summary>
    void SetUIMessage()
    {
        UIMessage.Add("User", _mainUI);
        UIMessage.Add("Legion", _armyName);
        UIMessage.Add("Dungeons", _duplicateName);
        UIMessage.Add("XunBao", _xunbaoName);
        UIMessage.Add("Challenge", _rankingName);
        UIMessage.Add("Palace", _gdName);
        UIMessage.Add("hero", _djtName);
        UIMessage.Add("Hero", _djtName);
        UIMessage.Add("Blacksmith", _sbfName);
        UIMessage.Add("Jade", _ystName);
        UIMessage.Add("Battle", battlerName);
        UIMessage.Add("Relay", _yzName);
        UIMessage.Add("Challenge.challenge", battlerName);
        UIMessage.Add("Task", _taskName);
        UIMessage.Add("Task.getDailyTaskList", _daytaskName);
        UIMessage.Add("Dungeons.attackStrongHold", battlerName);
        UIMessage.Add("Tool", _bagName);
        UIMessage.Add(_friendName, _friendName);
        UIMessage.Add("Friend.visitFriend", _visitName);
        UIMessage.Add("Friend.compareHero", _visitCompareName);
        UIMessage.Add("Email", _mailName);
        UIMessage.Add("LuckyTree", _luckytreeName);
        UIMessage.Add("LegionWar", _armyWarName);
        UIMessage.Add("LegionWar.getLegionWarFightingData", battlerName);
        UIMessage.Add("CampTeamWar.getCampTeamWarFightingData", battlerName);
        UIMessage.Add("HeroQuest.challenge", battlerName);
        UIMessage.Add("Challenge.getFightReplay", battlerName);
        UIMessage.Add("WorldBoss.getWorldBossInfo", _worldBossName);
        UIMessage.Add("WorldBoss.challageWorldBoss", battlerName);
        UIMessage.Add("Dungeons.attackMaster", battlerName);
        UIMessage.Add("Dungeons.attackHeroDungeons", battlerName);
        UIMessage.Add("Activities", _activityName);
        UIMessage.Add("LegionBoss", _ArmyBossName);
        UIMessage.Add("Battle.show", battlerName);
        UIMessage.Add("LegionBoss.challageLegionBoss", battlerName);
        UIMessage.Add("LegionBoss.callLegionBossInfo", _ArmyBossCallName);
        // This value is a path under LoadPath rather than a plain name; the same path is also in
        // SingleInterface.
        UIMessage.Add("Challenge.challengeActRule", "Activity/Rank_activity_UI");
        UIMessage.Add("WorldBoss.getWorldBossActivityIntro", _worldBossTipName);
        UIMessage.Add("WorldBoss.getWorldBossState", _worldBossTipName);
        UIMessage.Add("Dungeons.getHeroDungeonsPage", _heroDungeonsName);
        UIMessage.Add("Dungeons.getStrongHoldClearPage", _SaoDangName);
        UIMessage.Add("Ranking.getRanking", _Common_rankName);
    }

    /// <summary>
    /// Window names GetCurLoadUI accepts directly; for example, CreateUIName("Bag") opens Bag with
    /// no UIMessage lookup.
    /// </summary>
    void SetSingleInterface()
    {
        SingleInterface.Add(_bagName);
        SingleInterface.Add(_mailName);
        SingleInterface.Add(_duplicateName);
        SingleInterface.Add(_worldBossTipName);
        SingleInterface.Add("Activity/Rank_activity_UI");
        SingleInterface.Add("Story");
        SingleInterface.Add(_yzName);
    }

    /// <summary>
    /// Requests that GetUIName keeps whole. Only some of them have a UIMessage entry. For the rest,
    /// such as Dungeons.clearStrongHoldOnce, GetCurLoadUI finds no key and opens nothing.
    /// </summary>
    void SetreturnName()
    {
        returnName.Add("Challenge.challenge");
        returnName.Add("Task.getDailyTaskList");
        returnName.Add("Dungeons.attackStrongHold");
        returnName.Add("Friend.visitFriend");
        returnName.Add("Friend.compareHero");
        returnName.Add("Friend.getOptionInfo");
        returnName.Add("Friend.sendAddRequest");
        returnName.Add("LuckyTree.getDropDownReward");
        returnName.Add("LuckyTree.getLuckyTreeInfo");
        returnName.Add("WorldBoss.pickupWorldBossDeadReward");
        returnName.Add("LegionWar.getLegionWarFightingData");
        returnName.Add("Challenge.getFightReplay");
        returnName.Add("Dungeons.attackMaster");
        returnName.Add("Dungeons.attackHeroDungeons");
        returnName.Add("WorldBoss.challageWorldBoss");
        returnName.Add("Dungeons.showFeastArmyResult");
        returnName.Add("CampTeamWar.getCampTeamWarFightingData");
        returnName.Add("HeroQuest.challenge");
        returnName.Add("Dungeons.getFeastArmyResult");
        returnName.Add("LegionBoss.callLegionBossInfo");
        returnName.Add("LegionBoss.supplyLegionBossContribution");
        returnName.Add("LegionBoss.getLegionBossState");
        returnName.Add("LegionBoss.callLegionBoss");
        returnName.Add("LegionBoss.challageLegionBoss");
        returnName.Add("Challenge.challengeActRule");
        returnName.Add("WorldBoss.getWorldBossActivityIntro");
        returnName.Add("WorldBoss.getWorldBossState");
        returnName.Add("Dungeons.getHeroDungeonsPage");
        returnName.Add("Dungeons.attackHeroDungeons");
        returnName.Add("Dungeons.getStrongHoldClearPage");
        returnName.Add("Dungeons.clearStrongHoldOnce");
        returnName.Add("Dungeons.clearStrongHoldBatch");
        returnName.Add("Task.getDailyTaskActiveReward");
        returnName.Add("Ranking.getRanking");
        returnName.Add("User.createUserRole");
        returnName.Add("WorldBoss.autoChallageWorldBoss");
        returnName.Add("LegionBoss.autoChallageLegionBoss");       
        returnName.Add("WorldBoss.getWorldBossInfo");
        returnName.Add("User.loginData");
        returnName.Add("XunBao.getFinalReward");
        returnName.Add("LuckyTree.oneKeyPickUp");
        returnName.Add("Blacksmith.replaceBless");

    }
    /// <summary>
    /// Returns the full name for listed requests, otherwise the text before the first dot, e.g.
    /// "Tool.open" gives "Tool". A name without a dot gives an empty string.
    /// </summary>
    public string GetUIName(string _name)
    {
        if(returnName.Contains(_name))
        {
            return _name;
        }
        int postion = _name.IndexOf(".");
        if (postion == -1)
        {
            return string.Empty;
        }
        return _name.Substring(0,postion);
    }

    public void ShowBattler()
    {
        GetLoadUI(battlerName);
    }

    /// <summary>
    /// Destroys _obj unless it is null.
    /// </summary>
    public void DestroyResources(GameObject _obj)
    {
        if (_obj == null)
        {
            return;
        }
        Destroy(_obj);
    }

    /// <summary>
    /// Unloads assets that are no longer referenced and forces a garbage collection; SetCamera
    /// calls this at the end of every window change.
    /// </summary>
    public void ReleaseAsset()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }



    /// <summary>
    /// The properties below share one pattern. Each returns the cached manager; when that is null
    /// (which in Unity also covers destroyed objects), it looks for the child with the window's
    /// constant name under onself and caches its component. Setters overwrite the cache directly.
    /// </summary>
    private BattlerUI _battlerUI;
    /// <summary>
    /// battlerUI
    /// </summary>
    public BattlerUI battlerUI
    {
        get
        {
            if (_battlerUI == null)
            {
                Transform tr = onself.FindChild(battlerName);
                if (tr != null)
                {
                    _battlerUI = tr.GetComponent<BattlerUI>();
                }
            }
            return _battlerUI;
        }
        set
        {
            _battlerUI = value;
        }
    }


    /// <summary>
    /// Logs an error and returns null when the chat window is not open.
    /// </summary>
    private ChatManager _chat;
    ///<summary>
    /// chatUI
    /// </summary>
    public ChatManager chatUI
    {
        get
        {
            if (_chat == null)
            {
                Transform tr = onself.FindChild(_chatName);
                if (tr != null)
                {
                    _chat = tr.GetComponent<ChatManager>();
                }
                else
                {
                    Debug.LogError("---find child is nul to chatUI---");
                }
            }
            return _chat;
        }
        set
        {
            _chat = value;
        }
    }

    /// <summary>
    /// Logs an error and returns null when the bag window is not open.
    /// </summary>
    private BagManager _bag;
    /// <summary>
    /// bagUI
    /// </summary>
    public BagManager bagUI
    {
        get
        {
            if (_bag == null)
            {
                Transform tr = onself.FindChild(_bagName);
                if (tr != null)
                {
                    _bag = tr.GetComponent<BagManager>();
                }
                else
                {
                    Debug.LogError("---find child is nul to chatUI---");
                }
            }
            return _bag;
        }
        set
        {
            _bag = value;
        }
    }

    /// <summary>
    /// Filled only by the lookup; DeleteLastUI clears it when the friend window closes.
    /// </summary>
    private FriendManager _friend;
    public FriendManager friendUI
    {
        get
        {
            if (_friend == null)
            {
                Transform tr = onself.FindChild(_friendName);
                if (tr != null)
                {
                    _friend = tr.GetComponent<FriendManager>();
                }
            }
            return _friend;
        }
        set
        {
            _friend = value;
        }
    }

    private VisitManager _visit;
    public VisitManager visitUI
    {
        get
        {
            if (_visit == null)
            {
                Transform tr = onself.FindChild(_visitName);
                if (tr != null)
                {
                    _visit = tr.GetComponent<VisitManager>();
                }
            }
            return _visit;
        }
        set
        {
            _visit = value;
        }
    }

    private VisitCompareManager _visitCompare;
    public VisitCompareManager visitCompareUI
    {
        get
        {
            if (_visitCompare == null)
            {
                Transform tr = onself.FindChild(_visitCompareName);
                if (tr != null)
                {
                    _visitCompare = tr.GetComponent<VisitCompareManager>();
                }
            }
            return _visitCompare;
        }
        set
        {
            _visitCompare = value;
        }
    }

    /// <summary>
    /// StartShowUI does not fill this cache, so the first read after opening mail always searches.
    /// </summary>
    private MailManager _mail;
    /// <summary>
    /// mailUI
    /// </summary>
    public MailManager mailUI
    {
        get
        {
            if (_mail == null)
            {
                Transform tr = onself.FindChild(_mailName);
                if (tr != null)
                {
                    _mail = tr.GetComponent<MailManager>();
                }
                else
                {
                    Debug.LogError("---find child is nul to mailUI---");
                }
            }
            return _mail;
        }
        set
        {
            _mail = value;
        }
    }

    private DJTManeger _djt;
    public DJTManeger djtUI
    {
        get
        {
            if (_djt == null)
            {
                Transform tr = onself.FindChild(_djtName);
                if (tr != null)
                {
                    _djt = tr.GetComponent<DJTManeger>();
                }
            }
            return _djt;
        }
        set
        {
            _djt = value;
        }
    }
    /// <summary>
    /// Read-only; StartShowUI fills the cache when the main screen opens.
    /// </summary>
    private Main_Info _mainInfo;
    public Main_Info mainInfo
    {
        get
        {
            if (_mainInfo == null)
            {
                Transform tr = onself.FindChild(_mainUI);
                if (tr != null)
                {
                    _mainInfo = tr.GetComponent<Main_Info>();
                }
            }
            return _mainInfo;
        }
    }
    private GDManager _gd;
    public GDManager gdUI
    {
        get
        {
            if (_gd == null)
            {
                Transform tr = onself.FindChild(_gdName);
                if (tr != null)
                {
                    _gd = tr.GetComponent<GDManager>();
                }
            }
            return _gd;
        }
        set
        {
            _gd = value;
        }
    }
    private SBFManager _sbf;
    public SBFManager sbfUI
    {
        get
        {
            if (_sbf == null)
            {
                Transform tr = onself.FindChild(_sbfName);
                if (tr != null)
                {
                    _sbf = tr.GetComponent<SBFManager>();
                }
            }
            return _sbf;
        }
        set
        {
            _sbf = value;
        }
    }
    private Duplicate _duplicate;
    public Duplicate duplicate
    {
        get
        {
            if (_duplicate == null)
            {
                Transform tr = onself.FindChild(_duplicateName);
                if (tr != null)
                {
                    _duplicate = tr.GetComponent<Duplicate>();
                }
            }
            return _duplicate;
        }
        set
        {
            _duplicate = value;
        }
    }
    private RankManager _ranking;
    public RankManager rankingUI
    {
        get
        {
            if (_ranking == null)
            {
                Transform tr = onself.FindChild(_rankingName);
                if (tr != null)
                {
                    _ranking = tr.GetComponent<RankManager>();
                }
            }
            return _ranking;
        }
        set
        {
            _ranking = value;
        }
    }

    public void LoadDuplicate()
    {
        GetLoadUI(_duplicateName);
    }
    private ArmyGroup _army;

    public ArmyGroup army
    {
        get
        {
            if (_army == null)
            {
                Transform tr = onself.FindChild(_armyName);
                if (tr != null)
                {
                    _army = tr.GetComponent<ArmyGroup>();
                }
            }
            return _army;
        }
        set
        {
            _army = value;
        }
    }
    /// <summary>
    /// Also cleared when the battle window closes; see DeleteLastUI.
    /// </summary>
    private BattleRewardManager _battleReward;
    public BattleRewardManager battleReward
    {
        get
        {
            if (_battleReward == null)
            {
                Transform tr = onself.FindChild(_battleRewardName);
                if (tr != null)
                {
                    _battleReward = tr.GetComponent<BattleRewardManager>();
                }
            }
            return _battleReward;
        }
        set
        {
            _battleReward = value;
        }
    }

    private XBManager _xunbao;

    public XBManager xunbaoUI
    {
        get
        {
            if (_xunbao == null)
            {
                Transform tr = onself.FindChild(_xunbaoName);
                if (tr != null)
                {
                    _xunbao = tr.GetComponent<XBManager>();
                }
            }
            return _xunbao;
        }
        set
        {
            _xunbao = value;
        }
    }

    private YZManager _yz;

    public YZManager yzUI
    {
        get
        {

            if (_yz == null)
            {
                Transform tr = onself.FindChild(_yzName);
                if (tr != null)
                {
                    _yz = tr.GetComponent<YZManager>();
                }
            }
            return _yz;
        }
        set
        {
            _yz = value;
        }
    }

    private TaskManager _task;

    public TaskManager taskUI
    {
        get
        {
            if (_task == null)
            {
                Transform tr = onself.FindChild(_taskName);
                if (tr != null)
                {
                    _task = tr.GetComponent<TaskManager>();
                }
            }
            return _task;
        }
        set
        {
            _task = value;
        }
    }
    private DayTaskManager _daytask;

    public DayTaskManager daytaskUI
    {
        get
        {
            if (_daytask == null)
            {
                Transform tr = onself.FindChild(_daytaskName);
                if (tr != null)
                {
                    _daytask = tr.GetComponent<DayTaskManager>();
                }
            }
            return _daytask;
        }
        set
        {
            _daytask = value;
        }
    }
    private AnnouncementManager _Announcement;

    public AnnouncementManager AnnouncementUI
    {
        get
        {
            if (_Announcement == null)
            {
                Transform tr = onself.FindChild(_AnnouncementName);
                if (tr != null)
                {
                    _Announcement = tr.GetComponent<AnnouncementManager>();
                }
            }
            return _Announcement;
        }
        set
        {
            _Announcement = value;
        }
    }
    private FreshManBookManager _freshman_book;

    public FreshManBookManager freshman_bookUI
    {
        get
        {
            if (_freshman_book == null)
            {
                Transform tr = onself.FindChild(_freshman_bookName);
                if (tr != null)
                {
                    _freshman_book = tr.GetComponent<FreshManBookManager>();
                }
            }
            return _freshman_book;
        }
        set
        {
            _freshman_book = value;
        }
    }

    private LuckyTreeManager _luckytree;
    public LuckyTreeManager lucktree
    {
        get
        {
            if (_luckytree == null)
            {
                Transform tr = onself.FindChild(_luckytreeName);
                if (tr != null)
                {
                    _luckytree = tr.GetComponent<LuckyTreeManager>();
                }
            }
            return _luckytree;
        }
        set
        {
            _luckytree = value;
        }
    }

    private freshman_instrustion _freshman_instrustion;
    public freshman_instrustion freshman_instrustionUI
    {
        get
        {
            if (_freshman_instrustion == null)
            {
                Transform tr = onself.FindChild(_freshman_instrustionName);
                if (tr != null)
                {
                    _freshman_instrustion = tr.GetComponent<freshman_instrustion>();
                }
            }
            return _freshman_instrustion;
        }
        set
        {
            _freshman_instrustion = value;
        }
    }
    /// <summary>
    /// Filled only by the lookup, under the name CombatWindow.
    /// </summary>
    private ComBat _comBat;
    public ComBat combat
    {

        get
        {
            if (_comBat == null)
            {
                Transform tr = onself.FindChild(_comBatName);
                if (tr != null)
                {
                    _comBat = tr.GetComponent<ComBat>();
                }
            }
            return _comBat;
        }
        set
        {
            _comBat = value;
        }
    }

    public bool m_haveResultTips = false;
    private static Dictionary<string, int> sz = null;
    private static Dictionary<string, int> ta = null;
    private static Dictionary<string, int> tb = null;
    private static Dictionary<string, int> tc = null;
    private static Dictionary<string, int> td = null;

    private ArmywarManager _armyWar;
    public ArmywarManager armyWar
    {
        get
        {
            if (_armyWar == null)
            {
                Transform tr = onself.FindChild(_armyWarName);
                if (tr != null)
                {
                    _armyWar = tr.GetComponent<ArmywarManager>();
                }
            }
            return _armyWar;
        }
        set
        {
            _armyWar = value;
        }
    }

    /// <summary>
    /// The backing field is public, so other code can also set the cache directly.
    /// </summary>
    public WorldBossManager _worldBoss;
    public WorldBossManager worldBoss
    {
        get
        {
            if (_worldBoss == null)
            {
                Transform tr = onself.FindChild(_worldBossName);
                if (tr != null)
                {
                    _worldBoss = tr.GetComponent<WorldBossManager>();
                }
            }
            return _worldBoss;
        }
        set
        {
            _worldBoss = value;
        }
    }
    public Activity_Manager _activity;
    public Activity_Manager activity
    {
        get
        {
            if (_activity == null)
            {
                Transform tr = onself.FindChild(_activityName);
                if (tr != null)
                {
                    _activity = tr.GetComponent<Activity_Manager>();
                }
            }
            return _activity;
        }
        set
        {
            _activity = value;
        }
    }
    private ArmyBossInfo _armyBoss;

    public ArmyBossInfo armyBossInfo
    {
        get
        {
            if (_armyBoss == null)
            {
                Transform tr = onself.FindChild(_ArmyBossName);
                if (tr != null)
                {
                    _armyBoss = tr.GetComponent<ArmyBossInfo>();
                }
            }
            return _armyBoss;
        }
        set
        {
            _armyBoss = value;
        }
    }

    ArmyBossCall _armyBosscall;
    public ArmyBossCall armyBosscall
    {
        get
        {
            if (_armyBosscall == null)
            {
                Transform tr = onself.FindChild(_ArmyBossCallName);
                if (tr != null)
                {
                    _armyBosscall = tr.GetComponent<ArmyBossCall>();
                }
            }
            return _armyBosscall;
        }
        set
        {
            _armyBosscall = value;
        }
    }

    /// <summary>
    /// No lookup here: it holds only what StartShowUI or the setter stored, and DeleteLastUI clears
    /// it.
    /// </summary>
    WorldBossTip _worldBossInfo;
    public WorldBossTip worldBossTip
    {
        get
        {

            return _worldBossInfo;
        }
        set
        {
            _worldBossInfo = value;
        }
    }
    private DupHeroManager _heroDungeons;

    public DupHeroManager heroDungeons
    {
        get
        {
            if (_heroDungeons == null)
            {
                Transform tr = onself.FindChild(_heroDungeonsName);
                if (tr != null)
                {
                    _heroDungeons = tr.GetComponent<DupHeroManager>();
                }
            }
            return _heroDungeons;
        }
        set
        {
            _heroDungeons = value;
        }
    }

    /// <summary>
    /// Saodang_go calls set_tme through this property only after checking that the window exists.
    /// </summary>
    private SaoDang _SaoDang;
    public SaoDang SaoDang
    {
        get
        {
            if (_SaoDang == null)
            {
                Transform tr = onself.FindChild(_SaoDangName);
                if (tr != null)
                {
                    _SaoDang = tr.GetComponent<SaoDang>();
                }
            }
            return _SaoDang;
        }
        set
        {
            _SaoDang = value;
        }
    }
    private Common_rank _Common_rank;
    public Common_rank Common_rank
    {
        get
        {
            if (_Common_rank == null)
            {
                Transform tr = onself.FindChild(_Common_rankName);
                if (tr != null)
                {
                    _Common_rank = tr.GetComponent<Common_rank>();
                }
            }
            return _Common_rank;
        }
        set
        {
            _Common_rank = value;
        }
    }

    private YSTManager _yst;
    public YSTManager ystUI
    {
        get
        {
            if (_yst == null)
            {
                Transform tr = onself.FindChild(_ystName);
                if (tr != null)
                {
                    _yst = tr.GetComponent<YSTManager>();
                }
            }
            return _yst;
        }
        set
        {
            _yst = value;
        }
    }
}
