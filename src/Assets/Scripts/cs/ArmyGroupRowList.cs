/*
 * Shared helpers for the legion lists. Rows are cloned from a prefab loaded on first use, found
 * and removed by name, and laid out by an optional UIGrid.
 */
using UnityEngine;

//军团的列表（申请加入、已申请、审核）：每行从 UI/ArmyGroup/ 下的行预设复制，以 id 命名
public class ArmyGroupRowList : MonoBehaviour 
{
	Transform child;

	//在 _list 下加一行
	protected Transform AddRow(Transform _list, string _prefab, string _name)
	{
		// The prefab is loaded once per component and then reused, so later calls with a different
		// _prefab name still clone the first one.
		if (child == null)
		{
			GameObject _child = Resources.Load("UI/ArmyGroup/" + _prefab) as GameObject;
			child = _child.transform;
		}
		GameObject _item = Instantiate(child.gameObject) as GameObject;
		_item.transform.parent = _list;
		_item.transform.localScale = Vector3.one;
		_item.transform.localPosition = child.localPosition;
		_item.name = _name;
		return _item.transform;
	}
	
	//去掉以 _name 命名的一行
	protected void DeleteRow(Transform _list, string _name)
	{
		Transform t = _list.FindChild(_name);
		if (t == null)
			return;
		// Detaching the row before the reposition keeps it out of the grid layout even if
		// destruction happens later.
		t.parent = null;
		UISystemManager.uiManager.DestroyResources(t.gameObject);
		Reposition(_list);
	}
	
	protected void Reposition(Transform _list)
	{
		UIGrid grid = _list.GetComponent<UIGrid>();
		if (grid != null)
			grid.Reposition();
	}
	
	protected void SetLabel(Transform _item, string _name, string _text)
	{
		Transform t = _item.FindChild(_name);
		if (t != null)
			t.GetComponent<UILabel>().text = _text;
	}
	
	//剩余秒数 -> 时:分:秒
	protected string LeaveTime(int _time)
	{
		// For example, 3725 seconds gives "1:2:5"; the parts are not zero-padded.
		return (_time / 3600) + ":" + (_time % 3600 / 60) + ":" + (_time % 60);
	}
}
