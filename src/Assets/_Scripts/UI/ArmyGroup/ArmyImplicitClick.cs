/*
 * Handles clicks both on legion member rows and on the promote, kick and demote buttons, telling
 * them apart by the GameObject's name. Clicking a row selects it. The static chooseID and
 * highlight sprite are shared by every instance, so only one member is selected at a time, and the
 * action buttons are refreshed for that member's job. Clicking an action button after a selection
 * builds an SFSObject with the member id and opens a two-button confirmation, leaving the command
 * name and payload in ClickTip.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyImplicitClick : MonoBehaviour {
	
	void OnClick()
	{
		switch (transform.name) {

		case "Ascension":// 设置副团长
			SetAscension();
			break;


		case "delete":// 剔除成员
			Setdelete();
			break;


		case "down":// 设为成员
			Setdown();
			break;

		// Any other name is treated as a member row, whose name MembersUIList sets to the member's
		// legionMemberId.
		default:
			
			SetChoose();
			break;
		}
	}



	void SetAscension()
	{
		// chooseID stays -1 until a row is selected, so action clicks before then do nothing.
		if (chooseID == -1) {
			return;
		}

		
		Sfs2X.Entities.Data.SFSObject _o = new Sfs2X.Entities.Data.SFSObject ();
		_o.PutInt ("legionMemberId", chooseID);

		// SetChoose copies the row's name label into MembersUI.mamber_name, so the prompt shows
		// the selected member's name.
		MembersUI _memberUI = transform.parent.parent.GetComponent<MembersUI> ();

		string _name = _memberUI.mamber_name;

		ShowTip ("你确定要将[ff2222]"+_name+"\n[-]提升为[00aeef]副军团长吗?","Legion.riseMemberToDeputy", _o);

	}
	
	
	void Setdelete()
	{

		if (chooseID == -1) {
			return;
		}
		
		Sfs2X.Entities.Data.SFSObject _o = new Sfs2X.Entities.Data.SFSObject ();
		_o.PutInt ("legionMemberId", chooseID);
		
		MembersUI _memberUI = transform.parent.parent.GetComponent<MembersUI> ();
		
		string _name = _memberUI.mamber_name;

		ShowTip ("你确定要剔除成员[ff2222]"+ _name+"[-]吗?","Legion.kickoutLegionMember", _o);
	}



	void Setdown()
	{
		if (chooseID == -1) {
			return;
		}
		
		Sfs2X.Entities.Data.SFSObject _o = new Sfs2X.Entities.Data.SFSObject ();
		_o.PutInt ("legionMemberId", chooseID);
		
		MembersUI _memberUI = transform.parent.parent.GetComponent<MembersUI> ();

		string _name = _memberUI.mamber_name;

		ShowTip ("你确定要将[ff2222]"+ _name +"[-]\n降级为[00aeef]成员[-]吗?","Legion.demotionDeputyToMember", _o);	
	}



	void SetChoose()
	{	

		// A row name that is not an integer makes Convert.ToInt32 throw.
		int _id = System.Convert.ToInt32 (transform.name);

		// Clicking again on the row that is already selected and still holds the highlight changes
		// nothing.
		if (_id == chooseID && KuangImg != null && KuangImg.transform.parent == transform) {
			return;
		}


		
		// Runs before chooseID changes and uses this row's own job.
		SetoperationType ();
	
		chooseID = _id;

		MembersUI _memberUI = transform.parent.parent.GetComponent<MembersUI> ();


		_memberUI.mamber_name = transform.FindChild ("name").GetComponent<UILabel> ().text;

		Transform _child = transform.FindChild ("kuang");
		UISlicedSprite _s = _child.GetComponent<UISlicedSprite> ();

		_s.spriteName = "btn_choose1";


		// The previous row's frame is reset before this row's frame becomes the current one.
		if (KuangImg != null) {
			KuangImg.spriteName="btn_choose0";
		}

		KuangImg = _s;

	}

	public void SetoperationType()
	{
		// -1 means no job was assigned; job values other than 1, 2 or 3 also leave the buttons as
		// they are.
		if( job == -1 ){
			return;
		}
		
		Transform _parent = transform.parent.parent.FindChild ("ArmyImplicit");
		
		// With no ArmyImplicit child present, the buttons are left untouched.
		if( _parent ==  null ){ return; }
		
		// Each case shows exactly the buttons it makes clickable: an ordinary member (1) can be
		// promoted or kicked, a deputy (2) can be demoted or kicked, and the leader (3) gets no
		// actions.
		switch( job ){
			
		case 1://成员

			_parent.FindChild("Ascension").GetComponent<UISprite>().enabled = true;
			_parent.FindChild("down").GetComponent<UISprite>().enabled = false;
			_parent.FindChild("delete").GetComponent<UISprite>().enabled = true;
	
			_parent.FindChild("Ascension").GetComponent<BoxCollider>().enabled = true;
			_parent.FindChild("down").GetComponent<BoxCollider>().enabled = false;
			_parent.FindChild("delete").GetComponent<BoxCollider>().enabled = true;
	
			
			break;
			
		case 2://副军团长

			_parent.FindChild("Ascension").GetComponent<UISprite>().enabled = false;
			_parent.FindChild("down").GetComponent<UISprite>().enabled = true;
			_parent.FindChild("delete").GetComponent<UISprite>().enabled = true;
			
			_parent.FindChild("Ascension").GetComponent<BoxCollider>().enabled = false;
			_parent.FindChild("down").GetComponent<BoxCollider>().enabled = true;
			_parent.FindChild("delete").GetComponent<BoxCollider>().enabled = true;

			break;
			
		case 3://军团长
			
			_parent.FindChild("Ascension").GetComponent<UISprite>().enabled = false;
			_parent.FindChild("down").GetComponent<UISprite>().enabled = false;
			_parent.FindChild("delete").GetComponent<UISprite>().enabled = false;

			_parent.FindChild("Ascension").GetComponent<BoxCollider>().enabled = false;
			_parent.FindChild("down").GetComponent<BoxCollider>().enabled = false;
			_parent.FindChild("delete").GetComponent<BoxCollider>().enabled = false;

			break;
		}
		
	}


	/// <summary>
	/// Member level, written by MembersUIList.SetList and SetJobName.
	/// </summary>
	public int job = -1;


	private void ShowTip(string tip, string message, Sfs2X.Entities.Data.SFSObject _o)
	{
		Transform _transform = UISystemManager.uiManager.transform;

		ShowTip _showTip = _transform.GetComponent<ShowTip>();
		// ClickTip is filled before InitTip opens the dialog, so the confirmation carries this
		// command and payload.
		ClickTip.tipType = TipType.message;
		ClickTip.message = message;
		ClickTip.o = _o;
		string str = tip;
		_showTip.InitTip(str, _transform, eShowTipType.Two);
	}

	/// <summary>
	/// Static, so one highlighted frame is shared across all rows.
	/// </summary>
	static UISlicedSprite KuangImg;//目前的框
	
	static Dictionary<string, int> jobCountDir;//职位人数

	/// <summary>
	/// Static id of the selected member; -1 means none.
	/// </summary>
	static int chooseID = -1;

	
}
