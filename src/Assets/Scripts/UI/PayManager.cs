/*
 * Lets the player pick a payment amount and starts the payment. Each entry in m_CheckBox has a
 * "yes" tick sprite. Start ticks entry 0, ClickCheckbox moves the tick, and ClickConfirm turns the
 * ticked index into an amount and calls Pay before closing. PayRequest is a separate static entry
 * point: it records the amount and where the request came from, then asks the server to check
 * first recharge. Pay picks an Android SDK call, and its argument list, from the login type.
 */
using UnityEngine;

public class PayManager : MonoBehaviour {
	public Transform[] m_CheckBox;
	/// <summary>
	/// Static, so PayClick's first-pay confirm can read the last chosen amount.
	/// </summary>
	public static int g_chooseRmb = 0;
	/// <summary>
	/// -1 means no box is ticked yet.
	/// </summary>
	private int m_curClick = -1;
	public static bool g_openFromScence = true;
	void Start()
	{
		UIManager.isClickScreen = false;
		ClickCheckbox (0);
	}

	void ChangeCheckBoxStatus(Transform tran,bool enable)
	{
		tran.FindChild ("yes").GetComponent<UISprite> ().enabled = enable;
	}

	public void ClickCheckbox(int pos)
	{
		// Indexes out of range and repeat clicks are ignored. Moving from 2 to 4 ticks 4, unticks
		// 2 and stores 4.
		if (pos < m_CheckBox.Length && pos != m_curClick) {
			ChangeCheckBoxStatus(m_CheckBox[pos],true);
			if(m_curClick != -1){
				ChangeCheckBoxStatus(m_CheckBox[m_curClick],false);
			}
			m_curClick = pos;
		}
	}
	
	public void ClickConfirm()
	{
		int mon = 0;
		// Indexes 0 to 5 map to 10, 20, 50, 100, 500 and 1000; any other index gives 10.
		switch (m_curClick) {
		case 0:
			mon = 10;
			break;
		case 1:
			mon = 20;
			break;
		case 2:
			mon = 50;
			break;
		case 3:
			mon = 100;
			break;
		case 4:
			mon = 500;
			break;
		case 5:
			mon = 1000;
			break;
		default:
			mon = 10;
			break;
		}
		g_chooseRmb = mon;
		Pay (mon);
		Close ();
	}

	public static void PayRequest(int mon,bool openFromScense)
	{
		g_chooseRmb = mon;
		g_openFromScence = openFromScense;
		_System.netWorld.SendQuestionScenceInfo ("ActivityOpen.checkFirstRecharge",false);
	}

	public void Close()
	{
		// Close destroys the window, turns screen clicks back on and unloads unused assets.
		Destroy (transform.gameObject);
		UIManager.isClickScreen = true;
		Resources.UnloadUnusedAssets ();
	}

	public static void Pay(int mon)
	{
		//如果在登陆同台
		switch (SdkInit.g_loginType) {
		// This group passes five arguments. The next group adds SdkInit.g_loginChanel. egame calls
		// paySms or pay, depending on EgamePayManager.g_payType. v91ios and unlisted types do
		// nothing.
		case SdkInit.LoginType.selsaren:
		case SdkInit.LoginType.uc:
		case SdkInit.LoginType.downjoy:
		case SdkInit.LoginType.v91:
		case SdkInit.LoginType.ggg:
		case SdkInit.LoginType.mi:
		case SdkInit.LoginType.ld:
		case SdkInit.LoginType.cw:
		case SdkInit.LoginType.anzhi:
		case SdkInit.LoginType.jifeng:
		case SdkInit.LoginType.duoku:
		case SdkInit.LoginType.wandoujia:
		case SdkInit.LoginType.baoruan:
			SdkInit.CallAndroidSdkObjFun ("pay", _System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed, mon, _System.gamedate.GetMainDate().userRoleName);
			break;
						//自己是服务器的充值
		case SdkInit.LoginType.feiliu:
		case SdkInit.LoginType.nduo:
		case SdkInit.LoginType.muzhiwang:
		case SdkInit.LoginType.ONEKILOCHI:
		case SdkInit.LoginType.MEIZU:
		case SdkInit.LoginType.SANXIANG:
		case SdkInit.LoginType.SHIZI:
		case SdkInit.LoginType.JINLI:
		case SdkInit.LoginType.GOOGLE:
		case SdkInit.LoginType.ZTE:
		case SdkInit.LoginType.ONEFIVE:
		case SdkInit.LoginType.ONESEVENSY:
		case SdkInit.LoginType.PIPA:
		case SdkInit.LoginType.P9P9:
			SdkInit.CallAndroidSdkObjFun ("pay", _System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed, mon, _System.gamedate.GetMainDate().userRoleName, SdkInit.g_loginChanel);
			break;
					//移动egame,判断一下
		case SdkInit.LoginType.egame:
			if (EgamePayManager.g_payType == EgamePayManager.PayType.sms) {
				SdkInit.CallAndroidSdkObjFun ("paySms", _System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed, mon, string.Empty);
			} else {
				SdkInit.CallAndroidSdkObjFun ("pay", _System.gamedate.GetMainDate().userId, _System.gamedate.GetMainDate().userRoleId, SdkInit.g_serverChoosed, mon, string.Empty);
			}
			break;
		case SdkInit.LoginType.v91ios:
			break;
		default:
			break;
		}
	}
}
