/*
 * Handles clicks for many buttons across the blacksmith panels. OnClick dispatches on the
 * GameObject's name, reaches the right panel manager (QH, ZZ, XQ, HC, FM) through fixed
 * parent/child paths, updates its fields and sends "Blacksmith.*" requests through
 * _System.netWorld. The id field holds what the clicked element stands for: a hero id on role
 * heads and slot icons, or an item or jade id on bag entries and the "hecheng" button. Nothing
 * runs unless UISystemManager.uiManager.sbfUI exists, and most branches pick their panel from
 * sbfUI.ui_type().
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using LitJson;
public class SBFClick : MonoBehaviour {
	/// <summary>
	/// -1 means not set; RoleHead clicks are ignored until SetId gives a hero id.
	/// </summary>
	private int id=-1;
	private static  string sIndex;
	static Dictionary<string,int> sa;
	static Dictionary<string,int> sd;
	static Dictionary<string,int> se;
	static Dictionary<string,int> sf;
	static Dictionary<string,int> sh;


	public void SetId(int _id)
	{
		id=_id;
	}

	public int GetId()
	{
		return id;
	}

	/// <summary>
	/// The clicked object's name decides the action, so renaming a button in the scene changes its
	/// behaviour.
	/// </summary>
	public void OnClick()
	{
		string name=transform.name;
		if(UISystemManager.uiManager.sbfUI!=null)
		{
			switch (name)
			{
			case "BB_UI":
				Click_BB_btn(name);
				Dictionary<int,CitemInfo> _list=new Dictionary<int, CitemInfo>();
				_list=UISystemManager.uiManager.sbfUI.get_equiplist();
				UISystemManager .uiManager.sbfUI.SetBBDate(_list);
				break;
			case "_close":
				// bag_close runs before the destroy because it finds the panels through this
				// object's parent chain.
				bag_close();
				UISystemManager.uiManager.DestroyResources(this.transform.parent.gameObject);
				break;
			case "black":
				UISystemManager.uiManager.DestroyResources(this.transform.parent.gameObject);
				break;
			case "DZ_UI":
				// A grey background sprite marks the button as disabled; the sprite is checked
				// here because only the sprite is compared, not the collider.
				if(transform.FindChild("Background").GetComponent<UISprite>().spriteName=="btn_grey0")
				{
					return;
				}
				Click_DZ_btn();
				break;
			case "RoleHead":
				if(id==-1)
				{
					
					return;
				}
				ChooseRole();
				break;
			case "RoleHead_b":

				Choose_b_Role();
				break;
			case "Baoshi_role":
				Choose_jewel_Role();
				break;
			case "weapon":
					// check is true, so clicking the slot that is already selected for the same
					// hero does not send the request again.
					equip_info(1,true);
				break;
			case "fangju":
					equip_info(2,true);
				break;
			case "jewelry1":
					equip_info(3,true);
				break;
			case "jewelry2":
					equip_info(4,true);
				break;
			case "up_grade":
				// Clicks less than 0.5 s after the last accepted one are dropped; e.g. a click
				// accepted at 10.0 blocks one at 10.3 but not one at 10.6. The timestamp updates
				// before the grey check, so a click on a grey button also restarts the wait.
				if(Time.time-UISystemManager.uiManager.sbfUI.click_wait<0.5f)
				{
					return;
				}
				else
				{
					UISystemManager.uiManager.sbfUI.click_wait=Time.time;
				}
				if(transform.FindChild("Background").GetComponent<UISprite>().spriteName=="btn_grey0")
				{
					return;
				}
				up_grade();
				break;
			case "yes_dz":
				SFSObject dz=new SFSObject();
				// Three levels up from this button is the level that holds ZZ_UI; parent.parent is
				// the confirmation window removed below.
				ZZManager zz=transform.parent.parent.parent.FindChild("ZZ_UI").GetComponent<ZZManager>();
				dz.PutInt("myToolId",zz.equip_id);
				dz.PutInt("heroId",zz.hero_id);
				_System.netWorld.Sendqestion("Blacksmith.confirmCastMetal",dz,false);
				UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_zz");
				UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
				break;
			case "no_dz":
				UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
				break;
			case "hecheng":
				HCManager hc=transform.parent.GetComponent<HCManager>();
				SFSObject hecheng =new SFSObject();
				hecheng.PutInt("myToolId",id);
				_System.netWorld.Sendqestion("Blacksmith.confirmCompoundJade",hecheng,false);
				// Cleared after sending, so the HC panel knows a compound request is in flight.
				hc.canhecheng=false;
				break;
			case "Up":
				XQManager up_xq=UISystemManager.uiManager.sbfUI.transform.FindChild("XQ_UI").GetComponent<XQManager>();
				// Pages move by 4, and yushi_info_count is the first index shown; at 0 there is no
				// earlier page. For example, 8 goes to 4.
				if(up_xq.yushi_info_count==0)
				{
					return;
				}
				up_xq.Set_yushi_info(up_xq.yushi_info_count-4);
	
				break;
			case "Down":
				XQManager down_xq=UISystemManager.uiManager.sbfUI.transform.FindChild("XQ_UI").GetComponent<XQManager>();
				Dictionary<int,CitemInfo> item_jewel_dic= new Dictionary<int, CitemInfo>();

				item_jewel_dic=UISystemManager.uiManager.sbfUI.get_numjewellist();
				// Stops when the next page would start at or past the end; with 10 jades, a start
				// of 4 moves to 8, but a start of 8 stays because 12 >= 10.
				if((down_xq.yushi_info_count+4)>=item_jewel_dic.Count)
				{
					return;
				}
				down_xq.Set_yushi_info(down_xq.yushi_info_count+4);
				break;
			case "yushi1" :
				break;
			case "yushi2" :
				break;
			case "yushi3" :
				break;
			case "yushi4" : 
				break;
			case "gou" :
				set_gou_type();
				break;
			default :
				break;
			}
		}
	}
	/// <summary>
	/// The sprite's enabled state works as the checkbox, and it is copied into strength_max, which
	/// up_grade uses to choose oneKeyStrengthen.
	/// </summary>
	void set_gou_type()
	{
		if(this.GetComponent<UISprite>().enabled==false)
		{
			UISystemManager.uiManager.sbfUI.qh_ui().strength_max=true;
			this.GetComponent<UISprite>().enabled=true;
		}
		else
		{
			UISystemManager.uiManager.sbfUI.qh_ui().strength_max=false;
			this.GetComponent<UISprite>().enabled=false;
		}
	}

	void Click_BB_btn(string name)
	{
		SBFManager sbf=UISystemManager.uiManager.sbfUI; 
		Transform tran=sbf.transform;
		
		UISystemManager.uiManager.GetLoadUI(tran.name,tran,name,false);
	}
	/// <summary>
	/// Re-fires the click on the currently chosen head in the active panel, which reloads that
	/// hero. After a bag pick has set hero_id to -1, ChooseRole's same-hero check no longer
	/// matches, so the hero's equipment is shown again. QH keeps its list under General_UI; ZZ and
	/// XQ keep theirs under general_list.
	/// </summary>
	void bag_close()
	{
		string ui_type=UISystemManager.uiManager.sbfUI.ui_type();
		switch (ui_type) {
		case "QH":
			QHManager tp_qh=transform.parent.parent.FindChild("QH_UI").GetComponent<QHManager>();
			
			tp_qh.transform.FindChild("General_UI").GetComponent<WJ_head_List>().choose.GetComponent<SBFClick>().OnClick();
			break;
		case "ZZ":
			ZZManager tp_zz=transform.parent.parent.FindChild("ZZ_UI").GetComponent<ZZManager>();
			tp_zz.transform.FindChild("general_list").GetComponent<WJ_head_List>().choose.GetComponent<SBFClick>().OnClick();
			break;
		case "XQ":
			XQManager tp_xq=transform.parent.parent.FindChild("XQ_UI").GetComponent<XQManager>();
			tp_xq.transform.FindChild("general_list").GetComponent<WJ_head_List>().choose.GetComponent<SBFClick>().OnClick();
			break;
		default :
			break;
		}

	}

	/// <summary>
	/// With a positive cost, a confirmation window opens, and its yes_dz button sends
	/// confirmCastMetal. With no cost, the request goes out at once.
	/// </summary>
	void Click_DZ_btn()
	{
		ZZManager zz=transform.parent.GetComponent<ZZManager>();
		if(zz.cost>0)
		{
			// Here name is the component's object name, already "DZ_UI" in this branch; it is
			// passed as the UI to load.
			name="DZ_UI";
			SBFManager sbf=UISystemManager.uiManager.sbfUI; 
			Transform tran=sbf.transform;
			UISystemManager.uiManager.GetLoadUI(tran.name,tran,name,false);
		}
		else
		{
			SFSObject dz=new SFSObject();
			dz.PutInt("myToolId",zz.equip_id);
			dz.PutInt("heroId",zz.hero_id);
			_System.netWorld.Sendqestion("Blacksmith.confirmCastMetal",dz,false);
			UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_zz");
		}
	}
	/// <summary>
	/// parent.parent holds the head list and parent.parent.parent holds the panel manager; clicking
	/// the hero already shown does nothing.
	/// </summary>
	void ChooseRole()
	{
		WJ_head_List wh =transform.parent.parent.GetComponent<WJ_head_List>();
		wh.Set_Head_Choose(this.transform);
		string  ui_type=UISystemManager.uiManager.sbfUI.ui_type();
		heroequip he=UISystemManager.uiManager.sbfUI.getchoosec_heroequip(id);
		switch (ui_type) {
		case "QH":
			QHManager qh=transform.parent.parent.parent.GetComponent<QHManager>();
			if(qh.hero_id==id)
				break;
			qh.hero_id=id;
			qh.role_hero_id=id;
			// Resetting equip_id to 0 drops the previous hero's item; click_yushi treats 0 as no
			// equipment selected.
			qh.equip_id=0;
			qh.clear_tx();
			qh.setequipment(he,id);
			UISystemManager.uiManager.sbfUI.choose_eq(he);
			break;
		case "ZZ":
			ZZManager zz=transform.parent.parent.parent.GetComponent<ZZManager>();
			if(zz.hero_id==id)
				break;
			zz.hero_id=id;
			zz.role_hero_id=id;
			zz.equip_id=0;
			zz.clear_tx();
			zz.clear_choose_tx();
			zz.setequipment(he,id);
			zz.choose_eq(he);
			break;
		case "XQ":
			XQManager xq=transform.parent.parent.parent.GetComponent<XQManager>();
			if(xq.hero_id==id)
				break;
			xq.hero_id=id;
			xq.equip_id=0;
			xq.clear_choose_tx();
			xq.setequipment(he);
			xq.choose_eq(he);
			break;
		case "FM":
			FMManager fm=transform.parent.parent.parent.GetComponent<FMManager>();
			if(fm.hero_id==id)
				break;
			fm.Clear_info();
			fm.hero_id=id;
			// FM uses -1 for no equipment, while the other panels use 0.
			fm.equip_id=-1;
			fm.get_equip_info(he);
			break;
		default :
			break;
		}
	}
	/// <summary>
	/// Handles a bag item entry, where id is the item's id; hero_id -1 marks the item as not worn
	/// by a hero.
	/// </summary>
	void Choose_b_Role(){
		EquipListChoose select =transform.parent.parent.GetComponent<EquipListChoose>();
		if(select==null)
		{
			return;
		}
		select.SetChooseRolePos(this.transform);
		CitemInfo equip=UISystemManager.uiManager.sbfUI.getitem_equip(id);
		int type=UISystemManager.uiManager.sbfUI.get_bb_equip_type(equip);
		string ui_type=UISystemManager.uiManager.sbfUI.ui_type();
		switch (ui_type) 
		{
		case "QH":
			QHManager qh=transform.parent.parent.parent.parent.FindChild("QH_UI").GetComponent<QHManager>();
			qh.type=type;
			qh.Setequip_info(equip,type);
			qh.hero_id=-1;
			b_equip_info();
			load_equip(equip);
			break;
		case "ZZ":
			ZZManager zz=transform.parent.parent.parent.parent.FindChild("ZZ_UI").GetComponent<ZZManager>();
			zz.type=type;
			zz.Setequip_info(equip,type);
			zz.equip_id=equip.myToolId;
			zz.hero_id=-1;
			zz.change_sp=transform.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
			zz.clear_a_tx();
			// Below quality 4, a castMetal request is sent and the DZ button is disabled; at 4 or
			// higher the button is enabled without a request. For example, quality 3 sends the
			// request and quality 5 does not.
			if(equip.quality<4)
			{
				SFSObject sfs=new SFSObject();
				sfs.PutInt("myToolId",zz.equip_id);
				sfs.PutInt("heroId",zz.hero_id);
				_System.netWorld.Sendqestion("Blacksmith.castMetal",sfs,false);
				zz.can_DZ(false);
			}
			load_equip(equip);
			if(equip.quality>=4)
				zz.can_DZ(true);
			break;
		case "XQ":
			XQManager xq=transform.parent.parent.parent.parent.FindChild("XQ_UI").GetComponent<XQManager>();
			xq.hero_id=-1;
			xq.equip_id=equip.myToolId;
			load_equip(equip);
			break;
		default :
			break;
		}
	}

	void Choose_jewel_Role()
	{
		EquipListChoose select =transform.parent.parent.GetComponent<EquipListChoose>();

		if(select==null)
		{
			return;
		}
		select.SetChooseRolePos(this.transform);
		SBFClick hc_hc=transform.parent.parent.parent.FindChild("hecheng").GetComponent<SBFClick>();
		CitemInfo jewel=UISystemManager.uiManager.sbfUI.getitem_yushi(id);
		// Passes the jade id to the hecheng button so its later click compounds this jade.
		hc_hc.id=id;
		HCManager hc  =UISystemManager.uiManager.sbfUI.transform.FindChild("HC_UI").GetComponent<HCManager>();
		hc.Setbaoshi_info(jewel);
		SFSObject sfs=new SFSObject();
		sfs.PutInt("myToolId",id);
		_System.netWorld.Sendqestion("Blacksmith.compoundJade",sfs,false);

	}
	/// <summary>
	/// type is the slot index 1–4, and id is the hero id that setequipment gave the slot icon. For
	/// QH, load_equip runs before the repeat check, so the item window reloads even when nothing
	/// else changes. For ZZ, setequipment and the cost reset also run before that check.
	/// </summary>
	public void equip_info(int type,bool check)
	{
		string ui_type=UISystemManager.uiManager.sbfUI.ui_type();
		switch (ui_type) 
		{
		case "QH":
		heroequip eq=UISystemManager.uiManager.sbfUI.getchoosec_heroequip(id);
		QHManager qh=transform.parent.parent.GetComponent<QHManager>();
		load_equip(eq.equipments[type]);
		if(qh.type==type&&qh.hero_id==id&&check)
		{
			return;
		}
		qh.type=type;
		qh.hero_id=id;
		qh.Setequip_info(eq.equipments[type],type);
		qh.eq_choose(type);
		if(qh.equip_100())
		{
			break;
		}
		SFSObject sfs=new SFSObject();
		sfs.PutInt("myToolId",eq.equipments[type].myToolId);
		_System.netWorld.Sendqestion("Blacksmith.strengthen",sfs,false);

			break;
		case "ZZ":
			heroequip zzq=UISystemManager.uiManager.sbfUI.getchoosec_heroequip(id);
			ZZManager zz=transform.parent.parent.GetComponent<ZZManager>();
			zz.setequipment(zzq,id);
			zz.cost=0;
			if(zz.type==type&&zz.hero_id==id&&check)
			{
				return;
			}
			zz.clear_a_tx();
			load_equip(zzq.equipments[type]);
			zz.type=type;
			
			zz.equip_id=zzq.equipments[type].myToolId;
			zz.hero_id=id;
			zz.Setequip_info(zzq.equipments[type],type);
			if(zzq.equipments[type].quality<4)
			{
				SFSObject zz_sfs=new SFSObject();
				zz_sfs.PutInt("myToolId",zz.equip_id );
				zz_sfs.PutInt("heroId",zz.hero_id );
				_System.netWorld.Sendqestion("Blacksmith.castMetal",zz_sfs,false);
				zz.can_DZ(false);

			}
			else 
			{
				zz.clear_a_tx();
			}
			zz.eq_choose(type);
			if(zzq.equipments[type].quality>=4)
				zz.can_DZ(true);
			break;
		case "XQ" :
			heroequip xq=UISystemManager.uiManager.sbfUI.getchoosec_heroequip(id);
			XQManager xq_q=transform.parent.parent.GetComponent<XQManager>();
			load_equip(xq.equipments[type]);
			xq_q.choose_eq_type=type;
			xq_q.eq_choose(type);
			xq_q.hero_id=id;
			xq_q.equip_id=xq.equipments[type].myToolId;
			xq_q.set_choose_info(xq.equipments[type]);
			break;
		default :
			break;
		}
	}
	/// <summary>
	/// id here is the bag item's id. equip_100 reads the level label that Setequip_info has just
	/// filled.
	/// </summary>
	public void b_equip_info()
	{
		QHManager qh=UISystemManager.uiManager.sbfUI.transform.FindChild("QH_UI").GetComponent<QHManager>();
		if(qh.equip_100())
		{
			return;
		}
		SFSObject sfs=new SFSObject();
		sfs.PutInt("myToolId",id);
		_System.netWorld.Sendqestion("Blacksmith.strengthen",sfs,false);
	}
	/// <summary>
	/// type is the offset within the current page of 4, so the jade is at yushi_info_count + type
	/// in the list; nothing is sent while no equipment is selected (equip_id 0).
	/// </summary>
	public void click_yushi(int type)
	{
		XQManager xq=transform.parent.GetComponent<XQManager>();
		Dictionary<int,CitemInfo> item_jewelry_list=new Dictionary<int, CitemInfo>  ();
		item_jewelry_list=UISystemManager.uiManager.sbfUI.get_numjewellist();
		if(xq.equip_id!=0)
		{
			SFSObject jewel=new SFSObject();
			jewel.PutInt("myToolId_jade",item_jewelry_list[xq.yushi_info_count+type].myToolId);
			jewel.PutInt("myToolId_equipment",xq.equip_id);
			jewel.PutInt("holeId",0);
			jewel.PutInt("heroId",xq.hero_id);
			_System.netWorld.Sendqestion("Blacksmith.mountJade",jewel,false);
		}
	}
	/// <summary>
	/// Upgrading is refused when the item level equals the player's level. Otherwise strength_max
	/// decides between a single strengthen and a one-key strengthen.
	/// </summary>
	void up_grade()
	{
		QHManager qh=transform.parent.GetComponent<QHManager>();
		if(qh.strength_level==_System.gamedate.GetMainDate().level)
		{
			UISystemManager.uiManager.Load_Tx_Warming("不能超过主公等级",2);
			return;
		}
		SFSObject sfs=new SFSObject();
		sfs.PutInt("heroId",qh.hero_id);
		sfs.PutInt("myToolId",qh.equip_id);
		if(!qh.strength_max){
			_System.netWorld.Sendqestion("Blacksmith.confirmStrengthen",sfs,false);
		}
		else
		{
			_System.netWorld.Sendqestion("Blacksmith.oneKeyStrengthen",sfs,false);
		}
	}
	/// <summary>
	/// Saves the item on sbfUI, replaces any existing "windows" child with a freshly loaded one,
	/// and moves it under sbfUI. The new window is looked up by name under uiManager's own
	/// transform.
	/// </summary>
	void load_equip(CitemInfo equip)
	{
		UISystemManager.uiManager.sbfUI.equip_save=equip;
		if(UISystemManager.uiManager.sbfUI.transform.FindChild("windows"))
			UISystemManager.uiManager.DestroyResources(UISystemManager.uiManager.sbfUI.transform.FindChild("windows").gameObject);

		UISystemManager.uiManager.GetLoadWondows("Ground/windows");
		UISystemManager.uiManager.transform.FindChild("windows").parent=UISystemManager.uiManager.sbfUI.transform;
	}
}
