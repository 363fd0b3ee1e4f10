/*
 * Fills the legion audit page with one row per join application and shows approve and refuse only
 * for level 2 or above. Each row is named after its apply id, so the same string later finds the
 * row for deletion.
 */
using UnityEngine;
using System.Collections.Generic;

//我的军团：审核申请加入的玩家（每行以申请id命名）
public class AuditUI : ArmyGroupRowList {

	#region public

	public void InitAuditList(List<CgetLegionApplyList> _list, int _myLevel, bool autoShow, bool autoSelected)
	{
		for (int i = 0, _max = _list.Count; i < _max; i++) {
			// The row name is legionApplyId as text. AuditUIClick parses it back to an int, and
			// SetAuditResult deletes by the same string, so both must stay plain integers.
			Transform _item = AddRow(list, "AuditChild", _list[i].legionApplyId.ToString());
			SetLabel(_item, "rankId", _list[i].rankId.ToString());
			SetLabel(_item, "name", _list[i].userRoleName);
			SetLabel(_item, "level", _list[i].userRoleLevel.ToString());
			SetLabel(_item, "leaveTime", LeaveTime(_list[i].leaveTime));

			//只有军团长、副军团长能通过或拒绝
			UISystemManager.uiManager.set_enable(_item.FindChild("Approve"), _myLevel >= 2, true);
			UISystemManager.uiManager.set_enable(_item.FindChild("Refuse"), _myLevel >= 2, true);
		}
		Reposition(list);

		Set_auto(autoShow, autoSelected);
	}

	//通过或拒绝后去掉这一行
	public void SetAuditResult(int _applyId)
	{
		DeleteRow(list, _applyId.ToString ());
	}

	//自动审核的勾选框
	public void Set_auto(bool show, bool selected)
	{
		// With no auto box assigned, the checkbox step is skipped. The gou tick is updated only
		// while the box is shown.
		if (auto == null) {
			return;
		}
		UISystemManager.uiManager.set_enable(auto, show, true);
		if (show) {
			auto.FindChild ("gou").GetComponent<UISprite> ().enabled = selected;
		}
	}

	#endregion


	[SerializeField]
	Transform list;

	[SerializeField]
	Transform auto;
}
