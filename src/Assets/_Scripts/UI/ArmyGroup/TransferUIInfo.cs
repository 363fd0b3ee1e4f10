/*
 * Lists legion members for a transfer by cloning a row per member under list, naming it by
 * legionMemberId and showing the role name, then letting UIGrid lay the rows out.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransferUIInfo : MonoBehaviour {




	#region public

	public void SetMemberList(List<CgetLegionMemberList> _list)
	{
		if (list == null) {
			return;
		}

		for (int i = 0, _max = _list.Count; i < _max; i++) {

			GameObject _child = Instantiate(child.gameObject) as GameObject;
			_child.transform.parent = list;
			_child.transform.localScale = Vector3.one;

			Vector3 _v3 = child.localPosition;
			_child.transform.localPosition = _v3;
			
			_child.name = _list[i].legionMemberId.ToString();			

			Transform _trans = _child.transform.FindChild("name");
			_trans.GetComponent<UILabel>().text = _list[i].userRoleName;
		}


		list.GetComponent<UIGrid> ().Reposition ();
	}

	#endregion





	[SerializeField]
	Transform list;


	[SerializeField]
	Transform child;


	/// <summary>
	/// Loads the default row template when none was assigned; SetMemberList clones child, so
	/// without an assigned template it needs Start to have run first.
	/// </summary>
	void Start () {
		if (child == null) {
			GameObject _child = Resources.Load ("UI/ArmyGroup/TransferChild") as GameObject;
			child = _child.transform;
		}
	}

	

}
