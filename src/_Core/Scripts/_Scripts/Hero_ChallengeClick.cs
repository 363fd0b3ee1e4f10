/*
 * One click handler shared by many challenge buttons. It dispatches on the object name either to
 * server requests or to the Hero_ChallengeStage, Hero_ChallengeBuff or Hero_ChallengeRank found a
 * fixed number of parents up. id is set per button, and Hero_ChallengeBuff sets it for buff
 * options; it selects the buff tier, rank level or box window.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class Hero_ChallengeClick : MonoBehaviour {
	public string info;
	public int id;
	
	public void OnClick()
	{
		string name = transform.name;
		switch (name) {
		case "close":
			_System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
			break;
		case "btn_go":
			_System.netWorld.SendQuestionScenceInfo("HeroQuest.startNewChallenge", false);
			break;
		case "Hero1":
			Set_choose(0);
			break;
		case "Hero2":
			Set_choose(1);
			break;
		case "Hero3":
			Set_choose(2);
			break;
		case "fight":
			fight();
			break;
		case "dum":
			chooset_buff();
			break;
		case "get_rewrd":
			get_reward();
			break;
		case "back":
			// Like get_reward and chooset_buff, this sets g_bNotCloseOnce to 2 before
			// StartLoading; set_rank does not set it.
			UISwitchLoading.g_bNotCloseOnce = 2;
			UISwitchLoading.StartLoading();
			_System.netWorld.SendQuestionScenceInfo("HeroQuest.getMainData", false);
			break;
		case "rank":
			set_rank();
			break;
		case "lv30"://等级
		case "lv40":
		case "lv50":
		case "lv60":
		case "lv70":
		case "lv80":
		case "lv90":
		case "lv99":
			Set_choose_rank();
			break;
		case "box":
			showbox();
			break;
		}
	}
	void Set_choose_rank()
	{
		// Relies on hierarchy depth: the rank component must be exactly three parents up,
		// otherwise rank is null and the call throws.
		Hero_ChallengeRank rank = transform.parent.parent.parent.GetComponent<Hero_ChallengeRank>();
		rank.Set_choose(id);
	}
	void Set_choose(int num)
	{
		transform.parent.parent.GetComponent<Hero_ChallengeStage>().Set_choose(num);
	}
	//挑战
	void fight()
	{
		int type = transform.parent.GetComponent<Hero_ChallengeStage>().choose_type;
		// A choose_type of 0 is refused with a warning; any other value is sent as type.
		if (type == 0) {
			UISystemManager.uiManager.Load_Tx_Warming("请选择挑战对象", 2);
			return;
		}
		SFSObject obj = new SFSObject();
		obj.PutInt("type", type);
		UISystemManager.uiManager.jump_ui = "hero_challenge";
		_System.netWorld.Sendqestion("HeroQuest.challenge", obj, true);
	}
	//选择BUFF
	void chooset_buff()
	{
		int need_star = 0;
		// Star costs are fixed: id 1 needs 3, id 2 needs 15 and id 3 needs 30. Any other id needs
		// 0 and always passes the check.
		switch (id) {
		case 1:
			need_star = 3;
			break;
		case 2:
			need_star = 15;
			break;
		case 3:
			need_star = 30;
			break;
		}
		Hero_ChallengeBuff buf = transform.parent.parent.GetComponent<Hero_ChallengeBuff>();
		// less_star comes from the most recent Hero_ChallengeBuff.Set_ui.
		if (buf.less_star < need_star) {
			UISystemManager.uiManager.Load_Tx_Warming("剩余将星不足", 2);
			return;
		}
		UISwitchLoading.g_bNotCloseOnce = 2;
		UISwitchLoading.StartLoading();
		SFSObject obj = new SFSObject();
		obj.PutInt("type", id);
		_System.netWorld.Sendqestion("HeroQuest.getBuff", obj, false);
	}
	//领取奖励
	void get_reward()
	{
		UISwitchLoading.g_bNotCloseOnce = 2;
		UISwitchLoading.StartLoading();
		_System.netWorld.SendQuestionScenceInfo("HeroQuest.getReward", false);
	}
	//设置排行榜
	void set_rank()
	{
		UISwitchLoading.StartLoading();
		UIManager ui = UISystemManager.uiManager;
		// Clears the current UI, loads the Hero_ChallengeRank prefab under the manager, and stores
		// it as deleTran.
		ui.DeleteObJ();
		ui.GetLoadUI("Hero_Challenge", ui.transform, "Hero_ChallengeRank", true);
		Transform io = ui.transform.FindChild("Hero_ChallengeRank");
		ui.deleTran = io;
	}
	
	void showbox()
	{
		// The rank component must be four parents up; id selects the window.
		transform.parent.parent.parent.parent.GetComponent<Hero_ChallengeRank>().Set_windows(id);
	}
}
