/*
 * Routes clicks on palace-screen widgets to actions, choosing the action by the clicked
 * GameObject's name. Every action runs only while UISystemManager's gdUI reference is set. Most
 * actions reach the shared GDManager through that reference, and they find sibling components by
 * walking a fixed number of parent transforms, so the prefab depth matters. Equipment uses two
 * clicks: the first click on a bag item or a worn slot records its tool id in
 * WJManager.choose_equipid and opens a details window. A second click on the same item sends
 * Palace.changeEquip, updates GDManager's cached dictionaries and refreshes the general's panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GDClick:MonoBehaviour {
	private static string sIndex;
	/// <summary>
	/// Hero or item id this icon stands for; head-icon clicks are ignored while it is still -1.
	/// </summary>
	private int id=-1;
	public void SetId(int _id){
		id=_id;
	}
	public int GetId(){
		return id;
	}
	/// <summary>
	/// Names matching no case do nothing, and nothing at all runs while gdUI is null.
	/// </summary>
	public void OnClick(){
		string name=transform.name;
		if(UISystemManager.uiManager.gdUI!=null){
			switch(name){
				case "Shengguan_UI":
					// FengluUI sits two levels up; its warning marker is hidden before the page
					// request is sent.
					Transform tran=transform.parent.parent;
					tran.GetComponent<FengluUI>().warmming1.enabled=false;
					_System.netWorld.SendQuestionScenceInfo("Palace.getPostionPage");
					Click_guanzhi_btn(name);
					break;
				case "black":
					_System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage");
					// Destroying the grandparent closes the whole panel this button belongs to.
					UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
					break;
				case "Qiangzheng_btn":
					Transform tran1=transform.parent.parent;
					tran1.GetComponent<FengluUI>().More_Qiangzheng();
					break;
				case "Lingqu_btn":
					Transform tran2=transform.parent.parent;
					tran2.GetComponent<FengluUI>().warmming2.enabled=false;
					_System.netWorld.SendQuestionScenceInfo("Palace.getSalaryReply");
					break;
				case "Shengguan":
					// can_shengguan on the open Shengguan_UI panel decides the branch; when it is
					// false, an empty _guanzhi label picks the first message and any other text
					// picks the second.
					Shengguan_UI shengguanUI=UISystemManager.uiManager.gdUI.GetUI("Shengguan_UI").GetComponent<Shengguan_UI>();
					if(shengguanUI.can_shengguan){
					// The success message and effect are shown at once, without waiting for a
					// server reply.
					_System.netWorld.SendQuestionScenceInfo("Palace.getUpgradeReply");
						UISystemManager.uiManager.Load_Tx_Warming("升官成功",1);
						UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_up");
					}else{
						if(shengguanUI._guanzhi.text==string.Empty){
							UISystemManager.uiManager.Load_Tx_Warming("已达最高官职",1);
						}else{
							UISystemManager.uiManager.Load_Tx_Warming("声望不足",2);
						}
						
					}
					break;
				case "chage_attribute":
					UISystemManager.uiManager.gdUI.GetUI("General_UI").GetComponent<WJManager>().chage_attribute();
					break;
				case "Skill_UI":
					Click_guanzhi_btn(name);
					break;
				case "RoleHead":
					if(id==-1)
						return;
					ChooseRole();
					break;
				case "RoleHead_b":
					if(id==-1)
						return;
					Choose_b_Role();
					break;
				case "Save":
					SaveBuZhen();
					break;
				// The numbers 1 to 4 index heroequip.equipments and match the slot list in the
				// comment above equip_info.
				case "weapon":
					equip_info(1);
					break;
				case "fangju":
					equip_info(2);
					break;
				case "jewelry1":
					equip_info(3);
					break;
				case "jewelry2":
					equip_info(4);
					break;
				case "show":
					change_show();
					break;
				case "once":
					set_qiangzhengTimes(1);
					break;
				case "ten":
					set_qiangzhengTimes(10);
					break;
				case "twenty":
					set_qiangzhengTimes(20);
					break;
			}
		}
	}

	/// <summary>
	/// Any t other than 1 or 10 is stored as 20, so t=5 gives 20. FengluUI is taken from the direct
	/// parent here, not from two levels up.
	/// </summary>
	private void set_qiangzhengTimes(int t)
	{
		FengluUI fluUI = transform.parent.GetComponent<FengluUI> ();
		if (t == 1) 
		{
			fluUI.qiangzhengTimes = 1;
		}
		else if (t == 10)
			fluUI.qiangzhengTimes = 10;
		else
			fluUI.qiangzhengTimes = 20;
		// Unity's SendMessage calls set_qiangzhenguse on the FengluUI object so that it applies
		// the new count.
		fluUI.SendMessage ("set_qiangzhenguse");
	}
	private void change_show()
	{
		// The sprite's own enabled flag is the checkbox state; it is flipped and the new value is
		// passed to GDManager.Click_show.
		UISprite show_check=transform.GetComponent<UISprite> ();
		if(show_check.enabled==false)
		{
			show_check.enabled=true;
		}
		else
			show_check.enabled=false;
		UISystemManager.uiManager.gdUI.Click_show (show_check.enabled);
	}
	private void Click_guanzhi_btn(string name)
	{
		GDManager gd=UISystemManager.uiManager.gdUI;
		Transform tran=gd.transform;
		// Loads the panel whose prefab name equals the button name under the GDManager object,
		// passing that object's name as the first argument.
		UISystemManager.uiManager.GetLoadUI(tran.name,tran,name,false);
	}
	/// <summary>
	/// Highlights this head in WJ_head_List. Only when the list sits directly under General_UI does
	/// it refresh that panel: clear effects, fill stats from the cached heroequip, store heroid,
	/// show equipment, recompute usable bag items and show the 3D model.
	/// </summary>
	private void ChooseRole()
	{
		WJ_head_List whl = transform.parent.parent.GetComponent<WJ_head_List> ();
		whl.Set_Head_Choose (transform);
		if(transform.parent.parent.parent.name=="General_UI"){
			heroequip myheroequip=UISystemManager.uiManager.gdUI.getchoosec_heroequip(id);
			WJManager wjm=transform.parent.parent.parent.GetComponent<WJManager>();
			GDManager gd=UISystemManager.uiManager.gdUI;
			wjm.clear_tx ();
			wjm.clear_equip_tx ();
			wjm.SetValue(set_wj_info(myheroequip));
			wjm.heroid=id;			
			wjm.setequipment(myheroequip,id);
			gd.need_equip(id);
			UISystemManager.uiManager.gdUI.ShowRoleMod(myheroequip);
		}
	}
	/// <summary>
	/// Closes the current preview model, waits half a second, then shows h.
	/// </summary>
	private IEnumerator show_mod(heroequip h)
	{
		UISystemManager.uiManager.gdUI.close_show();
		yield return new WaitForSeconds(0.5f);
		UISystemManager.uiManager.gdUI.ShowRoleMod(h);
	}

	/// <summary>
	/// Copies both bonus and base stats; the hero's life feeds both hitpoint fields.
	/// </summary>
	private wj_info set_wj_info(heroequip h)
	{
		wj_info wji = new wj_info ();
		wji.add_hitpoint = h.add_life;
		wji.add_attack = h.add_attack;
		wji.add_defense = h.add_defense;
		wji.add_power = h.add_power;
		wji.add_command = h.add_command;
		wji.add_intelligence = h.add_intelligence;
		wji.add_critrate = h.add_critrate;
		wji.add_hitrate = h.add_hitrate;
		wji.add_miss = h.add_miss;
		wji.add_mana = h.add_mana;
		wji.add_fight_speed = h.add_fight_speed;

		wji.fight_speed = h.fight_speed;
		wji.hitpoint = h.life;
		wji.attack=h.attack;
		wji.defense=h.defense;
		wji.power=h.power;
		wji.command = h.command;
		wji.intelligence=h.intelligence;
		wji.critrate = h.critrate;
		wji.hitrare = h.hitrate;
		wji.miss=h.miss;
		wji.mana=h.mana;
		wji.exp=h.exp;
		wji.maxexp=h.maxexp;
		wji.skill_id=h.skill_id;
		wji.name=h.name;
		wji.quality=h.quality;
		wji.level=h.level;
		wji.pinjie=h.pinjie;
		wji.speed=h.speed;
		return wji;
	}
	/// <summary>
	/// Handles a click on a bag item. The id is the item's myToolId, and the hero is whichever one
	/// WJManager.heroid currently holds.
	/// </summary>
	private void Choose_b_Role()
	{
		WJManager wjm=transform.parent.parent.parent.GetComponent<WJManager>();
		WJ_Bag_List_Manager wjb=transform.parent.parent.GetComponent<WJ_Bag_List_Manager>();
		wjm.clear_equip_tx ();
		CitemInfo c_equip=UISystemManager.uiManager.gdUI.getitem_equip(id);
		heroequip h_equip=UISystemManager.uiManager.gdUI.getchoosec_heroequip(wjm.heroid);
		int temp_equipid=c_equip.myToolId;
		Vector3 temp=transform.localPosition;
		temp.z=-8;
		// It counts as a second click only when the tool id matches the recorded one and the
		// visible Bag_Choose highlight sits at exactly this icon's x and y.
		if(temp_equipid==wjm.choose_equipid&&matchPos(transform,transform.parent.parent.FindChild("Bag_Choose"))){
			if(h_equip==null)
				return;
			wjm.clear_b_choose();
			equip_change(c_equip,h_equip);
		}else{
			// This is a first click: the highlight moves here, the id is recorded and the item is
			// stored in equip_save for the details window.
			wjb.Set_Bag_Choose(transform.localPosition);
			wjm.choose_equipid=temp_equipid;
			if(wjb==null)
				return;
			
			Transform windows=UISystemManager.uiManager.gdUI.transform;
			UISystemManager.uiManager.gdUI.equip_save=c_equip;
			// Any open details window is destroyed first, so at most one stays under gdUI.
			if(windows.FindChild("windows")){
				UISystemManager.uiManager.DestroyResources(windows.FindChild("windows").gameObject);
			}
			UISystemManager.uiManager.GetLoadWondows("Ground/windows");
			// GetLoadWondows creates the window under UISystemManager, so it is moved under gdUI,
			// where the next click's FindChild looks for it.
			UISystemManager.uiManager.transform.FindChild("windows").parent=UISystemManager.uiManager.gdUI.transform;
		}
	}
	//tool1要在tool2和位置
	bool matchPos(Transform tran1,Transform tran2)
	{
		// A hidden highlight never matches; x and y are compared with exact float equality, and z
		// is ignored.
		if(!tran2.GetComponent<UISprite>().enabled){
			return false;
		}
		if(tran1.localPosition.x==tran2.localPosition.x)
		{
			if(tran1.localPosition.y==tran2.localPosition.y){
				return true;
			}		
		}
		return false;
	}
	void equip_change(CitemInfo equip,heroequip hero)
	{
		WJManager wjm=transform.parent.parent.parent.GetComponent<WJManager>();
		if(wjm.heroid==-1)
			return;
		LoadingType loading=UISystemManager.uiManager.GetComponent<LoadingType>();
		loading.InitLoading();
		if(equip.subtype<8&&equip.subtype==hero.weaponType)
		{
			zhiling(equip,hero,1);
		}else if(equip.subtype==8)
		{
			zhiling(equip,hero,2);
		}else if(equip.subtype==10)
		{
			zhiling(equip,hero,3);
		}else if(equip.subtype==11)
		{
			zhiling(equip,hero,4);
		}
	}
	void zhiling(CitemInfo equip,heroequip hero,int equip_type)
	{
		WJManager wjm=transform.parent.parent.parent.GetComponent<WJManager>();
		if(hero.equipments[equip_type]==null)
			UISystemManager.uiManager.gdUI.resetBagList(equip.myToolId,null,1);
		else
			UISystemManager.uiManager.gdUI.resetBagList(equip.myToolId,hero.equipments[equip_type],3);

		SFSObject param = new SFSObject();
		// Type 1 means equip here; equip_info sends 2 to unequip.
		param.PutInt("type",1);
		param.PutInt("heroId",wjm.heroid);
		param.PutInt("myToolId",equip.myToolId);
		_System.netWorld.Sendqestion("Palace.changeEquip",param);
		Dictionary<int,heroequip> add_list=UISystemManager.uiManager.gdUI.get_equip_list();
		foreach(heroequip temp in add_list.Values){
			// Each cached record whose heroid matches gets the item, not only the first one.
			if(temp.heroid==hero.heroid){
				temp.equipments[equip_type]=equip;
			}
		}
		UISystemManager.uiManager.gdUI.set_equip_list(add_list);
		wjm.setequipment(hero,hero.heroid);
	}
	/// <summary>
	/// Calls BuZhenManager's own parameterless SendMessage on the parent panel.
	/// </summary>
	void SaveBuZhen()
	{
		BuZhenManager bzm=transform.parent.GetComponent<BuZhenManager>();
		bzm.SendMessage();
	}
	//武器卸载和选取 1是武器  2 是防具 3 首饰1 4 首饰2
	public void equip_info(int type)
	{
		// WJManager is two levels up from a slot button, but three levels up from a bag icon.
		WJManager wjm=transform.parent.parent.GetComponent<WJManager>();
		wjm.clear_equip_tx ();
		
		wjm.clear_b_choose ();
		heroequip nx_h=UISystemManager.uiManager.gdUI.getchoosec_heroequip(wjm.heroid);
		// Clicking an empty slot does nothing apart from the clears above.
		if(nx_h.equipments[type]==null)
			return;
		int temp_equipid=nx_h.equipments[type].myToolId;
		// A second click on the same worn item unequips it.
		if(temp_equipid==wjm.choose_equipid){
			
			SFSObject param = new SFSObject();
			param.PutInt("type",2);
			param.PutInt("heroId",wjm.heroid);
			param.PutInt("myToolId",temp_equipid);
			_System.netWorld.Sendqestion("Palace.changeEquip",param);
			Dictionary<int,heroequip> add_list=UISystemManager.uiManager.gdUI.get_equip_list();
			foreach(heroequip temp in add_list.Values){
				if(temp.heroid==wjm.heroid){
					// The item is returned to the bag before the slot is set to null, because
					// resetBagList reads it from the slot.
					UISystemManager.uiManager.gdUI.resetBagList(0,temp.equipments[type],2);
					temp.equipments[type]=null;
				}
			}
			UISystemManager.uiManager.gdUI.set_equip_list(add_list);
			wjm.setequipment(nx_h,wjm.heroid);

		}else{
			// On a first click, the item is recorded and highlighted, and the details window is
			// reopened.
			wjm.choose_equipid=temp_equipid;
			UISystemManager.uiManager.gdUI.equip_save=nx_h.equipments[type];
			Transform windows=UISystemManager.uiManager.gdUI.transform;
			wjm.eq_choose(type);
			if(windows.FindChild("windows")){
				UISystemManager.uiManager.DestroyResources(windows.FindChild("windows").gameObject);
			}
			UISystemManager.uiManager.GetLoadWondows("Ground/windows");
			UISystemManager.uiManager.transform.FindChild("windows").parent=UISystemManager.uiManager.gdUI.transform;
			}
	}
}
