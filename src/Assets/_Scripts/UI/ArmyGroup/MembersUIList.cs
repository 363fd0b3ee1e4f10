/*
 * Turns server member records into rows: one clone of the row template per member, named by
 * legionMemberId, given the member's job and with its labels filled, then laid out by UIGrid.
 * Later changes find a row again by that id name and either update its job and position label or
 * destroy the row.
 */
using UnityEngine;
using System.Collections.Generic;

public class MembersUIList : MonoBehaviour {

	
	[SerializeField]
	Transform child;
	
	[SerializeField]
	string contribution;
	
	[SerializeField]
	string level;
	
	[SerializeField]
	string position;
	
	[SerializeField]
	string name;
	
	[SerializeField]
	string rank;
	
	[SerializeField]
	string lastLoginTime;


	public void SetList( List<CgetLegionMemberList> _list )
	{
		InitChild ();


		// Every row starts at the template's position; UIGrid.Reposition spaces them afterwards.
		for (int i = 0, _max = _list.Count ; i < _max; i++) {
			GameObject _child = Instantiate(child.gameObject) as GameObject;
			_child.transform.parent = transform;
			_child.transform.localScale = Vector3.one;
			
			Vector3 _v3 = child.localPosition;
			_child.transform.localPosition = _v3;
			
			_child.name = _list[i].legionMemberId.ToString();

			//任命和删除
			_child.GetComponent<ArmyImplicitClick>().job = _list[i].legionMemberLevel;			

			SetTranformChildInfo( _child.transform , _list[i] );

		}
		
		
		transform.GetComponent<UIGrid> ().Reposition ();
	}

	public void SetMemberType( MembersUI.MembersType _type, int _id )
	{
		switch( _type )
		{
		// Promotion makes the member a deputy (2) and demotion makes them an ordinary member (1),
		// the same job values ArmyImplicitClick uses.
		case MembersUI.MembersType.Ascension:
			SetJobName(_id,2);
			break;

		case MembersUI.MembersType.delete:
			SetDelete (_id.ToString ());
			break;

		case MembersUI.MembersType.down:
			
			SetJobName(_id,1);
			break;
		}
	}

	public void SetJobName(int _name , int _jobName)
	{
		// An id with no matching row is ignored.
		Transform _t = transform.FindChild (_name.ToString ());

		if (_t == null) {
			return;
		}


		
		ArmyImplicitClick _a = _t.GetComponent<ArmyImplicitClick> ();
		_a.job = _jobName;
		// Refreshes the action buttons at once so they match the new job.
		_a.SetoperationType ();

		UILabel _tt = GetUILable (_t.FindChild (position));
		
		if (_tt != null) {
			string _s = string.Empty;

			// Any job other than 1 is labelled as deputy.
			if (_jobName == 1)
			{
				_s = "成员";
			}
			else
			{
				_s = "副军团长";
			}

			_tt.text = _s;
		}
	}


	public void SetDelete( string _name )
	{
		UISystemManager.uiManager.DestroyResources ( transform.FindChild (_name).gameObject );

	}


	void InitChild()
	{
		if (child != null) {
			return ;
		}
		
		// Loads the row prefab only when the inspector gave no template.
		GameObject _child = Resources.Load ("UI/ArmyGroup/MembersUIChild") as GameObject;
		child = _child.transform;
		
		
	}

	void SetTranformChildInfo( Transform _tran  , CgetLegionMemberList _l )
	{
		UILabel _lable = GetUILable (_tran.FindChild (contribution));
					
			if (_lable != null) {
				_lable.text = _l.contribution.ToString ();
			}
					

					
		_lable = GetUILable (_tran.FindChild (level));
					
			if (_lable != null) {
				_lable.text = _l.userRoleLevel.ToString ();
			}

					
		_lable = GetUILable (_tran.FindChild (position));
					
			if (_lable != null) {
				_lable.text = _l.jobName;
			}
					
		_lable = GetUILable (_tran.FindChild (name));
					
			if (_lable != null) {

				string _name = string.Empty ;
				
				// Offline members get a colour tag in front of their name.
				if (!_l.isOnline){
					_name = "[6C6C6C]";
				}

				_lable.text = _name + _l.userRoleName;
			}

					
		_lable = GetUILable (_tran.FindChild (rank));
					
			if (_lable != null) {
				_lable.text = _l.rankId.ToString ();
			}
					

		_lable = GetUILable (_tran.FindChild (lastLoginTime));
					
			if (_lable != null) {
				_lable.text = _l.lastLoginTime;
			}
	}



	UILabel GetUILable( Transform c)
	{
		return c.GetComponent<UILabel> ();
	}
	
}
