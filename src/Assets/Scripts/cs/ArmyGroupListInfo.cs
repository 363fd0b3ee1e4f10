/*
 * Adds one JoinChild row per legion, named by legion id, fills its labels, then lets the grid lay
 * the rows out. The member column reads like "12/30", current count over maximum.
 */
using UnityEngine;
using System.Collections.Generic;

//申请加入军团：军团列表（每行以军团id命名，NoArmyGroupClick 点选时读取）
public class ArmyGroupListInfo : ArmyGroupRowList 
{
	public void InitArmyGroupList(List<CgetLegionInfoList> _list)
	{
		for (int i = 0; i < _list.Count; i++)
		{
			Transform _item = AddRow(transform, "JoinChild", _list[i].legionId.ToString());
			SetLabel(_item, "rankId", _list[i].rankId.ToString());
			SetLabel(_item, "legionName", _list[i].legionName);
			SetLabel(_item, "legionLevel", _list[i].legionLevel.ToString());
			SetLabel(_item, "member", _list[i].ownMemberCount + "/" + _list[i].maxMemberCount);
			SetLabel(_item, "leader", _list[i].leaderUserRoleName);
			SetLabel(_item, "country", _list[i].contryName);
		}
		Reposition(transform);
	}
}
