/*
 * Spawns tip dialogs from prefabs in Resources/UI under a given parent and fills in their text.
 * Each public InitTip chooses TipOne or TipTwo by eShowTipType and passes the prefab to a private
 * builder. The builder instantiates the prefab, stacks it in depth by counting same-named
 * siblings, writes the description into GameObject/Des, and may move it to a fixed depth.
 * TweenPosOK and UIBuffer act on the component's own transform: they either remove the parent or
 * play a short vertical nudge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
///<summary>
///显示提示
///<summary>
public class ShowTip : MonoBehaviour {
	
	private int mask;
	
	public void SetLaskMask(int _mask )
	{
		mask = _mask;
	}
	
	/// <summary>
	/// Only the one and Two cases do anything, so any other type creates no tip; only the one case
	/// also stops the switch-loading indicator.
	/// </summary>
	public void InitTip(string _des,Transform _tran,eShowTipType _type)
	{
		switch(_type)
		{
		case eShowTipType.one:
			GameObject obj = Resources.Load("UI/TipOne") as GameObject;
			UISwitchLoading.StopLoading();
			SetTipInfo(obj,_tran,_des);
			break;
			
		case eShowTipType.Two:
			GameObject bbj = Resources.Load("UI/TipTwo") as GameObject;
			SetTipInfo(bbj,_tran,_des);
			break;
			
		}
	}
	
	public void InitTip(string _des, Transform _tran, eShowTipType _type, float scale)
	{
		switch(_type)
		{
		case eShowTipType.one:
			GameObject obj = Resources.Load("UI/TipOne") as GameObject;
			UISwitchLoading.StopLoading();
			SetTipInfo(obj,_tran,_des,scale);
			break;
			
		case eShowTipType.Two:
			GameObject bbj = Resources.Load("UI/TipTwo") as GameObject;
			SetTipInfo(bbj,_tran,_des,scale);
			break;
			
		}
	}
	
	/// <summary>
	/// Only one_des is handled, and it loads TipOne. Unlike the other overloads, it does not stop
	/// the loading indicator.
	/// </summary>
	public void InitTip(string _des, Transform _tran, eShowTipType _type, string btn_des, float scale)
	{
		if(_type == eShowTipType.one_des){
			GameObject obj = Resources.Load("UI/TipOne") as GameObject;
			SetLoadTipOne(obj, _tran, _des, btn_des, scale);
		}
	}
	
	private void SetTipInfo(GameObject obj , Transform _tran, string _des)
	{
		GameObject mdu = UnityEngine.Object.Instantiate (obj)as GameObject;
	    mdu.transform.parent = _tran;
		
		// The loop runs before the clone is renamed, so the clone still has Instantiate's default
		// name and is not counted. Each earlier tip of the same prefab adds 5: with two TipOne
		// present, index is 10 and z becomes -471.
		int index = 0;
		
		for(int i = 0 ; i < _tran.GetChildCount() ; i++)
		{
			if(_tran.GetChild(i).name == obj.name)
			{
				index += 5;
			}
		
		}
		mdu.transform.localPosition = new Vector3(0f,0f,-461 - index);
		mdu.transform.localScale = Vector3.one;
		mdu.name = obj.name;
		
		Transform t = mdu.transform.FindChild("GameObject");
		
		Transform deres = t.FindChild("Des");
		
		if(t == null)
		{
			Debug.Log("----find no Tip/Des--");
		}
		deres.GetComponent<UILabel>().text = _des;
		// If BigLoading exists under the UI manager, or the text is one of two fixed exit prompts,
		// the stacked depth is replaced with z -560.
		if(UISystemManager.uiManager.transform.FindChild("BigLoading") || _des =="你确定要离开游戏" || _des =="连接服务器超时，\n点击确定将离开游戏？"){
			mdu.transform.localPosition = new Vector3(0f,0f,-560f);
		}
		
	}
	
	private void SetTipInfo(GameObject obj , Transform _tran, string _des, float scale)
	{
		GameObject mdu = UnityEngine.Object.Instantiate (obj)as GameObject;
	    mdu.transform.parent = _tran;
		
		int index = 0;
		
		for(int i = 0 ; i < _tran.GetChildCount() ; i++)
		{
			if(_tran.GetChild(i).name == obj.name)
			{
				index += 5;
			}
		
		}
		mdu.transform.localPosition = new Vector3(0f,0f,-461 - index);
		mdu.transform.localScale = Vector3.one;
		mdu.name = obj.name;
		
		Transform t = mdu.transform.FindChild("GameObject");
		
		Transform deres = t.FindChild("Des");
		
		if(t == null)
		{
			Debug.Log("----find no Tip/Des--");
		}
		deres.GetComponent<UILabel>().text = _des;
		// Scale applies only to the description label, and its z scale is set to 0.
		deres.localScale = new Vector3( scale, scale, 0f );
		if(UISystemManager.uiManager.transform.FindChild("BigLoading") || _des =="你确定要离开游戏" || _des =="连接服务器超时，\n点击确定将离开游戏？"){
			mdu.transform.localPosition = new Vector3(0f,0f,-560f);
		}
	}
	
	private void SetLoadTipOne(GameObject obj , Transform _tran, string _des, string btn_des, float scale)
	{
		GameObject mdu = UnityEngine.Object.Instantiate (obj)as GameObject;
	    mdu.transform.parent = _tran;
		
		int index = 0;
		
		for(int i = 0 ; i < _tran.GetChildCount() ; i++)
		{
			if(_tran.GetChild(i).name == obj.name)
			{
				index += 5;
			}
		
		}
		mdu.transform.localPosition = new Vector3(0f,0f,-461 - index);
		mdu.transform.localScale = Vector3.one;
		mdu.name = obj.name;
		
		Transform t = mdu.transform.FindChild("GameObject");
		
		Transform deres = t.FindChild("Des");
		
		if(t == null)
		{
			Debug.Log("----find no Tip/Des--");
		}
		deres.GetComponent<UILabel>().text = _des;
		deres.localScale = new Vector3( scale, scale, 0f );
		if(UISystemManager.uiManager.transform.FindChild("BigLoading") || _des =="你确定要离开游戏" || _des =="连接服务器超时，\n点击确定将离开游戏？"){
			mdu.transform.localPosition = new Vector3(0f,0f,-560f);
		}
		// The button label must be set before the rename, because afterwards the OK child can only
		// be found as Chance.
		UILabel chance = t.FindChild("OK").FindChild("Des").GetComponent<UILabel>();
		chance.text = btn_des;
		t.FindChild("OK").name = "Chance";
	}

	private void TweenPosOK()
	{
		// The comparison is exact on float values. Only y 400 removes the parent, only y 0 starts
		// the nudge, and any other y does nothing.
		if(transform.localPosition.y == 400f)
		{
			UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
		}
		else if(transform.localPosition.y == 0f)
		{
			StartCoroutine(UIBuffer(transform));
		}
	}

	IEnumerator UIBuffer(Transform tran)
	{
		// Subtracting a negative y raises the transform by 5, and the addition after 0.1 s returns
		// it to where it started.
		tran.localPosition -= new Vector3(0f,-5f,0f);
		
		yield return new WaitForSeconds(0.1f);
		
		tran.localPosition += new Vector3(0f,-5f,0f);
	}
}
