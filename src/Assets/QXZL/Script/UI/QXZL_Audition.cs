/*
 * Fills the audition-stage panel from one server object: the personal record, round number,
 * country badge, ranking list, both teams' three member slots, the win markers and two countdowns.
 * Set_ui can be called repeatedly. It writes the new remaining times into fields that the running
 * countdown coroutines read each second, so only a call made while a field is zero starts a
 * countdown. The player's camp, taken from isInActiveTeam, decides which of activeTeam and
 * passiveTeam is shown as the own team and how the win state maps onto the two markers.
 * int_to_time formats both countdowns.
 */
using UnityEngine;
using System.Collections;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using LitJson;
using System.Collections.Generic;

public class QXZL_Audition : MonoBehaviour {
	[SerializeField] private UILabel my_point;
	[SerializeField] private UILabel auidition_time;
	[SerializeField] private UILabel Round;
	[SerializeField] private Transform rank;

	[SerializeField] private UILabel round_time;
	[SerializeField] private UISprite country;
	[SerializeField] private Transform win_rewards;
	[SerializeField] private UILabel rewards;
	[SerializeField] private UISprite team1_win;
	[SerializeField] private UISprite team2_win;

	[SerializeField] private Transform my_team;
	[SerializeField] private Transform enemy_team;

	[SerializeField] private int warid;

	private bool timeisgo1;
	private bool timeisgo2;
	private int stageOneLeaveTime;	//海选赛剩余时间
	private int nextRoundLeaveTime;	//下一轮海选赛的时间

	/// <summary>
	/// A field still above zero means its countdown is already ticking, so each flag is taken from
	/// the old value before the new one overwrites it. This stops a second coroutine from
	/// decrementing the same field.
	/// </summary>
	public void Set_ui(ISFSObject result){
		if(stageOneLeaveTime > 0){
			timeisgo1 = true;
		}else
			timeisgo1 = false;
		stageOneLeaveTime = result.GetInt("stageOneLeaveTime");
		if(!timeisgo1)
			StartCoroutine("auidition_less_time");

		if(nextRoundLeaveTime > 0){
			timeisgo2 = true;
		}else
			timeisgo2 = false;
		nextRoundLeaveTime = result.GetInt("nextRoundLeaveTime");
		if(!timeisgo2)
			StartCoroutine("round_less_time");

		string point = string.Empty;
		int wins = result.GetInt("myWinCount");//我的胜场
		point += "我的战绩:[c4730a]" + wins + "胜\n";

		int exp = result.GetInt("myTotalExperience");//获得经验
		point += "[-]获得总经验:[c4730a]" + exp + "\n";

		int vip = result.GetInt("myTotalAssets");	//获得银两
		point += "[-]获得总银两:[c4730a]" + vip;

		my_point.text = point;

		int round = result.GetInt("nowRound");	//当前轮数
		Round.text = "海选第" + round + "轮";

		// Spaces in the reward text become line breaks, one reward per line.
		string reward = result.GetUtfString("teamWinReward").Replace(" ","\n");//海选赛获胜奖励

		win_rewards.FindChild("reward").GetComponent<UILabel>().text = reward;

		// Any id other than 1 to 3 hides the badge.
		int tp = result.GetInt("contryId");// 1 蜀  2 魏  3 吴
		switch(tp){
		case 1:
			country.spriteName = "shu";
			country.enabled = true;
			break;
		case 2:
			country.spriteName = "wei";
			country.enabled = true;
			break;
		case 3:
			country.spriteName = "wu";
			country.enabled = true;
			break;
		default:
			country.enabled = false;
			break;
		}

		// Camp 1 means the player is in the active team, and camp 2 the passive team.
		int camp;	// 自己是哪支队
		camp = 1;
		
		bool isInTeam = result.GetBool("isInActiveTeam");//我属于主动队伍
		if(!isInTeam)
			camp = 2;
		
		// For camp 2, states 1 and 2 are swapped. For example, state 2 in camp 2 lights team1_win
		// and shows the reward block, as state 1 does in camp 1. State 3 lights team1_win in both
		// camps. A state outside 0 to 3 leaves the markers unchanged and is_myTeam false.
		int team_win_type = result.GetInt("teamWarState");//0:进行中  1:我队赢   2:对方队赢  3：轮空		
		bool is_myTeam = false;
		if(camp == 1){
			switch(team_win_type){
			case 0:
				team1_win.enabled = false;
				team2_win.enabled = false;
				is_myTeam = false;
				break;
			case 1:
				team1_win.enabled = true;
				team2_win.enabled = false;
				is_myTeam = true;
				break;
			case 2:
				team1_win.enabled = false;
				team2_win.enabled = true;
				is_myTeam = false;
				break;
			case 3:
				team1_win.enabled = true;
				team2_win.enabled = false;
				is_myTeam = true;
				break;
			}
		}else{
			switch(team_win_type){
			case 0:
				team1_win.enabled = false;
				team2_win.enabled = false;
				is_myTeam = false;
				break;
			case 2:
				team1_win.enabled = true;
				team2_win.enabled = false;
				is_myTeam = true;
				break;
			case 1:
				team1_win.enabled = false;
				team2_win.enabled = true;
				is_myTeam = false;
				break;
			case 3:
				team1_win.enabled = true;
				team2_win.enabled = false;
				is_myTeam = false;
				break;
			}
		}

		if(is_myTeam == true){
			UISystemManager.uiManager.set_enable(win_rewards,true,false);
		}else{
			UISystemManager.uiManager.set_enable(win_rewards,false,false);
		}

		// Entry i fills child i of rank, so rank needs at least as many children as the list has
		// entries. Children beyond the list keep their old text.
		ISFSArray ranks = result.GetSFSArray("rankInfo");		//海选赛胜场积分排行榜
		int count = ranks.Count;
		if(count > 0){
			for(int i=0;i<count;i++){
				Transform ra = rank.GetChild(i);
				ISFSObject tempSFSs = ranks.GetSFSObject(i);
				ra.FindChild("name").GetComponent<UILabel>().text = tempSFSs.GetUtfString("userRoleName");
				ra.FindChild("wins").GetComponent<UILabel>().text = "[c4730a]" + tempSFSs.GetInt("winCount") + "胜";
				ra.FindChild("point").GetComponent<UILabel>().text = "[c4730a]积分" + tempSFSs.GetInt("warExploit");
			}
		}

		ISFSArray teams;
		if(camp == 1){
			teams = result.GetSFSArray("activeTeam");//我队信息
		}else{
			teams = result.GetSFSArray("passiveTeam");//我队信息
		}
		// The slot loop always touches three children, and count drops by one per slot. With two
		// members, slots 0 and 1 are filled from entries 0 and 1, and slot 2 is cleared. An empty
		// array skips the loop and leaves all three slots as they were.
		count = teams.Count;
		if(count > 0){
			for(int i = 0;i<3;i++){
				Transform myteam = my_team.GetChild(i);
				UISprite mysuper = myteam.FindChild("head").GetComponent<UISprite>();
				UILabel mylevel = myteam.FindChild("level").GetComponent<UILabel>();
				UILabel myname = myteam.FindChild("name1").GetComponent<UILabel>();
				UILabel mypoint = myteam.FindChild("point").GetComponent<UILabel>();
				UILabel mywins = myteam.FindChild("wins").GetComponent<UILabel>();
				
				if(count > 0){
					ISFSObject member = teams.GetSFSObject(i);//获取队员
					myname.text = member.GetUtfString("userRoleName");//队员名字
					mysuper = myteam.FindChild("head").GetComponent<UISprite>();

					// A member who has not fought shows an avatar, found from avataId parsed as an
					// integer. The other states replace the head with a result icon, and an
					// unknown state keeps the previous sprite.
					int member_state = member.GetInt("warState");// 0: 未参战(活着) 1:胜利  2:失败  3:轮空

					switch(member_state){
					case 0:
						mysuper.spriteName = _System.pubElemt.GetHeadName(System.Convert.ToInt32(member.GetUtfString("avataId")));
						break;
					case 1:
						mysuper.spriteName = "icon_win";
						break;
					case 2:
						mysuper.spriteName = "icon_fail";
						break;
					case 3:
						mysuper.spriteName = "icon_miss";
						break;
					}
					mysuper.enabled = true;//队员形象
					mywins.text = "[c4730a]" + member.GetInt("winCount") + "胜";//队员胜场
					mypoint.text = "[c4730a]积分" + member.GetInt("warExploit");//队员积分
					mylevel.text = "Lv" + member.GetInt("userRoleLevel");//队员等级
				}else{
					mysuper.enabled = false;
					mylevel.text = string.Empty;
					myname.text = string.Empty;
					mypoint.text = string.Empty;
					mywins.text = string.Empty;
				}
				--count;
			}
		}

		// State 3 is a bye with no opponent, so all three enemy slots are blanked instead of read.
		bool yourstate = false;
		if(team_win_type == 3){
			yourstate = true;
		}
		
		if(yourstate == false){// 对方不是轮空
			if(camp == 1){
				teams = result.GetSFSArray("passiveTeam");//对方队伍信息
			}else{
				teams = result.GetSFSArray("activeTeam");//对方队伍信息
			}
			// Enemy slots follow the same fill-then-clear rule as the own team, so an empty array
			// leaves them unchanged.
			count = teams.Count;
			
			if(count > 0){
				for(int i = 0;i<3;i++){
					Transform myteam = enemy_team.GetChild(i);
					UISprite mysuper = myteam.FindChild("head").GetComponent<UISprite>();
					UILabel mylevel = myteam.FindChild("level").GetComponent<UILabel>();
					UILabel myname = myteam.FindChild("name1").GetComponent<UILabel>();
					UILabel mypoint = myteam.FindChild("point").GetComponent<UILabel>();
					UILabel mywins = myteam.FindChild("wins").GetComponent<UILabel>();
					
					if(count > 0){
						ISFSObject member = teams.GetSFSObject(i);//获取队员
						myname.text = member.GetUtfString("userRoleName");//队员名字
						mysuper = myteam.FindChild("head").GetComponent<UISprite>();

						int member_state = member.GetInt("warState");// 0: 未参战(活着) 1:胜利  2:失败  3:轮空

						switch(member_state){
						case 0:
							mysuper.spriteName = _System.pubElemt.GetHeadName(System.Convert.ToInt32(member.GetUtfString("avataId")));
							break;
						case 1:
							mysuper.spriteName = "icon_win";
							break;
						case 2:
							mysuper.spriteName = "icon_fail";
							break;
						case 3:
							mysuper.spriteName = "icon_miss";
							break;
						}
						mysuper.enabled = true;//队员形象
						mywins.text = "[c4730a]" + member.GetInt("winCount") + "胜";//队员胜场
						mypoint.text = "[c4730a]积分" + member.GetInt("warExploit");//队员积分
						mylevel.text = "Lv" + member.GetInt("userRoleLevel");//队员等级
						
					}else{
						mysuper.enabled = false;
						mylevel.text = string.Empty;
						myname.text = string.Empty;
						mypoint.text = string.Empty;
						mywins.text = string.Empty;
					}
					--count;
				}
			}
		}else{
			for(int i = 0;i<3;i++){
				Transform myteam = enemy_team.GetChild(i);
				UISprite mysuper = myteam.FindChild("head").GetComponent<UISprite>();
				mysuper.enabled = false;
				myteam.FindChild("wins").GetComponent<UILabel>().text = string.Empty;
				myteam.FindChild("point").GetComponent<UILabel>().text = string.Empty;
				myteam.FindChild("level").GetComponent<UILabel>().text = string.Empty;
				myteam.FindChild("name1").GetComponent<UILabel>().text = string.Empty;
			}
		}
	}
	/// <summary>
	/// Shows the remaining time, waits one second, decrements the field and starts itself again, so
	/// each tick is a new coroutine. At zero it shows the ended text and the chain stops. Because
	/// it reads the field on every tick, Set_ui can correct the time while it runs.
	/// </summary>
	IEnumerator auidition_less_time(){
		if(stageOneLeaveTime == 0){
			auidition_time.text = "已结束";
			yield break;
		}
		
		auidition_time.text = int_to_time(stageOneLeaveTime,true);
		yield return new WaitForSeconds(1);
		stageOneLeaveTime--;
		
		StartCoroutine(auidition_less_time());
	}
	/// <summary>
	/// Follows the same chain, but in minutes and seconds. Reaching zero shows the ready text and
	/// turns loading on through _System.netWorld.SetLoading.
	/// </summary>
	IEnumerator round_less_time(){
		if(nextRoundLeaveTime == 0){
			round_time.text = "准备开战";
			_System.netWorld.SetLoading(true);
			yield break;
		}
		round_time.text = int_to_time(nextRoundLeaveTime,false);
		yield return new WaitForSeconds(1);
		nextRoundLeaveTime--;
		StartCoroutine(round_less_time());
	}
	
	/// <summary>
	/// With hours true it builds HH:MM:SS from the right. For 3725 seconds, 5 gives ":05", minutes
	/// 62 % 60 = 2 give ":02:05", and hours 1 give "01:02:05". With hours false it gives MM:SS with
	/// minutes not wrapped at 60, so 3725 gives "62:05".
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
