/*
 * Forwards the applied-legion list and single removals to the AppliedList component on the
 * serialized list transform. When that transform is unassigned, it logs an error and does nothing.
 */
using UnityEngine;
using System.Collections.Generic;


public class HasAppliedUI : MonoBehaviour 
{
	[SerializeField]
	Transform list = null;
	public void SetHasAppliedList(List<CgetMyLegionApplyList> _list)
	{
		if (list == null)
		{
			Debug.LogError("HasApplied/list is null");
			return;
		}
		
		AppliedList al = list.GetComponent<AppliedList>();
		al.InitArmyGroupList(_list);
	}
	
	public void DeleteArmy(int _id)
	{
		if (list == null)
		{
			Debug.LogError("HasApplied/list is null");
			return;
		}
		
		AppliedList al = list.GetComponent<AppliedList>();
		al.DeleteArmy(_id);
	}
}
