/*
 * Drives a confirm popup. InitInfo fills the message, lays out one or two buttons and, for the
 * scene variant, blocks screen clicks through UIManager.isClickScreen. Button presses arrive as
 * ClickOK or ClickChance. Each runs ClickAction and then asks the PopUpsManager on
 * UISystemManager.uiManager to destroy the popup. A confirm sends the server request chosen by the
 * ActionType given to InitInfo, while a cancel only restores screen clicks.
 */
using UnityEngine;
using System.Collections;

public class PopUps : MonoBehaviour {
	public enum ActionType : int{
		none,
		activityOpen,
		activityClose
	}
	public enum EnScence : int{
		UI,
		Scenc,
	}
	public enum EnType : int{
		doubleType,
		singleType,
	}
	
	EnType 	type;
	ActionType acType;
	EnScence scenType = EnScence.Scenc;

	[SerializeField] private Transform ok;
	[SerializeField] private Transform chance;

	[SerializeField] private UILabel 	strEx;
	[SerializeField] private string[]	strExplain;


	/// <summary>
	/// Call once, right after the popup is created, because the later clicks read the scene and
	/// action types stored here.
	/// </summary>
	public void InitInfo (string okText,string chanceText,string strEx,EnType type,EnScence scType,ActionType acType)
	{
		this.strEx.text = strEx;
		this.type = type;
		scenType = scType;
		this.acType = acType;

		switch(type)
		{
		case EnType.singleType:
			ok.FindChild("Label").GetComponent<UILabel>().text = okText;
			ok.localPosition = new Vector3 (0f,-54f,-6f);
			// SetChanceState runs to its yield break inside StartCoroutine, so the cancel button
			// is hidden before InitInfo returns.
			StartCoroutine(SetChanceState(false));
			break;
		case EnType.doubleType:
			ok.localPosition = new Vector3 (105f,-54f,-6f);
			StartCoroutine(SetChanceState(true));
			break;
		}

		switch(scenType)
		{
		case EnScence.Scenc:
			UIManager.isClickScreen = false;
			break;
		}
	}


	void ClickOK()
	{
		ClickAction (true);
		UISystemManager.uiManager.GetComponent<PopUpsManager> ().DeletePop();
	}
	void ClickChance ()
	{
		ClickAction (false);
		UISystemManager.uiManager.GetComponent<PopUpsManager> ().DeletePop();
	}

	void ClickAction (bool isSure)
	{
		if(isSure == false)
		{
			switch(scenType)
			{
			case EnScence.Scenc:
				UIManager.isClickScreen = true;
				break;
			}
			return;
		}
		// With ActionType.none no request is sent.
		switch(acType)
		{
		case ActionType.activityOpen:
			_System.netWorld.SendQuestionScenceInfo("LegionBoss.callLegionBossInfo",false);
			break;
		case ActionType.activityClose:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			break;
		}

	}

	IEnumerator SetChanceState (bool state)
	{
		chance.GetComponent<BoxCollider>().enabled = state;
		chance.GetComponent<UIImageButton>().enabled = state;
		chance.FindChild("Background").GetComponent<UISlicedSprite>().enabled = state;
		chance.FindChild("Label").GetComponent<UILabel>().enabled = state;
		yield break;
	}
}
