/*
 * Pulses a help button until it is clicked for the first time and, on click, opens a help panel.
 * The button's object name selects the target UI, and optionally a text, from a fixed table. A
 * PlayerPrefs key made of role name plus button name remembers the first click, so the pulse is
 * shown once per role and button. The help panel shows a picture loaded by button name, or the
 * text when no picture is wanted or none loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class instructionClick : MonoBehaviour {
    Transform _tran;
	string info = string.Empty;
    public string name = string.Empty;
    Transform tran;
   	bool have_pic = true;
	
	Vector3 oldScale;

	// Use this for initialization
	void Start () {
	// The object name drives every later lookup; "black" buttons never pulse and only close their
	// parent on click.
	name = transform.name;
	if(name == "black"){
		return;
	}
	if (!StrongGuidanceManager.isStrongGuide)
	First_show();
    
	}
	
	/// <summary>
	/// Adds a ping-pong scale tween between the current scale and 1.4 times it in x and y, for
	/// example 1 to 1.4 over 0.4 seconds, unless this role already clicked this button.
	/// </summary>
	void First_show(){
		string key = _System.gamedate.GetMainDate ().userRoleName;
		if(PlayerPrefs.HasKey(key+name)){
			return;
		}
		TweenScale i = gameObject.AddComponent<TweenScale>();
		i.style = UITweener.Style.PingPong;
		i.duration = 0.4f;
		
		oldScale = transform.localScale;
		Vector3 newScale = new Vector3(oldScale.x*1.4f,oldScale.y*1.4f,oldScale.z);
		i.from = oldScale;
		i.to = newScale;
		i.enabled = true;
	}
	
	/// <summary>
	/// Clicks the button for the listed task id and tips step pairs only, such as task "20005" at
	/// step 54 or 150.
	/// </summary>
	void case_show(){
	bool if_can = false;
		string id = UISystemManager.uiManager.taskid;
		int step = UISystemManager.uiManager.tips_step;
		switch(id){
			case "20005":
				switch(step){
				//tips_step
					case 54:
					case 150:
					if_can = true;
					break;
				}
				break;
			case "20007":
				switch(step){
					case 69:
					case 151:
						if_can = true;
						break;
				}
				break;
			case "20012":
				switch(step){
					case 110:
					case 152:
						if_can = true;
						break;
				}
				break;
			case "20013":
				switch(step){
					case 120:
					case 153:
						if_can = true;
						break;
				}
				break;
		}
		if(if_can){
			OnClick();
		}		
	}
	
    public void OnClick() //按键触发
    {
		string s = _System.gamedate.GetMainDate ().userRoleName;
		// Stores the key First_show checks, so the pulse does not return for this role and button.
		PlayerPrefs.SetString(s+name,s+name);
		// A tween exists only if First_show added it, which also saved oldScale, so restoring the
		// scale here is consistent.
		if(transform.GetComponent<TweenScale>() != null){
			transform.GetComponent<TweenScale>().enabled = false;
			transform.localScale = oldScale;
		}
		if(tran != null){
			Destroy(tran.gameObject);
		}
		
		Set_Show();
    }
	
	/// <summary>
	/// Names not listed leave _tran null, and nothing is loaded.
	/// </summary>
	void Set_Show(){
		switch(name){
		case "black":
		UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
		return;
		case "GD_FL"://攻打
		case "GD_WJ":
		case "GD_BZ":
		_tran = UISystemManager.uiManager.gdUI.transform;
			break;
		case "DJT_XJ"://杜九寒
			case "DJT_LH":
			case "DJT_CC":
			case "DJT_PY":
			_tran = UISystemManager.uiManager.djtUI.transform;
			break;
			case "SBF_QH"://石百峰
			case "SBF_ZZ":
			case "SBF_FM":
			_tran = UISystemManager.uiManager.sbfUI.transform;
			break;
			case "YST_DK"://聂无寇
			case "YST_HC":
			case "YST_XQ":
			_tran = UISystemManager.uiManager.ystUI.transform;
			break;
			case "LuckyTreeHelp"://许愿树
			_tran = UISystemManager.uiManager.lucktree.transform;
			info = _System.dateBase.instruction_info[name].des;
			break;
			case "Mail"://邮箱
			_tran = UISystemManager.uiManager.mailUI.transform;
			info = _System.dateBase.instruction_info["YJ"].des;
			have_pic = false;
			break;
			case "JT_JTZ"://军团战
			_tran = UISystemManager.uiManager.armyWar.transform;
			info = _System.dateBase.instruction_info["JT_JTZ"].des;
			have_pic = false;
			break;
			case "LT"://玲珑塔
			_tran = UISystemManager.uiManager.rankingUI.transform;
			break;
			case "YZ_SD":
			case "YZ_JD":
			_tran = UISystemManager.uiManager.yzUI.transform;
			break;
			case "YZ_SC":
			_tran = UISystemManager.uiManager.yzUI.transform;
			info = _System.dateBase.instruction_info["YZ_SC"].des;
			break;
			case "JT":
			_tran = UISystemManager.uiManager.army.transform;
			break;
			case "PH":
			_tran = UISystemManager.uiManager.Common_rank.transform;
			info = _System.dateBase.instruction_info["PH"].des;
			break;
			case "QXZL"://群雄逐鹿
			// This entry opens its panel under the button's own parent and supplies its text
			// inline.
			_tran = transform.parent;
			info = "[c4730a]国家海选阶段：[-]\n" +
				"1.于第一天的14:00开启，3个国家进行国内海选，持续90分钟\n" + 
				"2.每6分钟一轮，本国家随机组队[00cc00]3v3[-]进行车轮战\n" +
				"3.每1轮组队战中，战斗结束不会恢复血量，直至战败。当战胜对方队伍所有成员后自己队伍胜利\n" +
				"5.队伍胜利全员加[00cc00]10积分[-]，每次战斗胜利个人加[00cc00]2积分[-]\n" + 
				"6.活动结束，国内总积分排名[00cc00]前6[-]的精英玩家将随机组成2队，代表国家参加群雄逐鹿决战\n" + 
				"[c4730a]决战阶段：[-]\n" + 
				"1.决战阶段于海选后的次日14:00开启，积分重新计算,规则跟海选相同\n" +
				"2.3个国家的6组精英队伍将进行循环决战\n" +
				"3.决战的每轮战斗，所有玩家将可以向任意队伍[00cc00]献花1次[-]，系统根据双方队伍的得花数量奖励最多[00cc00]30%的全队爆击加成[-]\n" +
				"4.决战结束后总积分最高的国家胜出，出战英雄根据个人排名进行[00cc00]封爵[-]，爵位奖励海量奖品\n" +
				"[c4730a]活动奖励：[-]每次队伍胜利和战斗都会奖励经验和银两，胜出国的代表将被封爵，且胜出国奖励“举国同庆”状态，全国上下副本战斗[00cc00]双倍奖励[-]，持续24小时"
				;
			have_pic = false;
			break;
		}
		
		if(_tran == null){
			return;
		}
		StartCoroutine(load(_tran));
	}
	 /// <summary>
	 /// The local _tran is the new help panel, parented to the target UI passed in as _tra.
	 /// </summary>
	 IEnumerator load(Transform _tra)
	{
		Transform _tran = UISystemManager.uiManager.GetLoadinstruction("Ground/instruction");
		_tran.parent = _tra;
		instructionManager i_m = _tran.FindChild("_instruction").GetComponent<instructionManager>();
		Texture2D tex = null;
		// The picture path is built from the button name; when have_pic is off or loading yields
		// no texture, the text branch below runs with info, which is empty unless the table set
		// it.
		if(have_pic){
			string loadPath = "instruction_pic/"+name;
			yield return StartCoroutine(UpdateSystem.Load(loadPath,true));
			tex = UpdateSystem.GetLoadResult(loadPath) as Texture2D;
		}
		if(tex != null){
			i_m.set_pic(tex);
			yield break;
		}
		
		i_m.set_size(info);
		yield break;
	}
}
