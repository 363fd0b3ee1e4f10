using UnityEngine;
using System.Collections.Generic;

//申请加入军团：军团列表（每行以军团id命名，NoArmyGroupClick 点选时读取）
public class ArmyGroupListInfo : MonoBehaviour 
{
	[SerializeField]
	Transform child = null;

	public void InitArmyGroupList(List<CgetLegionInfoList> _list)
	{
		if (child == null)
		{
			GameObject _child = Resources.Load("UI/ArmyGroup/JoinChild") as GameObject;
			child = _child.transform;
		}
		
		for (int i = 0; i < _list.Count; i++)
		{
			GameObject _item = Instantiate(child.gameObject) as GameObject;
			_item.transform.parent = transform;
			_item.transform.localScale = Vector3.one;
			_item.transform.localPosition = child.localPosition;
			_item.name = _list[i].legionId.ToString();
			
			SetLabel(_item.transform, "rankId", _list[i].rankId.ToString());
			SetLabel(_item.transform, "legionName", _list[i].legionName);
			SetLabel(_item.transform, "legionLevel", _list[i].legionLevel.ToString());
			SetLabel(_item.transform, "member", _list[i].ownMemberCount + "/" + _list[i].maxMemberCount);
			SetLabel(_item.transform, "leader", _list[i].leaderUserRoleName);
			SetLabel(_item.transform, "country", _list[i].contryName);
		}
		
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
