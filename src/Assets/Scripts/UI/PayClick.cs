/*
 * One click component whose action is chosen by m_type in the inspector. Most types forward a
 * message with SendMessage to the parent, or to the object itself, where handlers such as
 * PayManager's ClickCheckbox, ClickConfirm and Close receive it. First-pay confirm starts a
 * payment, and go_recharge opens the recharge window.
 */
using UnityEngine;

public class PayClick : MonoBehaviour {
	public enum ClickType
	{
		none,
		checkbox,
		ok,
		cancel,
		cancelself,
		first_pay_btn_left,
		first_pay_btn_right,
		first_pay_btn_confirm,
		sms_pay,
		go_recharge,
		others_pay,
		close,
		paynosetconfirm,
	}
	/// <summary>
	/// The types none and paynosetconfirm match no case, so those clicks do nothing.
	/// </summary>
	public ClickType m_type = ClickType.none;
	public int m_checkboxId = -1;
	void OnClick()
	{
		switch(m_type)
		{
		case ClickType.checkbox:
			if(SdkInit.g_loginType == SdkInit.LoginType.egame){
				// For the egame login type the receiver is two levels up; for every other type it
				// is the parent.
				transform.parent.parent.SendMessage ("ClickCheckbox", m_checkboxId);
							} else {
								transform.parent.SendMessage ("ClickCheckbox", m_checkboxId);
							}
			break;
		case ClickType.ok:
			transform.parent.SendMessage ("ClickConfirm");
			break;
		case ClickType.cancel:
			transform.parent.SendMessage ("Close");
			break;
		case ClickType.cancelself:
			//关掉自己..
			transform.SendMessage("Close");
			break;
		case ClickType.first_pay_btn_left:
			transform.parent.SendMessage("ClickLeft");
			break;
		case ClickType.first_pay_btn_right:
			transform.parent.SendMessage("ClickRight");
			break;
		case ClickType.first_pay_btn_confirm:
				if (SdkInit.g_loginType == SdkInit.LoginType.selsaren) {
					// The amount is PayManager.g_chooseRmb, which PayRequest or ClickConfirm set
					// earlier.
					SdkInit.CallAndroidSdkObjFun ("pay", _System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed, PayManager.g_chooseRmb, _System.gamedate.GetMainDate().userRoleName);
				} else {
					UIClickEvent.ClickPayEvent ();
				}
				UIManager.isClickScreen = true;
				Destroy(transform.parent.gameObject);
			break;
		case ClickType.sms_pay:
		case ClickType.others_pay:
			// The button's own name is passed as the tab to open.
			transform.parent.SendMessage("ClickTab",transform.name);
			break;
		case ClickType.go_recharge:
			// If Recharge_present is already open, nothing happens. Otherwise loading starts, the
			// main UI is removed, the window opens, and this popup closes.
			if (UISystemManager.uiManager.transform.FindChild ("Recharge_present")) {
				return;
			} else {
				UISystemManager.uiManager.jump_ui = "main";
				UISwitchLoading.StartLoading ();
				if (UISystemManager.uiManager.transform.FindChild ("Main_UI")) {
					Destroy (UISystemManager.uiManager.mainInfo.gameObject);
				}
				UISystemManager.uiManager.DeleteObJ ();
				UISystemManager.uiManager.GetLoadWondows ("Activity/Recharge_present");
				Destroy (transform.parent.gameObject);
			}
			break;
		case ClickType.close:
			UIManager.isClickScreen = true;
			Destroy(transform.parent.gameObject);
			break;
		}
		
	}
}
