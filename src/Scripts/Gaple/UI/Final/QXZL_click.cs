/*
 * Routes NGUI clicks by the clicked object's name. The numbered buttons open a reward popup in
 * QXZL_Join, and "buff" opens a buff popup in QXZL_Final. join, update, zan and give_flower send
 * server requests, and close navigates back. "gou" toggles a static battle-report flag that is
 * mirrored in its sprite. Several handlers take a component three parents up, so they depend on
 * how deep the button sits in the hierarchy.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class QXZL_click : MonoBehaviour {
	
	/// <summary>
	/// Static, so the flag outlives this component. Start on the "gou" object restores the sprite
	/// from it.
	/// </summary>
	public static bool battle_report = false;

	/// <summary>
	/// get_flower sends it as teamId and gei_zan sends it as campTeamWarInfoId. QXZL_Final assigns
	/// it on flower buttons.
	/// </summary>
	public int zan_memberId;


	void OnClick(){
		string name = this.transform.name;
		switch(name){
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
						haixuan_join_box(name);
				break;

				case "join":
					_System.netWorld.SendQuestionScenceInfo("CampTeamWar.applyCampTeamWarEnroll",false);
				break;

				case "update_atribilite":
				case "Update":
					_System.netWorld.SendQuestionScenceInfo("CampTeamWar.updateMyCampTeamWarUserRoleData",false);
				break;

				case "gou":
						change_battlereport();
				break;
				
				case "close":
					ClickClose();
				break;

				case "zan":
					gei_zan();						
				break;

				case "give_flower":
					get_flower();						
				break;

				case "buff":
					buff_set();
				break;

				
		}

	}
	
	private void buff_set(){
		// The parent's name is the rank number ("1" to "3") that setBuff expects.
		this.transform.parent.parent.parent.GetComponent<QXZL_Final>().setBuff(this.transform.parent.name);
	}

	private void haixuan_join_box(string num){
		int _num = System.Convert.ToInt32(num);
		this.transform.parent.parent.parent.GetComponent<QXZL_Join>().Show_box(_num);
	}

	void Start () {
		state_to();
	}
	
	/// <summary>
	/// Only the "gou" object acts here, making the sprite's visibility match the static flag.
	/// </summary>
	private void state_to(){
		if(this.transform.name != "gou"){
			return;
		}

		UISprite battle_report_state = this.transform.GetComponent<UISprite>();
		
		if(battle_report){
			battle_report_state.enabled = true;
			battle_report = true;
		}else{
			battle_report_state.enabled = false;
			battle_report = false;
		}
	}
	
	private void change_battlereport(){
		UISprite battle_report_state = this.transform.GetComponent<UISprite>();
		// The sprite's current visibility decides the toggle, and the static flag follows it.
		bool _battle_report = battle_report_state.enabled;
		if(_battle_report){
			battle_report_state.enabled = false;
			battle_report = false;
		}else{
			battle_report_state.enabled = true;
			battle_report = true;
		}
	}
	
	
	private void ClickClose(){
		// When the screen was reached from the activities list, this clears the marker and
		// requests that list with type 1. Otherwise it requests the main data.
		if(UISystemManager.uiManager.jump_ui == "qxzl"){
			UISystemManager.uiManager.jump_ui = string.Empty;
			SFSObject otherdataSFS = new SFSObject();
			otherdataSFS.PutInt("type",1);//类型
			_System.netWorld.Sendqestion("Activities.getActivitiesList",otherdataSFS,true);
			return;
		}
		_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
	}
	
	private void gei_zan(){
		QXZL_Audition_Over over = this.transform.parent.parent.parent.GetComponent<QXZL_Audition_Over>();
		// Once my_bingo exceeds 2, a warning is shown and no request is sent.
		if(over.my_bingo > 2){
			UISystemManager.uiManager.Load_Tx_Warming("给赞已达上限",2);
			return;
		}
		SFSObject send = new SFSObject();
		send.PutInt("campTeamWarInfoId",zan_memberId);
		_System.netWorld.Sendqestion("CampTeamWar.supportCampTeamWarStageOnePlayer",send,false);
	}
	
	private void get_flower(){
		SFSObject send = new SFSObject();
		send.PutInt("teamId",zan_memberId);
		_System.netWorld.Sendqestion("CampTeamWar.giveFlowerCampTeamWarStageTwo",send,false);
	}
	
	
	private static Dictionary<string,int> pt = null;
}
