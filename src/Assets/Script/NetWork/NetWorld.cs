/*
 * Owns the SmartFox connection for the game: it connects, logs in, sends extension requests and
 * turns each extension reply into UI work. OnExtensionResponse queues replies, and ResponseRoutine
 * drains them one at a time in arrival order. For each reply, Prepare stores data a page's Start
 * reads, GetCurLoadUI opens the page for the command, and Answer calls Response, whose switch
 * hands the reply to the page's handler. msgId and isAnswered make sure each reply is answered
 * once, either by OpenAndAnswer or after a five-second wait. The parsers at the end build
 * CitemInfo, CHero and heroequip objects for every area.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

/*
 * 挂在 _System 上：和游戏服务器的连接
 *   连接、登录事件交给 UI 根下的登录界面 LoginServer；没有登录界面时用平台登录（SdkInit）的账号和登录 key 登录，
 *   登录返回的数据里有角色（userRoleId 大于 0）进主城，没有去创建角色
 *   发请求：SendQuestionScenceInfo / Sendqestion，每个命令一个 ExtensionRequest
 *   服务器返回：按到达顺序，先放好界面 Start 要读的数据（Prepare），再打开命令对应的界面，
 *   再交给界面的处理方法（Response）。两个 switch 都按功能区分段（// Login ... // Battle，没有命令的区不写），
 *   新命令写在自己区的标记下面；几个区共用的数据解析（getb_item ...）写在本文件最后，
 *   只有一个区用的可以写在 partial class NetWorld 的分区文件里。
 *
 * 发请求的 bool（isSwitch，默认 false）：这次请求要切换界面，发出时盖上切换遮罩（UISwitchLoading），
 * 返回处理完再去掉。打开界面不看这个 bool：每个返回都经过 UIManager.GetCurLoadUI(cmd)，
 * 命令前缀（returnName 里的命令用整个命令）在 UIMessage 里有界面、且界面没打开时才打开
 * （登录时 User.mainData 用 false 发，也要打开 Main_UI）。小菊花（SetLoading）由调用者自己开，
 * 收到返回时关掉。
 */
public partial class NetWorld : MonoBehaviour
{
    public static int OneType = 0;          //0 自己的主城，1 拜访/战斗
    public static bool msgSock = false;     //小菊花转着，在等服务器返回；15 秒超时时清掉
    public static bool ingame = false;      //已登录游戏服务器

    public SmartFox smartFox;
    public bool haveTo = false;             //true：登录界面不自动登录，只显示保存的账号

    /// <summary>
    /// Text of the tip shown when connecting fails and of the box shown when the connection drops
    /// in game. It is serialized, so the _System object can carry its own text.
    /// </summary>
    [SerializeField]
    string serverLost = "与服务器的连接已断开";

    //服务器地址（和选服写的 LoginServer.serverIp 是同一个）
    public string serverIp
    {
        get { return LoginServer.serverIp; }
        set { LoginServer.serverIp = value; }
    }

    //当前战斗的攻方、守方和效果提示（战斗返回时填写，战斗界面和回放读取）
    MyActionInfo.CBattlerRoleInfo attackInfo;
    MyActionInfo.CBattlerRoleInfo defendInfo;
    public string effectTips = string.Empty;

    /// <summary>
    /// OnExtensionResponse adds to the end of this list and ResponseRoutine takes from the front.
    /// Each entry is an object[] holding the command string and its ISFSObject.
    /// </summary>
    ArrayList dicMsgList = new ArrayList();//收到还没处理的返回 {cmd, params}
    /// <summary>
    /// True while a ResponseRoutine is draining the queue, so a new reply does not start a second
    /// routine alongside it.
    /// </summary>
    bool isResponding = false;
    /// <summary>
    /// Set by Answer for the current reply. ResponseRoutine polls it to stop waiting, and
    /// OpenAndAnswer checks it so a reply already answered on timeout is not answered again.
    /// </summary>
    bool isAnswered = false;
    /// <summary>
    /// Incremented for each reply taken from the queue. OpenAndAnswer compares its own id with it
    /// to tell whether its reply is still the current one.
    /// </summary>
    int msgId = 0;                          //正在处理的返回的序号

    /// <summary>
    /// The shared connection is taken at startup, so Update can pump its events even before
    /// StartLink adds listeners.
    /// </summary>
    void Awake()
    {
        smartFox = SmartFoxConnection.Connection;
    }

    /// <summary>
    /// SmartFox runs its event listeners, replies included, from ProcessEvents. Calling it once per
    /// frame here keeps every handler on Unity's main thread.
    /// </summary>
    void Update()
    {
        if (smartFox != null)
        {
            smartFox.ProcessEvents();
        }
    }

    #region 连接和登录

    //连接（断线后重连）到选好的服务器
    public void StartLink()
    {
        // All listeners are removed before they are added, so calling StartLink again after a drop
        // does not register each handler twice.
        smartFox = SmartFoxConnection.Connection;
        smartFox.RemoveAllEventListeners();
        smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        // If the connection is already up, the new listeners are in place and no second Connect is
        // made.
        if (smartFox.IsConnected)
        {
            return;
        }
        smartFox.Connect(LoginServer.serverIp, LoginServer.serverPort);
    }

    //登录界面（UI 根下的 Login）
    LoginServer GetLoginServer()
    {
        Transform login = UISystemManager.uiManager.transform.FindChild("Login");
        // null means no login page is under the UI root. The connection handlers then take their
        // SDK branch instead of delegating.
        if (login == null)
        {
            return null;
        }
        return login.GetComponent<LoginServer>();
    }

    void OnConnection(BaseEvent evt)
    {
        // A failed connect clears the spinner and shows the lost-connection tip. Nothing here
        // retries.
        if (!(bool)evt.Params["success"])
        {
            SetLoading(false);
            SeverMessage(serverLost);
            return;
        }
        LoginServer login = GetLoginServer();
        if (login != null)
        {
            login.OnConnection(evt);
            return;
        }
        //没有登录界面：用平台登录（SdkInit）得到的账号和登录 key 登录
        ISFSObject data = new SFSObject();
        // The name and key from SdkInit go with isQuickGame false as the login's extra data, into
        // LoginServer.zone.
        data.PutBool("isQuickGame", false);
        smartFox.Send(new LoginRequest(SdkInit.g_userName, SdkInit.g_loginKey, LoginServer.zone, data));
    }

    //登录成功：返回数据里有角色（userRoleId 大于 0）进游戏，没有先看开场剧情再去创建角色
    void OnLogin(BaseEvent evt)
    {
        // The spinner is cleared and ingame is set before routing, so OnConnectionLost treats any
        // later drop as an in-game drop.
        SetLoading(false);
        ingame = true;
        // A login event without data gets an empty SFSObject, so the userRoleId lookup below has
        // an object to read.
        ISFSObject data = evt.Params.ContainsKey("data") ? (ISFSObject)evt.Params["data"] : new SFSObject();
        bool haveRole = data.GetInt("userRoleId") > 0;
        LoginServer login = GetLoginServer();
        Transform chooseServer = UISystemManager.uiManager.transform.FindChild("ChooseServer");
        if (chooseServer != null)
        {
            Destroy(chooseServer.gameObject);   //选好服、登录上了：关掉选服界面
        }
        // When the login page is present, it decides the next step from haveRole. Otherwise
        // haveRole chooses between loading the main city and playing the opening story.
        if (login != null)
        {
            login.OnLogin(haveRole);
        }
        else if (haveRole)
        {
            _System.loadRes.LoadMain();
            StartCoroutine(_System.loadRes.LoadScencManager());
        }
        else
        {
            //新账号：先看开场剧情（Guide/Plot），剧情完了再创建角色
            StartCoroutine(BeginnersguideManager.LoadGuide(UISystemManager.uiManager.gameObject, "Plot"));
        }
    }

    /// <summary>
    /// The error is passed by name, through SendMessage, to the login page's OnloginError. Without
    /// that page, the server's errorMessage is shown as a tip.
    /// </summary>
    void OnLoginError(BaseEvent evt)
    {
        SetLoading(false);
        LoginServer login = GetLoginServer();
        if (login != null)
        {
            login.SendMessage("OnloginError", evt);
            return;
        }
        SeverMessage((string)evt.Params["errorMessage"]);
    }

    /// <summary>
    /// The login page is told first. The in-game box is shown only while ingame is true, and the
    /// flag is cleared before it, so a second lost event opens no second box.
    /// </summary>
    void OnConnectionLost(BaseEvent evt)
    {
        SetLoading(false);
        LoginServer login = GetLoginServer();
        if (login != null)
        {
            login.OnConnectionLost(evt);
        }
        if (ingame)
        {
            //游戏中掉线：确定后重连（UIManager.lost_server）
            ingame = false;
            UISystemManager.uiManager.MessageBox(UISystemManager.uiManager.transform, serverLost, "lost_server");
        }
    }

    //服务器提示（连不上、登录失败）
    public void SeverMessage(string message)
    {
        // The static ClickTip.tipType is set to tip before InitTip builds the tip on the UI root.
        Transform root = UISystemManager.uiManager.transform;
        ClickTip.tipType = TipType.tip;
        root.GetComponent<ShowTip>().InitTip(message, root, eShowTipType.one);
    }

    #endregion

    #region 发请求

    /// <summary>
    /// Every send overload ends in the four-argument Sendqestion. Leaving out param sends an empty
    /// SFSObject, and leaving out isSwitch sends without the switch mask.
    /// </summary>
    public void SendQuestionScenceInfo(string cmd)
    {
        Sendqestion(cmd, new SFSObject(), false);
    }

    public void SendQuestionScenceInfo(string cmd, bool isSwitch)
    {
        Sendqestion(cmd, new SFSObject(), isSwitch);
    }

    public void Sendqestion(string cmd, ISFSObject param)
    {
        Sendqestion(cmd, param, false);
    }

    //isSwitch：要切换界面，盖上切换遮罩直到返回处理完
    public void Sendqestion(string cmd, ISFSObject param, bool isSwitch)
    {
        // When there is no connection, the request is not sent: it is logged as a warning, no mask
        // is raised and nothing is queued.
        if (smartFox == null || !smartFox.IsConnected)
        {
            Debug.LogWarning("not connected, " + cmd + " not sent");
            return;
        }
        // The mask goes up before the request leaves. Answer's finally block lowers it once the
        // reply has been handled, even if the handler throws.
        if (isSwitch)
        {
            UISwitchLoading.StartLoading();
        }
        smartFox.Send(new ExtensionRequest(cmd, param));
    }

    //小菊花（UI 根上的 LoadingType），15 秒没有返回就提示断线
    public void SetLoading(bool isShow)
    {
        // msgSock is kept equal to whether the spinner is shown: true from InitLoading until
        // DeleteObject.
        msgSock = isShow;
        LoadingType loading = UISystemManager.uiManager.GetComponent<LoadingType>();
        if (isShow)
        {
            loading.InitLoading();
        }
        else
        {
            loading.DeleteObject();
        }
    }

    //剧情战斗：向服务器要剧情的战斗
    public void setstorybattle()
    {
        SendQuestionScenceInfo("Battle.show");
    }

    //关闭界面时丢掉还没处理的返回
    public void ClearDicMsgList()
    {
        // The reply being answered has already been removed from the list, so only replies still
        // waiting are dropped.
        dicMsgList.Clear();
    }

    public MyActionInfo.CBattlerRoleInfo GetAttackInfo()
    {
        return attackInfo;
    }

    public MyActionInfo.CBattlerRoleInfo GetDefendInfo()
    {
        return defendInfo;
    }

    /// <summary>
    /// After this, GetAttackInfo and GetDefendInfo return null and effectTips is empty, until the
    /// next battle reply fills them in Prepare.
    /// </summary>
    public void ClearBattleInfo()
    {
        attackInfo = null;
        defendInfo = null;
        effectTips = string.Empty;
    }

    #endregion

    #region 服务器返回

    void OnExtensionResponse(BaseEvent evt)
    {
        // Replies are queued as {cmd, params}. A routine starts only when none is draining, so a
        // reply that arrives mid-handling waits its turn.
        dicMsgList.Add(new object[] { evt.Params["cmd"], evt.Params["params"] });
        if (!isResponding)
        {
            StartCoroutine(ResponseRoutine());
        }
    }

    //按到达顺序一个一个处理：先放好界面要读的数据（Prepare），再打开命令对应的界面，然后交给处理方法（Response）
    IEnumerator ResponseRoutine()
    {
        isResponding = true;
        while (dicMsgList.Count > 0)
        {
            object[] msg = (object[])dicMsgList[0];
            // The reply is taken off the queue before it is handled, so ClearDicMsgList during
            // handling cannot drop it.
            dicMsgList.RemoveAt(0);
            string cmd = (string)msg[0];
            ISFSObject result = (ISFSObject)msg[1];

            // Each reply gets a new id and a cleared flag before OpenAndAnswer starts. A late
            // finish from the previous reply's OpenAndAnswer then sees a different id and does
            // nothing.
            msgId++;
            isAnswered = false;
            StartCoroutine(OpenAndAnswer(msgId, cmd, result));
            // Waits up to 5 seconds of Time.time for Answer. A page that opens after 1.2 s is
            // answered by OpenAndAnswer. A page that needs 6 s is answered here at about 5 s, and
            // its later opening is not answered again.
            float start = Time.time;
            while (!isAnswered && Time.time - start < 5f)
            {
                yield return null;
            }
            if (!isAnswered)
            {
                //界面打不开：不再等，直接交给处理方法
                Answer(cmd, result);
            }
        }
        // Cleared once the queue is empty, so the next reply starts a fresh routine.
        isResponding = false;
    }

    IEnumerator OpenAndAnswer(int id, string cmd, ISFSObject result)
    {
        try
        {
            // A Prepare error is logged and swallowed, so the page still opens and Response still
            // runs for this reply.
            Prepare(cmd, result);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(cmd + ": " + ex.GetType().Name + ": " + ex.Message);
        }
        // Runs the page-opening coroutine and waits for it to finish before answering.
        yield return StartCoroutine(UISystemManager.uiManager.GetCurLoadUI(cmd));
        //界面超过 5 秒才打开：这条返回已经处理过，不再处理（也不动下一条的标记）
        if (id == msgId && !isAnswered)
        {
            Answer(cmd, result);
        }
    }

    void Answer(string cmd, ISFSObject result)
    {
        isAnswered = true;
        // SetLoading(false) is called for every reply before its handler runs, so the spinner a
        // caller raised closes on any reply, including one that is unhandled.
        try
        {
            SetLoading(false);
            Response(cmd, result);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(cmd + ": " + ex.GetType().Name + ": " + ex.Message);
        }
        finally
        {
            UISwitchLoading.StopLoading();
        }
    }

    //界面打开以前就要放好的数据（界面的 Start 会读它）
    void Prepare(string cmd, ISFSObject result)
    {
        // Commands without a case here pass through with nothing prepared.
        switch (cmd)
        {
            // Main
            case "User.mainData":
                // The main data goes into _System.gamedate before Main_UI's Start reads it.
                // Response then updates an open main page from the same store.
                _System.gamedate.SetMainDate(result);
                break;

            // Guides and story
            case "Task.getTaskList":
                //没有新手引导的新玩家：任务列表上放新手箭头（NetWorld.Guide.cs）
                StartCoroutine(SetFreshmanArrow(result));
                break;

            // Battle
            case "Challenge.challenge":
            case "Challenge.getFightReplay":
            case "Dungeons.attackStrongHold":
            case "Dungeons.attackMaster":
            case "Dungeons.attackHeroDungeons":
            case "HeroQuest.challenge":
            case "LegionBoss.challageLegionBoss":
            case "WorldBoss.challageWorldBoss":
            case "LegionWar.getLegionWarFightingData":
            case "CampTeamWar.getCampTeamWarFightingData":
            case "Battle.show":
            case "Battle.getHeader":
                // SetBattleInfo runs for every battle command before the battle page opens. The
                // same command list appears again under Battle in Response, and a new battle
                // command belongs in both.
                SetBattleInfo(result);
                break;
        }
    }

    //路由：命令 → 处理方法（界面已打开）。每个功能区一段，新命令写在自己那段的标记下面
    void Response(string cmd, ISFSObject result)
    {
        // Handlers mostly call a UIManager page field directly, so that page has to exist when the
        // reply is answered. Cases that might arrive with their page closed check for null or find
        // the page by name first.
        UIManager ui = UISystemManager.uiManager;
        switch (cmd)
        {
            // Login
            case "User.createUserRole":
                //角色建好了：进主城（战斗管理器、主城）；主城上先放第一场战斗前的剧情（Story）。主数据等剧情战斗结算的确定（jump_ui "story"）再要，新手引导从那里开始
                Instantiate(Resources.Load("Battle/BattlerManager")).name = "BattlerManager";
                // The role-choice page must still be under the UI root when this reply arrives,
                // since it is found and destroyed without a check.
                Destroy(ui.transform.FindChild("ChooseRole").gameObject);
                ui.jump_ui = "story";
                StartCoroutine(_System.loadRes.LoadScencManager());
                ui.GetLoadUI(ui.transform, "Story");
                break;
            case "User.setUserRoleContry":
                //选好国家（新手引导 GuideDES）：重新要主数据，带上国家，接着强引导
                SendQuestionScenceInfo("User.mainData", false);
                break;

            // Main
            case "User.mainData":
                // mainInfo is null when the main page is not open. The data is kept in gamedate by
                // Prepare either way.
                if (ui.mainInfo != null)
                {
                    ui.mainInfo.update_value();
                    ui.mainInfo.set_contry(_System.gamedate.GetMainDate().contryId);
                    StartCoroutine(ui.mainInfo.Set_Main_Activitys(result));
                }
                break;
            case "User.loginData":
                SetKeepLogin(result);
                break;
            case "User.getKeepLoginReward":
                SetKeepLoginReward(result);
                break;

            // City
            case "LuckyTree.getLuckyTreeInfo":
                // Lucky-tree drops in the city are handled by the scene's Resoure object, not by a
                // UIManager page.
                _System.scence.Resoure.SetGetLuckyTreeInfo(result);
                break;
            case "LuckyTree.getDropDownReward":
                _System.scence.Resoure.SetGetDropDownReward(result);
                break;
            case "LuckyTree.oneKeyPickUp":
                //一键拾取：服务器每拾取一个道具返回一次（toolIndexName, count），场景里去掉这个道具
                _System.scence.Resoure.SeverDeliveryNoticePick(result);
                break;
            case "WorldBoss.getWorldBossDeadRewardInfo":
                //Boss 被击败：Boss 倒下，30 秒后掉落奖励
                if (ui.worldBoss != null)
                {
                    ui.worldBoss.SetgetWorldBossDeadRewardInfo(result);
                }
                break;

            // Mail
            case "Email.getMailListReceive":
                // The mail handlers use mailUI directly, so the mail page must be open when these
                // replies are answered.
                ui.mailUI.InboxSetList(result);
                break;
            case "Email.getMailListSend":
                ui.mailUI.SetOutboxList(result);
                break;
            case "Email.readMail":
                ui.mailUI.SetContentData(result);
                break;
            case "Email.getMailTool":
                ui.mailUI.InboxUIOnGetAttachmentSuccess();
                break;
            case "Email.deleteMail":
                ui.mailUI.OnDeleteItemSuccess();
                break;
            case "Email.getFriendList":
                ui.mailUI.SetFriendList(result);
                break;
            case "Email.sendMail":
                ui.mailUI.OnSendMailSucc();
                break;

            // Chat
            case "Chat.chat":
                //没有 content 的是自己发言的回执；有的是聊天推送：窗口开着交给窗口，关着存进 Chat_Date
                if (!result.ContainsKey("content"))
                {
                    // In both branches, _Chat under the UI root is what tells whether the chat
                    // window is open.
                    if (ui.transform.FindChild("_Chat") != null)
                    {
                        ui.chatUI.send_success();
                    }
                }
                else if (ui.transform.FindChild("_Chat") != null)
                {
                    ui.chatUI.outset(result);
                }
                else
                {
                    _System.chatDate.push(result);
                }
                break;
            case "Chat.getChatFriendList":
                ui.chatUI.set_chooselist(result);
                break;

            // Friends
            //Friend 的命令会先打开好友界面（拜访、比较、选项框、加好友除外）
            case "Friend.getFriendList":
                // Each friend list reply is stored and then redrawn with UpdateShowList.
                // friendCount is optional and only updates the counters when present.
                ui.friendUI.SetFriendList(result);
                ui.friendUI.UpdateShowList();
                if (result.ContainsKey("friendCount"))
                {
                    ui.friendUI.UpdateCurrentData(result);
                }
                break;
            case "Friend.getRequestList":
                ui.friendUI.SetRequestList(result);
                ui.friendUI.UpdateShowList();
                break;
            case "Friend.getRecommendList":
                ui.friendUI.SetRecommendList(result);
                ui.friendUI.UpdateShowList();
                break;
            case "Friend.clearRequest":
                ui.friendUI.ClearRequestList();
                ui.friendUI.UpdateShowList();
                break;
            case "Friend.sendAddRequest":
            case "Friend.applyRequestBatch":
            case "Friend.sendRequestBatch":
            case "Friend.deleteFriend":
                //好友界面开着：重新要当前的列表
                if (ui.friendUI != null)
                {
                    ui.friendUI.RereshList();
                }
                break;
            case "Friend.chatToUser":
                ui.friendUI.OnResponseChatToUser(result);
                break;
            case "Chat.getPrivateChatInfo":
                //选项框的私聊：打开聊天界面，对象是这个玩家
                ui.Friend_to_Chat(GetChatSender(result), null);
                break;
            case "Friend.getOptionInfo":
                //选项框（UIManager.OptionBox 存好了玩家）：isFriend 决定加好友还是删好友
                if (ui.OptionBoxSaveData != null)
                {
                    // The box is created under the parent saved in OptionBoxSaveData. When
                    // creation returns null, the reply is dropped.
                    Transform box = UIManager.CreateAssestUnique(OptionBoxPath, "OptionBox", ui.OptionBoxSaveData.parent);
                    if (box != null)
                    {
                        OptionBoxCommon option = box.GetComponent<OptionBoxCommon>();
                        // isFriend chooses between the IS_FRIEND and NOT_FRIEND option sets before
                        // the box is filled and redrawn.
                        option.SetData(ui.OptionBoxSaveData, result.GetBool("isFriend") ? OptionBoxCommon.OptionType.IS_FRIEND : OptionBoxCommon.OptionType.NOT_FRIEND);
                        option.UpdateData();
                    }
                }
                break;
            case "Friend.visitFriend":
                // Visit and compare both copy the SFS data into the page first and then redraw it.
                ui.visitUI.SetDataFromSfs(result);
                ui.visitUI.UpdateData();
                break;
            case "Friend.compareHero":
                ui.visitCompareUI.SetDataFromSfs(result);
                ui.visitCompareUI.UpdateShowData();
                break;

            // Legion
            //军团的返回都交给军团大厅 ArmyGroup（Legion 的命令会先打开它）
            case "Legion.isInLegion":
                ui.army.SetArmyGroup(result);
                break;
            case "Legion.getLegionInfoList":
                ui.army.SetgetLegionInfoList(result);
                break;
            case "Legion.sendLegionApply":
                ui.army.SetsendLegionApply(result);
                break;
            case "Legion.getMyLegionApplyList":
                ui.army.SetMyLegionApplyList(result);
                break;
            case "Legion.cancelLegionApply":
                ui.army.SetcancelLegionApply(result);
                break;
            case "Legion.createLegion":
                ui.army.SetCreateLegion(result);
                break;
            case "Legion.getMyLegionInfo":
                ui.army.SetMyArmyGroupInfo(result);
                break;
            case "Legion.getLegionMemberList":
                ui.army.SetLegionMemberList(result);
                break;
            case "Legion.riseMemberToDeputy":
                ui.army.SetRiseMemberToDeputy(result);
                break;
            case "Legion.demotionDeputyToMember":
                ui.army.SetDemotionDeputyToMember(result);
                break;
            case "Legion.kickoutLegionMember":
                ui.army.SetKickoutLegionMember(result);
                break;
            case "Legion.getLegionLogList":
                ui.army.SetLegionLogList(result);
                break;
            case "Legion.getLegionApplyList":
                ui.army.SetgetLegionApplyList(result);
                break;
            case "Legion.approveLegionMemberApply":
                ui.army.SetApproveLegionMemberApply(result);
                break;
            case "Legion.refuseLegionMemberApply":
                ui.army.SetRefuseLegionMemberApply(result);
                break;
            case "Legion.transferLegionLeader":
                ui.army.SetTransferLegionLeader(result);
                break;
            case "Legion.modifyLegionNotice":
                ui.army.SetModifyLegionNotice(result);
                break;
            case "Legion.dismissLegion":
                ui.army.SetDismissLegion(result);
                break;
            case "Legion.exitLegion":
                ui.army.SetExitLegion(result);
                break;
            case "Legion.getLegionOfferingGodInfo":
                ui.army.SetOfferingGodInfo(result);
                break;
            case "Legion.offeringGod":
                ui.army.SetofferingGod(result);
                break;
            case "Legion.callWarlord":
                ui.army.SetcallWarlord(result);
                break;
            case "Legion.getLegionMoneyTreeInfo":
                // The money-tree info reply calls SetWaveMoney with false as its second argument.
                ui.army.SetWaveMoney(result, false);
                break;
            case "Legion.joinMoneyTree":
                ui.army.SetjoinMoneyTree(result);
                break;
            case "Legion.accelerateLegionMoneyTreeCooldownTime":
                ui.army.SetCooldownTime(result);
                break;

            // Legion boss and legion war
            case "LegionBoss.getLegionBossState":
                SetgetLegionBossState(result);
                break;
            case "LegionBoss.callLegionBossInfo":
                ui.armyBosscall.SetcallLegionBossInfo(result);
                break;
            case "LegionBoss.supplyLegionBossContribution":
                ui.armyBosscall.SetsupplyLegionBossContribution(result);
                break;
            case "LegionBoss.callLegionBoss":
                ui.armyBosscall.SetcallLegionBoss(result);
                break;
            case "LegionBoss.getLegionBossInfo":
                // Boss info and the two actions below go to armyBossInfo. Summoning replies go to
                // armyBosscall.
                ui.armyBossInfo.SetgetLegionBossInfo(result);
                break;
            case "LegionBoss.useMyLegionBossAdditional":
                ui.armyBossInfo.SetuseMyLegionBossAdditional(result);
                break;
            case "LegionBoss.accelerateLegionBossChallageCooldownTime":
                ui.armyBossInfo.SetaccelerateLegionBossChallageCooldownTime(result);
                break;
            case "LegionBoss.autoChallageLegionBoss":
                //自动挑战了一次：冷却时间到了再挑战（UIManager 倒计时）
                ui.auto_boss(result.GetBool("isSuccess"), result.GetInt("challageCooldownLeaveTime"), "legion");
                break;
            case "LegionWar.getLegionWarState":
                ui.armyWar.SetLegionWarState(result);
                break;
            case "LegionWar.applyLegionWarEnroll":
                ui.armyWar.SetapplyLegionWarEnroll(result);
                break;
            case "LegionWar.getLegionWarEnrollInfo":
                ui.armyWar.SetLegionWarEnrollInfo(result);
                break;

            // World boss
            case "WorldBoss.getWorldBossActivityIntro":
                ui.worldBossTip.SetgetWorldBossActivityIntro(result);
                break;
            case "WorldBoss.getWorldBossState":
                ui.worldBossTip.SetgetWorldBossState(result);
                break;
            case "WorldBoss.getWorldBossInfo":
                if (ui.worldBoss != null)
                {
                    ui.worldBoss.SetgetWorldBossInfo(result);
                }
                break;
            case "WorldBoss.useMyWorldBossAdditional":
                ui.worldBoss.SetuseMyWorldBossAdditional(result);
                break;
            case "WorldBoss.autoChallageWorldBoss":
                // Uses the same cooldown path as the legion boss, tagged "world" instead of
                // "legion".
                ui.auto_boss(result.GetBool("isSuccess"), result.GetInt("challageCooldownLeaveTime"), "world");
                break;

            // Lucky tree
            case "LuckyTree.getLuckyTreeMainInfo":
                ui.lucktree.SetOneselfLuckTree(result);
                break;
            case "LuckyTree.getLuckyTreeMainInfoOther":
                ui.lucktree.SetotherLuckTree(result);
                break;
            case "LuckyTree.waterTree":
                ui.lucktree.SetwaterTree(result);
                break;
            case "LuckyTree.getRuyiguo":
                ui.lucktree.SetgetRuyiguo(result);
                break;

            // Palace
            case "Palace.getPalacePage":
                // GroundPage puts FengLu_UI under tab 0 if the reply came from outside the palace,
                // then the parsed FLDate fills it.
                GroundPage("FengLu_UI", 0);
                ui.gdUI.SetFengluUI(getb_FLDate(result));
                break;
            case "Palace.getSalaryReply":
                ui.gdUI.SetLingqu(result);
                break;
            case "Palace.getForceReply":
            // Single and batch levy replies have the same shape and are both parsed by
            // getb_QZDate.
            case "Palace.getForceReplyBatch":
                ui.gdUI.QZ_Event(getb_QZDate(result));
                break;
            case "Palace.getPostionPage":
                GroundPage("Shengguan_UI", 0);
                ui.gdUI.SetShengGuanUI(getb_SGDate(result));
                break;
            case "Palace.getUpgradeReply":
                //升官成功在点击时已显示
                break;
            case "Palace.getHeroPage":
                SetHeroPage(result);
                break;
            case "Palace.changeEquip":
                ui.gdUI.Set_change_equip_info(result);
                break;
            case "Palace.getFormationPage":
                // The formation page goes under tab 2 and gets the heroes, the Formation id array
                // and maxWarCount.
                GroundPage("BuZhen_UI", 2);
                ui.gdUI.SetBuZhenUI(getb_heroList(result.GetSFSArray("HeroList")), result.GetIntArray("Formation"), result.GetInt("maxWarCount"));
                break;
            case "Palace.saveFormation":
                //布阵已在界面上
                break;

            // Hero hall
            case "Hero.getRecruitHeroList":
                ui.djtUI.SetChooseDate(getb_heroList(result.GetSFSArray("getRecruitHeroListResult")));
                break;
            // Case matters in command strings: "hero." and "Hero." are separate cases, and each
            // has to match the server's spelling exactly.
            case "hero.recruitHero":
                ui.djtUI.RemoveChooseHero(getb_hero(result.GetSFSObject("recruitHeroResult")));
                break;
            case "hero.getHeroList":
                SetHaveHeroList(result);
                break;
            case "hero.lianHun":
                SetLianHun(result);
                break;
            case "hero.conFirmLianHun":
                ui.djtUI.ReplaceRoleDate_LianHun(getb_hero(result.GetSFSObject("conFirmLianHunResult")));
                break;
            case "hero.heritage":
                // heritageHeroId picks the hero from the hall's owned list, and heritageResult
                // becomes the preview the heritage page shows.
                ui.djtUI.GetChildChuancheng().GetComponent<ChuanchengManager>().SetafterDate(ui.djtUI.GetGenHave(result.GetInt("heritageHeroId")), getb_chuanchengDate(result.GetSFSObject("heritageResult")));
                break;
            case "hero.confirmHeritage":
                // A confirmed heritage replaces both heroes in the hall, the one that received and
                // the one that gave.
                ui.djtUI.ReplacRoleDate_Chuancheng(getb_hero(result.GetSFSObject("heritagedHero")), getb_hero(result.GetSFSObject("heritageHero")));
                break;
            case "Hero.getHeroFosterInfo":
                PeiYangPage().SetInfo(result);
                break;
            case "Hero.fosterHero":
                PeiYangPage().Return_Info(result);
                break;

            // Blacksmith
            case "Blacksmith.getHeroList":
                SetBlacksmithHeroList(result);
                break;
            case "Blacksmith.getToolList":
                SetBlacksmithToolList(result);
                break;
            case "Blacksmith.strengthen":
                ui.sbfUI.setQH_Strengthen(getb_QHDate(result));
                break;
            case "Blacksmith.confirmStrengthen":
            case "Blacksmith.oneKeyStrengthen":
            case "Blacksmith.confirmCastMetal":
                // Confirmed strengthen, one-key strengthen and confirmed casting all return
                // changed equipment and share one handler.
                SetSmithedEquipment(result);
                break;
            case "Blacksmith.castMetal":
                SetCastMetalInfo(result);
                break;
            case "Blacksmith.getEquipmentFengmoStatus":
                // Each fengmo reply checks fm_ui() first, since the fengmo page may have been
                // closed before the reply arrived.
                if (ui.sbfUI.fm_ui() != null)
                {
                    ui.sbfUI.fm_ui().Set_info(result);
                }
                break;
            case "Blacksmith.confirmFengmo":
                if (ui.sbfUI.fm_ui() != null)
                {
                    ui.sbfUI.fm_ui().Reset_info(result);
                }
                break;
            case "Blacksmith.replaceBless":
                if (ui.sbfUI.fm_ui() != null)
                {
                    ui.sbfUI.fm_ui().set_zhufu(result);
                }
                break;
            case "Blacksmith.compoundJade":
                // The compound preview is shown only when HC_UI is the smith window's current
                // page.
                if (ui.sbfUI.now_in_trueUI("HC_UI"))
                {
                    ui.sbfUI.transform.FindChild("HC_UI").GetComponent<HCManager>().show_msg(result);
                }
                break;
            case "Blacksmith.confirmCompoundJade":
                SetBlacksmithCompounded(result);
                break;
            case "Blacksmith.mountJade":
                ui.sbfUI.set_xq_warm();
                break;

            // Jade
            case "Jade.getHeroList":
                SetJadeHeroList(result);
                break;
            case "Jade.getToolList":
                SetJadeToolList(result);
                break;
            case "Jade.getMakeHoleInfo":
                // Drill info is dropped when the drill page is not open.
                if (ui.ystUI.dk() != null)
                {
                    ui.ystUI.dk().set_drillinfo(result);
                }
                break;
            case "Jade.makeHole":
                // makeHole and oneKeyMakeHole differ only in the oneKey flag given to SetHoleMade.
                SetHoleMade(result, false);
                break;
            case "Jade.oneKeyMakeHole":
                SetHoleMade(result, true);
                break;
            case "Jade.mountJade":
                SetJadeMounted(result);
                break;
            case "Jade.compoundJade":
                if (ui.ystUI.hc() != null)
                {
                    ui.ystUI.hc().show_msg(result);
                }
                break;
            case "Jade.confirmCompoundJade":
                SetJadeCompounded(result);
                break;

            // Dungeons
            case "Dungeons.getDungeonsPage":
                ui.duplicate.SetDuplicate(result);
                break;
            case "Dungeons.getStrongHoldPage":
                ui.duplicate.SetDuplicateChengInfo(result);
                break;
            case "Dungeons.getLevyRequest":
                ui.duplicate.SetCLevyRequest(result);
                break;
            case "Dungeons.putLevyRequest":
                ui.duplicate.SetCputLevyRequest(result);
                break;
            case "Dungeons.getMasterInfo":
                ui.duplicate.SetInnerCityMasterInfo(result);
                break;
            case "Dungeons.checkHaveOwnCity":
                CheckHaveOwnCity(result);
                break;
            case "Dungeons.getScoreReward":
                //三星奖励领了：重新要这座城的页面（领奖按钮按新的 scoreReward 显示）
                ISFSObject scorePage = new SFSObject();
                // The city id comes from the static InnerCity.ChengID and is sent as mainid.
                scorePage.PutInt("mainid", InnerCity.ChengID);
                Sendqestion("Dungeons.getStrongHoldPage", scorePage);
                break;
            case "Dungeons.getHeroDungeonsPage":
                ui.heroDungeons.SetDataFromSfs(result);
                break;
            case "Dungeons.getStrongHoldClearPage":
                ui.SaoDang.SetInfo(result);
                break;
            case "Dungeons.clearStrongHoldOnce":
                //扫荡的每一轮都记下（扫荡界面重新打开时按顺序再显示），界面开着就显示
                ui.saodang_list[ui.saodang_list.Count] = result;
                if (ui.SaoDang != null)
                {
                    ui.SaoDang.SaoDang_Once(result);
                }
                break;
            case "Dungeons.clearStrongHoldBatch":
                // The batch sweep result goes straight to the SaoDang page without the
                // single-round bookkeeping above.
                ui.SaoDang.SaoDangAll(result);
                break;
            case "Dungeons.showFeastArmyResult":
                //犒赏三军：打开 FeastArmy_UI 显示可领的军粮
                ui.GetLoadUI(ui.transform, "FeastArmy_UI");
                ui.transform.FindChild("FeastArmy_UI").GetComponent<Activity_Part_Manager>().SetFeast(result);
                break;
            case "Dungeons.getFeastArmyResult":
                //领了军粮：主界面开着时点击的地方另要了主数据
                break;

            // Hero trial
            case "HeroQuest.getMainData":
            case "HeroQuest.startNewChallenge":
            case "HeroQuest.getBuff":
            case "HeroQuest.getReward":
                // Main data, a new challenge, a buff and a reward all redraw the trial through
                // OpenHeroQuest.
                OpenHeroQuest(result);
                break;
            case "HeroQuest.getRanking":
                // The trial ranking page is found by name under the UI root, not through a
                // UIManager field.
                ui.transform.FindChild("Hero_ChallengeRank").GetComponent<Hero_ChallengeRank>().Set_ui(result);
                break;

            // Arena and rankings
            case "Challenge.getChallengeRanking":
                ui.rankingUI.set_info(result);
                break;
            case "challengeRefreshId":
                //推送：这些玩家的擂台排名变了，擂台开着且有他们时重新要擂台数据
                if (ui.rankingUI != null)
                {
                    ui.rankingUI.case_id(result);
                }
                break;
            case "Challenge.cancelColdDown":
                //客户端接着自己再要擂台数据
                break;
            case "Challenge.getAddChangeCost":
                // The confirm box "queren" is found by name under the UI root and filled with the
                // cost.
                ui.transform.FindChild("queren").GetComponent<querenManager>().set_info(result);
                break;
            case "Challenge.addChallengeCount":
                //买到一次挑战：次数加一，可买次数减一
                ui.rankingUI.plus();
                break;
            case "Challenge.getDailyReward":
                ui.rankingUI.reset_reward(result);
                break;
            case "Challenge.getKeepWinRewards":
                // Only keepWinRewardCount is passed on.
                ui.rankingUI.set_con_reward(result.GetInt("keepWinRewardCount"));
                break;
            case "Challenge.getHeroRanking":
                ui.rankingUI.Set_top20(result);
                break;
            case "Challenge.getChallengeRecord":
                ui.rankingUI.set_record(result);
                break;
            case "Challenge.challengeActRule":
                ((Rank_Activity)FindObjectOfType(typeof(Rank_Activity))).Set_info(result);
                break;
            case "Ranking.getRanking":
                ui.Common_rank.Get_list(result);
                break;

            // Relay
            case "Relay.showCaravan":
                ui.yzUI.SetShangduiInfoFromSfs(result);
                break;
            case "Relay.recruitCaravan":
                ui.yzUI.SetShangduiType(result);
                break;
            case "Relay.sendCaravan":
                //派遣出去了：重新要商队信息，换成在路上的商队
                SendQuestionScenceInfo("Relay.showCaravan", false);
                break;
            case "Relay.getRewards":
                // Caravan rewards are shown only while the caravan page is found.
                if (ui.yzUI.getShangduiTransfrom() != null)
                {
                    ui.yzUI.getShangduiTransfrom().GetComponent<ShangduiUI>().ShowSendingGetRewardTips(result);
                }
                break;
            case "Relay.showReceiveFriend":
                ui.yzUI.SetJiedaiInfoFromSfs(result);
                break;
            case "Relay.receiveFriend":
                if (ui.yzUI.getJiedatTransfrom() != null)
                {
                    ui.yzUI.getJiedatTransfrom().GetComponent<JiedaiUI>().ShowRecvTips();
                }
                break;
            case "Relay.getSmartEarnPage":
                ui.yzUI.OnResponseGetSmartEarnPage(result);
                break;
            case "Relay.smartEarnBuy":
            case "Relay.smartEarnSell":
                // Buy and sell share one reply handler.
                ui.yzUI.OnResponseSmartEarnBuy(result);
                break;
            case "Relay.smartEarnBid":
                ui.yzUI.OnResponseSmartEarnBid(result);
                break;
            case "Relay.smartEarnGetBackCoin":
                ui.yzUI.OnResponseSmartEarnGetBackCoin(result);
                break;
            case "Relay.smartEarnGetBackGoods":
                ui.yzUI.OnResponseSmartEarnGetBackGoods(result);
                break;
            case "Relay.smartEarnGetBidInfo":
            case "Relay.smartEarnNotifyBegin":
            case "Relay.smartEarnUpdateMarketPrice":
            case "Relay.smartEarnUpdateLeaveCount":
            case "Relay.smartEarnEnd":
            case "Relay.smartEarnUpdateBidPrice":
            case "Relay.smartEarnNotifyHighestInNotYou":
            case "Relay.smartEarnNotifyUpdateNewBid":
                // Every smart-earn push and the bid-info reply go through SetSmartEarnPush, which
                // switches on the command name again.
                SetSmartEarnPush(cmd, result);
                break;

            // Treasure hunt
            case "XunBao.showXunbao":
                ui.xunbaoUI.set_startinfo(result);
                break;
            case "XunBao.xunbao":
                ui.xunbaoUI.set_xunbao_info(result);
                break;
            case "XunBao.getFinalReward":
                //奖池：寻宝界面还开着才显示（它每 5 秒再要一次）
                if (ui.xunbaoUI != null)
                {
                    ui.xunbaoUI.num_change(result.GetInt("finalReward"));
                }
                break;

            // Tasks
            case "Task.getTaskList":
                ui.taskUI.GetTask(result);
                break;
            case "Task.getDailyTaskList":
                ui.daytaskUI.Set_task(result);
                break;
            case "Task.getDailyTaskActiveReward":
                ui.daytaskUI.Get_hydReward(result);
                break;

            // Activities
            case "Activities.getActivitiesList":
                //活动列表由 Special_Activity 显示（行上的 present：有奖励可领，Activity_Click 打开 10-14 时去掉）
                ui.activity.GetComponent<Special_Activity>().Set_Date(result);
                break;
            //开服活动（ActivityOpen）不打开界面：交给活动列表打开的窗口（UI 根下）
            case "ActivityOpen.getActivityOpenRechargeInfo":
                if (ui.transform.FindChild("Recharge_present") != null)
                {
                    ui.transform.FindChild("Recharge_present").GetComponent<Recharge_presentManager>().Set_Present(result);
                }
                break;
            case "ActivityOpen.getActivityOpenUpgradeLevelInfo":
                if (ui.transform.FindChild("Upgrade_present") != null)
                {
                    ui.transform.FindChild("Upgrade_present").GetComponent<Upgrade_presentManager>().Set_Present(result);
                }
                break;
            case "ActivityOpen.getActivityOpenRecruitHeroInfo":
                if (ui.transform.FindChild("General_present") != null)
                {
                    ui.transform.FindChild("General_present").GetComponent<General_presentManager>().SetInfo(result);
                }
                break;
            case "ActivityOpen.getActivityOpenRechargeReward":
            case "ActivityOpen.getActivityOpenUpgradeLevelReward":
            case "ActivityOpen.getActivityOpenRecruitHeroReward":
                //领取：按钮在点击时已置灰
                break;
            case "ActivityOpen.getActivityOpenCdKeyReward":
                //礼包码：飘出得到的道具（同连续登录奖励的 goodsindex / goodscount）
                if (result.ContainsKey("goodsindex"))
                {
                    ui.Warm_get_item(result);
                }
                break;

            // Camp team war
            case "CampTeamWar.getCampTeamWarInfo":
                // The camp team war info is applied through a coroutine started here.
                StartCoroutine(OpenCampTeamWar(result));
                break;
            case "CampTeamWar.applyCampTeamWarEnroll":
                //报名了：报名按钮换成更新属性
                QXZL_Join join = CampTeamWarScreen<QXZL_Join>("QXZL_Join");
                if (join != null)
                {
                    join.Change_btn(true);
                }
                break;
            case "CampTeamWar.updateMyCampTeamWarUserRoleData":
                //参赛属性已按现在的更新
                break;
            case "CampTeamWar.supportCampTeamWarStageOnePlayer":
                //点了赞：重新要一次，刷新赞数
                SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo");
                break;
            case "CampTeamWar.giveFlowerCampTeamWarStageTwo":
                QXZL_Final final = CampTeamWarScreen<QXZL_Final>("QXZL_Final");
                if (final != null)
                {
                    final.set_flower(result);
                }
                break;

            // Payment
            case "ActivityOpen.checkFirstRecharge":
                //渠道充值前先问首充（PayManager.PayRequest）：首充还在（firstRecharge），打开首充；否则按选好的金额充值
                if (result.ContainsKey("firstRecharge") && result.GetBool("firstRecharge"))
                {
                    UIManager.OpenFirstPayTips();
                }
                else
                {
                    PayManager.Pay(PayManager.g_chooseRmb);
                }
                break;

            // Bag
            //Tool 的命令会先打开背包（UIMessage: Tool -> Bag）
            case "Tool.getList":
                // The Tool commands below use bagUI directly, after the bag has been opened for
                // them.
                ui.bagUI.SetBagList(result);
                break;
            case "Tool.sell":
                //出售框确认时已经扣掉了格子里的数量（SetSellData），银币回主界面时随 User.mainData 刷新
                break;
            case "Tool.useTool":
                ui.bagUI.SetUseTool(result);
                break;
            case "Tool.getCompoundInfo":
                ui.bagUI.SetCompoundInfo(result);
                break;
            case "Tool.compoundTool":
                ui.bagUI.SetCompoundTool(result);
                break;

            // Battle
            case "Challenge.challenge":
            case "Challenge.getFightReplay":
            case "Dungeons.attackStrongHold":
            case "Dungeons.attackMaster":
            case "Dungeons.attackHeroDungeons":
            case "HeroQuest.challenge":
            case "LegionBoss.challageLegionBoss":
            case "WorldBoss.challageWorldBoss":
            case "LegionWar.getLegionWarFightingData":
            case "CampTeamWar.getCampTeamWarFightingData":
            case "Battle.show":
            case "Battle.getHeader":
                //军团战的战斗由服务器推送，没有按钮记下来处：结算的确定回到军团战
                if (cmd == "LegionWar.getLegionWarFightingData")
                {
                    ui.jump_ui = "legionwar";
                }
                // The battle runs as a coroutine on _System.battle, started from the reply's
                // actions array. Prepare has already run SetBattleInfo for this command.
                _System.battle.StartCoroutine(_System.battle.StartBattle(result.GetSFSArray("actions")));
                break;

            default:
                // An unknown command is only logged. Answer has already closed the spinner and
                // still lowers the switch mask.
                Debug.Log("no handler for " + cmd);
                break;
        }
    }

    #endregion

    #region 几个功能区共用的数据解析

    //服务器的道具/装备 → CitemInfo
    public CitemInfo getb_item(ISFSObject equipment)
    {
        // Reads each field by its wire key. fengmoValues and holes are optional and are parsed
        // recursively with this same method.
        CitemInfo item = new CitemInfo();
        item.myToolId = equipment.GetInt("myToolId");
        item.toolIndexName = equipment.GetUtfString("toolIndexName");
        item.name = equipment.GetUtfString("name");
        item.tooDesc = equipment.GetUtfString("tooDesc");
        item.quality = equipment.GetInt("quality");
        item.subtype = equipment.GetInt("subType");
        item.count = equipment.GetInt("count");
        item.strengthenLevel = equipment.GetInt("strengthenLevel");
        item.attack = equipment.GetFloat("attack");
        item.defense = equipment.GetFloat("defense");
        item.life = equipment.GetFloat("life");
        item.power = equipment.GetFloat("power");
        item.command = equipment.GetFloat("command");
        item.intelligence = equipment.GetFloat("intelligence");
        item.hitrate = equipment.GetFloat("hitRate");
        item.critrate = equipment.GetFloat("critRate");
        item.dodgerate = equipment.GetFloat("dodgeRate");
        item.fight = equipment.GetFloat("fight");
        item.fight_speed = equipment.GetFloat("fight_speed");
        item.fengmoLevel = equipment.GetInt("fengmoLevel");
        // fengmoValues is parsed into a CitemInfo of its own and is left unset when the key is
        // missing.
        if (equipment.ContainsKey("fengmoValues"))
        {
            item.fengmoValues = getb_item(equipment.GetSFSObject("fengmoValues"));
        }
        // holeCount is read on its own. The length of holes follows the array the server sent.
        item.holeCount = equipment.GetInt("holeCount");
        if (equipment.ContainsKey("holes"))
        {
            ISFSArray holes = equipment.GetSFSArray("holes");
            // For example, holes [jade, null, null] gives an array of length 3, with a CitemInfo
            // at 0 and null at 1 and 2.
            item.holes = new CitemInfo[holes.Count];
            for (int i = 0; i < holes.Count; i++)
            {
                //空孔是 null
                ISFSObject hole = holes.GetSFSObject(i);
                item.holes[i] = hole != null ? getb_item(hole) : null;
            }
        }
        return item;
    }

    //道具列表 → 按 myToolId 存的 CitemInfo
    public Dictionary<int, CitemInfo> getb_itemList(ISFSArray tools)
    {
        // A null array gives an empty dictionary. Items are keyed by myToolId, so a repeated id
        // keeps the later item.
        Dictionary<int, CitemInfo> list = new Dictionary<int, CitemInfo>();
        if (tools == null)
        {
            return list;
        }
        for (int i = 0; i < tools.Count; i++)
        {
            CitemInfo item = getb_item(tools.GetSFSObject(i));
            list[item.myToolId] = item;
        }
        return list;
    }

    //服务器的武将 → CHero（键名同 Constants：heroId, hitPoint, attack_add ...）
    public CHero getb_hero(ISFSObject hero)
    {
        CHero h = new CHero();
        h.id = hero.GetInt("heroId");
        h.name = hero.GetUtfString("name");
        h.head = hero.GetUtfString("head");
        h.des = hero.GetUtfString("desc");
        h.level = hero.GetInt("level");
        h.exp = hero.GetInt("experience");
        h.maxexp = hero.GetInt("maxExperience");
        h.quality = hero.GetInt("quality");
        h.skill = hero.GetInt("skill");
        h.weaponType = hero.GetInt("weaponType");
        h._type = hero.GetInt("type");
        h.fosterPinJie = hero.GetInt("fosterPinJie");
        h.inWar = hero.GetBool("inWar");
        h.attack = hero.GetInt("attack");
        h.defense = hero.GetInt("defense");
        h.intelligence = hero.GetInt("intelligence");
        h.command = hero.GetInt("command");
        h.power = hero.GetInt("power");
        h.hitPoint = hero.GetInt("hitPoint");
        // firstAttack from the server is stored in speed.
        h.speed = hero.GetInt("firstAttack");
        h.add_attack = hero.GetInt("attack_add");
        h.add_defense = hero.GetInt("defense_add");
        h.add_intelligence = hero.GetInt("intelligence_add");
        h.add_command = hero.GetInt("command_add");
        h.add_hitPoint = hero.GetInt("hitPoint_add");
        h.add_power = hero.GetInt("power_add");
        h.add_critrate = hero.GetFloat("critRate_add");
        h.add_miss = hero.GetFloat("dodgeRate_add");
        h.add_mana = hero.GetFloat("fight_add");
        h.add_hitrare = hero.GetFloat("hitRate_add");
        h.add_fight_speed = hero.GetFloat("fight_speed_add");
        h.maxIntelligence = hero.GetInt("maxIntelligence");
        h.maxCommand = hero.GetInt("maxCommand");
        h.maxPower = hero.GetInt("maxPower");
        //炼魂后未确认的变化（changeValues），没有就是未炼魂
        h.changPower = h.changCommand = h.changIntelligence = -100;
        if (hero.ContainsKey("changeValues"))
        {
            ISFSObject chang = hero.GetSFSObject("changeValues");
            h.changPower = chang.GetInt("power");
            h.changCommand = chang.GetInt("command");
            h.changIntelligence = chang.GetInt("intelligence");
        }
        h.requireLevel = hero.GetInt("requireLevel");
        h.requireJianghun = hero.GetInt("requireJianghun");
        h.requireReputation = hero.GetInt("requireReputation");
        return h;
    }

    public Dictionary<int, CHero> getb_heroList(ISFSArray heroes)
    {
        // A null array gives an empty dictionary. Heroes are keyed by heroId, so a repeated id
        // keeps the later hero.
        Dictionary<int, CHero> list = new Dictionary<int, CHero>();
        if (heroes == null)
        {
            return list;
        }
        for (int i = 0; i < heroes.Count; i++)
        {
            CHero h = getb_hero(heroes.GetSFSObject(i));
            list[h.id] = h;
        }
        return list;
    }

    //服务器的武将（同一份数据）→ heroequip：总值、附加值和身上的装备（equipments 的 "1"-"4"）
    public heroequip getb_heroequip(ISFSObject hero)
    {
        // Reads the same hero object as getb_hero, but keeps the totals, the additions and the
        // equipment in the heroequip shape.
        heroequip h = new heroequip();
        h.heroid = hero.GetInt("heroId");
        h.name = hero.GetUtfString("name");
        h.type = hero.GetInt("type");
        h.weaponType = hero.GetInt("weaponType");
        h.level = hero.GetInt("level");
        h.quality = hero.GetInt("quality");
        h.pinjie = hero.GetInt("fosterPinJie");
        h.exp = hero.GetInt("experience");
        h.maxexp = hero.GetInt("maxExperience");
        h.skill_id = hero.GetInt("skill");
        h.speed = hero.GetInt("firstAttack");
        h.life = hero.GetInt("hitPoint");
        h.attack = hero.GetInt("attack");
        h.defense = hero.GetInt("defense");
        h.power = hero.GetInt("power");
        h.command = hero.GetInt("command");
        h.intelligence = hero.GetInt("intelligence");
        h.critrate = hero.GetFloat("critRate");
        h.hitrate = hero.GetFloat("hitRate");
        h.miss = hero.GetFloat("dodgeRate");
        h.mana = hero.GetFloat("fight");
        h.fight_speed = hero.GetFloat("fight_speed");
        h.add_life = hero.GetInt("hitPoint_add");
        h.add_attack = hero.GetInt("attack_add");
        h.add_defense = hero.GetInt("defense_add");
        h.add_power = hero.GetInt("power_add");
        h.add_command = hero.GetInt("command_add");
        h.add_intelligence = hero.GetInt("intelligence_add");
        h.add_critrate = hero.GetFloat("critRate_add");
        h.add_hitrate = hero.GetFloat("hitRate_add");
        h.add_miss = hero.GetFloat("dodgeRate_add");
        h.add_mana = hero.GetFloat("fight_add");
        h.add_fight_speed = hero.GetFloat("fight_speed_add");
        if (hero.ContainsKey("equipments"))
        {
            ISFSObject equipments = hero.GetSFSObject("equipments");
            // Slots are the keys "1" to "4", and the loop visits i = 1 to 4. A slot not present in
            // equipments is not written.
            for (int i = 1; i < 5; i++)
            {
                if (equipments.ContainsKey(i.ToString()))
                {
                    h.equipments[i] = getb_item(equipments.GetSFSObject(i.ToString()));
                }
            }
        }
        return h;
    }

    public Dictionary<int, heroequip> getb_heroequipList(ISFSArray heroes)
    {
        // A null array gives an empty dictionary. Entries are keyed by heroid, so a repeated id
        // keeps the later entry.
        Dictionary<int, heroequip> list = new Dictionary<int, heroequip>();
        if (heroes == null)
        {
            return list;
        }
        for (int i = 0; i < heroes.Count; i++)
        {
            heroequip h = getb_heroequip(heroes.GetSFSObject(i));
            list[h.heroid] = h;
        }
        return list;
    }

    #endregion
}
