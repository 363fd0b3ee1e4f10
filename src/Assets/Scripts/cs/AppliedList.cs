/*
 * Builds one row per pending application and names each row after its application id, so
 * DeleteArmy can find and remove it by that id. Remaining time is shown as h:m:s.
 */
using UnityEngine;
using System.Collections.Generic;

//已申请的军团列表（每行以申请id命名，NoArmyGroupClick 取消申请时发送）
public class AppliedList : ArmyGroupRowList 
{
	public void InitArmyGroupList(List<CgetMyLegionApplyList> _list)
	{
		for (int i = 0; i < _list.Count; i++)
		{
			Transform _item = AddRow(transform, "AppliedChild", _list[i].legionApplyId.ToString());
			SetLabel(_item, "numId", _list[i].numId.ToString());
			SetLabel(_item, "legionName", _list[i].legionName);
			SetLabel(_item, "legionLevel", _list[i].legionLevel.ToString());
			SetLabel(_item, "leader", _list[i].leaderUserRoleName);
			SetLabel(_item, "leaveTime", LeaveTime(_list[i].leaveTime));
		}
		Reposition(transform);
	}
	
	public void DeleteArmy(int _id)
	{
		DeleteRow(transform, _id.ToString());
	}
}
