/*
 * Sets up the settings panel from saved preferences and static flags, and later closes it. Awake
 * sets the music, chat and gravity checkboxes, blocks screen clicks and hides both account
 * buttons. Start then shows the button that matches the SDK login type. SetCloseSet reverses the
 * click block and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public class ReturnLogin : MonoBehaviour {
	[SerializeField]private Transform MusicOpen;
	[SerializeField]private Transform MusicClose;
	
	[SerializeField]private Transform GroOpen;
	[SerializeField]private Transform GroClose;
	
	[SerializeField]private GameObject Signout;
	[SerializeField]private GameObject UserCenter;
	[SerializeField]private Transform ChatOpen;
	[SerializeField]private Transform ChatClose;

	public bool camer_close = false;
	
	public Camera music_camera;
	void Awake() 
	{

		// This must run before the music branch, because Set_click.OnClick on MusicOpen sets this
		// camera's audio volume through this component.
		music_camera = UISystemManager.Instance.GetComponent<UIComponentMoveManager>()._camera;
		
		// 设置音乐开关
		if (PlayerPrefs.GetFloat("music_volue") == 1f) {
			MusicOpen.GetComponent<Set_click>().OnClick();
			MusicOpen.GetComponent<UICheckbox>().startsChecked = true;
			MusicClose.GetComponent<UICheckbox>().startsChecked = false;
			
			(MusicOpen.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,1f);
			(MusicClose.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,0f);
		}
		
		// Like music, chat is restored only when saved as on. A missing key reads as 0 and leaves
		// the prefab's default checkbox state.
		if (PlayerPrefs.GetInt("ChatOpen") == 1) {
			ChatOpen.GetComponent<Set_click>().OnClick();
			ChatOpen.GetComponent<UICheckbox>().startsChecked = true;
			ChatClose.GetComponent<UICheckbox>().startsChecked = false;
			
			(ChatOpen.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,1f);
			(ChatClose.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,0f);
		}
		
		// 设置重力感应开关
		if (CameraMove.isOpenSensor) {
			GroOpen.GetComponent<UICheckbox>().startsChecked = true;
			GroClose.GetComponent<UICheckbox>().startsChecked = false;
			(GroOpen.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,1f);
			(GroClose.FindChild("Checkmark").GetComponent<UISprite>()).color = new Color (1f,1f,1f,0f);
		}
		UIManager.isClickScreen = false;
		Signout.SetActiveRecursively(false);
		UserCenter.SetActiveRecursively(false);
		
	}
	
	
	
	// Use this for initialization
	void Start () {
		if(SdkInit.g_loginType == SdkInit.LoginType.ggg)
		{
			Signout.SetActiveRecursively(true);
		}else if(SdkInit.g_loginType == SdkInit.LoginType.cw || SdkInit.g_loginType == SdkInit.LoginType.duoku)
		{
			UserCenter.SetActiveRecursively(true);
		}
	}
	

	public IEnumerator SetCloseSet()
	{
		// Waits 0.1 s before resetting OneType, re-enabling screen clicks and destroying the
		// panel.
		yield return new WaitForSeconds(0.1f);
		NetWorld.OneType = 0;
		UIManager.isClickScreen = true;
		Destroy(transform.gameObject);
	}
}
