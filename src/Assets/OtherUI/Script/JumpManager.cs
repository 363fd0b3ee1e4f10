/*
 * Turns a jump_type request into a screen change. Set_JumpUI shows the loading overlay, may start
 * a battle cleanup, and then either sends a named scene request through _System.netWorld or
 * rebuilds a building UI and presets its tab. The string overload of JumpToUI is a coroutine: it
 * waits on the loading overlay, replaces the current UI with a building prefab under this
 * transform, and presets that building's TabManager_h before loading the sub-UI. The jump_type
 * overload does the same work synchronously through LoadUI. CheckIfOpen is a separate static gate
 * over the opened-building data in GameDate, and Set_JumpUI does not consult it.
 */
using UnityEngine;
using System.Collections;

public class JumpManager : MonoBehaviour
{
	UIManager m;
	// Use this for initialization
	void Start () {
		m = UISystemManager.uiManager;
	}
	/// <summary>
	/// from defaults to the enum's zero value. A type with no case still gets the loading overlay
	/// but nothing else. The battle cleanup starts before the switch, so it runs alongside whatever
	/// the chosen case starts.
	/// </summary>
	public void Set_JumpUI(jump_type type,jump_from from = default(jump_from)){
        UISwitchLoading.StartLoading();
        if (from == jump_from.Battle)
        {
            StartCoroutine("ClearBattleRoutine");   
        }
		switch (type) {
		case jump_type.GD_FL:
            _System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage");
			break;
		case jump_type.GD_WJ:
            gd_wj();
			break;
		case jump_type.GD_BZ:
            gd_bz();
			break;
		case jump_type.SBF_QH:
            sbf_qh();
			break;
		case jump_type.YST_XQ:
            yst_xq();
			break;
		case jump_type.LT:
            _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking");
			break;
		case jump_type.FB:
            _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
            break;
        case jump_type.FB_GGZJ:
            _System.netWorld.SendQuestionScenceInfo("Dungeons.getHeroDungeonsPage");
			break;
        case jump_type.FB_YXSL:
            _System.netWorld.SendQuestionScenceInfo("HeroQuest.getMainData");
            break;
        case jump_type.ATV_WBOSS:
            _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossActivityIntro");
            break;
        case jump_type.ATW_LBOSS:
            _System.netWorld.SendQuestionScenceInfo("LegionBoss.getLegionBossState");
            break;
        case jump_type.ATV_QXZL:
            _System.netWorld.SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo");
            break;
		case jump_type.ATV_SCYD:
           yz_scyd();
			break;
		// Three jump types share one request, and which of them was chosen is not passed on.
		case jump_type.JT:
		case jump_type.JT_JS:
		case jump_type.JT_YQ:
            _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion");
			break;
		case jump_type.ZCS:
			// The access-friend ids are zeroed before the lucky tree request, so code that reads
			// these static ids afterwards, such as OptionBoxCommon.ChatToFriend, sees 0 rather
			// than ids left from an earlier friend visit.
			ScenceManager.accessfriendroleID = 0;
			ScenceManager.accessfrienduserID = 0;
			_System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeMainInfo");
			break;
		case jump_type.YZ:
            _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan");
            break;
        // These four types go to the synchronous JumpToUI(jump_type) overload rather than to a
        // coroutine.
        case jump_type.SBF_FM:
	    case jump_type.SBF_ZZ:
	    case jump_type.DJT_LH:
	    case jump_type.DJT_PY:
            JumpToUI(type);
            break;
        case jump_type.TASK:
            to_task();
            break;
		}
	}
	/// <summary>
	/// Waits on whatever StartLoading returns, then stops the music, plays music_name.main with
	/// 1.0f and clears all battle action info.
	/// </summary>
	System.Collections.IEnumerator ClearBattleRoutine()
	{
        yield return UISwitchLoading.StartLoading();
		_System.music_manager.Stop();
		_System.music_manager.Play(music_name.main,1.0f);
		_System.battle.actionInfo.ClearAllBattleInfo ();
	}
    #region 跳转方法

    /// <summary>
    /// 跳转国都武将界面
    /// </summary>
	void gd_wj()
    {
        // StartCoroutine runs JumpToUI only up to its first yield, so the page request below is
        // sent before the old UI is deleted and the Ground prefab is loaded.
        StartCoroutine(JumpToUI("Ground", "General_UI"));
        _System.netWorld.SendQuestionScenceInfo("Palace.getHeroPage");
    }
    /// <summary>
    /// 跳转国都布阵界面
    /// </summary>
    void gd_bz()
    {
        StartCoroutine(JumpToUI("Ground", "BuZhen_UI"));
        _System.netWorld.SendQuestionScenceInfo("Palace.getFormationPage");
    }
    /// <summary>
    /// 跳转神兵坊强化界面
    /// </summary>
    void sbf_qh()
    {
        StartCoroutine(JumpToUI("SBF", "QH_UI"));
        _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList");
    }
    /// <summary>
    /// 跳转玉石堂详情界面
    /// </summary>
    void yst_xq()
    {
        // Unlike the other helpers here, no request is sent; only the g_bNotCloseOnce flag is set
        // before the coroutine starts.
        UISwitchLoading.g_bNotCloseOnce = 2;
        StartCoroutine(JumpToUI("YST", "XQ_UI"));
    }
    /// <summary>
    /// 跳转驿站SmartEarn标签
    /// </summary>
    void yz_scyd()
    {
        StartCoroutine(JumpToUI("YZ", "SmartEarn"));
    }

    void to_task()
    {
        _System.netWorld.SendQuestionScenceInfo("Task.getTaskList", true);
    }
    #endregion
	#region 主城界面界面
	/// <summary>
	/// Example: ("Ground", "BuZhen_UI") waits on the overlay, deletes the current UI, loads Ground
	/// under this transform, stores that child as deleTran, selects tab 2 on gdUI's TabManager_h,
	/// and finally loads BuZhen_UI into the Ground child.
	/// </summary>
	public IEnumerator JumpToUI(string _name,string sub_name)
	{
        yield return UISwitchLoading.StartLoading();
		UISystemManager.uiManager.DeleteObJ ();
		UISystemManager.uiManager.GetLoadUI (transform, _name, false);
		UISystemManager.uiManager.deleTran = transform.FindChild (_name);
		// If the TabManager_h being preset has not run Start yet, set_first also stores the index
		// as start_tab, which Start then opens.
		switch (_name) {
		case "Ground":
			// Any sub_name other than the two below leaves the tab index at 0.
			int gd_tap_type = 0;
			switch (sub_name) {
			case "BuZhen_UI":
				gd_tap_type = 2;
				break;
			case "General_UI":
				gd_tap_type = 1;
				break;
			}
			if(UISystemManager.uiManager.gdUI.GetComponent<TabManager_h> ())
			{
				UISystemManager.uiManager.gdUI.GetComponent<TabManager_h> ().set_first (gd_tap_type);
			}else{
				Debug.Log("找不到标签");
			}
			UISystemManager.uiManager.gdUI.DeleteObject();
			break;
		case "YST":
			if(sub_name == "XQ_UI")
			{
				if(UISystemManager.uiManager.ystUI.GetComponent<TabManager_h> ())
				{
					UISystemManager.uiManager.ystUI.Click_XQ();
					UISystemManager.uiManager.ystUI.GetComponent<TabManager_h> ().set_first (1);
					// yield break skips the final GetLoadUI, so no sub-UI is loaded here for YST.
					// When the tab manager is missing, the code falls through to that final load
					// instead.
					yield break;
				}else{
					Debug.Log("找不到标签");
				}
			}
			break;
		case "YZ":
			if(sub_name == "SmartEarn")
			{
				// Unlike the other branches, this one fetches TabManager_h without a null check.
				UISystemManager.uiManager.yzUI.GetComponent<TabManager_h> ().set_first (2);
			}
			break;
		}
		// This GetLoadUI overload takes the name, the loaded child and sub_name, unlike the
		// (transform, name, bool) call at the start.
		UISystemManager.uiManager.GetLoadUI(_name,transform.FindChild(_name),sub_name,false);
	}
    /// <summary>
    /// Synchronous counterpart of the opening steps of the coroutine: the overlay is started but
    /// not waited on, the current UI is deleted, and uiName is loaded under this transform and
    /// stored as deleTran.
    /// </summary>
    public void LoadUI(string uiName)
    {
        UISwitchLoading.StartLoading();
        UISystemManager.uiManager.DeleteObJ();
        UISystemManager.uiManager.GetLoadUI(transform, uiName, false);
        UISystemManager.uiManager.deleTran = transform.FindChild(uiName);
    }
	/// <summary>
	/// Each case loads the building prefab, presets a TabManager_h tab, loads the matching sub-UI
	/// and sends its requests. The DJT cases call DeleteObject after loading the sub-UI, and the
	/// SBF cases call it before. Any other type does nothing.
	/// </summary>
	public void JumpToUI(jump_type type)
	{		
		switch (type) {			
		case jump_type.DJT_LH:
            LoadUI("DJT");
            UISystemManager.uiManager.djtUI.GetComponent<TabManager_h>().set_first(1);
            UISystemManager.uiManager.GetLoadUI("DJT", transform.FindChild("DJT"), "LianHun_UI", false);
            UISystemManager.uiManager.djtUI.DeleteObject();
			_System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList");
			_System.netWorld.SendQuestionScenceInfo("hero.getHeroList");
			break;
		case jump_type.DJT_PY:
            LoadUI("DJT");
            UISystemManager.uiManager.djtUI.GetComponent<TabManager_h>().set_first(3);
            UISystemManager.uiManager.GetLoadUI("DJT", transform.FindChild("DJT"), "PeiYang_UI", false);
            UISystemManager.uiManager.djtUI.DeleteObject();
            _System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList");
			_System.netWorld.SendQuestionScenceInfo("hero.getHeroList");
			break;		
		case jump_type.SBF_FM:
			LoadUI("SBF");
            UISystemManager.uiManager.sbfUI.GetComponent<TabManager_h>().set_first(4);
            UISystemManager.uiManager.sbfUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("SBF", transform.FindChild("SBF"), "FM_UI", false);
			_System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList");
			break;
		case jump_type.SBF_ZZ:
			LoadUI("SBF");
            UISystemManager.uiManager.sbfUI.GetComponent<TabManager_h>().set_first(1);
            UISystemManager.uiManager.sbfUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("SBF", transform.FindChild("SBF"), "ZZ_UI", false);
			_System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList");
			break;
		}
	}
    #endregion
    /// <summary>
    /// Returns true while no opened-building data exists. Otherwise it looks up root in
    /// "openBuilding" and then in "nowStageOpenBuilding". An empty sub only needs the root's array
    /// to exist; otherwise sub must equal one of its strings. Example: ("blacksmith",
    /// "blacksmith_fengMo") is true if either array under "blacksmith" holds that string, and false
    /// if neither does or neither has the key.
    /// </summary>
    static bool CheckBuildingIfOpen(string root, string sub)
    {
        if (GameDate.g_openedBuilding == null)
        {
            return true;
        }
        Sfs2X.Entities.Data.ISFSObject nowOpenedData = GameDate.g_openedBuilding.GetSFSObject("nowStageOpenBuilding");
        Sfs2X.Entities.Data.ISFSObject allOpenedData = GameDate.g_openedBuilding.GetSFSObject("openBuilding");
        if (allOpenedData != null && allOpenedData.ContainsKey(root))
        {
            Sfs2X.Entities.Data.ISFSArray tempArray = allOpenedData.GetSFSArray(root);
            if (tempArray != null)
            {
                if (sub == string.Empty)
                {
                    return true;
                }

                for (int i = 0; i < tempArray.Size(); i++)
                {
                    if (sub == tempArray.GetUtfString(i))
                    {
                        return true;
                    }
                }
            }
        }

        if (nowOpenedData != null && nowOpenedData.ContainsKey(root))
        {
            Sfs2X.Entities.Data.ISFSArray tempArray = nowOpenedData.GetSFSArray(root);
            if (tempArray != null)
            {
                if (sub == string.Empty)
                {
                    return true;
                }

                for (int i = 0; i < tempArray.Size(); i++)
                {
                    if (sub == tempArray.GetUtfString(i))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// When GameDate.isNewPlay is false, every type passes. Otherwise each listed type maps to a
    /// root and an optional sub entry. GD_FL, GD_WJ, ATV_WBOSS, ATW_LBOSS, ATV_QXZL, ATV_SCYD and
    /// TASK have no case and return false.
    /// </summary>
    public static bool CheckIfOpen(jump_type type)
    {
        if (!GameDate.isNewPlay)
        {
            return true;
        }
        switch (type)
        {
            case jump_type.GD_BZ:
                return CheckBuildingIfOpen("palace", "palace_formation");
            case jump_type.SBF_QH:
                return CheckBuildingIfOpen("blacksmith", "blacksmith_main");
            case jump_type.SBF_FM:
                return CheckBuildingIfOpen("blacksmith", "blacksmith_fengMo");
            case jump_type.SBF_ZZ:
                return CheckBuildingIfOpen("blacksmith", "blacksmith_castMetal");
            case jump_type.DJT_PY:
                return CheckBuildingIfOpen("hero", "hero_foster");
            case jump_type.DJT_LH:
                return CheckBuildingIfOpen("hero", "hero_lianhun");
            case jump_type.YST_XQ:
                return CheckBuildingIfOpen("jade", string.Empty);     
            case jump_type.YZ:
                return CheckBuildingIfOpen("relay", string.Empty);
            case jump_type.JT:
            case jump_type.JT_JS:
            case jump_type.JT_YQ:
                return CheckBuildingIfOpen("legion", string.Empty);
            case jump_type.ZCS:
                return CheckBuildingIfOpen("luckyTree", string.Empty);  
            case jump_type.LT:
                return CheckBuildingIfOpen("challenge", string.Empty); 
            case jump_type.FB:
                return CheckBuildingIfOpen("dungeons", string.Empty);   
            case jump_type.FB_GGZJ:
                return CheckBuildingIfOpen("heroDungeons", string.Empty);     
            case jump_type.FB_YXSL:
                return CheckBuildingIfOpen("heroQuest", string.Empty);
            default:
                return false;
        }
    }
}
