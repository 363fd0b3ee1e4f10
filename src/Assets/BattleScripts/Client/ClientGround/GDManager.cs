/*
 * Holds the palace screen's client caches and fills its panels from server data. Three
 * dictionaries hold owned heroes, per-hero stat and equipment records, and bag items keyed by tool
 * id. Getters return these live dictionaries, and GDClick edits them before storing them back. Tab
 * handlers request a page, destroy every child except Main_UI and load the matching panel; later
 * Set* calls find panels by child name. Equip changes pass through resetBagList, which rebuilds
 * the bag, recomputes the usable items and clears the pending selection.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GDManager : MonoBehaviour {
	public string BuZhen_UI;
	public string FengLu_UI;
	public string General_UI;
	public string Shengguan_UI;
	/// <summary>
	/// Item picked by the last first click in GDClick, set before the details window loads.
	/// </summary>
	public CitemInfo equip_save;
	private Dictionary<int,CHero> haveheroList=new Dictionary<int, CHero>();
	/// <summary>
	/// Lookups scan the values by heroid, while set_new_value matches a dictionary key against the
	/// hero id.
	/// </summary>
	private Dictionary<int,heroequip> haveequip=new Dictionary<int, heroequip>();
	/// <summary>
	/// Keyed by myToolId, which is the key resetBagList adds with.
	/// </summary>
	private Dictionary<int,CitemInfo>have_equip=new Dictionary<int, CitemInfo>();
	void Awake () {
		
	}
	
	
	
	//更改选项
	public void change_choose(string name)
	{
		// All three tabs are reset to BTN_G first, so only the named tab shows BTN_R.
		Transform tran=transform.FindChild("Main_UI").FindChild("main");
		tran.FindChild("BuZhen_UI").GetComponent<UISprite>().spriteName="BTN_G";
		tran.FindChild("FengLu_UI").GetComponent<UISprite>().spriteName="BTN_G";
		tran.FindChild("General_UI").GetComponent<UISprite>().spriteName="BTN_G";
		tran.FindChild(name).GetComponent<UISprite>().spriteName="BTN_R";

	}
	//获取hashtable
	public Dictionary<int,CHero> get_hero_list(Dictionary<int,CHero> _list)
	{
		return haveheroList;
	}
	public Dictionary<int,heroequip> get_equip_list()
	{
		return haveequip;
	}
	public Dictionary<int,CitemInfo> get_equiplist()
	{
		return have_equip;
	}
	//更新hashtable
	public void set_hero_list( Dictionary<int,CHero> list1)
	{
		haveheroList=list1;
	}
	public void set_equip_list( Dictionary<int,heroequip> _list2)
	{
		haveequip=_list2;
	}
	public void set_equiplist( Dictionary<int,CitemInfo> _list3)
	{
		have_equip=_list3;
	}
	public Transform GetUI(string ui)
	{
		return transform.FindChild(ui);
	}
	public bool LoadObject(Transform g,string name)
	{
		// Returns true only when g has no child with that name yet.
		if(g.FindChild(name))
		{
			return false;
		}
		return true;
	}
	//天下系统
	public void SetFengluUI(FLManager.FLDate fl)
	{
		Transform tran=GetUI(FengLu_UI);
		tran.GetComponent<FengluUI>().SetUI(fl);
	}
	//升官系统
	public void SetShengGuanUI(SGMannager.SGDate sg)
	{
		Transform tran=GetUI(Shengguan_UI);
		tran.GetComponent<Shengguan_UI>().SetUI(sg);
	}
	//领取公卿俸禄回调
	public void SetLingqu(ISFSObject _result)
	{
		// _result is not read; money is refreshed and the claim state is switched off.
		FengluUI flui=GetUI(FengLu_UI).GetComponent<FengluUI>();
		flui.Setmoney();
		flui.SetLingqu(false);
	}
	//抢征系统
	public void QZ_Event(FLManager.QZDate qz)
	{
		Transform tran=GetUI(FengLu_UI);
		tran.GetComponent<FengluUI>().SetQZUI(qz);
	}
	//网将系统
	public void SetWJDate(Dictionary<int, CHero> _list,int heroid)
	{
		// An empty list is ignored and keeps the previous cache. Otherwise the cache is replaced
		// and set_own_info auto-selects the first head.
		if(_list.Count>0)
		{
			haveheroList=_list;
			WJManager wJManager =transform.FindChild("General_UI").GetComponent<WJManager>();
			wJManager.clear_tx();
			wJManager.SetHeroCount(_list);
			set_own_info();
		}
	}
	public CHero GetGenHave(int _id)
	{
		foreach (CHero h in haveheroList.Values) {
			if(h.id==_id)
				return h;
		}
		return null;
	}
	/// <summary>
	/// Scans for the first record with a matching heroid; returns null when there is none.
	/// </summary>
	public heroequip getchoosec_heroequip(int _id)
	{
		foreach(heroequip h in haveequip.Values){
			if(h.heroid==_id)
				return h;
		}
		return null;
	}
	public CitemInfo getitem_equip(int _id)
	{
		foreach(CitemInfo c in have_equip.Values){
			if(c.myToolId==_id){
				return c;
			}
		}
		return null;
	}
	public void DeleteObject()
	{
		Debug.Log(transform.childCount);
		for(int i=0;i<transform.childCount;i++){
			Transform tran=transform.GetChild(i);
			// Main_UI, the tab bar, is kept; every other panel is destroyed.
			if(tran.name!="Main_UI")
				UISystemManager.uiManager.DestroyResources(tran.gameObject);
		}
	}
	//布阵
	public void SetBuZhenUI(Dictionary<int,CHero> _hero ,int[] _pos , int _maxWarCount)
	{
		Transform tran=GetUI(BuZhen_UI);
		BuZhenManager buzhenMannager=tran.GetComponent<BuZhenManager>();
		// Fills the general list, then the slots, then the cap, then the speed display.
		buzhenMannager.SetGeneraList(_hero,_pos);
		buzhenMannager.SetBuZhenList(_pos);
		buzhenMannager.SetMaxWarCount(_maxWarCount);
		buzhenMannager.get_speed();

	}
	public BuZhenManager get_buzhen()
	{
		Transform tran=transform.FindChild("BuZhen_UI");
		if(tran!=null)
			return tran.GetComponent<BuZhenManager>();
		return null;
	}
	//change_equip 情况
	public void Set_change_equip_info(ISFSObject _result)
	{
		// Reads totals and bonuses from a server reply. Rates arrive as floats; "fight" fills
		// mana, "dodgeRate" fills miss and "firstAttack" fills speed.
		wj_info temp=new wj_info();
		temp.hitpoint=_result.GetInt("hitPoint");
		temp.attack=_result.GetInt("attack");
		temp.defense=_result.GetInt("defense");
		temp.power=_result.GetInt("power");
		temp.command=_result.GetInt("command");
		temp.intelligence=_result.GetInt("intelligence");
		temp.critrate=_result.GetFloat("critRate");
		temp.hitrare=_result.GetFloat("hitRate");
		temp.miss=_result.GetFloat("dodgeRate");
		temp.mana=_result.GetFloat("fight");
		temp.fight_speed=_result.GetFloat("fight_speed");
		
		temp.add_hitpoint=_result.GetInt("hitPoint_add");
		temp.add_attack=_result.GetInt("attack_add");
		temp.add_defense=_result.GetInt("defense_add");
		temp.add_power=_result.GetInt("power_add");
		temp.add_command=_result.GetInt("command_add");
		temp.add_intelligence=_result.GetInt("intelligence_add");
		temp.add_fight_speed=_result.GetFloat("fight_speed_add");
		temp.add_critrate=_result.GetFloat("critRate_add");
		temp.add_hitrate=_result.GetFloat("hitRate_add");
		temp.add_miss=_result.GetFloat("dodgeRate_add");
		temp.add_mana=_result.GetFloat("fight_add");
		temp.speed=_result.GetInt("firstAttack");
		Transform wj_tran=transform.FindChild("General_UI");
		// If General_UI is not open, the reply is dropped and the cache is left unchanged.
		if(wj_tran==null)
			return;
		WJManager wjm=wj_tran.GetComponent<WJManager>();
		wjm.resetInfo(temp);
		set_new_value(temp,wjm.heroid);
	}

	void set_new_value(wj_info wjinfo,int wj_id)
	{
		heroequip temp=new heroequip ();
		// The new object is replaced at once by the cached record, so that record is edited in
		// place. Only the bonus fields change, not base stats or speed.
		temp=getchoosec_heroequip(wj_id);
		temp.add_life=wjinfo.add_hitpoint;
		temp.add_attack=wjinfo.add_attack;
		temp.add_defense=wjinfo.add_defense;
		temp.add_power=wjinfo.add_power;
		temp.add_command=wjinfo.add_command;
		temp.add_intelligence=wjinfo.add_intelligence;
		temp.add_critrate=wjinfo.add_critrate;
		temp.add_hitrate=wjinfo.add_hitrate;
		temp.add_miss=wjinfo.add_miss;
		temp.add_mana=wjinfo.add_mana;
		foreach(int key in haveequip.Keys)
		{
			if(key==wj_id){
				haveequip[key]=temp;
				ShowRoleMod(temp);
				// Breaking right after the assignment ends the enumeration before it advances
				// again.
				break;
			}
		}

	}

	/// <summary>
	/// Mode 1 copies the bag without toolid. Mode 2 adds equip straight into the existing
	/// dictionary, where Add throws on a duplicate key. Mode 3 copies without toolid and adds
	/// equip. For example, bag {5,7} with item 5 replacing worn 9 gives {7,9}.
	/// </summary>
	public void resetBagList(int toolid,CitemInfo equip,int type)
	{
		Dictionary<int,CitemInfo> temp=new Dictionary<int, CitemInfo>();
		switch(type){
		case 1 :
			foreach(int key in have_equip.Keys){
				if(key!=toolid)
					temp.Add(key,have_equip[key]);
			}
			set_equiplist(temp);
			break;
		case 2:
			temp=have_equip;
			temp.Add(equip.myToolId,equip);
			set_equiplist(temp);
			break;
			
		case 3:
			foreach(int key2 in have_equip.Keys){
				if(key2!=toolid)
					temp.Add(key2,have_equip[key2]);
			}
			temp.Add(equip.myToolId,equip);
			set_equiplist(temp);
			break;
		}
		WJManager wjm=transform.FindChild("General_UI").GetComponent<WJManager>();
		need_equip(wjm.heroid);
		// Resetting the id to -1 makes the next item click count as a first click.
		wjm.choose_equipid=-1;
	}

	//默认显示第一名将的情况
	public void set_own_info()
	{
		int temp_id = 0;
		heroequip myheroequip=getchoosec_heroequip(temp_id);
		WJManager wjm=transform.FindChild("General_UI").GetComponent<WJManager> ();
		// Simulates a click on the first head under general_list/Panel, which runs
		// GDClick.ChooseRole if that head's id is set.
		wjm.transform.FindChild("general_list").FindChild("Panel").GetChild(0).GetComponent<GDClick>().OnClick();
		
	}
	/// <summary>
	/// Copies only base stats and identity, without the bonuses that GDClick's version also copies.
	/// </summary>
	private wj_info set_wj_info(heroequip h)
	{
		wj_info wji = new wj_info ();
		wji.hitpoint = h.life;
		wji.attack=h.attack;
		wji.defense=h.defense;
		wji.power=h.power;
		wji.command = h.command;
		wji.intelligence=h.intelligence;
		wji.skill_id=h.skill_id;
		wji.name=h.name;
		wji.level=h.level;
		wji.quality=h.quality;
		return wji;
	}
	/// <summary>
	/// Passes the usable bag items, keyed by tool id, to SetBBCount.
	/// </summary>
	public void need_equip(int heroid){
		WJManager wjm=transform.FindChild("General_UI").GetComponent<WJManager>();
		heroequip h_equip=getchoosec_heroequip(heroid);
		Dictionary<int,CitemInfo> temp_equip = new Dictionary<int,CitemInfo>();
		foreach(CitemInfo c_equip in have_equip.Values){
			if(true_need(c_equip,h_equip)){
				temp_equip.Add(c_equip.myToolId,c_equip);
			}	
		}
		wjm.SetBBCount(temp_equip);
	}
	bool true_need(CitemInfo c,heroequip h)
	{
		int type=c.subtype;
		// The same subtypes as GDClick.equip_change, but with no below-8 check on weaponType. For
		// weaponType 3, subtypes 3 and 8 are kept and 5 is dropped.
		if(type==h.weaponType||type==10||type==11||type==8)
			return true;
		return false;
	}
	public void Click_guandi()
	{
		// The preview model and camera are closed before the palace page loads.
		close_show ();
		_System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage");
		UISystemManager.uiManager.gdUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI ("Ground", transform, "FengLu_UI", false);
	}
	public void Click_wujiang()
	{
		_System.netWorld.SendQuestionScenceInfo("Palace.getHeroPage");
		UISystemManager.uiManager.gdUI.DeleteObject ();
		UISystemManager.uiManager.GetLoadUI ("Ground", transform, "General_UI" , false);
	}
	public void Click_buzhen()
	{
		// The loading indicator is switched on before the formation page is requested.
		_System.netWorld.SetLoading (true);
		close_show ();
		_System.netWorld.SendQuestionScenceInfo("Palace.getFormationPage");
		UISystemManager.uiManager.gdUI.DeleteObject ();
		UISystemManager.uiManager.GetLoadUI ("Ground", transform, "BuZhen_UI" , false);
	}
	public void Click_show(bool show)
	{
		BuZhen_num_show bNumShow = GetUI ("BuZhen_UI").FindChild ("show_num").GetComponent<BuZhen_num_show> ();
		// The flag is stored and the list redraws its numbers from it.
		bNumShow.show_lock = show;
		UISystemManager.uiManager.gdUI.GetUI ("BuZhen_UI").FindChild ("buzhen_generalList").GetComponent<Buzhen_List> ().Set_num_show ();
	}
	public void show_num(int[] list)
	{
		BuZhen_num_show bNumShow = GetUI ("BuZhen_UI").FindChild ("show_num").GetComponent<BuZhen_num_show> ();
		bNumShow.Set_icon_pos (list);

	}
	public void ShowRoleMod(heroequip h)
	{
		_System.netWorld.SetLoading (true);
		string weaponId = string.Empty;
		string armorId = string.Empty;
		Vector3 pos = new Vector3 (-375, 15.7f, 0);
		Vector3 scale = new Vector3 (0.9f, 0.9f, 0);
		// Slot 2 supplies the armour and slot 1 the weapon; an empty slot leaves an empty string.
		if(h.equipments[2]!=null)
			armorId=h.equipments[2].toolIndexName;
		if(h.equipments[1]!=null)
			weaponId=h.equipments[1].toolIndexName;
		// Hero id 0 is built from the player's gender and type with armour and weapon; any other
		// id uses only the hero id and weapon.
		if(h.heroid==0)
		{
			_System.battle.showRole.SetHeroShow(_System.gamedate.GetMainDate().gender,h.type,armorId,weaponId,pos ,scale);
		}else
		{
			_System.battle.showRole.SetRoleShow(h.heroid,weaponId,pos,scale);
		}
		_System.Instance.SetBattleCamera(true);
	}
	public void close_show()
	{
		_System.battle.showRole.DestroyShoeRoleMod ();
		_System.Instance.SetBattleCamera(false);
	}
}
