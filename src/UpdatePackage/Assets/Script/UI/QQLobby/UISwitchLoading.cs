/*
 * Shows and hides the shared switch-loading overlay held in
 * UISystemManager.uiManager.m_uiSwitchLoading, with its state in the static g_bLoading.
 * StartLoading turns the overlay on and starts a timer. If loading is still flagged after
 * m_Timeout seconds, a BlackLoadingTipsBox prefab is placed under the overlay, and its handlers
 * either request main data or exit. StopLoading closes the overlay only after g_bNotCloseOnce is
 * used up. Opening, closing and both handlers all remove any tips box and stop the pending timer
 * first.
 */
using System.Collections;
using UnityEngine;

public class UISwitchLoading: MonoBehaviour {
	public UISprite m_spriteRolling;
	public float m_changCd = 0.2f;
	private float m_Timeout = 15;
	private int m_rollCount = 0;
	public static bool g_bLoading = false;
	public static int g_bNotCloseOnce = 0;      //不关闭加载界面的次数

	void Start () {

	}

	/// <summary>
	/// Cycles the sprite name through "0" to "3", one step every m_changCd seconds. It restarts
	/// itself by name, so StopCoroutine("goRolling") can end the chain.
	/// </summary>
	IEnumerator goRolling() {
		yield return new WaitForSeconds(m_changCd);
		m_rollCount ++;
		m_rollCount = m_rollCount%4;
		m_spriteRolling.spriteName = "" + m_rollCount;
		StartCoroutine("goRolling");
	}

	public static bool StartLoading () {
		g_bLoading = true;
		UISystemManager.uiManager.m_uiSwitchLoading.SetActiveRecursively (true);
		UISystemManager.uiManager.m_uiSwitchLoading.GetComponent<UISwitchLoading>().StartTimeout();
		return true;
	}

	/// <summary>
	/// Clearing first means a repeated StartLoading never leaves two timers or two tips boxes
	/// alive.
	/// </summary>
	public void StartTimeout() {
		DestroyTipsBox ();
		StartCoroutine("TimeoutRoutine");
	}
    
	public static bool StopLoading () {
        if (!can_close()) { 
			//需要关闭二次
			return true;
		}
		
		DestroyTipsBox ();
		UISystemManager.uiManager.m_uiSwitchLoading.SetActiveRecursively (false);
		g_bLoading = false;
		return true;
	}

	/// <summary>
	/// Example: with g_bNotCloseOnce at 2, the first StopLoading drops it to 1 and keeps the
	/// overlay open, and the second drops it to 0 and closes it. With 1, the first call closes it
	/// at once.
	/// </summary>
	static bool can_close()
	{
		if (g_bNotCloseOnce == 0) return true;

		g_bNotCloseOnce --;
		if (g_bNotCloseOnce == 0) return true;
		
		return false;
	}
	

	/// <summary>
	/// Checks g_bLoading again after the wait, because StopLoading may already have closed the
	/// overlay.
	/// </summary>
	IEnumerator TimeoutRoutine() {
        yield return new WaitForSeconds(m_Timeout);

		Debug.Log("TimeoutRoutine 10!");
		if (g_bLoading) {
			GameObject box = Resources.Load ("UI/Common/BlackLoadingTipsBox") as GameObject;
			GameObject objBox = GameObject.Instantiate (box) as GameObject;
			objBox.name = "BlackLoadingTipsBox";
			objBox.transform.parent = transform;
			objBox.transform.localPosition = box.transform.localPosition;
			objBox.transform.localScale = box.transform.localScale;
		}
	}

	public void OnReturnMainEvent() {
		DestroyTipsBox ();
		_System.netWorld.SendQuestionScenceInfo ("User.mainData", true);
	}
	public void OnRebootEvent() {
		DestroyTipsBox ();
		_System.Exit ();
	}

	public static void DestroyTipsBox() {
		Transform trans;
		if ((trans = UISystemManager.uiManager.m_uiSwitchLoading.transform.FindChild("BlackLoadingTipsBox")) != null) {
			GameObject.Destroy(trans.gameObject);
		}
		UISystemManager.uiManager.m_uiSwitchLoading.GetComponent<UISwitchLoading>().StopCoroutine("TimeoutRoutine");

    }
}
