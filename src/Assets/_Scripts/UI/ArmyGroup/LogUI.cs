/*
 * Builds the legion log list by cloning a record row for each entry under list and filling its
 * time and description labels, whose child names come from the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogUI : MonoBehaviour {
	

	#region public
	
	public void InitLogInfo(List<CgetLegionLogList> _list)
	{

		SetChild ();

		if (list == null) {
			return;
		}

		int _max = _list.Count;

		// Rows start at the template's local position and step down by 60: three entries with the
		// template at y 0 land at 0, -60 and -120.
		Vector3 _v3 = child.localPosition;

		for (int i = 0; i < _max; i++) {
		
			GameObject _child = Instantiate(child.gameObject) as GameObject;
			_child.transform.parent = list;
			_child.transform.localScale = Vector3.one;
			
			if (i > 0) {
				_v3.y -= 60;
			}
			_child.transform.localPosition = _v3;



			Transform _trans = _child.transform.FindChild(time);
			_trans.GetComponent<UILabel>().text = _list[i].showTime;

			Transform _trans1 = _child.transform.FindChild(des);
			_trans1.GetComponent<UILabel>().text = _list[i].content;


		}
	}


	/// <summary>
	/// Loads the record prefab only if no template was assigned.
	/// </summary>
	void SetChild()
	{
		if (child != null) {
			return;		
		}

		GameObject _child = Resources.Load ("UI/ArmyGroup/record") as GameObject;
		child = _child.transform;
	}
	
	#endregion
	

	[SerializeField]
	Transform list;
	

	[SerializeField]
	Transform child;



	[SerializeField]
	private string  time;

	[SerializeField]
	private string  des;


	Transform onself ;


	void Start () {
		onself = transform;
	}

	

}
