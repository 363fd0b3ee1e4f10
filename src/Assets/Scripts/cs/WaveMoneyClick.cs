/*
 * Handles the money-tree panel. The accelerate button asks for confirmation with a cost, and a
 * click on the tree joins the shake unless it is on cooldown or already joined. Close refreshes
 * legion info before destroying the panel.
 */
using UnityEngine;

public class WaveMoneyClick : MonoBehaviour 
{
	void OnClick()
	{
		switch (transform.name)
		{
			case "button": SetButton(); break;
			case "Close": SetClose(); break;
			default: SetChoose(); break;
		}
	}
	
	void SetButton()
	{
		Transform parent = UISystemManager.uiManager.transform;
		int cooltime = transform.parent.parent.GetComponent<WaveMoney>().GetCoolLeaveTime();
		if (cooltime <= 0)
			return;
		// Cost rises by 10 for each whole hour left, so 5400 seconds is 1 hour and costs 20.
		int cost = cooltime/3600;
		switch (cost)
		{
			case 0:cost = 10;break;
			case 1:cost = 20;break;
			case 2:cost = 30;break;
			case 3:cost = 40;break;
		}
		
		
		ShowTip tip = parent.GetComponent<ShowTip>();
		string messageText = "你确定花费" + cost +"元宝来取消冷却";
		// Sets the static ClickTip type and request name that go with the two-button tip.
		ClickTip.tipType = TipType.message;
		ClickTip.message = "Legion.accelerateLegionMoneyTreeCooldownTime";
		tip.InitTip(messageText, parent, eShowTipType.Two);
	}
	
	void SetChoose()
	{
		WaveMoney wm = transform.parent.GetComponent<WaveMoney>();
		if (wm.GetCoolLeaveTime() > 0)
		{
			UISystemManager.uiManager.Load_Tx_Warming("军团摇钱冷却中",2);
			return;
		}
		if (wm.GetParticipateWaveMoney())
		{
			UISystemManager.uiManager.Load_Tx_Warming("你已参与了本次摇钱",2);
			return;
		}
		_System.netWorld.SendQuestionScenceInfo("Legion.joinMoneyTree",false);
	}
	
	void SetClose()
	{
		_System.netWorld.SendQuestionScenceInfo("Legion.getMyLegionInfo",false);
		Destroy(transform.parent.gameObject);
	}
}
