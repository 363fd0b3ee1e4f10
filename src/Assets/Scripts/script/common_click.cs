/*
 * Routes NGUI clicks by the clicked object's name. "Close" asks the server for main data, "1" to
 * "5" redraw that page of the open board and tint its button, and each tab name switches the
 * ranking tab.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class common_click : MonoBehaviour {

	void OnClick() {
		string name = transform.name;
		// The object's name alone picks the action; names not listed do nothing.
		switch (name) {
			case "Close":
			{
				_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
				break;}
			//页面切换
			case "1":{
				UISystemManager.uiManager.Common_rank.change_page(1);
				UISystemManager.uiManager.Common_rank.set_color(1);
				break;
			}
			case "2":{
				UISystemManager.uiManager.Common_rank.change_page(2);
				UISystemManager.uiManager.Common_rank.set_color(2);
				break;
			}
			case "3":{
				UISystemManager.uiManager.Common_rank.change_page(3);
				UISystemManager.uiManager.Common_rank.set_color(3);
				break;
			}
			case "4":{
				UISystemManager.uiManager.Common_rank.change_page(4);
				UISystemManager.uiManager.Common_rank.set_color(4);
				break;
			}
			case "5":{
				UISystemManager.uiManager.Common_rank.change_page(5);
				UISystemManager.uiManager.Common_rank.set_color(5);
				break;
			}
			//UI符合界面切换
			case "Assets_Rank": 
			case "Legion_Rank":
			case "Legionboss_Rank":
			case "Level_Rank":
			case "Ranking_Rank":
			case "Reputation_Rank":
			case "Worldboss_Rank":
			case "Jianghun_Rank":{
				UISystemManager.uiManager.Common_rank.change_ui(name);
				break;
			}
		}
	}
}
