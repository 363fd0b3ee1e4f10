/*
 * Fills one "tip" label with either a list of help lines or a war registration summary, and
 * switches the optional title to the matching text set in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpUIinfo : MonoBehaviour {

	#region public

	public void SetListInfo(List<string> _list)
	{
		// Each line gets a trailing newline, so ["a","b"] gives "a\nb\n".
		string sInfo = string.Empty;
		
		for (int i = 0, _max = _list.Count; i < _max; i++) {
			sInfo = sInfo + _list[i].ToString() + "\n";
		}
		transform.FindChild ("tip").GetComponent<UILabel> ().text = sInfo;

		if (title != null) {
			title.text = welfare;
				}
	}		

	public void SetRegistrationTypeInfo(ArmywarManager.WarEnrollInfo war)
	{
		if (war == null) {
			return;
		}

		// Example: enroll A and B, unEnroll C and legionMemberCount 3 give the registered header
		// with (2/3), then "A，B", then the unregistered header with (1/3), then "C". Names are
		// joined with a full-width comma.
		int _countYes = war.enroll.Count;

		string _info = string.Empty;

		_info += RegisteredMembers + "   （" + _countYes.ToString() + "/" + war.legionMemberCount.ToString() + ")\n";


		for (int i = 0; i < _countYes; i++) {
			
			if( i>0 ){
				_info +="，";
			}

			_info += war.enroll[i].ToString();
		}
		int _countNo = war.unEnroll.Count;
		
		_info += "\n";
		
		_info += NotRegisteredMembers + "   (" + _countNo.ToString() + "/" + war.legionMemberCount.ToString() + ")\n";

		for (int i = 0; i < _countNo; i++) {
			
			if( i>0 ){
				_info +="，";
			}

			_info += war.unEnroll[i].ToString();
		}

		
		transform.FindChild ("tip").GetComponent<UILabel> ().text = _info;


		if (title != null) {
			title.text = registration;
				}
	}

	#endregion


	#region private


	[SerializeField]
	private string welfare;

	[SerializeField]
	private string registration;

	[SerializeField]
	UILabel title;



	[SerializeField]
	private string RegisteredMembers;//已报名
	
	[SerializeField]
	private string NotRegisteredMembers;//未报名


	#endregion

}
