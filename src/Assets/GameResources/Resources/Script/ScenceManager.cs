/*
 * Handles taps on the 3D home scene. Each late update takes one touch on Android, or a left mouse
 * click elsewhere, and drops it if it lands on a screen region the main UI covers. It then
 * raycasts from the main camera and turns the name of the hit object into a server request.
 * NetWorld.OneType picks between the player's own scene (ClickScreeen: buildings, lucky tree,
 * drops, boss) and a visited friend's scene (ClickotherScreeen, which adds the friend's user id).
 * The class also keeps the world boss model under this object, creating it on demand, playing its
 * death and drops, and removing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using LitJson;

public class ScenceManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last ScenceManager to wake is the one other code reaches through it.
    /// </summary>
    public static ScenceManager Instation;
    /// <summary>
    /// Found in Awake as the child named Building; Awake needs both that child and its
    /// BuildingManager to exist.
    /// </summary>
    public static BuildingManager Building;      // 场景建筑管理（子物体 Building）
    public static bool isClickScenceBuilding = false;
    public Vector3 ScenceStartFarPos;
    public LuckyTreeScence Resoure;
    public Camera _camera;
    public ScenceEffic scenceEffect;
    Vector2 pos;
    public static bool isClickScence = false;
    /// <summary>
    /// The visited friend's ids; a visitor's tap sets them from visitUI, and opening the player's
    /// own lucky tree sets them back to 0.
    /// </summary>
    public static int accessfrienduserID;
    public static int accessfriendroleID;
    /// <summary>
    /// Time of the last accepted mouse click; clicks less than 0.5 s after it are ignored.
    /// </summary>
    private float clicktime = 0;
    /// <summary>
    /// Set for half a second while a building's click effect plays; every tap is ignored meanwhile.
    /// </summary>
    public static bool isTheResources = false;
    public static bool isClickUi = true;
    public static bool isClickBossBattle = false;
    /// <summary>
    /// True once the boss model exists; while it is true, isClickUI and isMouseClickUI also treat a
    /// bottom-left area as UI.
    /// </summary>
    bool isShowBoss;
    [SerializeField]
    string strBattleBossLevel;
    [SerializeField]
    string strBattleBossTime;
    float ScenceW;
    float ScenceH;
    public Vector3 ScenceStartPos;
    public Quaternion ScenceStartRot;

    GameObject boss;
    /// <summary>
    /// The raycast reaches at most this many units, so objects farther away cannot be tapped.
    /// </summary>
    public int dis = 200; // 射线的长度
    int layerMask = -327681;
    AnimationState state;
    private static Dictionary<string, int> trackEventData;
    private static Dictionary<string, int> analyticsEventData;


    void Awake()
    {
        Instation = this;
        Building = transform.FindChild("Building").GetComponent<BuildingManager>();
    }

    void Start()
    {
        ScenceW = Screen.width;
        ScenceH = Screen.height;
        // Asks for the lucky tree a second after Start, unless the player is new.
        StartCoroutine(SendLuckyTreeMessage());

        // The camera's local pose at Start, recorded before anything else in this class moves it.
        ScenceStartPos = _camera.transform.localPosition;
        ScenceStartRot = _camera.transform.localRotation;
    }

    void LateUpdate()
    {
        // On Android a touch counts only if it is the sole touch, on its first frame, with
        // tapCount 1; other platforms use the left mouse button instead.
        if (Application.platform == RuntimePlatform.Android)
        {
            // A tap is blocked in three cases: UIManager.isClickScreen is off, a building effect
            // is running (isTheResources), or the camera is being dragged (CameraMove.isMove).
            if (UIManager.isClickScreen == false ||
                isTheResources == true ||
                CameraMove.isMove == true)
            {
                return;
            }

            // The touch-count check must come before isClickUI, because isClickUI reads touch 0
            // and needs one to exist.
            if ( Input.touchCount <= 0 || Input.touchCount > 1 || isClickUI() )
            {
                return;
            }
            else
            {
                // OneType 0 is handled by ClickScreeen and 1 by ClickotherScreeen; any other value
                // ignores the tap.
                if ( NetWorld.OneType == 0)
                {
                    if (Input.GetTouch(0).tapCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            // No tap reaches the scene while _camera is disabled.
                            if (!_camera.enabled)
                            {
                                return;
                            }
                            StartCoroutine(ClickScreeen());
                        }
                    }
                }
                else if ( NetWorld.OneType == 1)
                {
                    if (Input.GetTouch(0).tapCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            if (!_camera.enabled)
                            {
                                return;
                            }
                            ClickotherScreeen();
                        }
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (UIManager.isClickScreen == false ||
                    isTheResources == true ||
                    CameraMove.isMove == true)
                {
                    return;
                }

                // Debounce: with clicks at 3.0 s and 3.3 s, the second is dropped. The time is
                // stored before the camera and UI checks below, so a click those checks refuse
                // still restarts the 0.5 s window.
                if (Time.time - clicktime < 0.5f)
                {
                    return;
                }
                else
                {
                    clicktime = Time.time;
                }

                if ( NetWorld.OneType == 0)
                {
                    if (!_camera.enabled)
                    {
                        return;
                    }
                    if (isMouseClickUI())
                    {
                        return;
                    }
                    StartCoroutine(ClickScreeen());
                }
                else if ( NetWorld.OneType == 1)
                {
                    if (isMouseClickUI())
                    {
                        return;
                    }
                    if (!_camera.enabled)
                    {
                        return;
                    }
                    ClickotherScreeen();
                }
            }
        }

    }

    void ClickotherScreeen()
    {
        // The ray starts at Input.mousePosition and goes out from Camera.main, not _camera; it
        // reaches at most dis units and hits only layers in layerMask.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, dis, layerMask))
        {
            // The hit object's name, not its components, picks the action, so renaming a scene
            // object changes what tapping it does.
            switch (hit.transform.name)
            {
                case "LuckyTreeUI":
                    // On a friend's scene each request carries the friend's userId, read from the
                    // visit UI.
                    accessfrienduserID = UISystemManager.uiManager.visitUI.getUserId();
                     accessfriendroleID = UISystemManager.uiManager.visitUI.getRoleId();
                    ISFSObject data = new SFSObject();
                    data.PutInt("userId", accessfrienduserID );
                    _System.netWorld.Sendqestion("LuckyTree.getLuckyTreeMainInfoOther", data, true);
                    _System.battle.showRole.DestroyShoeRoleMod();
                    break;
                case "item":
                    accessfrienduserID = UISystemManager.uiManager.visitUI.getUserId();
                    accessfriendroleID = UISystemManager.uiManager.visitUI.getRoleId();
                    ISFSObject dataA = new SFSObject();
                    DropDownItemAttribute dropAttribute = hit.transform.GetComponent<DropDownItemAttribute>();
                    dataA.PutUtfString("toolIndexName", dropAttribute.item.indexName);
                    dataA.PutInt("count", dropAttribute.item.count);
                    dataA.PutInt("userId", accessfrienduserID );
                    _System.netWorld.Sendqestion("LuckyTree.getDropDownReward", dataA, false);
                    // The picked drop is destroyed at once, without waiting for the server's
                    // answer.
                    Destroy(hit.transform.gameObject);
                    break;
                case "Boss":
                    Debug.Log(UIManager.worldboss_lock);
                    // While the world boss lock is set, a tap only shows the auto-challenge
                    // notice.
                    if (UIManager.worldboss_lock)
                    {
                        UISystemManager.uiManager.Load_Tx_Warming("自动挑战Boss中", 2);
                        return;
                    }
                    // A challenge needs the cooldown at 0 or below and the player at level 10 or
                    // higher; otherwise the matching notice string is shown.
                    if (WorldBossManager.challageCooldownLeaveTime <= 0)
                    {
                        if (_System.gamedate.GetMainDate().level >= 10)
                        {
                            _System.battle.showRole.DestroyShoeRoleMod();
                            isClickBossBattle = true;
                            UIManager ui = UISystemManager.uiManager;
                            ui.jump_ui = "challageWorld";
                            accessfrienduserID = UISystemManager.uiManager.visitUI.getUserId();
                            accessfriendroleID = UISystemManager.uiManager.visitUI.getRoleId();
                            // isClickBossBattle and jump_ui are set first; SendBattleToBoss then
                            // sends the request a second later.
                            StartCoroutine(SendBattleToBoss());
                        }
                        else
                        {
                            UISystemManager.uiManager.Load_Tx_Warming(strBattleBossLevel, 2);
                        }
                    }
                    else
                    {
                        UISystemManager.uiManager.Load_Tx_Warming(strBattleBossTime, 2);
                    }
                    break;
                case "bossItem":
                    ISFSObject datab = new SFSObject();
                    DropDownItemAttribute dropb = hit.transform.GetComponent<DropDownItemAttribute>();
                    datab.PutInt("index", dropb.item.count);
                    _System.netWorld.Sendqestion("WorldBoss.pickupWorldBossDeadReward", datab, false);
                    Destroy(hit.transform.gameObject);
                    break;
            }
        }

    }
    IEnumerator ClickScreeen()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, dis, layerMask))
        {

            // Every hit except a dropped item first plays the building effect and blocks taps for
            // 0.5 s before its request goes out; item pickups are sent at once.
            if (hit.transform.name != "item")
            {
                isTheResources = true;
                ClickBuildingEffect();
                yield return new WaitForSeconds(0.5f);
                isTheResources = false;
            }

            switch (hit.transform.name)
            {

                case "DJT":
                    _System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList", true);
                    break;
                case "Ground":
                    _System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage", true);
                    break;
                case "SBF":
                    _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", true);
                    break;
                case "_Ranking":
                    _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking", true);
                    break;
                case "Duplicate":
                    _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
                    break;
                case "YZ":
                    _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", true);
                    break;
                case "LuckyTreeUI":
                    // Opening the player's own lucky tree clears the friend ids, so later requests
                    // refer to the player.
                    accessfrienduserID = 0;
                    accessfriendroleID = 0;
                    _System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeMainInfo", true);
                    break;
                case "item":
                    ISFSObject data = new SFSObject();
                    DropDownItemAttribute dropAttribute = hit.transform.GetComponent<DropDownItemAttribute>();
                    data.PutUtfString("toolIndexName", dropAttribute.item.indexName);
                    data.PutInt("count", dropAttribute.item.count);
                    _System.netWorld.Sendqestion("LuckyTree.getDropDownReward", data, false);
                    Destroy(hit.transform.gameObject);
                    break;
                case "Boss":
                    if (UIManager.worldboss_lock)
                    {
                        UISystemManager.uiManager.Load_Tx_Warming("自动挑战Boss中", 2);
                        // yield break ends the coroutine here, as return does in
                        // ClickotherScreeen.
                        yield break;
                    }
                    if (WorldBossManager.challageCooldownLeaveTime <= 0)
                    {
                        if (_System.gamedate.GetMainDate().level >= 10)
                        {
                            _System.battle.showRole.DestroyShoeRoleMod();
                            isClickBossBattle = true;
                            UIManager ui = UISystemManager.uiManager;
                            ui.jump_ui = "challageWorld";
                            StartCoroutine(SendBattleToBoss());
                        }
                        else
                        {
                            UISystemManager.uiManager.Load_Tx_Warming(strBattleBossLevel, 2);
                        }
                    }
                    else
                    {
                        UISystemManager.uiManager.Load_Tx_Warming(strBattleBossTime, 2);
                    }
                    break;
                case "bossItem":
                    ISFSObject datab = new SFSObject();
                    DropDownItemAttribute dropb = hit.transform.GetComponent<DropDownItemAttribute>();
                    datab.PutInt("index", dropb.item.count);
                    _System.netWorld.Sendqestion("WorldBoss.pickupWorldBossDeadReward", datab, false);
                    Destroy(hit.transform.gameObject);
                    break;
                case "YST":
                    _System.netWorld.SendQuestionScenceInfo("Jade.getHeroList", true);
                    break;
            }
        }
    }

    /// <summary>
    /// True when the first point lies within 0.3 of the second on both axes; for example (1.2, 1)
    /// against (1, 1) is true. The answer is also stored in isClickScence.
    /// </summary>
    bool isClickGoToSence(Vector2 _pos1, Vector2 _pos2)
    {
        if (_pos1.x > (_pos2.x - 0.3f) && _pos1.x < (_pos2.x + 0.3f) &&
            _pos1.y > (_pos2.y - 0.3f) && _pos1.y < (_pos2.y + 0.3f))
        {
            isClickScence = true;
            return true;
        }
        else
        {
            isClickScence = false;
            return false;
        }
    }

    bool isClickUI()
    {
        // With tool_bar_type set, the covered areas are the left column (x under 100, y under
        // 350), the bottom 80 px band and the right-hand icon strip. Without it, they are a 100 by
        // 100 corner at the left and the same right strip.
        if (Main_Info.tool_bar_type == true)
        {
            // The right strip grows 50 px per activity icon; with 3 icons, a touch within 100 px
            // of the right edge and below 400 px counts as UI.
            if (Input.GetTouch(0).position.x < 100 && Input.GetTouch(0).position.y < 350 //头像，人物，活动图标区域
                || Input.GetTouch(0).position.x > Screen.width - 100 && Input.GetTouch(0).position.y < 250 + Main_Info.activity_icon_cout * 50
                || Input.GetTouch(0).position.y < 80)
            // 主UI上方_邮件，公告，_vip，背包，设置
            {
                isClickUi = true;
                return true;
            }
        }
        else
        {
            if (Input.GetTouch(0).position.x < 100 && Input.GetTouch(0).position.y < 100 //头像，人物，活动图标区域
                || Input.GetTouch(0).position.x > Screen.width - 100 && Input.GetTouch(0).position.y < 250 + Main_Info.activity_icon_cout * 50)
            // 主UI上方_邮件，公告，_vip，背包，设置
            {
                isClickUi = true;
                return true;
            }
        }
        // While the boss is shown and worldBoss.isClick is -1, a bottom-left area scaled by
        // Main_Info.UIBit also counts as UI; with UIBit 1 that is x below 305 and y below 370.
        if (isShowBoss && UISystemManager.uiManager.worldBoss.isClick == -1)
        {
            if (Input.GetTouch(0).position.x < 122 * (Main_Info.UIBit * 2.5f))
            {
                if (Input.GetTouch(0).position.y < 74 * (Main_Info.UIBit * 5f))
                {
                    isClickUi = true;
                    return true;
                }
            }
        }

        // isClickUi keeps the last answer for other code to read.
        isClickUi = false;
        return false;
    }

    bool isMouseClickUI()
    {
        // Mouse clicks use their own fixed regions, with no tool_bar_type check: a wide
        // bottom-left band (x under 600, y under 100), the right icon strip starting at 100 px
        // plus 50 per icon, and a narrow left column (x under 50, y under 200).
        if (Input.mousePosition.x < 600 && Input.mousePosition.y < 100 //头像，人物，活动图标区域
            || Input.mousePosition.x > Screen.width - 100 && Input.mousePosition.y < 100 + Main_Info.activity_icon_cout * 50
            || Input.mousePosition.x < 50 && Input.mousePosition.y < 200)
        // 主UI上方_邮件，公告，_vip，背包，设置
        {
            return true;
        }
        if (Input.mousePosition.x < 100 && Input.mousePosition.y < 50
            || Input.mousePosition.x > Screen.width - 50 && Input.mousePosition.y < 50) // 按钮left6和按钮left7，要求屏幕的最上端有50的距离
        {
            return true;
        }

        // The same boss area as in isClickUI, scaled by Main_Info.UIBit.
        if (isShowBoss && UISystemManager.uiManager.worldBoss.isClick == -1)
        {
            if (Input.mousePosition.x < 122 * (Main_Info.UIBit * 2.5f))
            {
                if (Input.mousePosition.y < 74 * (Main_Info.UIBit * 5f))
                {
                    return true;
                }
            }
        }
        return false;
    }

    IEnumerator SendLuckyTreeMessage()
    {
        yield return new WaitForSeconds(1f);
        // A new player gets no lucky tree request.
        if (GameDate.isNewPlay == true)
        {
            yield break;
        }
        _System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeInfo", false);

    }

    void ClickBuildingEffect()
    {
        UISystemManager.uiManager.ClickScenceEff.GetComponent<ClickScenceEffect>().SetShowScenceEffect();
    }

    public IEnumerator InitBoss()
    {
        // Does nothing when a child named Boss already exists, so it does not add a second model
        // beside one that is already there.
        if (this.transform.FindChild("Boss"))
        {
            yield break;
        }

        yield return new WaitForSeconds(0.5f);

        // Loads the BossMod/Boss prefab and names the copy Boss, so the raycast switch and the
        // FindChild checks find it; its idle animation is set to loop.
        GameObject resource = Resources.Load("BossMod/Boss") as GameObject;
        boss = Instantiate(resource) as GameObject;
        boss.transform.parent = this.transform;
        boss.name = "Boss";
        Animation animation = boss.GetComponent<Animation>();
        animation.Play("idle");
        state = animation["idle"];
        state.wrapMode = WrapMode.Loop;
        isShowBoss = true;
    }

    public Transform InitBossTransfrom()
    {
        // Does the same as InitBoss but at once, and returns the boss transform, whether it
        // already existed or is new.
        Transform bossTran = this.transform.FindChild("Boss");
        if (bossTran != null)
        {
            return bossTran;
        }

        GameObject resource = Resources.Load("BossMod/Boss") as GameObject;
        boss = Instantiate(resource) as GameObject;
        boss.transform.parent = this.transform;
        boss.name = "Boss";
        Animation animation = boss.GetComponent<Animation>();
        animation.Play("idle");
        state = animation["idle"];
        state.wrapMode = WrapMode.Loop;
        isShowBoss = true;
        return boss.transform;
    }

    public void BossDeath()
    {
        StartCoroutine(DeleteBoss());
    }

    public void DestroyBoss()
    {
        // With no boss there is nothing to remove; otherwise the model goes at once and the UI
        // areas reserved for the boss are released.
        if (boss == null)
        {
            return;
        }
        Destroy(boss);
        isShowBoss = false;
    }

    IEnumerator DeleteBoss()
    {
        if (boss == null)
        {
            yield break;
        }
        // The collider goes off first so the dying boss can no longer be tapped, then the death
        // animation plays.
        boss.GetComponent<BoxCollider>().enabled = false;
        Animation animation = boss.GetComponent<Animation>();
        animation.Play("death");
        // Thirty seconds after the death, the drops appear from Resoure.newDropDownList; then the
        // boss info UI and the model are removed.
        yield return new WaitForSeconds(30f);
        yield return boss.GetComponent<BossDropItem>().BossInstanceDropItem(Resoure.newDropDownList);
        UIManager ui = UISystemManager.uiManager;
        ui.DestroyResources(ui.bossInfoUI.gameObject);
        Destroy(boss);
    }

    IEnumerator SendBattleToBoss()
    {
        // Delays the challenge request by a second after the tap.
        yield return new WaitForSeconds(1f);
        _System.netWorld.SendQuestionScenceInfo("WorldBoss.challageWorldBoss", false);
    }

    void ErrorInfo()
    { 
        
    }

}
