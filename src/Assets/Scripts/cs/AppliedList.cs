using UnityEngine;
using System.Collections.Generic;

//已申请的军团列表（每行以申请id命名，NoArmyGroupClick 取消申请时发送）
public class AppliedList : MonoBehaviour 
{
	[SerializeField]
	Transform child = null;

	public void InitArmyGroupList(List<CgetMyLegionApplyList> _list)
	{
		if (child == null)
		{
			GameObject _child = Resources.Load("UI/ArmyGroup/AppliedChild") as GameObject;
			child = _child.transform;
		}
		
		for (int i = 0; i < _list.Count; i++)
		{
			GameObject _item = Instantiate(child.gameObject) as GameObject;
			_item.transform.parent = transform;
			_item.transform.localScale = Vector3.one;
			_item.transform.localPosition = child.localPosition;
			_item.name = _list[i].legionApplyId.ToString();
			
			SetLabel(_item.transform, "numId", _list[i].numId.ToString());
			SetLabel(_item.transform, "legionName", _list[i].legionName);
			SetLabel(_item.transform, "legionLevel", _list[i].legionLevel.ToString());
			SetLabel(_item.transform, "leader", _list[i].leaderUserRoleName);
			int time = _list[i].leaveTime;
			SetLabel(_item.transform, "leaveTime", (time / 3600) + ":" + (time % 3600 / 60) + ":" + (time % 60));
		}
		Reposition();
	}
	
	public void DeleteArmy(int _id)
	{
		Transform t = transform.FindChild(_id.ToString());
		if (t == null)
			return;
		t.parent = null;
		UISystemManager.uiManager.DestroyResources(t.gameObject);
		Reposition();
	}
	
	void Reposition()
	{
		UIGrid grid = GetComponent<UIGrid>();
		if (grid != null)
			grid.Reposition();
	}
	
	void SetLabel(Transform _item, string _name, string _text)
	{
		Transform t = _item.FindChild(_name);
		if (t != null)
			t.GetComponent<UILabel>().text = _text;
	}
}
