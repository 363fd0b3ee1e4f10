/*
 * Fills a team-battle results screen from a SmartFox server object: the round number, team win
 * markers, each rank's score, member names and weakness buff, and two team panels with flower
 * counts and crit bonuses. Set_ui is the entry point. It caches each rank's buff text in buffs so
 * that setBuff can later show a three-second popup for that rank. It also starts a once-per-second
 * countdown coroutine, which shares nextRoundLeaveTime with later Set_ui calls. set_flower
 * refreshes only the flower and crit labels after a flower is given.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

public class QXZL_Final : MonoBehaviour {
	
	[SerializeField]
	private Transform rank;
	
	[SerializeField]
	private UILabel round_time;
	
	[SerializeField]
	private UILabel round;
	
	[SerializeField]
	private UISprite team1_win;
	
	[SerializeField]
	private UISprite team2_win;
	
	[SerializeField]
	private Transform my_team;
	
	[SerializeField]
	private Transform enemy_team;
	
	[SerializeField]
	private Transform update_atr;
	
	[SerializeField]
	private UIPanel buff_tran;
	
	[SerializeField]
	private UILabel buff_name;
	
	[SerializeField]
	private UILabel buff_tx;
	
	[SerializeField]
	private UILabel buff_info;
	
	/// <summary>
	/// Seconds left until the next battle. Set_ui writes it and round_less_time reads it and
	/// decrements it each second, so a new value from the server takes effect in the running
	/// countdown.
	/// </summary>
	private int nextRoundLeaveTime = 0;
	
	/// <summary>
	/// Set true when a countdown was already ticking at the moment Set_ui ran, so that no second
	/// coroutine is started.
	/// </summary>
	private bool timeisgo;
	
	/// <summary>
	/// Holds, for each rank slot, the buff name, effect and description. Set_ui fills indices 0 to
	/// rank_count-1, and set_buff reads them with a 1-based rank number.
	/// </summary>
	public string[][] buffs = new string[3][];
	
	/// <summary>
	/// Set_ui resets this to false each time it runs.
	/// </summary>
	public static bool flower = false;
	
	public void Set_ui(ISFSObject result){
		
		flower = false;
		
		ISFSArray ranks = result.GetSFSArray("rankInfo");
		int rank_count = ranks.Count;
		round.text = "决战第" + result.GetInt("nowRound") + "轮";
		
		bool is_flower = result.GetBool("isGaveFlower");
		
		int team_state = result.GetInt("teamWarState");
		
		// State 3 shows the same marker as state 1. Any other value leaves both markers as they
		// were.
		switch(team_state){
			case 0 :
			team1_win.enabled = false;
			team2_win.enabled = false;
			break;
			case 1 :
			team1_win.enabled = true;
			team2_win.enabled = false;
			break;
			case 2 :
			team1_win.enabled = false;
			team2_win.enabled = true;
			break;
			case 3 :
			team1_win.enabled = true;
			team2_win.enabled = false;
			break;
		}
		
		bool canUpdate = result.GetBool("isCanUpdateData");
		
		if(canUpdate){
			UISystemManager.uiManager.set_enable(update_atr,true);
		}else{
			UISystemManager.uiManager.set_enable(update_atr,false);
		}
		
		// This reads the previous countdown before it is overwritten. If the old value is still
		// above zero, a coroutine is mid-wait and will continue from the new value, so starting
		// another would count down twice per second. Example: old value 5, new value 60, and the
		// existing chain carries on from 60.
		if(nextRoundLeaveTime > 0){
			timeisgo = true;
		}else{
			timeisgo = false;
		}
		
		nextRoundLeaveTime = result.GetInt("nextBattleLeaveTime");
		
		
		if(!timeisgo){
			StartCoroutine(round_less_time());
		}
		
		
		
		// Rank i fills the child transform named i+1, so the first rank goes to "1", the second to
		// "2", and so on.
		for(int i = 0 ; i < rank_count ; i++){
			ISFSObject _rank = ranks.GetSFSObject(i);
			Transform _rank_tran = rank.FindChild((i + 1) + "");
			_rank_tran.FindChild("point").GetComponent<UILabel>().text = "[ff2222]总积分:" + _rank.GetInt("totalWarExploit");
			bool isLeading = _rank.GetBool("isLeading");
			UISprite first = _rank_tran.FindChild("first").GetComponent<UISprite>();
			if(isLeading){
				first.enabled = true;
			}else{
				first.enabled = false;
			}
			
			ISFSArray team = _rank.GetSFSArray("list");
			int player_count = team.Count;
			// Member an is written to the label named "name" + (an+1).
			for(int an = 0 ; an < player_count ; an++){
				ISFSObject player = team.GetSFSObject(an);
				_rank_tran.FindChild("name" + (an + 1)).GetComponent<UILabel>().text = player.GetUtfString("userRoleName");
			}
			
			ISFSObject weakBuff = _rank.GetSFSObject("weakBuff");
			
			int weakLevel = weakBuff.GetInt("buffLevel");
			
			// A buff level of 3 shows the icon with "X3". Zero or a negative level hides the icon
			// and clears the count.
			if(weakLevel > 0){
				UISystemManager.uiManager.set_enable(_rank_tran.FindChild("buff"),true);
				_rank_tran.FindChild("buff_num").GetComponent<UILabel>().text = "X" + weakLevel;
			}else{
				UISystemManager.uiManager.set_enable(_rank_tran.FindChild("buff"),false);
				_rank_tran.FindChild("buff_num").GetComponent<UILabel>().text = string.Empty;
			}
			
			buffs[i] = new string[3];
			
			buffs[i][0] = weakBuff.GetUtfString("name");
			buffs[i][1] = weakBuff.GetUtfString("effect");
			buffs[i][2] = weakBuff.GetUtfString("desc");
			
		}
		
		ISFSObject activeTeam = result.GetSFSObject("activeTeam");
		ISFSObject passiveTeam = result.GetSFSObject("passiveTeam");
		
		set_team_info(activeTeam,my_team,is_flower);
		set_team_info(passiveTeam,enemy_team,is_flower);
		
	}
	
	private void set_team_info(ISFSObject result,Transform tran,bool isGaveFlower){
		
		tran.FindChild("flowers").GetComponent<UILabel>().text = "[FFF200]献花:" + result.GetInt("flowerCount");
		// criticalAdditional is a fraction, so 0.05 is shown as "+5%".
		tran.FindChild("effect").GetComponent<UILabel>().text = "[00CC00]全队暴击+" + result.GetDouble("criticalAdditional") * 100 + "%";
		tran.FindChild("teamname").GetComponent<UILabel>().text = result.GetUtfString("teamName");
		Transform btn_flower = tran.FindChild("give_flower");
		// Once a flower has been given, the button is hidden on both panels. Otherwise the
		// button's QXZL_click gets this team's teamId to send when clicked.
		if(isGaveFlower){
			UISystemManager.uiManager.set_enable(btn_flower,false);
		}else{
			UISystemManager.uiManager.set_enable(btn_flower,true);
			btn_flower.GetComponent<QXZL_click>().zan_memberId = result.GetInt("teamId");
		}
		
		ISFSArray list = result.GetSFSArray("list");
		int count = list.Count;
		
		Debug.Log(count);
		
		// Always walks three slots. count drops by one per slot, so slot i shows list entry i only
		// while entries remain. Example: a list of 2 fills slots 1 and 2 and clears slot 3.
		for(int i = 0 ; i < 3 ; i++){
			Transform _tran = tran.FindChild((i + 1) + "");
			UISprite head = _tran.FindChild("head").GetComponent<UISprite>();
			UILabel level = _tran.FindChild("level").GetComponent<UILabel>();
			UILabel _name = _tran.FindChild("name1").GetComponent<UILabel>();
			UILabel point = _tran.FindChild("point").GetComponent<UILabel>();
			UILabel wins = _tran.FindChild("wins").GetComponent<UILabel>();
			if(count > 0){
				ISFSObject player = list.GetSFSObject(i);
				int state = player.GetInt("warState");
				// warState 0 shows the avatar. States 1, 2 and 3 replace it with the win, fail or
				// miss icon. Any other value keeps the previous sprite.
				switch(state){
				case 0:
					head.spriteName=_System.pubElemt.GetHeadName(System.Convert.ToInt32(player.GetUtfString("avataId")));
					break;
				case 1:
					head.spriteName = "icon_win";
					break;
				case 2:
					head.spriteName = "icon_fail";
					break;
				case 3:
					head.spriteName = "icon_miss";
					break;
				}
				head.enabled = true;
				
				wins.text = "[c4730a]" + player.GetInt("winCount") + "胜";
				point.text = "[c4730a]积分" + player.GetInt("warExploit");
				level.text = "Lv" + player.GetInt("userRoleLevel");
				_name.text = player.GetUtfString("userRoleName");
			}else{
				head.enabled = false;
				level.text = string.Empty;
				_name.text = string.Empty;
				point.text = string.Empty;
				wins.text = string.Empty;
			}
			
			count -- ;
		}
		
	}
	
	/// <summary>
	/// Shows mm:ss, waits one second, decrements, then starts itself again. At zero it shows the
	/// ready text, turns on network loading and ends the chain.
	/// </summary>
	private IEnumerator round_less_time(){
		if(nextRoundLeaveTime == 0){
			round_time.text = "准备开战";
			Debug.Log("asf");
			_System.netWorld.SetLoading(true);
			yield break;
		}

		round_time.text = int_to_time(nextRoundLeaveTime,false);
		
		yield return new WaitForSeconds(1.0f);
		
		nextRoundLeaveTime--;
		
		StartCoroutine(round_less_time());
		
	}
	
	/// <summary>
	/// With hours true it formats hh:mm:ss; otherwise it formats mm:ss, where minutes can exceed
	/// 59. Example: 3725 gives "01:02:05" with hours and "62:05" without.
	/// </summary>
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
	/// Stops any pending popup first so the 3-second hide timer restarts. The string form of
	/// StartCoroutine is what lets StopCoroutine(string) find it.
	/// </summary>
	public void setBuff(string num){
		StopCoroutine("set_buff");
		StartCoroutine("set_buff", num);
	}
	
	/// <summary>
	/// num is the 1-based rank name, so "2" reads buffs[1].
	/// </summary>
	public IEnumerator set_buff(string num){
		int _num = System.Convert.ToInt32(num) - 1;
		buff_name.text = buffs[_num][0];
		buff_tx.text = buffs[_num][1];
		buff_info.text = "[6C6C6C]" + buffs[_num][2];
		buff_tran.enabled = true;
		yield return new WaitForSeconds(3f);
		buff_tran.enabled = false;
	}
	
	public void set_flower(ISFSObject result){
		int my_fllower = result.GetInt("activeFlowerCount");
		double my_plus = result.GetDouble("activeCriticalAdditional");
		
		int enemy_flower = result.GetInt("passiveFlowerCount");
		double enemy_plus = result.GetDouble("passiveCriticalAdditional");
		
		my_team.FindChild("flowers").GetComponent<UILabel>().text = "[FFF200]献花:" + my_fllower;
		my_team.FindChild("effect").GetComponent<UILabel>().text = "[00CC00]全队暴击+" + my_plus * 100 + "%";
		
		enemy_team.FindChild("flowers").GetComponent<UILabel>().text = "[FFF200]献花:" + enemy_flower;
		enemy_team.FindChild("effect").GetComponent<UILabel>().text = "[00CC00]全队暴击+" + enemy_plus * 100 + "%";
	}
}
