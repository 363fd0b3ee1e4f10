/*
 * Runs a settings button's action, chosen by its GameObject name, by updating static flags,
 * PlayerPrefs or SDK calls; a name not listed does nothing.
 */
using UnityEngine;

/// <summary>
/// Set_click
/// 处理设置界面
/// </summary>
public class Set_click : MonoBehaviour {

	public void OnClick()
	{
		switch (transform.name)
		{
		case "GroOpen":
			// 开打重力感应开关
			CameraMove.isOpenSensor = true;
			// The sensor key is prefixed with the user name, so it is stored per user, while the
			// music and chat keys are shared.
			PlayerPrefs.SetInt(SdkInit.g_userName + "isOpenSensor", 1);
			break;
			
		case "GroClose":
			// 关闭重力感应开关
			CameraMove.isOpenSensor = false;
			PlayerPrefs.SetInt(SdkInit.g_userName + "isOpenSensor", 0);
			break;
			
		case "MusicOpen":
			Music_Manager.spund_volume = 1f;
			// Requires a ReturnLogin two levels up whose music_camera is already assigned.
			transform.parent.parent.GetComponent<ReturnLogin>().music_camera.audio.volume = 1f;

			PlayerPrefs.SetFloat("music_volue",1.0f);
			break;
			
		case "MusicClose":
			Music_Manager.spund_volume = 0f;
			transform.parent.parent.GetComponent<ReturnLogin>().music_camera.audio.volume = 0f;
			PlayerPrefs.SetFloat("music_volue",0.0f);
			break;
			
			case "ChatOpen":
			PlayerPrefs.SetInt("ChatOpen",1);
			AnnouncementManager.chatOpen = true;
			break;
			
		case "ChatClose":
			PlayerPrefs.SetInt("ChatOpen",0);
			AnnouncementManager.chatOpen = false;
			break;
			
		case "Signout":
			
			SdkInit.CallAndroidSdkObjFun("logout");
			break;
			
		case "UserCenter":
			
			SdkInit.CallAndroidSdkObjFun("enterGameCenter");
			break;
			
		}
	}
}
