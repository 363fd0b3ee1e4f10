/*
 * Routes NGUI OnClick messages by the clicked object's own name. Each listed name either sends a
 * named relay request to the server or calls a panel component found a fixed number of parents up.
 * Clicks on any other name do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class YZClick:MonoBehaviour
{

	static Dictionary<string,int> tl;
	void OnClick()
	{
		string parenName = transform.name;
		switch(parenName)
		{
			case "Recruit_btn":
			// Recruit_btn must be a direct child of the SelectUI object.
			transform.parent.GetComponent<SelectUI>().ClickRecruitBtn();
			break;
			case "Send_btn":
			_System.netWorld.SendQuestionScenceInfo("Relay.sendCaravan", false);
			break;
			case "Recv_Btn":
            // Passes its own transform so the JiedaiUI can tell which receive button was pressed.
            UISystemManager.uiManager.yzUI.getJiedatTransfrom().GetComponent<JiedaiUI>().ClickRecvButton(transform);
			break;
			case "Get_btn":
			_System.netWorld.SendQuestionScenceInfo("Relay.getRewards", false);
			break;
			case "in":
            // The parent's name identifies the market item, and YZEasyEarnIng_UI must sit exactly
            // four levels up, so changing the hierarchy depth breaks these two cases.
            transform.parent.parent.parent.parent.GetComponent<YZEasyEarnIng_UI>().ClickMarketItemBuy(transform.parent.name);
			break;
			case "out":
            transform.parent.parent.parent.parent.GetComponent<YZEasyEarnIng_UI>().ClickMarketItemSell(transform.parent.name);
			break;
			case "Btn_Bid":
			transform.parent.parent.GetComponent<YZEasyEarnIng_UI>().ClickBid();
			break;
			case "GetBackLink":
			transform.parent.parent.GetComponent<YZEasyEarnIng_UI>().ClickGetBackLink();
			break;
			case "ConfirmBack":
			_System.netWorld.SendQuestionScenceInfo("Relay.getSmartEarnPage", false);
			break;

			case "TipsConfirmBtn":
			_System.netWorld.SendQuestionScenceInfo("Relay.getSmartEarnPage", false);
			break;
		}
	}
}
