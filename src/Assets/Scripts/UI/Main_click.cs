/*
 * One click handler is shared by many buttons, and it picks its action from the GameObject's name.
 * Depending on the name, it closes the parent panel, slides a toolbar in or out, sends a named
 * request through _System.netWorld, or opens another window. Every click is ignored while
 * WeakGuide.isShowNewBuilding is true. Opening a popup sets UIManager.isClickScreen to false, and
 * closing one sets it back to true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainClick : MonoBehaviour {
	bool tool_bar_type;
	void OnClick()
	{
		if(WeakGuide.isShowNewBuilding)
		{
			return;
		}
		// Names must match exactly; a name that matches no case does nothing.
		string clickName = transform.name;
		switch (clickName) {
		case "close":
			UIManager.isClickScreen = true;
			Destroy(transform.parent.gameObject);
			break;
		case "back":
			StartCoroutine (tool_bar_move (0.1f));
			break;
		case "back_up":
			StartCoroutine (toolup_bar_move (0.1f));
			break;
		// The names "1", "4" and "6" all send the same feast-army request.
		case "1":
		case "4":
		case "6":
			UIManager.isClickScreen = false;
			_System.netWorld.SendQuestionScenceInfo ("Dungeons.showFeastArmyResult",false);
			break;
		case "2":
		case "8":
			close_boss_ui();
			_System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossActivityIntro",true);
			break;
		case "3":
			close_boss_ui();
			StartCoroutine(UISystemManager.uiManager.JumpToUI("YZ","SmartEarn"));
			break;
		case "5":
			_System.netWorld.SendQuestionScenceInfo("Challenge.challengeActRule",true);
			break;
		case "7":
			_System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarState",true);
			break;
		case "9":
			close_boss_ui();
			_System.netWorld.SendQuestionScenceInfo("LegionBoss.getLegionBossState",true);
			break;
		case "16":
			close_boss_ui();
			_System.netWorld.SendQuestionScenceInfo("CampTeamWar.getCampTeamWarInfo",true);
			break;
		case "btn_feastArmy_get":
			// The flag is set to true, then the result is requested. If the main UI is open, main
			// data is requested too, and then the popup is destroyed.
			if(!UIManager.isClickScreen){
				UIManager.isClickScreen = true;
			}
			_System.netWorld.SendQuestionScenceInfo("Dungeons.getFeastArmyResult",false);
			if(UISystemManager.uiManager.transform.FindChild("Main_UI") != null){
				_System.netWorld.SendQuestionScenceInfo("User.mainData",false);
			}
			Destroy(transform.parent.gameObject);
			break;
		case "firstpay":
			UISystemManager.uiManager.GetLoadWondows("Common/FirstPay");
			break;
		case "seven_present":
			_System.netWorld.SendQuestionScenceInfo("User.getFirstSevenDayInfo",false);
			break;
		case "Particle System":
			UISystemManager.uiManager.Load_Tx_Warming("1hit",1);
			break;
		case "head":
			UISystemManager.uiManager.jump_to_ui(jump_type.GD_WJ,jump_from.None);
			close_boss_ui ();
			break;
		case "money":
			UISystemManager.uiManager.mainInfo.Set_man_instruct(true);
			break;
		case "main_instruct":
			UISystemManager.uiManager.mainInfo.Set_man_instruct(false);
			break;
		case "onekey_get":
			_System.netWorld.SendQuestionScenceInfo("LuckyTree.oneKeyPickUp",false);
			break;
		case "notice":
			UISystemManager.uiManager.GetLoadWondows("Notice");
			break;
		}
	}

	/// <summary>
	/// Removes the WorldBossInfoUI child, if one exists, before moving on to another screen.
	/// </summary>
	void close_boss_ui()
	{
		if (UISystemManager.uiManager.transform.FindChild ("WorldBossInfoUI")) {
			Destroy (UISystemManager.uiManager.transform.FindChild ("WorldBossInfoUI").gameObject);
		}
	}

	/// <summary>
	/// Called on mainInfo. With true, it enables the sibling "main_instruct" and turns screen
	/// clicks off. With false, it hides this object and turns them back on.
	/// </summary>
	public void Set_man_instruct(bool type)
	{
		UIPanel p = transform.GetComponent<UIPanel> ();
		if (type) {
			UISystemManager.uiManager.set_enable (transform.parent.FindChild ("main_instruct"),true,true);
			UIManager.isClickScreen = false;
		} else {
			UISystemManager.uiManager.set_enable (transform,false,true);
			UIManager.isClickScreen = true;
		}
	}

	IEnumerator tool_bar_move(float wait)
	{
		TweenPosition tween_h = transform.parent.FindChild("tool_h").GetComponent<TweenPosition>();
		TweenPosition tween_s = transform.parent.FindChild("tool_s").GetComponent<TweenPosition>();
		// Acts only while the tween is idle, so a second click during the slide is ignored.
		if (!tween_h.enabled) {
			Vector3 pos = transform.localScale;
			transform.localScale = new Vector3(-pos.x,pos.y,pos.z);
			// The x scale is mirrored. It was 1 before the flip, so -pos.x is -1 and tool_bar_type
			// becomes false; starting from -1 makes it true.
			if(-pos.x > 0)
			{
				Main_Info.tool_bar_type = true;
			}else
			{
				Main_Info.tool_bar_type = false;
			}
			tween_h.enabled = true;
			tween_s.enabled = true;
			tween_h.style = UITweener.Style.PingPong;
			tween_s.style = UITweener.Style.PingPong;
			// Both tweens run in PingPong style for the wait time (0.1 s from OnClick) and are
			// then set to Once.
			yield return new WaitForSeconds (wait);
			tween_h.style = UITweener.Style.Once;
			tween_s.style = UITweener.Style.Once;
		}
	}

	/// <summary>
	/// Does the same as tool_bar_move for the single "tool" tween, without recording a direction.
	/// </summary>
	IEnumerator toolup_bar_move(float wait)
	{
		TweenPosition tween_h = transform.parent.FindChild("tool").GetComponent<TweenPosition>();
		if (!tween_h.enabled) {
			Vector3 pos = transform.localScale;
			transform.localScale = new Vector3(-pos.x,pos.y,pos.z);
			tween_h.enabled = true;
			tween_h.style = UITweener.Style.PingPong;
			yield return new WaitForSeconds (wait);
			tween_h.style = UITweener.Style.Once;
		}
	}
}
