using UnityEngine;
using System.Collections.Generic;

//我的军团：审核申请加入的玩家（每行以申请id命名）
public class AuditUI : MonoBehaviour {

	#region public

	public void InitAuditList(List<CgetLegionApplyList> _list, int _myLevel, bool autoShow, bool autoSelected)
	{
		if (child == null) {
			GameObject _child = Resources.Load ("UI/ArmyGroup/AuditChild") as GameObject;
			child = _child.transform;
		}

		for (int i = 0, _max = _list.Count; i < _max; i++) {
			GameObject _item = Instantiate(child.gameObject) as GameObject;
			_item.transform.parent = list;
			_item.transform.localScale = Vector3.one;
			_item.transform.localPosition = child.localPosition;
			_item.name = _list[i].legionApplyId.ToString();

			SetLabel(_item.transform, "rankId", _list[i].rankId.ToString());
			SetLabel(_item.transform, "name", _list[i].userRoleName);
			SetLabel(_item.transform, "level", _list[i].userRoleLevel.ToString());
			int _time = _list[i].leaveTime;
			SetLabel(_item.transform, "leaveTime", (_time / 3600) + ":" + (_time % 3600 / 60) + ":" + (_time % 60));

			//只有军团长、副军团长能通过或拒绝
			UISystemManager.uiManager.set_enable(_item.transform.FindChild("Approve"), _myLevel >= 2, true);
			UISystemManager.uiManager.set_enable(_item.transform.FindChild("Refuse"), _myLevel >= 2, true);
		}
		Reposition();

		Set_auto(autoShow, autoSelected);
	}

	//通过或拒绝后去掉这一行
	public void SetAuditResult(int _applyId)
	{
		Transform _t = list.FindChild (_applyId.ToString ());
		if (_t == null) {
			return;
		}
		_t.parent = null;
		UISystemManager.uiManager.DestroyResources (_t.gameObject);
		Reposition();
	}

	//自动审核的勾选框
	public void Set_auto(bool show, bool selected)
	{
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
	Transform child;

	[SerializeField]
	Transform auto;


	void Reposition()
	{
		UIGrid _grid = list.GetComponent<UIGrid> ();
		if (_grid != null) {
			_grid.Reposition ();
		}
	}

	void SetLabel(Transform _item, string _name, string _text)
	{
		Transform _t = _item.FindChild (_name);
		if (_t != null) {
			_t.GetComponent<UILabel> ().text = _text;
		}
	}
}
