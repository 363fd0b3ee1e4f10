/*
 * Hosts the legion member list and forwards list building and member changes to the MembersUIList
 * on the child named by list. For a level-3 viewer it also loads the ArmyImplicit action panel and
 * resizes the background and the list's clip area. Child lookups go through onself, which Start
 * sets, so they work only after Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class MembersUI : MonoBehaviour {


	/// <summary>
	/// Child names set in the inspector and resolved through GetChild.
	/// </summary>
	public string ArmyImplicit;

	public string list;

	[SerializeField]
	string bg;

	public enum MembersType
	{
		Ascension,
		delete,
		down
	}

	/// <summary>
	/// Name of the selected member, written by ArmyImplicitClick when a row is chosen and read back
	/// for its prompts.
	/// </summary>
	public string mamber_name;

	Transform onself ;

	void Start () {
		onself = transform;
	}


	public Transform GetChild(string _childName)
	{
		return onself.FindChild(_childName);
	}

	public void SetMemberList(List<CgetLegionMemberList> _list,int _RoleLegionMemberLevel)
	{
		// Level 3 is the same value ArmyImplicitClick treats as the leader.
		if (_RoleLegionMemberLevel == 3) {
			UISystemManager.uiManager.GetLoadUI("ArmyGroup",transform,ArmyImplicit,false);
			SetcolonelInfo();
		} 

		MembersUIList _t = GetAudirUIList ();
		
		if (_t == null) {
			Debug.LogError("AuditUI/SetMemberList()/t is null");
			return;
		}
		
		_t.SetList(_list);
	}



	MembersUIList GetAudirUIList()
	{
		Transform _t = GetChild (list);
		
		if (_t == null) {
			Debug.LogError("AuditUI/GetAudirUIList()/t is null");
			return null;
		}
		
		return _t.GetComponent<MembersUIList> ();

	}

	void SetcolonelInfo()
	{
		Transform _t = GetChild (bg);

		if (_t == null) {
				Debug.LogError("AuditUI/SetcolonelInfo()/_bg is null");
				return;
			}

		Vector3 _v3 = _t.localScale ;
		_v3.y = 447 ;
		_t.localScale = _v3 ;



			Transform _t1 = GetChild(list);
		
		
		 
		UIPanel _tt = _t1.GetComponent<UIPanel> ();

		_tt.clipRange = new Vector4 (325.2f, -151f, 765.91f, 375f);

	}

	public void SetMemberType(MembersUI.MembersType _type, int _id)
	{
		MembersUIList _t = GetAudirUIList ();
		
		if (_t == null) {
			Debug.LogError ("AuditUI/SetMemberType()/t is null");
			return;
		}
		
		_t.SetMemberType (_type, _id);
	}
	
}
