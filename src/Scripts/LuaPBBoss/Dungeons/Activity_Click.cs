/*
 * Handles clicks on the activity screen, and the clicked GameObject's name chooses the action.
 * Most branches send a named request through _System.netWorld, open a window through the UI
 * manager, or destroy the parent panel; some of them set uiManager.jump_ui before sending. The
 * numeric names are the activity ids that EveryDay_Activity writes onto its list rows, and they
 * are grouped the same way as its icon table (1/4/6 and 2/8). The 1/4/6 rows go through Feast,
 * which reads the row's action label to choose between a server request and a tip.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Activity_Click : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        // A name with no matching case does nothing.
        string ActName = transform.name.ToString();
        string tx_1 = string.Empty;
        UIManager ui = UISystemManager.uiManager;
        switch (ActName)
        {
            case "close":
                _System.netWorld.SendQuestionScenceInfo("User.mainData", true);
                break;
            case "back":
                // The main data is refreshed only when jump_ui is "main", but the parent panel is
                // destroyed in either case.
                if (UISystemManager.uiManager.jump_ui == "main")
                {
                    _System.netWorld.SendQuestionScenceInfo("User.mainData", true);
                }
                Destroy(transform.parent.gameObject);
                break;
			case "recharge_back":
				if (UISystemManager.uiManager.jump_ui == "main")
				{
					_System.netWorld.SendQuestionScenceInfo("User.mainData", true);
				}
				Destroy(transform.parent.gameObject);
				break;
			case "1":
			case "4":
			case "6":
                // EveryDay_Activity.Set_Info sets this label to one of the two strings that
                // case_type recognises.
                tx_1 = transform.FindChild("action").GetComponent<UILabel>().text;
                Feast(case_type(tx_1));
				break;
            case "2":
			case "8":
                UISystemManager.uiManager.jump_ui = "world_boss";
                _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossActivityIntro", true);
                break;
            case "3":
                StartCoroutine(UISystemManager.uiManager.JumpToUI("YZ", "SmartEarn"));
                break;
            case "5":
                UISystemManager.uiManager.jump_ui = "activity";
                _System.netWorld.SendQuestionScenceInfo("Challenge.challengeActRule", true);
                break;
            case "7":
                _System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarState", true);
                break;
            case "9":
                _System.netWorld.SendQuestionScenceInfo("LegionBoss.getLegionBossState" , true);
                break;
            case "10":
                UISystemManager.uiManager.GetLoadWondows("Activity/Recharge_present");
                // The row's "present" marker sprite is hidden once the window has been opened.
                transform.FindChild("present").GetComponent<UISprite>().enabled = false;
                break;
            case "11":
				transform.FindChild("present").GetComponent<UISprite>().enabled = false;
				UISystemManager.uiManager.GetLoadWondows("Activity/General_present");
                break;
            case "13":
				transform.FindChild("present").GetComponent<UISprite>().enabled = false;
                UISystemManager.uiManager.GetLoadWondows("Activity/Upgrade_present");
                break;
            case "14":
                transform.FindChild("present").GetComponent<UISprite>().enabled = false;
                UISystemManager.uiManager.GetLoadWondows("Activity/Get_Present");
                break;
            case "12":
                UISystemManager.uiManager.GetLoadWondows("Activity/Once_recharge");
                break;
            case "16":
                UISystemManager.uiManager.jump_ui = "qxzl";
                _System.netWorld.SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo", true);
                break;
			case "zhaomu":
				_System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList", true);
                Destroy(transform.parent.gameObject);
                break;
            case "Recharge":
                if (Main_Info.firstpayed)
                {
                    UISystemManager.uiManager.GetLoadWondows("Common/FirstPay");
                }
                else
                {
                    UIClickEvent.ClickPayEvent();
                }
                break;
            case "get_present":
                SFSObject exts = new SFSObject();
                // The code is read from the Label inside the sibling "Input" object. Empty text
                // shows a warning with argument 2 and sends nothing.
                string key = transform.parent.FindChild("Input").FindChild("Label").GetComponent<UILabel>().text ;
                if (key == string.Empty)
                    UISystemManager.uiManager.Load_Tx_Warming("请输入礼包码", 2);
                else
                {
                    Debug.Log(key);
                    exts.PutUtfString("cdkey", key);
                    // The entered code is sent under the key "cdkey".
                    _System.netWorld.Sendqestion("ActivityOpen.getActivityOpenCdKeyReward", exts, false);
                }
                break;
			case "recharge_50":
			// Each recharge button passes the amount in its own name to PayManager.Pay.
			PayManager.Pay(50);
                break;
			case "recharge_100":
			PayManager.Pay(100);
                break;
			case "recharge_500":
			PayManager.Pay(500);
                break;
			case "recharge_1000":
			PayManager.Pay(1000);
                break;
            case "Upgrade":
                // The freshman book UI is loaded and DeleteObJ is called before deleTran is
                // assigned from ui.freshman_bookUI. The panel is destroyed last.
                ui.GetLoadUI(ui.transform, "freshman_book_new",false);
                ui.DeleteObJ();
                ui.deleTran = ui.freshman_bookUI.transform;
                Destroy(transform.parent.gameObject);
                break;
        }
    }

    /// <summary>
    /// Returns 1 or 2 for the two known label texts and 0 for any other text; Feast ignores 0.
    /// </summary>
    private int case_type(string tx)
    {
        int type = 0;
        switch (tx) {
            case "马上开始" :
                type = 1;
                break;
            case "点击查看" :
                type = 2;
                break;
        }
        return type;
    }

    /// <summary>
    /// Type 1 sends the feast-result request. Type 2 shows a fixed tip through the ShowTip
    /// component on the UI manager's transform, using eShowTipType.one and 30.
    /// </summary>
    private void Feast(int type)
    {
        switch (type)
        {
            case 1 :
                Debug.Log("12");
                _System.netWorld.SendQuestionScenceInfo("Dungeons.showFeastArmyResult", false);
                break;
            case 2 :
                Transform uitra = UISystemManager.uiManager.transform;
                ShowTip st = uitra.GetComponent<ShowTip>();
                string tx = "参与犒赏三军活动可获取大量军粮";
                st.InitTip(tx, uitra, eShowTipType.one, 30);
                break;
        }
    }
}
