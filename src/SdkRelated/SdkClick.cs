/*
 * Handles an SDK button according to the ButtonType set in the inspector. The user-center types
 * call enterGameCenter on the Android SDK, start game sends SelsarenStartGame four parents up, and
 * fast start calls SdkInit. It also receives SDK callbacks that reload a login scene or quit the
 * app on sign-out.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;

public class SdkClick : MonoBehaviour {
		
	public enum ButtonType
	{
		none = 0,
		uc_user_center = 1,
		selsaren_start_game = 2,
		//酷摸
		selsaren_fast_start = 3,
		v91_user_center = 4,
		ggg_user_center = 5,
		v91IOS_user_center = 6
	}
	
	public ButtonType m_LoginType;
	
	/// <summary>
	/// Used only by selsaren_fast_start, so it must be assigned for that type.
	/// </summary>
	public SdkInit m_SdkInit;

	void OnClick()
	{	
		switch(m_LoginType)
		{
			case SdkClick.ButtonType.uc_user_center:
			
				SdkInit.CallAndroidSdkObjFun("enterGameCenter");
				
				break;
			case SdkClick.ButtonType.v91_user_center:
			case SdkClick.ButtonType.ggg_user_center:
				SdkInit.CallAndroidSdkObjFun("enterGameCenter");
				break;
				
			case SdkClick.ButtonType.selsaren_start_game:
			
				transform.parent.parent.parent.parent.SendMessage("SelsarenStartGame");
				
				break;
			case SdkClick.ButtonType.selsaren_fast_start:
			
				m_SdkInit.SelsarenFastGame();
			
				 break;
			// none and v91IOS_user_center do nothing here.
			default:
			
				break;
		}
	}

	public void OnUcSdkLoginCallBack(string param)
	{
		// Drops the current server connection, records channel 1 and the SDK's login string in
		// SdkInit statics, then loads UC_ReLogin.
		_System.netWorld.smartFox.KillConnection();
		SdkInit.g_loginChanel = 1;
		SdkInit.g_chanelType = 1;
		SdkInit.g_loginInfo = param;
		Application.LoadLevel("UC_ReLogin");
	}
	
	public void OnGGGSdkSignout(string param)
	{
		//可以判断为接到账号注销消息,统一调用退出公用接口
        Application.Quit();
	}

}
