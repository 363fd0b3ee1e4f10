/*
 * Drives the main-screen header and tool bar. It fills in avatar, name, level, experience and
 * currencies from the main data, and loads the SDK user-center panel for the current login type.
 * Server results go through Set_Main_Activitys, which first calls HandleMainDataNewTips to sync
 * the clock, badge icons, pay buttons and building tips, then rebuilds the activity icon row from
 * a template child with per-icon countdowns. Several self-restarting coroutines keep running for
 * the life of the object: the one-second clock, icon pulse and blink loops, activity countdowns
 * and the weak-guide poll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using System;

public class Main_Info : MonoBehaviour
{
    public UISprite head;
    public UILabel name;
    public UILabel level;
    public UILabel gold;
    public UILabel silver;
    public UILabel shengwang;
    public UILabel jianghun;
    public UILabel exp;
    public UISprite contry;
    public UISlider exp_bar;
    public Transform back;
    public UISprite _task;
    public UISprite _freshman_book;
    public int task_level;
    public int book_level;

    public Transform activity_list;
    public Transform activity_copy;
    public Transform freshman_book;


    /// <summary>
    /// Newbie task id copied from the main data in Set_Main_Info; freshman_task compares it with
    /// the task id held by UISystemManager to decide whether the tip step must move.
    /// </summary>
    private string _taskid = string.Empty;
    private ArrayList mothen = new ArrayList();//新图标提示

    [SerializeField]
    private Transform book_warm;
    [SerializeField]
    private UILabel book_tx;
    [SerializeField]
    private Transform _pay;
    [SerializeField]
    private Transform first_pay;
    [SerializeField]
	private Transform seven_present;
    [SerializeField]
    private Effect_Player fr_ep;
    /// <summary>
    /// Set from the "firstRecharge" flag: true shows the first_pay button with its effect, false
    /// shows the plain _pay button.
    /// </summary>
    public static bool firstpayed = false;

    [SerializeField]
    private Transform sys_time;
    [SerializeField]
    private Transform activity_enter;
    /// <summary>
    /// Server time in Unix seconds; -1 means no result has arrived yet, so the ticking clock has
    /// not been started.
    /// </summary>
    private int _sys_time = -1;

    /// <summary>
    /// Delay in seconds between the scale steps of icon_jump.
    /// </summary>
    float speed = 0.075f;
    /// <summary>
    /// Per-step scale change in icon_jump; four steps add or remove 0.06 on each axis.
    /// </summary>
    Vector3 sc = new Vector3(0.015f, 0.015f, 0.015f);

    /// <summary>
    /// Number of activities in the last currentActivities list, including zero when the list is
    /// empty.
    /// </summary>
    public static int activity_icon_cout = 0;
    public static float UIBit = 1f;//UI缩放比（屏幕/设计分辨率）


    /// <summary>
    /// Per-instance marker of the last counted weak-guide hint (0 to 3), so each of those hints
    /// fires once while this object lives.
    /// </summary>
    int setps = -1;

    public static bool tool_bar_type = true;
    /// <summary>
    /// Names of children under tool/tool_h that SetShowMainUI re-enables for new players after
    /// hiding the whole high tool bar.
    /// </summary>
    public static ArrayList strTool = new ArrayList();
    /// <summary>
    /// Static, so it outlives this component: once it holds 4, 9, 12 or 15 the matching weak-guide
    /// hint is skipped even after the main screen is rebuilt.
    /// </summary>
    private static int weak_step = 0;


	[SerializeField]
	Transform onekey_get;

    [SerializeField]
    private UILabel s_time;

    private static Dictionary<string, int> ru = null;

    [SerializeField]
    private Transform up_tool;

	/// <summary>
	/// Order matters here: the boss view is torn down or requested, the weak-guide poll starts, and
	/// the tool bar is filtered before the header data is filled in by Set_Main_Info.
	/// </summary>
	void Start()
	{
        // When the boss is hidden, a leftover WorldBossInfoUI panel is destroyed as well as the
        // scene boss; with no panel, only the scene boss is removed.
        Transform bossTran = UISystemManager.uiManager.transform.FindChild("WorldBossInfoUI");
        if (!_System.gamedate.isShowBoss() && bossTran != null)
        {
            Destroy(bossTran.gameObject);
            _System.scence.DestroyBoss();
        }
        else if (!_System.gamedate.isShowBoss())
        {
            _System.scence.DestroyBoss();
        }
        StartCoroutine(SetWeakGuide());
        SetShowMainUI();

        //检查是否有奖励信息
        LuckyTreeScence lts = ScenceManager.Instation.Resoure;
        // Any child in either drop-down list means unclaimed rewards are waiting, so the one-key
        // collect button is shown.
        if (lts.DropDownList.childCount > 0 || lts.newDropDownList.childCount > 0)
        {
            set_onekey_get(true);
        }

        // Each of these login types gets its own user-center prefab under up_tool, renamed to
        // "InitPanel" so it can be found by name.
        if (SdkInit.g_loginType == SdkInit.LoginType.v91)
        {
            Transform initPanel = UIManager.CreateAssestUnique("SDK/v91_user_center", "InitPanel",up_tool);
            initPanel.gameObject.name = "InitPanel";
            initPanel.name = "InitPanel";
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.v91ios)
        {
            Transform initPanel = UIManager.CreateAssestUnique("SDK/v91IOS_user_center", "InitPanel",up_tool);
            initPanel.gameObject.name = "InitPanel";
            initPanel.name = "InitPanel";
        }
        else if (SdkInit.g_loginType == SdkInit.LoginType.ggg)
        {
            Transform initPanel = UIManager.CreateAssestUnique("SDK/ggg_user_center", "InitPanel",up_tool);
            initPanel.gameObject.name = "InitPanel";
            initPanel.name = "InitPanel";
        }

        Set_Main_Info();
        if (_System.gamedate.isShowBoss())
        {
            _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossInfo");
            StartCoroutine(_System.scence.InitBoss());
        }

        if (_System.scence != null)
        {
            _System.scence.scenceEffect.SetIsWater(LuckyTreeScence.isWaterAble);
        }

        #region 等级不足15级屏蔽活动图标
        // The activity entry is only enabled outside the weak guide and from level 15 up.
        if (!WeakGuide.isWeakGuide&&_System.gamedate.GetMainDate().level>14)
            UISystemManager.uiManager.set_enable(activity_enter, true);
        #endregion

	}

    /// <summary>
    /// Showing the instruction overlay turns off UIManager.isClickScreen, and hiding it turns it
    /// back on, so the two always stay opposite.
    /// </summary>
    public void Set_man_instruct(bool type)
    {
        if (type)
        {
            UISystemManager.uiManager.set_enable(transform.FindChild("main_instruct"), true);
            UIManager.isClickScreen = false;
        }
        else
        {
            UISystemManager.uiManager.set_enable(transform.FindChild("main_instruct"), false);
            UIManager.isClickScreen = true;
        }
    }

    /// <summary>
    /// Pushes the four currency values from the main data into their labels through SetMoney.
    /// </summary>
    public void update_money()
    {
        CMainData mdata = _System.gamedate.GetMainDate();
        _System.gamedate.SetMoney(gold, mdata.gold);
        _System.gamedate.SetMoney(silver, mdata.assets);
        _System.gamedate.SetMoney(jianghun, mdata.jianghun);
        _System.gamedate.SetMoney(shengwang, mdata.reputation);
    }

    /// <summary>
    /// Refreshes currencies, level and experience after a change; the bar takes curExp/maxExp, for
    /// example 50 of 200 gives 0.25.
    /// </summary>
    public void update_value()
    {
        update_money();
        CMainData mdata = _System.gamedate.GetMainDate();

        level.text = mdata.level.ToString();
        int curExp = mdata.curExperience;
        int maxExp = mdata.maxExperience;
        exp.text = curExp.ToString() + "/" + maxExp.ToString();
        // From level 100 on, the bar is shown empty instead of as a ratio.
        if (mdata.level < 100)
        {
            exp_bar.sliderValue = (float)curExp / (float)maxExp;
        }
        else
        {
            exp_bar.sliderValue = 0;
        }
    }

    /// <summary>
    /// Sends the newbie state to the server first, then mirrors it in GameDate.isNewPlay and clears
    /// the newbie task marker in UISystemManager.
    /// </summary>
    void fresh_type(bool type)
    {
        SFSObject sfso = new SFSObject();
        sfso.PutBool("isNewBird", type);
        _System.netWorld.Sendqestion("User.setUserRoleNewBirdState", sfso); //同步服务器
        GameDate.isNewPlay = type;
        UISystemManager.uiManager.taskid = string.Empty;
    }

    /// <summary>
    /// Clears battle info, then builds the header from the main data, plays the main music and
    /// raises a chat badge when private messages are unread.
    /// </summary>
    void Set_Main_Info()
    {
        _System.battle.actionInfo.ClearAllBattleInfo();
        CMainData mdata = _System.gamedate.GetMainDate();

        head.spriteName = _System.pubElemt.GetHeadName(mdata.avataId);
        head.enabled = true;
        name.text = mdata.userRoleName;
        level.text = mdata.level.ToString();

        int curExp = mdata.curExperience;
        int maxExp = mdata.maxExperience;
        // From level 70 up, the experience label shows a fixed full text and the bar is filled;
        // below that it shows cur/max and the ratio.
        if (mdata.level < 70)
        {
            exp.text = curExp.ToString() + "/" + maxExp.ToString();

            if (mdata.level < 100)
            {
                exp_bar.sliderValue = (float)curExp / (float)maxExp;
            }
            else
            {
                exp_bar.sliderValue = 0;
            }
        }
        else
        {
            exp.text = "经验已满";
            exp_bar.sliderValue = 1;
        }

        int contryid = mdata.contryId;
		_System.gamedate.SetMoney(gold, mdata.gold);
		_System.gamedate.SetMoney(silver, mdata.assets);
		_System.gamedate.SetMoney(jianghun, mdata.jianghun);
		_System.gamedate.SetMoney(shengwang, mdata.reputation);
        
       


		Transform hight = transform.FindChild ("tool").FindChild ("tool_h");

        set_contry(contryid);
        _taskid = mdata.newbirdtaskid;

        _System.music_manager.Play(music_name.main, 1);

        if (_System.chatDate.private_new_num > 0)
        {
            new_mes("chat");
        }
        // While the task marker is "freshamn", the newbie step mapping and the mission_complate
        // cleanup below are skipped.
        if (UISystemManager.uiManager.taskid == "freshamn")
        {
            return;
        }

        // For new players, a leftover mission_complate panel under the UI root is destroyed after
        // the task step is set.
        freshman_task();
        if (GameDate.isNewPlay)//删除新手
        {
            Transform mission_complate = UISystemManager.uiManager.transform.FindChild("mission_complate");
            if (mission_complate != null)
            {
                Destroy(mission_complate.gameObject);
            }
        }

    }

    /// <summary>
    /// Starts a blink loop on the task icon (two flashes, then a 2 second pause) only when the
    /// player has owned tasks.
    /// </summary>
    void set_icon_move()
    {
        int playerlevel = _System.gamedate.GetMainDate().level;

        if (_System.gamedate.GetMainDate().userOwnTaskNum > 0)
        {
            StartCoroutine(icon_change(_task, "task0", "task2", 2, 0.2f));
        }

    }

    /// <summary>
    /// Shows a random hint bubble over the guide book, with a cap per reset period; new players get
    /// no bubble.
    /// </summary>
    void boos_case()
    {
        if (GameDate.isNewPlay)
        {
            return;

        }
        string rolename = _System.gamedate.GetMainDate().userRoleName;
        // The reset time is stored per role name, while the shown count "book_warm" is one key
        // shared by all roles.
        string savebooktime = PlayerPrefs.GetString(rolename + "book_day");
        DateTime now = DateTime.Now.ToLocalTime();

        if (savebooktime == string.Empty)
        {
            PlayerPrefs.SetString(rolename + "book_day", _System.GetNextRestTime(23, 59, 59));
            PlayerPrefs.SetInt("book_warm", 0);

        }
        else
        {
            DateTime serette = DateTime.Parse(savebooktime);
            // Once the current time passes the stored reset time, the counter starts again from
            // zero.
            if (now.CompareTo(serette) > 0)
            {
                PlayerPrefs.SetInt("book_warm", 0);

            }
        }
        int num_book_warm = PlayerPrefs.GetInt("book_warm");
        // Counts 0 to 4 still pass, so the bubble can show five times before the counter resets.
        if (num_book_warm > 4)
        {
            return;
        }

        // Random.Range with ints excludes the maximum, so ran is 0, 1 or 2 and the bubble shows
        // with a one-in-three chance; the tip index below is 0 to 4.
        int ran = UnityEngine.Random.Range(0, 3);
        string bookTips = string.Empty;
        if (ran == 1)
        {
            int num = UnityEngine.Random.Range(0, 5);
            switch (num)
            {
                case 0:
                    bookTips = "点我教您\n快速变强";
                    break;
                case 1:
                    bookTips = "点我教您\n快速升级";
                    break;
                case 2:
                    bookTips = "点我教您\n赚声望";
                    break;
                case 3:
                    bookTips = "点我教您\n赚银两";
                    break;
                case 4:
                    bookTips = "点我教您\n赚将魂";
                    break;
                default:
                    break;
            }
            UISystemManager.uiManager.set_enable(book_warm, true, false);
            book_tx.text = bookTips;
            book_warm.GetComponent<TweenPosition>().enabled = true;
            PlayerPrefs.SetInt("book_warm", ++num_book_warm);
        }

    }

    /// <summary>
    /// Coroutine that applies the tips in the result, then waits for the main UI and rebuilds the
    /// activity icons from "currentActivities".
    /// </summary>
    public IEnumerator Set_Main_Activitys(ISFSObject result)
    {
        HandleMainDataNewTips(result);

        // During the strong guide the activity row is left alone, both before and while waiting.
        if (StrongGuidanceManager.isStrongGuide)
        { yield break; }
        // Polls every 0.1 seconds until a "Main_UI" child exists under the UI root.
        while (UISystemManager.uiManager.transform.FindChild("Main_UI") == null)
        {
            yield return new WaitForSeconds(0.1f);
            if (StrongGuidanceManager.isStrongGuide)
            { yield break; }
        }
        // The clear runs at once; yielding its bool result then waits one frame, so the clones
        // marked by Destroy are gone before new icons are added and the grid repositions.
        yield return reset_activity_list();
        if(!result.ContainsKey("currentActivities"))
        {
            Debug.Log("找不到进行中活动列表");
            yield break;
        }

        ISFSArray activitys = result.GetSFSArray("currentActivities");
        int list_count = activitys.Count;

        activity_icon_cout = list_count;
        // The template is only shown again when there is at least one activity; an empty list
        // leaves the row hidden.
        if (list_count > 0)
        {
            UISystemManager.uiManager.set_enable(activity_copy, true);
        }

        bool drawable = result.GetBool("rewardAble");
        bool flage = result.ContainsKey(("rewardAble"));
        // Reading "rewardAble" happens before any key check; true raises the activity entry badge.
        if (drawable)
        {
            new_mes("activity_enter");         
        }
        int[] ids = new int[list_count];

        // The template itself becomes the first icon; each later icon is a clone placed under the
        // same parent with the template's position and scale, and its effect flag reset so it can
        // play.
        Transform tran = activity_copy;
        for (int i = 0; i < list_count; i++)
        {
            if (i > 0)
            {
                GameObject add = (GameObject)Instantiate(activity_copy.gameObject);
                tran = add.transform;
                tran.parent = activity_copy.parent;
                tran.localPosition = activity_copy.localPosition;
                tran.localScale = activity_copy.localScale;
                tran.FindChild("Effect_Activity").GetComponent<Effect_Player>().isplaying = false;
            }


            Material mater = new Material(tran.FindChild("Effect_Activity").GetComponent<Effect_Player>().effect.material);
            mater.mainTexture = null;

            UILabel tx = tran.FindChild("tx").GetComponent<UILabel>();
            UISprite icon = tran.FindChild("icon").GetComponent<UISprite>();

            ISFSObject item = activitys.GetSFSObject(i);
            int id = item.GetInt("id");
            ids[i] = id;
            int left_time = item.GetInt("leftTime");

            icon.spriteName = activity_id_to_icon(id);
            BoxCollider box = tran.GetComponent<BoxCollider>();
            // The countdown runs on the label's own MonoBehaviour, so reset_activity_list can stop
            // it through that label.
            tx.StartCoroutine(time_set(box, icon, tx, left_time, id));
            tran.FindChild("Effect_Activity").GetComponent<Effect_Player>().Play_Effect();
        }

        // After the grid lays out the icons, children 0 to list_count-1 are renamed to the
        // activity ids in list order, so icons can be found by id.
        activity_list.GetComponent<UIGrid>().Reposition();

        for (int i = 0; i < list_count; i++)
        {
            activity_list.GetChild(i).name = ids[i].ToString();
        }
    }

    /// <summary>
    /// Keeps child 0, the template, and destroys every other child after stopping its effect
    /// coroutines; the template's countdown is stopped and the template hidden. Always returns
    /// true.
    /// </summary>
    private bool reset_activity_list()
    {
        // With one child or none, there are no clones to remove.
        int num = activity_list.GetChildCount();
        if (num > 1)
        {
            for (int i = 1; i < num; i++)
            {
                activity_list.GetChild(i).FindChild("Effect_Activity").GetComponent<Effect_Player>().StopAllCoroutines();
                Destroy(activity_list.GetChild(i).gameObject);
            }
        }
        if (activity_copy == null)
        {
            Debug.Log("找不到activity_copy");
            return true;
        }
        // Stops the chain of time_set coroutines started on this label, so an old countdown cannot
        // write over the new one.
        activity_copy.FindChild("tx").GetComponent<UILabel>().StopAllCoroutines();
        UISystemManager.uiManager.set_enable(activity_copy, false);

        return true;
    }

    /// <summary>
    /// 活动选择图标切换
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    string activity_id_to_icon(int id)
    {
        // Maps an activity id to its icon sprite; several ids share one icon, for example 1, 4 and
        // 6 all give the convoy icon, and any unlisted id gets the generic icon.
        string ss = string.Empty;
		switch (id)
        {
		case 1:
		case 4:
		case 6:
		{
			ss = "FeastArmy_on";//军粮押运
		} break;
		case 2:
        case 8:
            {
                ss = "world_boss_on";//世界boss战
            } break;
		
        case 9:
            {
                ss = "legion_boss_on";//军团boss
            } break;

		case 3:
		{
			ss = "earm_money_on";//聚宝盆
        } break;
	    case 5:
		{
			ss = "pvp_item_on";//将魂争夺
        }	break;
	    case 7:
		{
			ss = "legion_war_on";//军团之战
        }
            break;
        case 16:
            ss = "qxzl_on";
            break;
        default:
            ss = "activity_icon_on";
            break;
        }
        return ss;
    }

    /// <summary>
    /// Countdown in seconds for one activity icon; each tick shows the time, waits one second and
    /// starts a fresh coroutine on the label with one second less.
    /// </summary>
    IEnumerator time_set(BoxCollider box, UISprite icon, UILabel tex, int _time, int id)
    {
        if (tex == null)
            yield break;
        // At zero the label switches to the in-progress text, and the icon effect is started only
        // if it is not already playing.
        if (_time == 0)
        {
            tex.text = "进行中";
            Effect_Player e_p = tex.transform.parent.FindChild("Effect_Activity").GetComponent<Effect_Player>();
            if (e_p.isplaying)
            {
                yield break;
            }
            e_p.Play_Effect();
            yield break;
        }
		// Minutes and seconds are not zero-padded: 125 seconds shows as "2:5".
		tex.text =((int)(_time / 60)).ToString () + ":" +((int)(_time % 60)).ToString ();
        yield return new WaitForSeconds(1);
        _time--;
        tex.StartCoroutine(time_set(box, icon, tex, _time,id));
    }

    /// <summary>
    /// Only ids 1, 2 and 3 set and show a country sprite and clear the newbie marker; any other id
    /// leaves the sprite as it was.
    /// </summary>
    public void set_contry(int contryid)
    {
        switch (contryid)
        {
            case 1:
                contry.spriteName = "shu";
                contry.enabled = true;
                reset_taskid();
                break;
            case 2:
                contry.spriteName = "wei";
                contry.enabled = true;
                reset_taskid();
                break;
            case 3:
                contry.spriteName = "wu";
                contry.enabled = true;
                reset_taskid();
                break;
        }
    }

    /// <summary>
    /// Clears the task marker only when it holds the "freshamn" value, so real task ids are kept.
    /// </summary>
    private void reset_taskid()
    {
        if (UISystemManager.uiManager.taskid == "freshamn")
        {
            UISystemManager.uiManager.taskid = string.Empty;
        }
    }

    /// <summary>
    /// Starts the pulse badge for a named icon once; the name stays in mothen, so later calls for
    /// the same icon do nothing.
    /// </summary>
    public void new_mes(string name)
    {
        if (!find_mothen(name))
        {
            StartCoroutine(icon_jump(name));
            mothen.Add(name);
        }

    }

    /// <summary>
    /// Swaps the sprite to name2 and back twice, speed seconds apart, waits wait seconds and
    /// restarts itself; the speed parameter hides the class field of that name.
    /// </summary>
    public IEnumerator icon_change(UISprite sp, string name1, string name2, float wait, float speed)//图标闪烁
    {
        sp.spriteName = name2;
        yield return new WaitForSeconds(speed);
        sp.spriteName = name1;

        yield return new WaitForSeconds(speed);
        sp.spriteName = name2;
        yield return new WaitForSeconds(speed);
        sp.spriteName = name1;

        yield return new WaitForSeconds(wait);
        StartCoroutine(icon_change(sp, name1, name2, wait, speed));

    }

    private bool find_mothen(string name)
    {
        if (mothen.Contains(name))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Endless pulse for a badge icon, searched directly under this object first, then under
    /// tool/tool_h, then under tool/tool_s.
    /// </summary>
    IEnumerator icon_jump(string name)
    {
        Transform _tran = transform.FindChild(name);
        if (_tran == null)
        {
            _tran = transform.FindChild("tool").FindChild("tool_h").FindChild(name);
        }
        if (_tran == null)
        {
            _tran = transform.FindChild("tool").FindChild("tool_s").FindChild(name);
        }

        // Scale goes 0.955, then up four steps to 1.015, jumps to (1.03, 1.15, 1), then down four
        // steps to (0.97, 1.09, 0.94); each step waits speed, about 0.825 seconds per round.
        _tran.localScale = new Vector3(0.955f, 0.955f, 0.955f);
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale + sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale + sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale + sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale + sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = new Vector3(1.03f, 1.15f, 1f);
        yield return new WaitForSeconds(speed);        
        _tran.localScale = _tran.localScale - sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale - sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale - sc;
        yield return new WaitForSeconds(speed);
        _tran.localScale = _tran.localScale - sc;

        yield return new WaitForSeconds(speed);
        StartCoroutine(icon_jump(name));
    }

    /// <summary>
    /// Moves the UI tip step to the start of the current newbie task, then records that task id in
    /// UISystemManager.
    /// </summary>
    private void freshman_task()
    {
        string new_taskid = UISystemManager.uiManager.taskid;
        // When the recorded task id already matches, the step is left as it is, so progress within
        // a task is not rewound.
        if (_taskid == new_taskid)
        {
            return;
        }
        switch (_taskid)
        {
            case "20001":
                UISystemManager.uiManager.tips_step = 8;
                break;
            case "20002":
                UISystemManager.uiManager.tips_step = 13;
                break;
            case "20003":
                UISystemManager.uiManager.tips_step = 20;
                break;
            case "20004":
                UISystemManager.uiManager.tips_step = 30;
                break;
            case "20005":
                UISystemManager.uiManager.tips_step = 51;
                break;
            case "20006":
                UISystemManager.uiManager.tips_step = 57;
                break;
            case "20007":
                UISystemManager.uiManager.tips_step = 66;
                break;
            case "20008":
                UISystemManager.uiManager.tips_step = 74;
                break;
            case "20009":
                UISystemManager.uiManager.tips_step = 83;
                break;
			case "20010":
				UISystemManager.uiManager.tips_step = 90;
				break;
			case "20011":
				UISystemManager.uiManager.tips_step = 99;
				break;
            case "20012":
                UISystemManager.uiManager.tips_step = 108;
                break;
            case "20013":
                UISystemManager.uiManager.tips_step = 116;
                break;
            // Any task id outside 20001 to 20013 leaves tips_step unchanged.
            default:
                set_no_newbird();
                break;
        }
        UISystemManager.uiManager.taskid = _taskid;
    }

    void set_no_newbird()
    {
        if (GameDate.isNewPlay)
        {
        }

    }

    /// <summary>
    /// One-second clock: shows the server time as a short local time, picks the day or night icon,
    /// advances _sys_time by one and restarts itself.
    /// </summary>
    public IEnumerator sy_time_go()
    {
        DateTime now_time = GetTime(_sys_time.ToString());
        int hour = now_time.Hour;
        s_time.text = GetTime(_sys_time.ToString()).ToShortTimeString();
        // Night covers 19:00 to 05:59; hour 18 still counts as day.
        if (hour > 18 || hour < 6)
        {            
            sys_time.FindChild("icon").GetComponent<UISprite>().spriteName = "icon_night";
        }
        else
        {
            sys_time.FindChild("icon").GetComponent<UISprite>().spriteName = "icon_day";
        }
        _sys_time++;
        yield return new WaitForSeconds(1);
        StartCoroutine(sy_time_go());
    }

    /// <summary>
    /// Turns a Unix seconds string into local time: appending seven zeros makes 100-nanosecond
    /// ticks, so "60" becomes 600000000 ticks, one minute after the local epoch.
    /// </summary>
    private DateTime GetTime(string timeStamp)//时间戳 初筛
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    /// <summary> 
    /// DateTime时间格式转换为Unix时间戳格式 
    /// </summary> 
    /// <param name="time"> DateTime时间格式</param> 
    /// <returns>Unix时间戳格式</returns> 
    private int ConvertDateTimeInt(System.DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Inverse of GetTime: whole seconds between the given time and the local epoch, cut to
        // int.
        return (int)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// Reads one main-data result: syncs the clock, raises badges for friend, mail, legion and
    /// task, shows the pay and seven-day buttons, the guide book and new heroes, and sets the
    /// building tips.
    /// </summary>
    public void HandleMainDataNewTips(ISFSObject result)
    {
        // Only the first result starts the clock coroutine; later results just overwrite
        // _sys_time, which the running clock then continues from.
        bool start = false;//开始同步时间
        if (_sys_time == -1)//第一次进入首页
        {
            start = true;
        }
        _sys_time = result.GetInt("curSysTime");
        DateTime now_time = GetTime(_sys_time.ToString());
        int hour = now_time.Hour;
        // Only the night icon is set here; the clock coroutine sets the day icon on its next tick.
        if (hour > 18 || hour < 6)
        {
            sys_time.FindChild("icon").GetComponent<UISprite>().spriteName = "icon_night";
        }

        if (start)
        {
            StartCoroutine(sy_time_go());
        }
        if (result.ContainsKey("newFriend") && result.GetBool("newFriend"))
        {
            UISystemManager.uiManager.mainInfo.new_mes("friend");
        }

        if (result.ContainsKey("newMail") && result.GetBool("newMail"))
        {
            UISystemManager.uiManager.mainInfo.new_mes("mail");
        }

        if (result.GetBool("legionTips"))
        {
            UISystemManager.uiManager.mainInfo.new_mes("legion");
        }

        // A daily reward badge replaces the task blink; with no reward, the blink starts only if
        // the player owns tasks.
        if (result.GetBool("dalityReward"))
        {
            UISystemManager.uiManager.mainInfo.new_mes("task");
        }
        else
        {
            UISystemManager.uiManager.mainInfo.set_icon_move();
        }



        // Without the "firstRecharge" key neither pay button is touched.
        if (result.ContainsKey("firstRecharge"))
        {
            firstpayed = result.GetBool("firstRecharge");
            if (firstpayed)
            {
                UISystemManager.uiManager.set_enable(first_pay, true);
                fr_ep.enabled = true;
            }
            else
            {
                UISystemManager.uiManager.set_enable(_pay, true);
            }
        }

        if (result.ContainsKey("firstSevenDay") && result.GetBool("firstSevenDay"))
        {
			UISystemManager.uiManager.set_enable(seven_present, true);
        }

        // bookLevel is passed on, but book_set decides from the player's own level and guide type.
        int bookLevel = result.GetInt("bookLevel");

        UISystemManager.uiManager.mainInfo.book_set(bookLevel);

        // Nine building tip flags handed to OpenBuildingTip; a flag is only taken from the result
        // when its building exists under "Building", otherwise it stays false.
        bool[] is_new = new bool[9];

        Transform building = _System.scence.transform.FindChild("Building");

        // 推荐令 
        if (building.FindChild("dungeons"))
        {
            is_new[7] = result.GetBool("canLevy");
        }
        else
        {
            is_new[7] = false;
        }

        // For the palace, an upgrade tip (4) hides the salary tip (1), so only one shows at a
        // time.
        if (building.FindChild("palace"))
        {
            is_new[4] = result.GetBool("canUpgrade");
            is_new[1] = result.GetBool("canGetSalary");
            if (is_new[4])
            {
                is_new[1] = false;
            }
        }
        else
        {
            is_new[4] = false;
            is_new[1] = false;
        }

        if (building.FindChild("relay"))
        {
            is_new[3] = result.GetBool("canSendCaravan");
            is_new[8] = result.GetBool("isCaravanDone");
        }
        else
        {
            is_new[3] = false;
            is_new[8] = false;
        }

        // For the challenge building, a reward tip (0) hides the challenge tip (5).
        if (building.FindChild("challenge"))
        {
            is_new[0] = result.GetBool("challenge_reward");
            is_new[5] = result.GetBool("challenge_able");
            if (is_new[0])
            {
                is_new[5] = false;
            }
        }
        else
        {
            is_new[0] = false;
            is_new[5] = false;
        }

        // The fruit flag is also copied to ScenceEffic.isHaveruyiguo, and is false when the tree
        // does not exist.
        if (building.FindChild("luckyTree"))
        {
            is_new[6] = result.GetBool("luckyTree_ruyiguo");
            ScenceEffic.isHaveruyiguo = is_new[6];
        }
        else
        {
            is_new[6] = false;
            ScenceEffic.isHaveruyiguo = is_new[6];
        }

        if (_System.scence != null)
        {
            _System.scence.scenceEffect.OpenBuildingTip(is_new);
        }

        if (result.ContainsKey("recruitAbleHero"))
        {
            new_hero(result.GetSFSArray("recruitAbleHero"));
        }

    }

    /// <summary>
    /// Hands the recruitable heroes to New_Hero and shows the first; nothing happens during the
    /// strong guide or for an empty array.
    /// </summary>
    void new_hero(ISFSArray result)
    {
        int arrayLeng = result.Count;
        if (StrongGuidanceManager.isStrongGuide || arrayLeng == 0)
        {
            return;
        }
        New_Hero.sfsList = result;
        New_Hero.ShowNextHero();
    }

    /// <summary>
    /// The guide book and its hint bubble show only below level 45 and when the newbie guide type
    /// is not 1.
    /// </summary>
    public void book_set(int level)
    {
        int me_level = _System.gamedate.GetMainDate().level;
        if (_System.gamedate.GetMainDate().newbieGuideType != 1)
        {
            if (me_level < 45)
            {
                UISystemManager.uiManager.set_enable(freshman_book, true);
                boos_case();
            }
        }
        return;
    }

    /// <summary>
    /// 设置主界面 包括主界面工具栏的是否显示
    /// </summary>
    void SetShowMainUI()
    {
        // Only new players get a filtered tool bar; for others the bar stays as laid out.
        if (!GameDate.isNewPlay)
        {
            return;
        }
        // All children of tool/tool_h are hidden, then only those named in strTool are shown
        // again; unknown names are ignored.
        Transform highTool = transform.FindChild("tool/tool_h");
        //隐藏所有的主界面高级工具栏
        SetObjectChildActive(highTool.gameObject, false);

        for (int i = 0; i < strTool.Count; i++)
        {
            Transform transTool = highTool.FindChild(strTool[i].ToString());
            if (transTool != null)
            {
                SetActive(transTool.gameObject, true);
            }
        }
    }

    /// <summary> 
    /// 设置一个物体的所有孩子是否显示或者开启相关组件 
    /// </summary>
    private void SetObjectChildActive(GameObject _o, bool _b)
    {
        // Applies the state to each direct child and, through SetActiveRecursively, to its whole
        // subtree, while the parent keeps its own state.
        for (int i = 0; i < _o.transform.GetChildCount(); i++)
        {
            _o.transform.GetChild(i).gameObject.SetActiveRecursively(_b);
        }
    }

    private void SetActive(GameObject _o, bool _b)
    {
        _o.SetActiveRecursively(_b);
    }

    /// <summary>
    /// Restarts the weak-guide poll, for example after a new guide step has been set.
    /// </summary>
    public void StartWeakGuide()
    {
        StartCoroutine(SetWeakGuide());
    }

    /// <summary>
    /// Polling coroutine for the weak guide: every 0.1 seconds it shows the hint for the current
    /// guide type once, hides the arrow and restarts itself.
    /// </summary>
    private IEnumerator SetWeakGuide()
    {
        // When the weak guide is over, its UI object is destroyed and the poll ends.
        if (!WeakGuide.isWeakGuide)
        {
            Transform tran_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
            if (tran_ != null)
            {
                Destroy(tran_.gameObject);
            }
            yield break;
        }

        yield return new WaitForSeconds(0.1f);

        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide w = weak_.GetComponent<WeakGuide>();

        switch (WeakGuide.weakType)
        {
            case eWeakGuideType.eWeak_2: //点击的动静堂
                {
                    // These types are remembered in PlayerPrefs under the role name, holding only
                    // the last type shown, so a hint can come back after another type was stored.
                    if (PlayerPrefs.GetString(_System.gamedate.GetMainDate().userRoleName) != "eWeak_2")
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eDTJ_LH);
                        PlayerPrefs.SetString(_System.gamedate.GetMainDate().userRoleName, "eWeak_2");
                    }
                }
                break;

            case eWeakGuideType.eWeak_3:
                {
                    // These types are remembered through weak_step, which survives a rebuilt main
                    // screen, and setps, which stops repeats within this instance.
                    if (weak_step == 4)
                        break;
                    if (setps != 0)
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eLT);
                        setps = 0;
                        weak_step = 4;
                    }
                }
                break;

            case eWeakGuideType.eWeak_4: //点击的道家堂（培养）                
                {
                    if (PlayerPrefs.GetString(_System.gamedate.GetMainDate().userRoleName) != "eWeak_4")
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eDJT_PY);
                        PlayerPrefs.SetString(_System.gamedate.GetMainDate().userRoleName, "eWeak_4");
                    }
                }
                break;

            case eWeakGuideType.eWeak_7: //赐宝房

                {
                    if (PlayerPrefs.GetString(_System.gamedate.GetMainDate().userRoleName) != "eWeak_7")
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eSBF_FM);
                        PlayerPrefs.SetString(_System.gamedate.GetMainDate().userRoleName, "eWeak_7");
                    }
                }
                break;
            case eWeakGuideType.eWeak_8://校场
                {
                    if (weak_step == 9)
                        break;
                    if (setps != 1)
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eYZ);
                        setps = 1;
                        weak_step = 9;
                    }
                }
                break;
            case eWeakGuideType.eWeak_11:
                {
                    if (weak_step == 12)
                        break;
                    if (setps != 2)
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eYST_HC);
                        setps = 2;
                        weak_step = 12;
                    }
                }
                break;

            case eWeakGuideType.eWeak_13://升宝房
                {
                    if (PlayerPrefs.GetString(_System.gamedate.GetMainDate().userRoleName) != "eWeak_13")
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eSBF_ZC);
                        PlayerPrefs.SetString(_System.gamedate.GetMainDate().userRoleName, "eWeak_13");
                    }
                }
                break;

            case eWeakGuideType.eWeak_14: //祭剑池
                {
                    // Below level 11 the poll stops here and only restarts when StartWeakGuide is
                    // called again.
                    if (_System.gamedate.GetMainDate().level >= 11)
                    {
                        if (weak_step == 15)
                            break;
                        if (setps != 3)
                        {
                            w.SetNewBuildingEnable(true);
                            w.SetNewBuildingInfo(eBuildingName.eZCS);
                            setps = 3;
                            weak_step = 15;
                        }
                    }
                    else
                    {
                        yield break;
                    }
                }
                break;

            case eWeakGuideType.eWeak_15:  //藏宝阁

                {
                    if (PlayerPrefs.GetString(_System.gamedate.GetMainDate().userRoleName) != "eWeak_15")
                    {
                        w.SetNewBuildingEnable(true);
                        w.SetNewBuildingInfo(eBuildingName.eDJT_CC);
                        PlayerPrefs.SetString(_System.gamedate.GetMainDate().userRoleName, "eWeak_15");
                    }
                    else
                    {
                        // Once this last hint has been shown, the poll ends instead of looping.
                        yield break;
                    }
                }
                break;
        }

        // The guide arrow is hidden on each pass that reaches this point.
        if (w.arrow.active)
        {
            w.arrow.SetActiveRecursively(false);
        }

        StartCoroutine(SetWeakGuide());
    }

    /// <summary>
    /// Shows or hides the one-key collect button.
    /// </summary>
    public void set_onekey_get(bool type)
    {
        UISystemManager.uiManager.set_enable(onekey_get, type);
    }
}
