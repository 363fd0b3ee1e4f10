/*
 * Starts a position tween on a given transform and then on MoveUI, switching each to ping-pong and
 * back to once, and keeps that transform in publicUI, which UIPosInit destroys in the _delete
 * mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*描述: UI中的移动事件系统*/

public class UIMove : MonoBehaviour{
	public Transform MoveUI;
	public Transform publicUI;
	public eTypeMove eMove = new eTypeMove();
	
	void UIPosInit(){	
		switch (eMove) {
			case eTypeMove._delete:
			if(publicUI != null)
			UISystemManager.uiManager.DestroyResources(publicUI.gameObject);
				break;
			case eTypeMove._trembling:
				break;
			case eTypeMove._yield:
			break;
		}
	}
	
	public IEnumerator Startpp(Transform tran){	
		TweenPosition tween = tran.GetComponent<TweenPosition>();
		tween.eventReceiver = transform.gameObject;
		yield return tween;
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;
		// Yielding a component only waits one frame, so each ping-pong style holds for a single
		// frame before being set back to Once.
		yield return tween;
		tween.style = UITweener.Style.Once;
		
		TweenPosition _tween = MoveUI.GetComponent<TweenPosition>();
		_tween.enabled = true;
		_tween.style = UITweener.Style.PingPong;
		yield return _tween;
		_tween.style = UITweener.Style.Once;
		
		publicUI = tran;
	}
}
