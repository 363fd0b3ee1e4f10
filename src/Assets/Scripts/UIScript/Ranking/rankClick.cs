/*
 * Handles clicks on ranking-screen buttons, choosing the action by the clicked GameObject's name.
 * Most actions send a Challenge request through _System.netWorld, close a window through the UI
 * manager, or forward the click to the ranking manager. The coroutines change and Windows_In, and
 * the helpers they use, are separate from this click dispatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class rankClick : UnityEngine.MonoBehaviour 
{
	static Dictionary<string, int> rz;
	
	/// <summary>
	/// Stays -1 until SetId is called; the Check case sends it as recordId.
	/// </summary>
	int id = -1;

	public void SetId(int _id)
	{
		id = _id;
	}

	public int GetId()
	{
		return id;
	}

	void OnClick()
	{
		string _name = name;
		UIManager uiManager = UISystemManager.uiManager;
		RankManager rankingUI = UISystemManager.uiManager.rankingUI;

		switch (_name) 
		{
			// yes and no both close the dialog two levels up; yes first asks the server to add
			// challenge count.
			case "yes":
				_System.netWorld.SendQuestionScenceInfo("Challenge.addChallengeCount", false);
				uiManager.DestroyResources (transform.parent.parent.gameObject);
				break;
			case "no":
				uiManager.DestroyResources(transform.parent.parent.gameObject);
				break;
			case "black":
				uiManager.DestroyResources(transform.parent.gameObject);
				break;
			case "top1":
				set_taginfo(1);
				break;
			case "top2":
				set_taginfo(2);
				break;
			case "top3":
				set_taginfo(3);
				break;
			case "top4":
				set_taginfo(4);
				break;
			case "top5":
				set_taginfo(5);
				break;
			case "attack":
				// A visible cooldown label means the challenge is cooling down. With no selected
				// opponent or no attempts left, a warning is shown; otherwise a gold prompt offers
				// to clear the cooldown for get_cooldowncost().
				if (uiManager.rankingUI.cool_down_label.enabled)
				{
					if(!uiManager.rankingUI.have_men)
					{
						UISystemManager.uiManager.Load_Tx_Warming("请选择对手",2);
					}
					else if(!uiManager.rankingUI.can_attack){

						UISystemManager.uiManager.Load_Tx_Warming("挑战次数已用完",2);
					
					}
					else
					{
						UISystemManager.uiManager.GoldUseMessageBox(rankingUI.transform,"challengeCountAdd", rankingUI.get_cooldowncost(), "attack_case", "你确定花费", "元宝，取消挑战冷却?",32);
					}
				}
				else
				{
					if (uiManager.rankingUI.can_attack)
					{
						// jump_ui is set to ranking and the loading UI is shown before the
						// challenge request, which carries save_atk_tag as post; going_to_atk is
						// also flagged on RankManager.
						uiManager.jump_ui = "ranking";
						uiManager.GetLoadUI (uiManager.transform,"Loading_atk",false);
						
						SFSObject data = new SFSObject();
						data.PutInt("post",UISystemManager.uiManager.rankingUI.save_atk_tag);
						RankManager.going_to_atk = true;
						_System.netWorld.Sendqestion("Challenge.challenge",data,false);
					}
					else	
					{
						uiManager.Load_Tx_Warming("挑战次数已用完",2);
					}
				}
				break;
			case "Check":
				uiManager.jump_ui = "ranking";
				SFSObject data2 = new SFSObject();
				data2.PutInt("recordId",id);
				_System.netWorld.Sendqestion("Challenge.getFightReplay",data2,true);

				break;
			case "gift":
				// The icon_gift1 sprite marks the reward as cooling down; otherwise the reward
				// warning is hidden and the daily reward is requested.
				if(transform.GetComponent<UISprite>().spriteName == "icon_gift1")
				{
					string words = "奖励冷却中";
					uiManager.Load_Tx_Warming(words,2);
				}
				else
				{
					rankingUI.gift_warmming.enabled = false;
					_System.netWorld.SendQuestionScenceInfo("Challenge.getDailyReward", false);
				}
				break;
			case "money_case":
				UISystemManager.uiManager.GoldUseMessageBox(rankingUI.transform, "challengeCountAdd", rankingUI.get_cooldowncost(), "money_case", "你确定花费", "元宝，取消挑战冷却?", 32);
				break;
			case "conwin_reward":
				conwin_reward_effect();
				break;
		}
	}

	void conwin_reward_effect()
	{
		// Same sprite test as the gift case: icon_gift1 sends Set_windows to the ranking manager
		// instead of requesting keep-win rewards.
		if(transform.GetComponent<UISprite>().spriteName== "icon_gift1")
		{
			UISystemManager.uiManager.rankingUI.SendMessage("Set_windows");
		}
		else
		{
			_System.netWorld.SendQuestionScenceInfo("Challenge.getKeepWinRewards", false);
		}
	}

	IEnumerator change()
	{
		// After a one-second wait, rebuilds gdUI with BuZhen_UI, requests the formation page and
		// swaps the checkmark tweens between BuZhen_UI and FengLu_UI.
		yield return new UnityEngine.WaitForSeconds(1);

		UISystemManager.uiManager.gdUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI (UISystemManager.uiManager.gdUI.transform.name,UISystemManager.uiManager.gdUI.transform,"BuZhen_UI",false);

		_System.netWorld.SendQuestionScenceInfo("Palace.getFormationPage", false);
		UnityEngine.Transform bz = UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI").FindChild("main").FindChild("BuZhen_UI");
		UnityEngine.Transform fl = UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI").FindChild("main").FindChild("FengLu_UI");
		change_choose(bz,fl); //切换标签
	}
	
	void change_choose(UnityEngine.Transform a,UnityEngine.Transform b)
	{
		TweenColor color1 = a.FindChild("Checkmark").GetComponent<TweenColor>();
		TweenColor color2 = b.FindChild("Checkmark").GetComponent<TweenColor>();
		// a takes b's from/to alpha values, and b is then set to fade from 1 to 0.
		color1.from.a = color2.from.a;
		color1.to.a = color2.to.a;		
		color2.from.a = 1;
		color2.to.a = 0;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	string GetName(string _name)
	{
		// Returns the text before the first parenthesis, e.g. panel(Clone) gives panel, or null
		// when there is none.
		int a = _name.IndexOf("(");

		if(a == -1)
		{
			return null;
		}
		_name = _name.Substring(0,a);
		return _name;
	}
	
	IEnumerator Windows_In(float wait,string name)
	{
		(transform.parent.parent.FindChild("black").GetComponent<UISprite>() as UISprite).enabled = false;
		
		string _name = GetName(name);
		
		// The target is the grandparent's child named _ plus that prefix. Both tweens ping-pong
		// for wait seconds, then are set to Once before the whole window is destroyed.
		TweenPosition tween = transform.parent.parent.transform.FindChild("_"+_name).gameObject.GetComponent<TweenPosition>();
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;
		
		TweenScale scale = transform.parent.parent.transform.FindChild("_"+_name).gameObject.GetComponent<TweenScale>();
		scale.enabled = true;
		scale.style = UITweener.Style.PingPong;
		
		yield return new UnityEngine.WaitForSeconds(wait);
		tween.style = UITweener.Style.Once;
		scale.style = UITweener.Style.Once;
		UISystemManager.uiManager.DestroyResources (transform.parent.parent.gameObject);
	}

	void set_taginfo(int type)
	{
		UISystemManager.uiManager.rankingUI.set_taginfo(type);
	}
}
