/*
 * Routes button clicks to a per-screen handler chosen by the serialized type field, then switches
 * on the clicked GameObject's name to open windows, swap sub-panels or send named requests to the
 * server through _System.netWorld. OnClick first drops the click if any guide flag is set, or if
 * it comes less than half a second after the last accepted click. That timestamp is static, so one
 * cooldown covers every instance. Many handlers find their panel by walking a fixed number of
 * parents up from the button with GetTransfomParent, so they depend on the prefab hierarchy
 * staying as it is. Coroutine helpers play position and scale tweens before destroying windows.
 */
using Sfs2X.Entities.Data;
using System.Collections;
using UnityEngine;

/// <summary>
/// Declared abstract, so a scene attaches it through a subclass; none of the members below are
/// virtual, so the routing shown here is what every subclass runs.
/// </summary>
public abstract class UIClickEvent : MonoBehaviour
{
    /// <summary>
    /// Static, so one timestamp throttles clicks across all buttons at once; starting at 0 means
    /// clicks during the first half second of game time are ignored too.
    /// </summary>
    private static float clickTime = 0;

    /// <summary>
    /// 点击消息事件
    /// </summary>
    public void OnClick()
    {
        // 强制引导中不响应点击
        if (StrongGuidanceManager.isStrongGuide || GuideDESManager.isGuideDes || WeakGuide.isShowNewBuilding)
        {
            // Returning here, before clickTime is updated, means a click blocked by a guide does
            // not start the half-second cooldown.
            return;
        }
        // 连续点击无效
        if (Time.time - clickTime < 0.5f) return;

        clickTime = Time.time;

        // Every handler receives transform.name, the GameObject's name, so renaming a button in a
        // prefab changes which case it hits or sends it to a default branch.
        switch (type)
        {
            case UIClickType.bag:
                ClickBagEvent(transform.name);
                break;
            case UIClickType.djt:
                ClickDJTEvent(transform.name);
                break;
            case UIClickType.main:
                ClickMainEvent(transform.name);
                break;
            case UIClickType.friend:
                ClickFriendEvent(transform.name);
                break;
            case UIClickType.gd:
                ClickGlEvent(transform.name);
                break;
            case UIClickType.ranking:
                ClickRankingEvent(transform.name);
                break;
            case UIClickType.chat:
                ClickChatEvent(transform.name);
                break;
            case UIClickType.battler:
                // The battle handler is an IEnumerator because its OK path yields on loading and
                // battle cleanup, so it must run through StartCoroutine instead of being called
                // directly.
                StartCoroutine(ClickBattler(transform.name));
                break;
            case UIClickType.yz:
                ClickYZEvent(transform.name);
                break;
            case UIClickType.sbf:
                ClickSBFEvent(transform.name);
                break;
            case UIClickType.xb:
                ClickXBEvent(transform.name);
                break;
            case UIClickType.army:
                ClickArmy(transform.name);
                break;
            case UIClickType.task:
                ClickTask(transform.name);
                break;
            case UIClickType.daytask:
                ClickDayTask(transform.name);
                break;
            case UIClickType.xsbd:
                ClickXSBD(transform.name);
                break;
            case UIClickType.update:
                ClickUpdate(transform.name);//自动更新界面按钮
                break;
            default:
                break;
        }
    }

    #region   点击包裹

    /// <summary>
    /// 点击背包事件
    /// </summary>
    /// <param name="name"></param>
    private void ClickBagEvent(string name)
    {
        // Tab buttons re-request the bag list for their tool type; Close returns to the main UI.
        switch (name)
        {
            case "Close":

                Transform tran = GetTransfomParent(this.transform, 1);
                ClickClose(tran);
                break;
            case "Switch_Btn_Equip":
                // GetCheck is false only when the Checkmark child's sprite alpha is exactly 0, so
                // the list is requested only for a tab whose checkmark is hidden, and pressing the
                // tab that already shows it sends nothing.
                if (!GetCheck())
                {
                    BagManager.GetBagList(BagManager.ToolType.equitment);
                }
                break;
            case "Switch_Btn_Tool":
                if (!GetCheck())
                {
                    BagManager.GetBagList(BagManager.ToolType.tool);
                }
                break;
            case "Switch_Btn_Material":
                if (!GetCheck())
                {
                    BagManager.GetBagList(BagManager.ToolType.material);
                }
                break;
            case "Switch_Btn_Jewl":
                if (!GetCheck())
                {
                    BagManager.GetBagList(BagManager.ToolType.jewel);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region    点将台
    private void ClickDJTEvent(string name)
    {
        switch (name)
        {
            case "Close":
                // The DJT window is told to close via close_show(true) before the shared close
                // path requests main data.
                UISystemManager.uiManager.djtUI.close_show(true);

                Transform tran = GetTransfomParent(this.transform, 2);
                ClickClose(tran);
                break;
            default:
                // Any other button name is taken as the name of a sub-panel; the old content is
                // deleted first, then the panel with the button's name is loaded under the
                // transform three levels above the button.
                if (!GetCheck())
                {
                    Transform _tran = GetTransfomParent(this.transform, 3);
                    UISystemManager.uiManager.djtUI.DeleteObject();
                    UISystemManager.uiManager.GetLoadUI(_tran.name, _tran, name, false);
                }
                break;
        }

    }
    #endregion

    #region   MainUI界面
    private void ClickMainEvent(string name)
    {
        // Local alias used by some cases; others still go through UISystemManager.uiManager, which
        // is the same reference.
        UIManager uiManager = UISystemManager.uiManager;
        switch (name)
        {
            // Cases that only break are accepted names that do nothing here.
            case "event":
                break;
            case "gift":
                break;
            case "task":
                _System.netWorld.SendQuestionScenceInfo("Task.getTaskList", true);
                break;
            case "day_task":
                _System.netWorld.SendQuestionScenceInfo("Task.getDailyTaskList", true);
                break;
            case "mail"://邮件
                UISystemManager.uiManager.CreateUIName("Mail");
                break;
            case "Seting":
                uiManager.GetLoadWondows("Login/Set");
                NetWorld.OneType = 1;
                break;
            case "close_set":
                // Expects a ReturnLogin component on the button's parent; if it is absent
                // GetComponent returns null and the call throws a NullReferenceException.
                StartCoroutine(transform.parent.GetComponent<ReturnLogin>().SetCloseSet());
                break;
            case "chat":
                // Order matters: the current window is removed, the chat window is loaded under
                // the manager, then deleTran is taken from chatUI and the scene cameras are
                // switched off.
                uiManager.DeleteObJ();
                uiManager.GetLoadUI(uiManager.transform, "_Chat", true);
                uiManager.deleTran = uiManager.chatUI.transform;
                _System.Instance.SetScenceCamera(false, false);
                NetWorld.OneType = 1;
                break;
            case "treasure":
                _System.netWorld.SendQuestionScenceInfo("XunBao.showXunbao", true);
                break;
            case "legion":
                _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion", true);
                break;
            case "close":
                Debug.Log(gift_type);
                // The flag is cleared before the coroutine starts, so repeated close clicks during
                // the 0.9 s slide-out start only one Windows_Close.
                if (gift_type)
                {
                    gift_type = false;
                    StartCoroutine(Windows_Close(0.9F));
                }
                break;
            case "Prepaid":
                break;
            case "freshman_book":
                uiManager.DeleteObJ();
                uiManager.GetLoadUI(uiManager.transform, "freshman_book_new", true);
                uiManager.deleTran = uiManager.freshman_bookUI.transform;
                // The world boss info panel is destroyed if it exists as a direct child of the UI
                // manager, so it does not stay on top of the newbie book.
                if (UISystemManager.uiManager.transform.FindChild("WorldBossInfoUI"))
                {
                    Destroy(UISystemManager.uiManager.transform.FindChild("WorldBossInfoUI").gameObject);
                }
                NetWorld.OneType = 1;
                _System.Instance.SetScenceCamera(false, false);
                break;
            case "friend":
                _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList", true);
                break;
            // _Task and _Achievements fall through to the bag case and open the Bag window as
            // well.
            case "_Task":
            case "_Achievements":
            case "bag":
                UISystemManager.uiManager.CreateUIName("Bag");
                break;
            case "rotate":
                // GameObject.Find returns null when no object named Scence is active, and the next
                // line would then throw; the camera child must carry a CameraMove component.
                GameObject gs = GameObject.Find("Scence");
                CameraMove move = gs.transform.FindChild("Camera").GetComponent<CameraMove>();//获得控制照相机的3dmax 导出
                move.StartMove();
                break;
            case "head":
                break;
            case "pay":
                ClickPayEvent();
                break;
            case "activity_enter":
                // Requests that need parameters build an SFSObject and go through Sendqestion;
                // here the only field is an int type of 1.
                SFSObject send_obj1 = new SFSObject();
                send_obj1.PutInt("type", 1);
                _System.netWorld.Sendqestion("Activities.getActivitiesList", send_obj1, true);
                break;
            case "Commom_Rank":
                SFSObject ranking_obj = new SFSObject();
                ranking_obj.PutInt("type", 1);
                _System.netWorld.Sendqestion("Ranking.getRanking", ranking_obj, true);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Picks the payment path from the SDK login type. The long list of channels opens the shared
    /// Pay prefab, baoruan and none open PayNotSet, egame opens its own prefab, cw calls
    /// PayManager.PayRequest(10, true), and cmge passes user id, role id and the chosen server to
    /// the Android SDK's pay call. Any other login type does nothing. Static, so other code can
    /// call it without a clicked button.
    /// </summary>
    public static void ClickPayEvent()
    {
        if (SdkInit.g_loginType == SdkInit.LoginType.uc
        || SdkInit.g_loginType == SdkInit.LoginType.v91
        || SdkInit.g_loginType == SdkInit.LoginType.downjoy
        || SdkInit.g_loginType == SdkInit.LoginType.ggg
        || SdkInit.g_loginType == SdkInit.LoginType.mi
        || SdkInit.g_loginType == SdkInit.LoginType.feiliu
        || SdkInit.g_loginType == SdkInit.LoginType.anzhi
        || SdkInit.g_loginType == SdkInit.LoginType.duoku
        || SdkInit.g_loginType == SdkInit.LoginType.jifeng
        || SdkInit.g_loginType == SdkInit.LoginType.ld
        || SdkInit.g_loginType == SdkInit.LoginType.wandoujia
        || SdkInit.g_loginType == SdkInit.LoginType.nduo
        || SdkInit.g_loginType == SdkInit.LoginType.muzhiwang
        || SdkInit.g_loginType == SdkInit.LoginType.ONEKILOCHI
        || SdkInit.g_loginType == SdkInit.LoginType.MEIZU
        || SdkInit.g_loginType == SdkInit.LoginType.SANXIANG
        || SdkInit.g_loginType == SdkInit.LoginType.SHIZI
        || SdkInit.g_loginType == SdkInit.LoginType.JINLI
        || SdkInit.g_loginType == SdkInit.LoginType.GOOGLE
        || SdkInit.g_loginType == SdkInit.LoginType.ZTE
        || SdkInit.g_loginType == SdkInit.LoginType.ONEFIVE
        || SdkInit.g_loginType == SdkInit.LoginType.ONESEVENSY
        || SdkInit.g_loginType == SdkInit.LoginType.PIPA
        || SdkInit.g_loginType == SdkInit.LoginType.P9P9)
        {
            UIManager.CreateAssestUnique("UI/Common/Pay", string.Empty, UISystemManager.uiManager.transform);
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.baoruan
            ||SdkInit.g_loginType == SdkInit.LoginType.none)
        {
            UIManager.CreateAssestUnique("UI/Common/PayNotSet", string.Empty, UISystemManager.uiManager.transform);
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.egame)
        {
            UIManager.CreateAssestUnique("UI/Common/EgamePay", string.Empty, UISystemManager.uiManager.transform);
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.cw)
        {
            PayManager.PayRequest(10, true) ;
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.cmge)
        {
            // The argument array order (userId, userRoleId, server) is what the Android side
            // receives positionally.
            SdkInit.CallAndroidSdkObjFun("pay", new object[]{_System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed});
        }
    }


    /// <summary>
    /// Maps the reward tab names DL, HY and ZX to their window paths; any other name does nothing.
    /// </summary>
    private void ClickgiftEvent(string name)
    {
        switch (name)
        {
            case "DL":
                UISystemManager.uiManager.GetLoadWondows("_Reward_DL");
                break;
            case "HY":
                UISystemManager.uiManager.GetLoadWondows("_Reward_HY");
                break;
            case "ZX":
                UISystemManager.uiManager.GetLoadWondows("_Reward_ZX");
                break;
        }
    }
    #endregion

    #region   点击好友
    private void ClickFriendEvent(string name)
    {
        switch (name)
        {
            case "Close":
                // Close uses the direct parent, while the tab buttons below go two levels up to
                // reach the panel container.
                Transform _tran = GetTransfomParent(this.transform, 1);
                ClickClose(_tran);
                break;
            case "Switch_Btn_Friend":
                // Each list tab clears the friend window's children, loads the matching panel into
                // the container, then asks the server for that list; Invite instead loads
                // Invite_UI and sets the list type to unknown without sending a request.
                Transform _tran1 = GetTransfomParent(this.transform, 2);
                Debug.Log(_tran1.name);
                UISystemManager.uiManager.friendUI.DeleteChild();
                UISystemManager.uiManager.GetLoadUI(_tran1.name, _tran1, "List_UI", false);
                _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList", false);
                break;
            case "Switch_Btn_Invite":
                Transform _tran2 = GetTransfomParent(this.transform, 2);
                Debug.Log(_tran2.name);
                UISystemManager.uiManager.friendUI.DeleteChild();
                UISystemManager.uiManager.GetLoadUI(_tran2.name, _tran2, "Invite_UI", false);
                UISystemManager.uiManager.friendUI.SetListType(FriendManager.List_Type.unknown);
                break;
            case "Switch_Btn_Recommend":
                Transform _tran3 = GetTransfomParent(this.transform, 2);
                Debug.Log(_tran3.name);
                UISystemManager.uiManager.friendUI.DeleteChild();
                UISystemManager.uiManager.GetLoadUI(_tran3.name, _tran3, "List_UI", false);
                _System.netWorld.SendQuestionScenceInfo("Friend.getRecommendList", false);
                break;
            case "Switch_Btn_Request":
                Transform _tran4 = GetTransfomParent(this.transform, 2);
                Debug.Log(_tran4.name);
                UISystemManager.uiManager.friendUI.DeleteChild();
                UISystemManager.uiManager.GetLoadUI(_tran4.name, _tran4, "List_UI", false);
                _System.netWorld.SendQuestionScenceInfo("Friend.getRequestList", false);
                break;
            case "NoFrindTips":
                // SendMessage calls a method of this name on components of the friend window's
                // GameObject; with the default option Unity logs an error if no component has a
                // receiver.
                UISystemManager.uiManager.friendUI.SendMessage("NoFrindTips");
                break;
            case "ClearRequest":
                _System.netWorld.SendQuestionScenceInfo("Friend.clearRequest", false);
                break;
            case "ApplyRequestBatch":
                _System.netWorld.SendQuestionScenceInfo("Friend.applyRequestBatch", false);
                break;
            case "SendRequestBatch":
                UISystemManager.uiManager.friendUI.SendMessage("SendRequestBatch");
                break;
            case "GetOthersBtn":
                _System.netWorld.SendQuestionScenceInfo("Friend.getRecommendList", false);
                break;
        }

    }
    #endregion

    #region   点击关卡
    private void ClickGlEvent(string name)
    {
        switch (name)
        {
            case "close":
                // close_show runs first in both branches. When jump_ui is ranking it is cleared
                // and the challenge ranking is requested instead of going to the main UI, so the
                // next close takes the normal path.
                UISystemManager.uiManager.gdUI.close_show();
                if (UISystemManager.uiManager.jump_ui == "ranking")
                {
                    UISystemManager.uiManager.jump_ui = string.Empty;
                    _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking", true);
                }
                else
                {
                    Transform tran = GetTransfomParent(this.transform, 1);
                    // Passes the grandparent of the button, one level higher than the bag and
                    // friend close paths.
                    ClickClose(tran.parent);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    private void ClickSBFEvent(string name)
    {
        switch (name)
        {
            case "close":
                if (UISystemManager.uiManager.jump_ui == "ranking")
                {
                    UISystemManager.uiManager.jump_ui = string.Empty;
                    _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking", true);
                }
                else
                {
                    Transform tran = GetTransfomParent(this.transform, 1);
                    ClickClose(tran.parent);
                }
                break;
            default:
                // Any other name is treated as a sub-panel of the blacksmith window, whose
                // SBFManager sits two levels above the button; a missing component makes sbf null
                // and the next line throws.
                Transform tran2 = GetTransfomParent(this.transform, 2);
                SBFManager sbf = tran2.GetComponent<SBFManager>();
                // Nothing changes when LoadObject returns false. When it returns true, the tab's
                // setup runs, the old panel is deleted and the panel named after the button is
                // loaded into the same container.
                if (sbf.LoadObject(name))
                {
                    switch (name)
                    {
                        case "QH_UI":
                            _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", false);
                            sbf.change_choose(name);
                            break;
                        case "ZZ_UI":
                            sbf.change_choose(name);
                            break;
                        // HC_UI and XQ_UI share setup: jewel tools are requested and the loading
                        // indicator is turned on before the panel loads.
                        case "HC_UI":
                        case "XQ_UI":
                            UISystemManager.uiManager.sbfUI.Sendtooltype("TOOL_TYPE_JEWEL");
                            sbf.change_choose(name);
                            _System.netWorld.SetLoading(true);
                            break;
                    }

                    UISystemManager.uiManager.sbfUI.DeleteObject();
                    UISystemManager.uiManager.GetLoadUI(tran2.name, tran2, name, false);
                }
                break;
        }

    }

    private void ClickXBEvent(string name)
    {
        float user_gold = _System.gamedate.GetMainDate().gold;
        switch (name)
        {
            case "close":
                Transform tran3 = GetTransfomParent(this.transform, 1);
                ClickClose(tran3.parent);
                break;
            case "black":
                // black destroys the popup that is the button's direct parent through the UI
                // manager.
                UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
                break;
        }
    }

    #region   点击排名
    private void ClickRankingEvent(string name)
    {
        switch (name)
        {
            case "Close":
                Transform _tran = GetTransfomParent(this.transform, 1);
                ClickClose(_tran);
                break;
            case "explain":
                UISystemManager.uiManager.GetLoadWondows("_Ranking/shuoming");
                break;
            case "gift":
                break;
            case "record":
                UISystemManager.uiManager.GetLoadWondows("_Ranking/recordscense");
                break;
            case "top":
                UISystemManager.uiManager.GetLoadWondows("_Ranking/topscense");
                break;
            case "back":
                // Starts the toolbar slide; toolbar_InOut returns at once if the tool tween is
                // already running, so a fast second press is ignored.
                StartCoroutine(toolbar_InOut(0.1f));
                break;
            case "plus":
                // can_plus picks between the confirm window and the limit-reached window.
                if (UISystemManager.uiManager.rankingUI.can_plus)
                {
                    UISystemManager.uiManager.GetLoadWondows("_Ranking/queren");
                }
                else
                {
                    UISystemManager.uiManager.GetLoadWondows("_Ranking/shangxian");
                }
                break;
            case "back_rank":
                // Destroys the parent directly instead of going through DestroyResources as the
                // other close buttons do.
                Destroy(transform.parent.gameObject);
                break;
            case "BZ":
                break;
        }
    }
    #endregion

    #region   点击聊天
    private void ClickChatEvent(string name)
    {
        switch (name)
        {
            case "Close":
                Transform _tran = GetTransfomParent(this.transform, 1);
                ClickClose(_tran);
                break;
            case "Send":
                Transform _tran2 = GetTransfomParent(this.transform, 1);
                // The ChatManager lives on the button's parent and does the actual sending.
                _tran2.GetComponent<ChatManager>().send_chat();
                break;
            case "sure":
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                break;
            case "ChatChannelChoose":
                Transform _tran3 = GetTransfomParent(this.transform, 1);
                // Works as a toggle: the channel picker is loaded when the parent has no
                // ChannelChooseBG child and destroyed when it has one.
                Transform channelObj = _tran3.FindChild("ChannelChooseBG");
                if (channelObj == null)
                {
                    UISystemManager.uiManager.GetLoadUI(_tran3.name, _tran3, "ChannelChooseBG", false);
                }
                else
                {
                    UISystemManager.uiManager.DestroyResources(channelObj.gameObject);
                }
                break;
            case "black":
                UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
                break;
            default:
                // chat_type is a local copy; assigning it does not change chatUI._ChatType, which
                // only changes through Set_chattype. Clicking the channel that is already active
                // does nothing.
                Chat_Type chat_type = UISystemManager.uiManager.chatUI._ChatType;
                switch (name)
                {

                    case "world":
                        if (chat_type != Chat_Type.world)
                        {
                            chat_type = Chat_Type.world;
                            UISystemManager.uiManager.chatUI.Set_chattype(chat_type, transform.parent, name);
                        }
                        break;
                    case "legion":
                        if (chat_type != Chat_Type.legion)
                        {
                            chat_type = Chat_Type.legion;
                            // The legion and private channels also reset their unread counter and
                            // remove the new-message marker when entered; the world channel has
                            // neither.
                            _System.chatDate.legion_new_num = 0;
                            UISystemManager.uiManager.chatUI.Set_chattype(chat_type, transform.parent, name);
                            UISystemManager.uiManager.chatUI.delete_new_chat(Chat_Type.legion);
                        }
                        break;
                    case "private":
                        if (chat_type != Chat_Type.Private)
                        {
                            chat_type = Chat_Type.Private;
                            _System.chatDate.private_new_num = 0;
                            UISystemManager.uiManager.chatUI.Set_chattype(chat_type, transform.parent, name);
                            UISystemManager.uiManager.chatUI.delete_new_chat(Chat_Type.Private);
                        }
                        break;
                }
                break;
        }

    }
    #endregion

    #region 玉珍界面
    private void ClickYZEvent(string name)
    {
        switch (name)
        {
            case "Close":
                // Close here goes two levels up, unlike the chat and friend windows.
                Transform _tran = GetTransfomParent(this.transform, 2);
                ClickClose(_tran);
                break;

        }
    }
    #endregion


    #region 战斗界面控制
    //战斗结果界面
    public IEnumerator ClickBattler(string _name)
    {
        switch (_name)
        {
            case "Close":
                // Without a battle reward, Close does nothing and the battle keeps its playing
                // state.
                if (_System.battle.battleReward == null)
                    break;
                _System.battle.battle.isPlayBattle = false;
                UISystemManager.uiManager.battlerUI.BattleEnd();
                break;
            // Returns from the result screen. A loading screen is awaited, main music is
            // restarted, battle info is cleared and awaited, battle loading limits are lifted,
            // then jump_ui decides which screen is requested. After that, any pending level-up
            // window is shown and the result window is destroyed.
            case "OK":
                {
                    // 关闭战场界面
                    UIManager ui = UISystemManager.uiManager;
                    yield return UISwitchLoading.StartLoading();

                    _System.music_manager.Stop();
                    _System.music_manager.Play(music_name.main);
                    // 清除战斗信息
                    yield return _System.battle.actionInfo.ClearAllBattleInfo();

                    BattlerUI.inbattle = false;// 解除战斗动态加载限制

                    // Most branches clear jump_ui before sending; qxzl and hero_challenge leave it
                    // as it is, and an unmatched value sends nothing.
                    switch (ui.jump_ui)
                    {
                        case "ranking":
                            ui.jump_ui = string.Empty;
                            _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking", false);
                            break;
                        case "fuben"://副本里的操作
                            ui.jump_ui = string.Empty;
                            ui.InstrRecordTransform();
                            break;
                        case "heroDungeons_out":
                            ui.jump_ui = string.Empty;
                            _System.netWorld.SendQuestionScenceInfo("Dungeons.getHeroDungeonsPage", true);
                            break;
                        case "legionwar":
                            ui.jump_ui = string.Empty;
                            _System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarState", false);
                            break;
                        case "challageWorld":
                            ui.jump_ui = string.Empty;
                            // An accessfriendroleID of 0, or a boss currently shown, means the
                            // main city data is reloaded. Otherwise the friend's home is visited
                            // again and the boss destroyed. World boss info is requested in both
                            // cases.
                            if (ScenceManager.accessfriendroleID == 0 || _System.gamedate.isShowBoss())
                            {
                                _System.netWorld.SendQuestionScenceInfo("User.mainData", false);
                            }
                            else
                            {
                                SFSObject _Sfs = new SFSObject();
                                _Sfs.PutInt("friendRoleId", ScenceManager.accessfriendroleID);
                                _Sfs.PutInt("friendUserId", ScenceManager.accessfrienduserID);
                                _System.netWorld.Sendqestion("Friend.visitFriend", _Sfs, false);
                                _System.scence.DestroyBoss();
                            }
                            _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossInfo", false);
                            break;
                        case "qxzl":
                            _System.netWorld.SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo", true);
                            break;
                        case "hero_challenge":
                            // g_bNotCloseOnce is set before StartLoading is called again, here
                            // without waiting on it.
                            UISwitchLoading.g_bNotCloseOnce = 2;
                            UISwitchLoading.StartLoading();
                            _System.netWorld.SendQuestionScenceInfo("HeroQuest.getMainData", false);
                            break;
                        case "challageLegion":
                            ui.jump_ui = string.Empty;
                            _System.netWorld.SendQuestionScenceInfo("LegionBoss.getLegionBossInfo", false);
                            break;
                        case "story"://剧情战斗：进主城（主数据），新手引导从这里开始
                            ui.jump_ui = string.Empty;
                            _System.netWorld.SendQuestionScenceInfo("User.mainData", false);
                            _System.netWorld.SendQuestionScenceInfo("User.loginData", false);
                            break;
                    }

                    // Checked after routing; the flag is cleared so the level-up window appears
                    // once.
                    if (_System.gamedate.level_up)
                    {
                        ui.load_level_up();
                        _System.gamedate.level_up = false;
                    }

                    UISystemManager.uiManager.re_warm();
                    // Destroying the result window is the last step, after every awaited step has
                    // finished.
                    Destroy(transform.parent.gameObject);

                } // 结束战斗,回到主界面(根据类型跳回不同界面)
                break;

            case "Playback"://回放
                // The round counter is reset to 1 before the playback coroutine, which runs on
                // this component with the result window's transform.
                UISystemManager.uiManager.battlerUI.set_round(1);
                StartCoroutine(_System.battle.SetPlayBack(transform.parent));
                break;
            case "NoviceType":
                UISystemManager.uiManager.battlerUI.SetNoviceType();
                break;
            default:
                // Buff icons are named with BattlerUI.g_buffPreStr plus a number. Convert.ToInt32
                // throws FormatException on a non-numeric suffix, e.g. a prefix followed by "a",
                // before the description is shown.
                if (_name.StartsWith(BattlerUI.g_buffPreStr))
                {
                    int pos = System.Convert.ToInt32(_name.Substring(BattlerUI.g_buffPreStr.Length));
                    UISystemManager.uiManager.battlerUI.ShowBuffDescribtion(transform);
                }
                break;

        }

    }

    #endregion


    #region   点击军团
    private void ClickArmy(string _name)
    {
        switch (_name)
        {
            case "Close":
                // Calls GoToMainUI directly, so unlike ClickClose the pending message dictionary
                // is not cleared.
                GoToMainUI();
                break;
        }
    }
    #endregion

    #region   点击任务
    private void ClickTask(string name)
    {
        switch (name)
        {
            case "Close":
                Transform _tran = GetTransfomParent(this.transform, 1);
                ClickClose(_tran);
                break;
            case "black"://第一次领取任务奖励没有刷新提示
                // The level-up window is handled before the task tip refresh, and the grandparent
                // receives a destroy message last.
                if (_System.gamedate.level_up)
                {
                    UISystemManager.uiManager.load_level_up();
                    _System.gamedate.level_up = false;
                }
                _System.gamedate.SetTaskTip();
                transform.parent.parent.SendMessage("destroy");
                break;
        }
    }
    #endregion

    #region   点击日常任务
    private void ClickDayTask(string name)
    {
        switch (name)
        {
            case "Close":
                Transform _tran = GetTransfomParent(this.transform, 1);
                ClickClose(_tran);
                break;
        }
    }
    #endregion


    #region    每日封测活动选择界面
    private void ClickXSBD(string name)
    {
        switch (name)
        {
            case "close":
                // Takes the grandparent directly instead of calling GetTransfomParent.
                Transform _tran = transform.parent.parent;
                ClickClose(_tran);
                break;
        }
    }
    #endregion

    #region   ClickUpdate自动更新界面
    private void ClickUpdate(string name)
    {
        switch (name)
        {
            case "ConfirmBtn":
                // The UpdateHandle on the grandparent starts the update before the confirm popup,
                // the button's parent, is destroyed.
                transform.parent.parent.GetComponent<UpdateHandle>().BeginUpdate();
                Destroy(transform.parent.gameObject);
                break;
        }
    }
    #endregion

    /// <summary>
    /// 返回主ui
    /// </summary>
    private void GoToMainUI()
    {
        // Asks the server for main user data; the true argument is passed to every main-data
        // request made from a close button.
        _System.netWorld.SendQuestionScenceInfo("User.mainData", true);
    }

    private void ClickComToOriginal(Transform _tran)
    {
    }

    /// <summary>
    /// 点击返回
    /// </summary>
    /// <param name="_tran"></param>
    public void ClickClose(Transform _tran)
    {
        // Main data is requested first, then the network's pending message dictionary is cleared.
        GoToMainUI();
        //监听clear
        _System.netWorld.ClearDicMsgList();
    }

    private bool GetCheck()
    {
        // Returns true when the child is missing or its alpha is non-zero, and false only when the
        // child exists with alpha exactly 0; a child without a UISprite makes GetComponent return
        // null and this line throw.
        Transform tr = transform.FindChild(checkmark);
        if (tr != null)
        {
            float alpha = tr.GetComponent<UISprite>().alpha;
            if (alpha == 0)
            {
                return false;
            }
        }
        return true;
    }

    #region   退弹窗
    /// <summary>
    /// 退窗口
    /// </summary>
    /// <param name="wait"></param>
    /// <returns></returns>
    private IEnumerator Windows_Close(float wait)
    {
        // The parent's position tween runs ping-pong for the wait period and is then set to Once,
        // after which the grandparent is destroyed; with 0.9 s from the close button, the window
        // disappears 0.9 s after the click.
        TweenPosition tween = transform.parent.gameObject.GetComponent<TweenPosition>();
        tween.enabled = true;
        tween.style = UITweener.Style.PingPong;
        yield return new WaitForSeconds(wait);
        tween.style = UITweener.Style.Once;
        UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
    }

    /// <summary>
    /// 进窗口
    /// </summary>
    /// <param name="wait"></param>
    /// <returns></returns>
    private IEnumerator Windows_In(float wait, string name)
    {
        // The background sprite named black is hidden first; the animated child is found as an
        // underscore plus the name, e.g. DL gives _DL, and must carry both tweens.
        transform.parent.transform.FindChild("black").GetComponent<UISprite>().enabled = false;
        TweenPosition tween = transform.parent.transform.FindChild("_" + name).gameObject.GetComponent<TweenPosition>();
        tween.enabled = true;
        tween.style = UITweener.Style.PingPong;
        TweenScale scale = transform.parent.transform.FindChild("_" + name).gameObject.GetComponent<TweenScale>();
        scale.enabled = true;
        scale.style = UITweener.Style.PingPong;
        yield return new WaitForSeconds(wait);
        tween.style = UITweener.Style.Once;
        scale.style = UITweener.Style.Once;
        UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
    }
    #endregion

    #region     返回退出
    private IEnumerator Back_UI(float wait, Transform _tran)
    {
        // The tween runs ping-pong for a fixed 0.2 s, is then set to Once and disabled, leaving
        // the transform wherever the tween stopped.
        TweenPosition tween = _tran.GetComponent<TweenPosition>();
        tween.enabled = true;
        tween.style = UITweener.Style.PingPong;
        yield return new WaitForSeconds(0.2f);
        tween.style = UITweener.Style.Once;
        tween.enabled = false;
    }
    #endregion



    private string GetName(string _name)
    {
        // Returns the part before the first "(", e.g. Item(Clone) gives Item and "(x)" gives an
        // empty string; a name without "(" gives null.
        int a = _name.IndexOf("(");
        if (a == -1)
        {
            return null;
        }
        _name = _name.Substring(0, a);
        return _name;
    }


    private IEnumerator toolbar_InOut(float wait)
    {
        TweenPosition tween = transform.parent.FindChild("tool").GetComponent<TweenPosition>();
        // An enabled tween means a slide is still running, so the coroutine ends without starting
        // another.
        if (tween.enabled)
        {
            yield break;
        }
        tween.enabled = true;
        tween.style = UITweener.Style.PingPong;
        yield return new WaitForSeconds(wait);
        tween.style = UITweener.Style.Once;
        // After the slide the button's own x scale is negated, e.g. 1 becomes -1, mirroring it for
        // the return direction.
        Vector3 pos = transform.localScale;
        transform.localScale = new Vector3(-pos.x, pos.y, pos.z);
    }

    /// <summary>
    /// 是否存在子物件
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="_childName"></param>
    /// <returns></returns>
    private bool isHaveObj(Transform parent, string _childName)
    {
        // True when the parent has a direct child with this name.
        Transform _tran = parent.FindChild(_childName);

        if (_tran == null)
            return false;
        return true;
    }

    private IEnumerator change_to(UIFilledSprite bg, float wait)
    {
        yield return new WaitForSeconds(wait);
        // Each step waits, then adds 0.08 while fill is below 0.836 and starts a fresh coroutine
        // for the next step. From 0 it climbs 0.08, 0.16 and so on to 0.80, which is still below
        // the limit, so it ends at 0.88.
        if (bg.fillAmount < 0.836f)
        {
            bg.fillAmount += 0.08f;
            StartCoroutine(change_to(bg, wait));
        }
    }

    /// <summary>
    /// 获得相应父层级
    /// </summary>
    /// <param name="_tran"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    private Transform GetTransfomParent(Transform _tran, int count)
    {
        Transform tran = _tran;
        // Only counts 1, 2 and 3 walk upward; any other count, including 0, returns the given
        // transform itself, and a missing parent along the way throws.
        switch (count)
        {
            case 1:
                tran = _tran.parent;
                break;
            case 2:
                tran = _tran.parent.parent;
                break;
            case 3:
                tran = _tran.parent.parent.parent;
                break;
            default:
                break;
        }

        return tran;
    }


    /// <summary>
    /// 点击事件枚举
    /// </summary>
    public enum UIClickType
    {
        /// <summary>
        /// Unity stores enum fields as integers, so inserting or reordering members changes the
        /// type already saved on existing prefabs.
        /// </summary>
        bag,
        djt,
        friend,
        gd,
        main,
        ranking,
        chat,
        battler,
        yz,
        sbf,
        xb,
        army,
        task,
        daytask,
        xsbd,
        update
    }

    /// <summary>
    /// Set per button in the Inspector; it selects the handler OnClick calls.
    /// </summary>
    public UIClickType type;//选择UI类型

    /// <summary>
    /// Name of the child whose sprite alpha GetCheck reads; a button can override it if its
    /// checkmark child has another name.
    /// </summary>
    public string checkmark = "Checkmark";

    /// <summary>
    /// Static, so it is shared by every instance; the close case reads it and resets it to false.
    /// </summary>
    static bool gift_type = false;
}
