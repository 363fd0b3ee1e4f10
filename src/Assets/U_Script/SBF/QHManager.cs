/*
 * Drives the equipment upgrade panel. setequipment shows a hero's four slot icons from
 * equipments[1..4] and tags each icon's SBFClick with the hero id. choose_equip or SBFClick fills
 * the item labels through Setequip_info, highlights the slot with eq_choose and, unless the item
 * reads Lv100, sends a "Blacksmith.strengthen" request. set_strengthen fills the cost, success and
 * effect labels from a QHDate, and can_up_grade uses the stored cost to colour the upgrade button.
 * The type field (1–4) is shared state: it picks which stat the labels show, so it must be set
 * before set_strengthen runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using LitJson;

public class QHManager : MonoBehaviour {
	public UISlicedSprite weapon;
	public UISlicedSprite fangju;
	public UISlicedSprite jewelry1;
	public UISlicedSprite jewelry2;
	public UILabel name;
	public UILabel qianghuadengji;
	public UILabel new_level;
	public UILabel yuanshishuxing;
	public UILabel qianghuaxiaoguo;
	public UILabel qianghuafeiyong;
	/// <summary>
	/// Cost from the last set_strengthen call; can_up_grade compares it with the player's assets
	/// before changing the button.
	/// </summary>
	private int qh_cost;
	public UILabel chenggongjilv;
	public UILabel haoyoufuzhu;
	public UILabel fuzhuxiaoguo;
	public UISprite equip;
	/// <summary>
	/// Selected slot: 1 weapon, 2 fangju, 3 jewelry1, 4 jewelry2, matching the equipments indexes
	/// in setequipment and the markers in eq_choose.
	/// </summary>
	public int type;
	public int hero_id;
	public int role_hero_id;
	public int equip_id;
	public bool can_upgrade;
	/// <summary>
	/// Copied from the item in Setequip_info; SBFClick.up_grade compares it with the player's
	/// level.
	/// </summary>
	public int strength_level;
	public bool strength_max;
	/// <summary>
	/// Input to set_strengthen; only the qianghuaxiaoguo stat that matches the current type is
	/// read.
	/// </summary>
	public class QHDate{
		public CitemInfo qianghuaxiaoguo;
		public int success;
		public int cost;
		public string frind_info;
		public string effect;
	}
	
	public void SetHeroCount(Dictionary<int,CHero> _list)
	{
		// FindChild looks only at direct children, so General_UI must sit directly under this
		// panel.
		Transform t=transform.FindChild("General_UI");
		if(t==null)
		{
			Debug.LogWarning("asdfsadfasfsadfasdfsadf");
			return;
		}
		t.GetComponent<WJ_head_List>().Set_head_List(_list);
	}
	
	public void Setequip_info(CitemInfo item,int type)
	{
		// The quality colour string is prepended so the label's name text shows in that colour.
		string tp_color=_System.pubElemt.GetQuali_Color(item.quality);
		name.text=tp_color+item.name.ToString();
		Tools tools=_System.dateBase.toolinfo[item.toolIndexName];
		equip.spriteName=tools.tu_name;
		if(equip.enabled==false)
		equip.enabled=true;
		strength_level=item.strengthenLevel;
		qianghuadengji.text="Lv"+strength_level.ToString();
		// At level 100 new_level is left untouched, so it keeps its previous text until clear_tx
		// empties it; for example strengthenLevel 7 gives "Lv7" and next level 8 in the colour
		// tag.
		if(strength_level<100)
		new_level.text="Lv"+"[00aeef]"+(item.strengthenLevel+1).ToString();
		
		switch (type) {
		case 1:
			yuanshishuxing.text="攻击"+"[00aeef]+"+item.attack.ToString();
			break;
		case 2:
			yuanshishuxing.text="防御"+"[00aeef]+"+item.defense.ToString();
			break;
		case 3:
			yuanshishuxing.text="血量"+"[00aeef]+"+item.life.ToString();
			break;
		case 4:
			// fight_speed is a fraction scaled to a percentage, e.g. 0.25 is shown as 25%.
			yuanshishuxing.text="战意"+"[00aeef]+"+(item.fight_speed*100).ToString()+"%";
			break;
		default:
			break;
		}
		// Kept so SBFClick.up_grade can send this item's id with the strengthen request.
		equip_id=item.myToolId;
	}

	
	void get_hero_equipment(ISFSObject equipments)
	{
		for(int i=1;i<5;i++){
			if(equipments.GetSFSObject(i.ToString())!=null)
			{
				ISFSObject v=equipments.GetSFSObject(i.ToString() );
			}
		}
	}
	public void setequipment(heroequip eq,int id)
	{
		// Each slot follows the same pattern: icon and collider on, and the SBFClick id set to the
		// hero id so a slot click can look up that hero; an empty slot turns both off so it cannot
		// be clicked.
		if(eq.equipments[1]!=null)
		{
			weapon.enabled=true;
			weapon.transform.collider.enabled=true;
			Tools tools=_System.dateBase.toolinfo[eq.equipments[1].toolIndexName];
			weapon.spriteName=tools.tu_name;
			SBFClick click=weapon.transform.GetComponent<SBFClick>();
			click.SetId(id);
		}
		else
		{
			weapon.enabled=false;
			weapon.transform.collider.enabled=false;

		}
		if(eq.equipments[2]!=null)
		{
			fangju.enabled=true;
			fangju.transform.collider.enabled=true;
			Tools tools=_System.dateBase.toolinfo[eq.equipments[2].toolIndexName];
			fangju.spriteName=tools.tu_name;
			SBFClick click=fangju.transform.GetComponent<SBFClick>();
			click.SetId(id);
		}
		else
		{
			fangju.enabled=false;
			fangju.transform.collider.enabled=false;
			
		}
		if(eq.equipments[3]!=null)
		{
			jewelry1.enabled=true;
			jewelry1.transform.collider.enabled=true;
			Tools tools=_System.dateBase.toolinfo[eq.equipments[3].toolIndexName];
			jewelry1.spriteName=tools.tu_name;
			SBFClick click=jewelry1.transform.GetComponent<SBFClick>();
			click.SetId(id);
		}
		else
		{
			jewelry1.enabled=false;
			jewelry1.transform.collider.enabled=false;
			
		}
		if(eq.equipments[4]!=null)
		{
			jewelry2.enabled=true;
			jewelry2.transform.collider.enabled=true;
			Tools tools=_System.dateBase.toolinfo[eq.equipments[4].toolIndexName];
			jewelry2.spriteName=tools.tu_name;
			SBFClick click=jewelry2.transform.GetComponent<SBFClick>();
			click.SetId(id);
		}
		else
		{
			jewelry2.enabled=false;
			jewelry2.transform.collider.enabled=false;
			
		}
		// Only cleared here, when all four slots are empty; it is set back to true only by
		// set_strengthen.
		if(weapon.enabled==false&&fangju.enabled==false&&jewelry1.enabled==false&&jewelry2.enabled==false)
		{
			can_upgrade=false;
		}

	}
	
	/// <summary>
	/// Max level is read from the level label text, so Setequip_info must have run first. The grey
	/// sprite is what SBFClick checks to ignore upgrade clicks.
	/// </summary>
	public bool equip_100()
	{
		UISprite sp=transform.FindChild("up_grade").FindChild("Background").GetComponent<UISprite>();
		if(qianghuadengji.text=="Lv100")
		{
			sp.spriteName="btn_grey0";
			return true;
		}
		else
		{
			return false;
		}
		
	}

	/// <summary>
	/// A _type of 0 means no slot, so nothing changes. The labels are filled before equip_100
	/// because it reads the level label.
	/// </summary>
	public void choose_equip(heroequip eq,int _type)
	{
		if(_type==0)
			return;
		type=_type;
		Setequip_info(eq.equipments[_type],_type);
		eq_choose(_type);
		
		if(equip_100())
			return;
		
		SFSObject sfs=new SFSObject();
		sfs.PutInt("myToolId",eq.equipments[_type].myToolId);
		_System.netWorld.Sendqestion("Blacksmith.strengthen",sfs,false);
		
	}

	/// <summary>
	/// Reads the type chosen earlier to decide which effect stat to show.
	/// </summary>
	public void set_strengthen(QHDate qh)
	{
		qh_cost=qh.cost;
		qianghuafeiyong.text=qh_cost.ToString()+"银两";
		chenggongjilv.text=qh.success.ToString ()+"%";
		haoyoufuzhu.text=qh.frind_info;
		fuzhuxiaoguo.text=qh.effect;
		switch (type) {
		case 1:
			qianghuaxiaoguo.text="攻击"+"[00aeef]+"+qh.qianghuaxiaoguo.attack;
			break;
		case 2:
			qianghuaxiaoguo.text="防御"+"[00aeef]+"+qh.qianghuaxiaoguo.defense;
			break;
		case 3:
			qianghuaxiaoguo.text="血量"+"[00aeef]+"+qh.qianghuaxiaoguo.life;
			break;
		case 4:
			qianghuaxiaoguo.text="战意"+"[00aeef]+"+qh.qianghuaxiaoguo.fight_speed*100+"%";
			break;
		default:
			break;
		}
		can_upgrade=true;
	}

	/// <summary>
	/// If the requested slot's marker is already shown, it returns without changes. Otherwise it
	/// hides all four markers and tweens, then shows only the one for type; a type outside 1–4
	/// leaves all of them hidden.
	/// </summary>
	public void eq_choose(int type)
	{
		UISprite weapon_sp=weapon.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite fangju_sp=fangju.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite jew1_sp=jewelry1.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite jew2_sp=jewelry2.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		TweenScale tw1=weapon_sp.GetComponent<TweenScale>();
		TweenScale tw2=fangju_sp.GetComponent<TweenScale>();
		TweenScale tw3=jew1_sp.GetComponent<TweenScale>();
		TweenScale tw4=jew2_sp.GetComponent<TweenScale>();
		if ((type == 1) && weapon_sp.enabled == true  || (type == 2)&& fangju_sp.enabled  == true  || (type == 3)&&  jew1_sp.enabled == true  || (type == 4)&& jew2_sp.enabled == true ) {
			return;
		} else {
			weapon_sp.enabled = false;
			fangju_sp.enabled = false;
			jew1_sp.enabled = false;
			jew2_sp.enabled = false;
			tw1.enabled=false;
			tw2.enabled=false;
			tw3.enabled=false;
			tw4.enabled=false;
			switch (type) {
			case 1:
				weapon_sp.enabled = true;
				tw1.enabled=true;
				break;
			case 2:
				fangju_sp.enabled = true;
				tw2.enabled=true;
				break;
			case 3:
				jew1_sp.enabled = true;
				tw3.enabled=true;
				break;
			case 4:
				jew2_sp.enabled = true;
				tw4.enabled=true;
				break;
			default:
				break;
			}
		}

	}

	/// <summary>
	/// Resets the panel to no selection: markers, tweens, item icon and every text label.
	/// ChooseRole calls it before loading a new hero.
	/// </summary>
	public void clear_tx()
	{
		UISprite weapon_sp=weapon.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite fangju_sp=fangju.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite jew1_sp=jewelry1.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		UISprite jew2_sp=jewelry2.transform.parent.FindChild ("Choose").GetComponent<UISprite>();
		TweenScale tw1=weapon_sp.GetComponent<TweenScale>();
		TweenScale tw2=fangju_sp.GetComponent<TweenScale>();
		TweenScale tw3=jew1_sp.GetComponent<TweenScale>();
		TweenScale tw4=jew2_sp.GetComponent<TweenScale>();

		tw1.enabled = false;
		tw2.enabled = false;
		tw3.enabled = false;
		tw4.enabled = false;
		weapon_sp.enabled = false;
		fangju_sp.enabled = false;
		jew1_sp.enabled = false;
		jew2_sp.enabled = false;
		name.text=string.Empty;
		qianghuadengji.text=string.Empty;
		new_level.text=string.Empty;
		yuanshishuxing.text=string.Empty;
		qianghuaxiaoguo.text=string.Empty;
		qianghuafeiyong.text=string.Empty;
		equip.enabled=false;
		chenggongjilv.text=string.Empty;
		haoyoufuzhu.text=string.Empty;
		fuzhuxiaoguo.text=string.Empty;
	}
	
	/// <summary>
	/// If the cost is above the player's assets, it returns without touching the button, which
	/// keeps its previous look. For example, with cost 500 and assets 300 nothing changes; with
	/// assets 800 and can_up true the button turns yellow and its collider is enabled.
	/// </summary>
	public void  can_up_grade(bool can_up)
	{
		long gold=_System.gamedate.GetMainDate().assets;
		if(qh_cost>(int)gold)
			return;

		UISprite sp=transform.FindChild("up_grade").FindChild("Background").GetComponent<UISprite>();
		if(can_up)
		{
			sp.spriteName="btn_yellow0";
			sp.transform.parent.GetComponent<BoxCollider>().enabled=true;
		}
		else
		{
			sp.spriteName="btn_grey0";
			sp.transform.parent.GetComponent<BoxCollider>().enabled=false;
		}
		
	}

}
