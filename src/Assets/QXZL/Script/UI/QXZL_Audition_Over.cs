/*
 * Fills the duel-stage panel: the player's support count against its maximum, a duel countdown,
 * the refresh control and, for each matchup, both teams' names, members, levels and support
 * counts. Each member's support button receives that member's campTeamWarInfoId for QXZL_click.
 * The countdown reads duelTime every second, so repeated Set_ui calls only update the field.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using LitJson;
using System.Collections.Generic;

public class QXZL_Audition_Over : MonoBehaviour {
	[SerializeField] private UILabel bingo;
	[SerializeField] private UILabel time;
	

	private int duelTime; //决斗赛剩余时间
	public int my_bingo;

	[SerializeField] private Transform update_atr;
	
	public void Set_ui(ISFSObject result){
	
		my_bingo = result.GetInt("supportCount");
		bingo.text = "给赞:" + my_bingo + "/" + result.GetInt("supportMaxCount");

		duelTime = result.GetInt("stageTwoLeaveTime");
		// The label is empty only before the first tick, so later calls reuse the running
		// countdown instead of starting another.
		if(time.text == string.Empty)
			StartCoroutine(duel_time());

		bool Isupdate = result.GetBool("isCanUpdateData");//是否刷新
		if(Isupdate)
			UISystemManager.uiManager.set_enable(update_atr,true,true);
		else
			UISystemManager.uiManager.set_enable(update_atr,false,true);
		ISFSArray list = result.GetSFSArray("list");

		int count = list.Count;

		// Entry i goes to child con_{i+1}. Entries whose team array is empty are skipped and leave
		// their panel unchanged. teamName and team each hold the two sides at indices 0 and 1.
		for(int i = 0;i<count;i++){
			Transform pans = transform.FindChild("con_"+(i+1));
			ISFSObject tempSFSs = list.GetSFSObject(i);
			ISFSArray teams = tempSFSs.GetSFSArray("team");

			ISFSArray teams_name = tempSFSs.GetSFSArray("teamName");
			if(teams.Count < 1){
				continue;
			}
			Transform cons1 = pans.FindChild("1");
			Transform cons2 = pans.FindChild("2");
			cons1.FindChild("team_name").GetComponent<UILabel>().text = teams_name.GetUtfString(0);
			cons2.FindChild("team_name").GetComponent<UILabel>().text = teams_name.GetUtfString(1);

			ISFSArray team1 = teams.GetSFSArray(0);
			ISFSArray team2 = teams.GetSFSArray(1);


			// A missing side gives length 0, so its member rows keep their old text.
			int length = 0;
			if(team1 != null)
				length = team1.Count;

			for(int j= 0;j<length;j++){
				ISFSObject team_names = team1.GetSFSObject(j);
				string names = team_names.GetUtfString("userRoleName");
				int levels = team_names.GetInt("userRoleLevel");
				cons1.FindChild("name" + (j+1)).GetComponent<UILabel>().text = names + "(Lv" +  levels + ")";
				cons1.FindChild("num" + (j +1)).GetComponent<UILabel>().text = "[00aeef]" + team_names.GetInt("supportCount").ToString();
				
				Transform zans = cons1.FindChild("zan" + (j +1));
				if(zans == null)
					continue;
				// Renaming the button to "zan" means a later Set_ui no longer finds zan{j+1}. The
				// id and set_enable are therefore applied only on the first fill of each button.
				zans.GetComponent<QXZL_click>().zan_memberId = team_names.GetInt("campTeamWarInfoId");
				zans.name = "zan";
				UISystemManager.uiManager.set_enable(zans,true,true);
				
			}

			length = 0;
			if(team2 != null)
				length = team2.Count;
			for(int j= 0;j<length;j++){
				ISFSObject team_names = team2.GetSFSObject(j);
				string names = team_names.GetUtfString("userRoleName");
				int levels = team_names.GetInt("userRoleLevel");
				cons2.FindChild("name" + (j+1)).GetComponent<UILabel>().text = names + "(Lv" +  levels + ")";
				cons2.FindChild("num" + (j +1)).GetComponent<UILabel>().text = "[00aeef]" + team_names.GetInt("supportCount").ToString();
				
				Transform zans = cons2.FindChild("zan" + (j +1));
				if(zans == null)
					continue;
				zans.GetComponent<QXZL_click>().zan_memberId = team_names.GetInt("campTeamWarInfoId");
				zans.name = "zan";
				UISystemManager.uiManager.set_enable(zans,true,true);
			}
		}
	}
	/// <summary>
	/// Works as a self-restarting chain: it shows HH:MM:SS, waits one second and decrements. At
	/// zero it shows the start text and stops.
	/// </summary>
	IEnumerator duel_time(){
		if(duelTime == 0){
			time.text = "决战开始";
			yield break;
		}
		time.text = int_to_time(duelTime,true);
		yield return new WaitForSeconds(1);
		duelTime--;
		StartCoroutine(duel_time());
	}

	/// <summary>
	/// Works the same way as the audition panel's formatter. For 59 seconds, hours true gives
	/// "00:00:59" and hours false gives "00:59".
	/// </summary>
	string int_to_time(int time,bool hours){
		string time_str = string.Empty;
		int new_time = 0;
		int temp = 0;
		if(hours == true){

			temp = time % 60;//秒
			if(temp < 10){
				time_str = ":0" + temp.ToString();
			}else{
				time_str = ":" + temp.ToString();
			}
			
			new_time = time / 60;
			temp = new_time % 60;//分
			if(temp < 10){
				time_str = ":0" + temp.ToString() + time_str;
			}else{
				time_str = ":" + temp.ToString() + time_str;
			}
			new_time = time / 3600; //小时
			if(new_time < 10){
				time_str = "0" + new_time + time_str;
			}else{
				time_str = new_time + time_str;
			}
		}else{
			
			new_time = time / 60;//分
			if(new_time < 10){
				time_str = "0" + new_time.ToString();
			}else{
				time_str = new_time.ToString();
			}
			
			temp = time % 60;//秒
			
			if(temp < 10){
				time_str = time_str + ":0" + temp.ToString();
			}else{
				time_str = time_str + ":" + temp.ToString();
			}
		}
		return time_str;
	}

}
