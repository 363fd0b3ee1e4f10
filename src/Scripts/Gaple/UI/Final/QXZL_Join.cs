/*
 * Fills the event entry screen from a server object: the message, the winning country emblem,
 * winner titles and names, a reward tip with an hh:mm:ss countdown, and the join/update buttons.
 * Set_info stores each winner's reward text in reward_boxs, and Show_box later shows one of them
 * in a popup that hides after two seconds.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class QXZL_Join : MonoBehaviour {
	
	[SerializeField]
	private UILabel info;
	
	[SerializeField]
	private UISprite win_country;
	
	[SerializeField]
	private UILabel buff;
	
	[SerializeField]
	private UILabel time;
	
	[SerializeField]
	private UILabel[] winner_names = new UILabel[6];
	
	[SerializeField]
	private Transform btn_join;
	
	[SerializeField]
	private Transform btn_update;
	
	[SerializeField]
	private Transform Reward_box;
	
	[SerializeField]
	private UILabel time_label;
	
	/// <summary>
	/// Seconds left on the reward countdown. buff_time decrements it once per second.
	/// </summary>
	private int less_time = 0;
	
	/// <summary>
	/// Reward text for each winner slot, with 0-based indices. Show_box reads it with a 1-based
	/// number.
	/// </summary>
	public string[] reward_boxs = new string[6];
	
	public void Set_info(ISFSObject result){
		info.text = result.GetUtfString("msg");
		
		int winner = result.GetInt("winnerContryId");
		// Country ids 1 to 3 map to emblem sprites, and any other id hides the emblem.
		switch(winner){
		case 1:
			win_country.spriteName = "shu";
			win_country.enabled = true;
			break;
		case 2:
			win_country.spriteName = "wei";
			win_country.enabled = true;
			break;
		case 3:
			win_country.spriteName = "wu";
			win_country.enabled = true;
			break;
		default:
			win_country.enabled = false;
			break;
		}
		
		// If winnerUserList is absent, names and rewards keep their previous values. Winner i
		// writes to winner_names[i] and reward_boxs[i], which have six slots.
		bool iswiner_null = result.ContainsKey("winnerUserList");
		if(iswiner_null){
			ISFSArray winners = result.GetSFSArray("winnerUserList");
			int winners_count = winners.Count;
			for(int i = 0 ; i < winners_count ; i++){
				ISFSObject person = winners.GetSFSObject(i);
				
				string name = person.GetUtfString("userRoleName");
				// An empty name leaves that label unchanged, but the winner's reward text is still
				// stored.
				if(name != string.Empty){
					winner_names[i].text = person.GetUtfString("title") + "\n" + name;
				}
				
				string tool_rward = person.GetUtfString("toolReward");
				
				reward_boxs[i] = reward_to_des(tool_rward);
				
			}
		}
		
		
		buff.text = result.GetUtfString("rewardTips");
		less_time = result.GetInt("rewardLastLeaveTime");
		
		bool In_enroll = result.GetBool("isInEnroll");
		Change_btn(In_enroll);
		
		if(less_time > 0){
			time.enabled = true;
			time_label.enabled = true;
			StartCoroutine(buff_time());
		}else{
			time.enabled = false;
			time_label.enabled = false;
		}
		
		
	}
	
	private string reward_to_des(string des){
		string data = string.Empty;
		// Spaces become line breaks so each reward item sits on its own line, e.g. "a b" becomes
		// "a\nb".
		data = des.Replace(" ","\n");
		return data;
	}
	
	/// <summary>
	/// true means already enrolled, so the join button is hidden and the update button is shown.
	/// </summary>
	public void Change_btn(bool join){
		if(join){
			UISystemManager.uiManager.set_enable(btn_join,false);
			UISystemManager.uiManager.set_enable(btn_update,true);
		}else{
			UISystemManager.uiManager.set_enable(btn_join,true);
			UISystemManager.uiManager.set_enable(btn_update,false);
		}
	}
	
	/// <summary>
	/// Shows hh:mm:ss, waits a second, decrements and restarts itself. Example: 3661 shows
	/// "01:01:01". At zero it shows the ended text and stops.
	/// </summary>
	private IEnumerator buff_time(){
		if(less_time == 0){
			time.text = "已结束";
			yield break;
		}
		

		time.text = int_to_time(less_time,true);

		yield return new WaitForSeconds(1.0f);
		
		less_time--;
			
		StartCoroutine(buff_time());
		
	}

	private string int_to_time(int time , bool hours){
		string data = string.Empty;
		int min = 0;
		int sec = 0;
		if(hours){
			sec = time % 60;
			if(sec < 10){
				data = ":0" + sec ;
			}else{
				data = ":" + sec;
			}
			
			min = time / 60;
			sec = min % 60;
			if(sec < 10){
				data = ":0" + sec + data;
			}else{
				data = ":" + sec + data;
			}
			
			min = time / 3600;

			if(min < 10){
				data = "0" + min + data;
			}else{
				data = min + data;
			}
		}else{
			min = time / 60;
			if(min < 10){
				data = "0" + min;
			}else{
				data = min.ToString();
			}

			min = time % 60;
			if(min < 10){
				data = data + ":0" + min;
			}else{
				data = data + ":" + min;
			}
		}

		return data;
	}
	
	/// <summary>
	/// num comes from a button named "1" to "6". The popup's name label is cleared, and the hide
	/// timer is restarted by name.
	/// </summary>
	public void Show_box(int num){
		Reward_box.FindChild("item").GetComponent<UILabel>().text = reward_boxs[num - 1];
		Reward_box.FindChild("name").GetComponent<UILabel>().text = string.Empty;
		
		UISystemManager.uiManager.set_enable(Reward_box,true,false);
		
		StopCoroutine("warm_box");
		StartCoroutine("warm_box");
	}
	
	private IEnumerator warm_box(){
		yield return new WaitForSeconds(2f);
		UISystemManager.uiManager.set_enable(Reward_box,false,false);
	}
	
}
