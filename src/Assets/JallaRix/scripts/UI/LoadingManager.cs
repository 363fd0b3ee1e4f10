/*
 * Shows a loading indicator and gives up after a timeout. InitLoading instantiates the prefab at
 * psth under this object and starts UpdateLoading, which swaps the sprite every half second and
 * restarts itself. Once more than 15 seconds have passed, it sets the exit tip type, opens a
 * common window unless a scene switch is loading, clears NetWorld.msgSock and removes the
 * indicator through DeleteObject.
 */
using UnityEngine;
using System.Collections;

public class LoadingType : MonoBehaviour
{
	[SerializeField] string psth;
	[SerializeField] string psth2;
	Transform onself;
    Transform onself2;
	float LoadingTime; 
	float LoadingTime2;
    int MaxCount = 4;

	public void InitLoading()
	{
		// This duplicate guard matches only when the prefab is named Loading, because the copy
		// takes the prefab's name below.
		if (transform.FindChild("Loading") != null) return;
		GameObject Loading = Resources.Load(psth) as GameObject;
		GameObject _lod = Instantiate(Loading) as GameObject;
		_lod.transform.parent = transform;
		_lod.transform.localScale = Loading.transform.localScale;
		_lod.transform.localPosition = Loading.transform.localPosition;
		_lod.transform.name = Loading.name;
		// The animated sprite is a child of the copy with the prefab's name; if it is absent, no
		// animation starts.
		onself = _lod.transform.FindChild(Loading.name);
		if (onself == null) return;
		StartCoroutine(UpdateLoading(0));
		// This is set after StartCoroutine but still before the first timeout check, which runs
		// only after the first 0.5 s wait.
		LoadingTime = Time.time;
	}
	public void DeleteObject()
	{
		Transform deleteload = transform.FindChild("Loading");
		if (deleteload == null) return;
		UISystemManager.uiManager.DestroyResources(deleteload.gameObject);
	}
    [SerializeField] string responseMsg;

    IEnumerator UpdateLoading(int _count)
	{
		UISprite icon = onself.GetComponent<UISprite>();
        icon.spriteName = "Loading" + _count;
		icon.MakePixelPerfect();
		yield return new WaitForSeconds(0.5f);
		_count++;
		// With MaxCount 4 the frames run Loading0 to Loading3, and after 3 the count wraps back to
		// 0.
		if (_count >= MaxCount) _count = 0;
		if (Time.time - LoadingTime > 15)
		{
			ClickTip.tipType = TipType.exit;
			if(UISwitchLoading.g_bLoading == false) {
				UISystemManager.uiManager.GetLoadWondows("Common/load_lost1");
			}
			NetWorld.msgSock = false;
			LoadingTime = 0;
			DeleteObject();
			yield break;
		}
		else
 		{
			if (onself != null) StartCoroutine(UpdateLoading(_count));
		}
	}
}
