/*
 * Floating text. When both tweens have stopped, the object is renamed to its text, tx_po is
 * enabled again, and the label fades by 0.075 alpha every 0.1 s until it is destroyed, about 1.4 s
 * from full opacity. While BattlerUI exists, an object whose name differs from its text is hidden
 * if the text has the [00aeef] tag and destroyed otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class tx_warm_manager : MonoBehaviour
{
	public string _tx;
	public UILabel tx;
	public Transform tx_t;
	public TweenPosition _tran_po;
	public TweenPosition tx_po;
	float speed=50f;
	void Awake()
	{
		tx.text=string.Empty;
	}
	void Update()
	{
		if(UISystemManager.uiManager.transform.FindChild("BattlerUI") && transform.name!=tx.text)
		{
			if(tx.text.Contains("[00aeef]"))
			{
				transform.gameObject.SetActiveRecursively(false);
			}else
			{
				Destroy(transform.gameObject);
			}
		}
		if(!_tran_po.enabled && !tx_po.enabled)
		{
			transform.name=tx.text;
			tx_po.enabled=true;
			if(transform.gameObject.active)
			{
				StartCoroutine (color_change ());
			}
		}
	}
	IEnumerator color_change()
	{
		Color c=tx.color;
		if(c.a<0)yield break;
		yield return new WaitForSeconds(0.1f);
		c.a-=0.075f;
		tx.color=c;
		if(c.a<0)
		{
			Destroy(transform.gameObject);
		}
		StartCoroutine(color_change());
	}
}
