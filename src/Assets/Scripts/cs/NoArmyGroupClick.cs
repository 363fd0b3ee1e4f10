/*
 * Handles clicks on the no-legion screen by the clicked object's name: swapping the join and
 * applied panels, picking a legion row, filtering, toggling the full or partial list, creating a
 * legion, and sending apply or cancel requests. The chosen row's frame and id live in static
 * fields, so every instance shares one selection that later ApplyJoin or CancelApply clicks read;
 * -1 means nothing is chosen.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class NoArmyGroupClick : MonoBehaviour 
{
	static Transform kuang = null;
	static int legionId = -1;//军团id
	
	
	void OnClick()
	{
		switch (transform.name)
		{
			case "ApplyJoin": SetApplyJoin(); break;
			case "CreateArmyGroup": SetCreateArmyGroup(); break;
			case "Search": SetSearch(); break;
			case "CancelApply": SetCancelApply(); break;
			case "CreateJoin": SetCreateJoin("Join"); break;
			case "HasApplied": SetHasApplied("HasAppliedUI"); break;
			case "Close": SetClose(); break;
			case "Create": SetCreate(); break;
			case "change_mode": set_change_mode(); break;
			// Any other name is taken as a legion row whose object name is its numeric id.
			default: SetChoose(); break;
		}
	}
	
	void set_change_mode()
	{
		UISprite test = transform.FindChild("gou").GetComponent<UISprite>();
		JoinManager parent = transform.parent.GetComponent<JoinManager>();
		Transform son = parent.GetListTranform();

		// A visible gou tick means the partial list cg is shown. Clicking switches to all_cg,
		// falling back to cg when all_cg is empty, and clears the tick.
		if(test.enabled)
		{
			if(UISystemManager.uiManager.army.all_cg.Count == 0)
				UISystemManager.uiManager.army.all_cg = UISystemManager.uiManager.army.cg;

			for(int i = son.childCount ; i > 0 ; i--)
			{
				Destroy(son.GetChild(i - 1).gameObject);
			}
			parent.SetArmyGroupList(UISystemManager.uiManager.army.all_cg);
			parent.show_part = false;
			test.enabled = false;
		}else{
			
			for(int i = son.childCount ; i > 0 ; i--)
			{
				Destroy(son.GetChild(i - 1).gameObject);
			}
			parent.SetArmyGroupList(UISystemManager.uiManager.army.cg);
			test.enabled = true;
			parent.show_part = true;
		}
	}
	
	
	void SetApplyJoin()
	{
		if (legionId == -1)
			return;
		SFSObject sfso = new SFSObject();
		sfso.PutInt("legionId",legionId);
		_System.netWorld.Sendqestion("Legion.sendLegionApply", sfso,false);
	}
	
	/// <summary>
	/// Clicking the row that is already chosen does nothing. Otherwise its frame gets the chosen
	/// sprite, the old frame is reset, and an open Join panel refreshes its apply button for the
	/// new id.
	/// </summary>
	void SetChoose()
	{
		if (legionId == System.Convert.ToInt32(transform.name))
			return;
		
		Transform choose = transform.FindChild("kuang");
		choose.GetComponent<UISlicedSprite>().spriteName = "btn_choose1";
		
		legionId = System.Convert.ToInt32(transform.name);
		
		if (kuang != null)
			kuang.GetComponent<UISlicedSprite>().spriteName = "btn_choose0";
		kuang = choose;
		Transform t = isHave("Join");
		if(t != null)
		{
			t.parent.GetComponent<NoArmyGroup>().SetApplyJoinType(legionId);
		}
	}
	
	void SetHasApplied(string _name)
	{
		// The applied panel is already showing, so nothing is reloaded.
		if (isHave(_name) != null)
		{
			return;
		}
		// The selection is reset before the Join panel is swapped for the applied panel and its
		// data is requested from the server.
		legionId  = -1;
		
		UISystemManager.uiManager.DestroyResources(GetParent().FindChild("Join").gameObject);
		UISystemManager.uiManager.GetLoadUI("ArmyGroup",GetParent(),"HasAppliedUI",false);
		_System.netWorld.SendQuestionScenceInfo("Legion.getMyLegionApplyList",false);
	}
	
	/// <summary>
	/// Mirrors SetHasApplied: it resets the selection, swaps in the Join panel and requests the
	/// legion list.
	/// </summary>
	void SetCreateJoin(string _name)
	{
		if (isHave(_name) != null)
		{
			return;
		}
		
		legionId  = -1;
		
		UISystemManager.uiManager.DestroyResources(GetParent().FindChild("HasAppliedUI").gameObject);
		UISystemManager.uiManager.GetLoadUI("ArmyGroup",GetParent(),"Join",false);
		_System.netWorld.SendQuestionScenceInfo("Legion.getLegionInfoList",false);
	}
	
	Transform isHave(string _name)
	{
		return GetParent().FindChild(_name);
	}
	
	/// <summary>
	/// The panel root is the ArmyGroup child named by its noArmyGroup field.
	/// </summary>
	Transform GetParent()
	{
		ArmyGroup ag = UISystemManager.uiManager.army;
		return ag.GetChild(ag.noArmyGroup);
	}
	
	void SetCancelApply()
	{
		if (legionId == -1)
			return;
		
		SFSObject sfso = new SFSObject();
		sfso.PutInt("legionApplyId",legionId);
		_System.netWorld.Sendqestion("Legion.cancelLegionApply", sfso,false);
	}
	
	void SetSearch()//搜索
	{
		Transform parent = transform.parent;
		Transform search =  parent.FindChild("Input");
		JoinManager jm = parent.GetComponent<JoinManager>();
		Transform son = jm.GetListTranform();
		
		UIInput input = search.GetComponent<UIInput>();
		bool b = jm.show_part;

		
		string text = input.label.text;

		// Empty input restores the whole list of the current mode. Otherwise only rows are kept
		// whose legion name or leader name contains the trimmed text as a case-sensitive
		// substring, so "ab" matches "Crab" but not "AB".
		if(text == string.Empty)
		{
			for(int i = son.childCount ; i > 0 ; i--)
			{
				Destroy(son.GetChild(i - 1).gameObject);
			}
			if(!b)
			{
				jm.SetArmyGroupList(UISystemManager.uiManager.army.all_cg);
			}else{
				jm.SetArmyGroupList(UISystemManager.uiManager.army.cg);
			}
			return ;
		}
		
		ArmyGroup ag = UISystemManager.uiManager.army;
		
		List<CgetLegionInfoList> list = new List<CgetLegionInfoList>();
		
		if (!b)
		{
			foreach(CgetLegionInfoList cg in ag.all_cg)
			{
				if (cg.legionName.Contains(text.Trim()) || cg.leaderUserRoleName.Contains(text.Trim()))
				{
					list.Add(cg);
				}
			}
		}else{
			foreach(CgetLegionInfoList cg in ag.cg)
			{
				if (cg.legionName.Contains(text.Trim()) || cg.leaderUserRoleName.Contains(text.Trim()))
				{
					list.Add(cg);
				}
			}
		}

		for(int i = son.childCount ; i > 0 ; i--)
		{
			Destroy(son.GetChild(i - 1).gameObject);
		}
			
		jm.SetArmyGroupList(list);
	}
	
	void SetCreateArmyGroup()
	{
		UISystemManager.uiManager.GetLoadUI("ArmyGroup",transform.parent,"CreateArmyBG",false);
		// The dialog must be loaded first so its cost label can be found; the label is then filled
		// with the army's out_assets.
		UILabel cost = transform.parent.FindChild("CreateArmyBG").FindChild("cost").GetComponent<UILabel>();
		cost.text = UISystemManager.uiManager.army.out_assets.ToString();
	}
	
	void SetCreate()
	{

		Transform name = transform.parent.FindChild("Input");
		UIInput text = name.GetComponent<UIInput>();
		string s = text.label.text;
		// Empty names are ignored. Otherwise the create request is sent and the dialog is closed
		// at once, without waiting for a reply.
		if(s == string.Empty)
		{
			return;
		}
		
		SFSObject sfso = new SFSObject();
		sfso.PutUtfString("legionName",s);
		_System.netWorld.Sendqestion("Legion.createLegion", sfso,false);
		SetClose();
	}
	
	void SetClose()
	{
		UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
	}
}
