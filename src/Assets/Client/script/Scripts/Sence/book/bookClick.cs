/*
 * Routes a click on a book-screen button to an action chosen by the clicked object's name. Most
 * names send one request string through _System.netWorld.SendQuestionScenceInfo, a few do nothing,
 * and one also starts a loading screen first.
 */
using UnityEngine;


public class book_click : MonoBehaviour {
	
	
	/// <summary>
	/// The switch matches on the GameObject's name, so renaming a button in the scene unbinds it,
	/// and any unlisted name does nothing.
	/// </summary>
	private void OnClick () {
		string name = transform.name;
		switch (name) {
		// These tab names and i_want_level are empty cases, so clicking them has no effect here.
		case "level":
			break;
		case "reputation":
			break;
		case "assets":
			break;
		case "jianghun":
			break;
		case "strong":
			break;
		
		case "to_fb":			
			_System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage",true);
			break;
		case "to_jt":
			_System.netWorld.SendQuestionScenceInfo("Legion.isInLegion",true);
			break;
		case "to_ranking":
			_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking",true);
			break;
		case "to_yz":
			_System.netWorld.SendQuestionScenceInfo("Relay.showCaravan",true);
			break;
		case "to_gd":
			_System.netWorld.SendQuestionScenceInfo("Palace.getPostionPage",true);
			break;
		case "to_xb":			
			_System.netWorld.SendQuestionScenceInfo("XunBao.showXunbao",true);
			break;
		case "close":			
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			break;
		case "to_task":			
			_System.netWorld.SendQuestionScenceInfo("Task.getTaskList",true);
			break;							

		case "to_zcs":			
			_System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeMainInfo",true);
			break;
		case "i_want_level":
			break;
		case "to_sbf":			
			_System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList",true);
			break;
		case "to_djt":			
			_System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList",true);
			break;
		case "world_boss":			
			_System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossActivityIntro",true);
			break;
		case "lt_db":			
			_System.netWorld.SendQuestionScenceInfo("Challenge.challengeActRule",true);
			break;
		case "to_yst":
			_System.netWorld.SendQuestionScenceInfo("Jade.getHeroList",true);
			break;
		case "to_hero":
			// Only this case sets g_bNotCloseOnce and starts the loading screen before its
			// request, and only it passes false rather than true.
			UISwitchLoading.g_bNotCloseOnce = 2;
			UISwitchLoading.StartLoading ();
			_System.netWorld.SendQuestionScenceInfo("HeroQuest.getMainData",false);
			break;			
		case "to_qxzl":
			_System.netWorld.SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo",true);
			break;
		}
	}
}
