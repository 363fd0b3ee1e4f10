/*
 * Holds the join panel's list transform, hands legion lists to its ArmyGroupListInfo and toggles
 * the ApplyJoin button. show_part records whether the partial list, rather than the full one, is
 * on screen.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class JoinManager : MonoBehaviour 
{
	[SerializeField]
	Transform list = null;

	public bool show_part;
		
	void Start () 
	{
		show_part = true;
	}
	
	public Transform GetListTranform()
	{
		return list;
	}
	
	public void SetArmyGroupList(List<CgetLegionInfoList> _list)
	{
		if (list == null)
		{
			Debug.LogError("JoinManager/list is null");
			return;
		}
		
		ArmyGroupListInfo agli = list.GetComponent<ArmyGroupListInfo>();
		agli.InitArmyGroupList(_list);
		// Each fresh list re-enables the apply button until a row is chosen.
		SetApplyJoinType(false);
	}
	
	public void SetApplyJoinType(bool b)
	{
		Transform big = transform.FindChild("ApplyJoin");
		BoxCollider bc = big.GetComponent<BoxCollider>();
		Transform son = big.FindChild("Background");
		UISprite sprite = son.GetComponent<UISprite>();
		if (b)
		{
			bc.enabled = false;
			sprite.spriteName = "btn_grey";
		}
		else
		{
			bc.enabled = true;
			sprite.spriteName = "btn_yellow0";
		}
	}
}
