/*
 * Drives a UI panel that shows a hero's four equipment slots, the socket holes of the selected
 * item, and a paged list of yushi items four at a time. Data comes from
 * UISystemManager.uiManager.ystUI (the hero list, each hero's heroequip and the numbered yushi
 * list) and from _System.dateBase.toolinfo, which maps an item's toolIndexName to its sprite name
 * tu_name. Start draws from the cached hero list, or only sends a network request when that list
 * is empty. Drawing runs SetHeroCount, then setequipment, then choose_eq, then set_choose_info,
 * which lays out the holes. hero_id, equip_id and save_equip hold the current selection, and
 * warm_type arms a one-shot message that set_warm consumes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class XQManager : MonoBehaviour
{
	public UILabel shuxing;
	
	public UISprite shang;
	public UISprite xia;
	public UISprite weapon;
	public UISprite fangju;
	public UISprite jewelry1;
	public UISprite jewelry2;
	public UISprite yushi1;
	public UILabel yushi_name1;
	public UILabel yushi_num1;
	public UISprite yushi2;
	public UILabel yushi_name2;
	public UILabel yushi_num2;
	public UISprite yushi3;
	public UILabel yushi_name3;
	public UILabel yushi_num3;
	public UISprite yushi4;
	public UILabel yushi_name4;
	public UILabel yushi_num4;
	
	/// <summary>
	/// Key of the first yushi item on the current page; Set_yushi_info may move it back by 4 when a
	/// page would start exactly at the end of the list.
	/// </summary>
	public int yushi_info_count = 0;
	/// <summary>
	/// SetHeroCount resets this to 0, and setequipment passes it to each slot's YSTClick, so it
	/// must be set before setequipment runs.
	/// </summary>
	public int hero_id = 0;//ID0开始，表明这是第几个人的
	/// <summary>
	/// myToolId of the item whose holes are shown; set_choose_info overwrites it on every call.
	/// </summary>
	public int equip_id = 0;
	
	/// <summary>
	/// Parent of the hole rows: child i is drawn as hole i, and its local offset is also used to
	/// place the effect in set_warm.
	/// </summary>
	[SerializeField]Transform holes;
	
	public CitemInfo xianqian_yushi = new CitemInfo ();
	
	/// <summary>
	/// Last item passed to set_choose_info.
	/// </summary>
	public CitemInfo save_equip;
	
	/// <summary>
	/// 使用展示特效
	/// </summary>
	public int warm_type = 0;//默认点击时0不显示特效，1//镶嵌玉石成功，2//取出玉石成功，3//合成成功
	
	/// <summary>
	/// Set by choose_eq to the slot it picked, or to 0 when the hero has no item in slots 1 to 4.
	/// </summary>
	public int choose_eq_type = 0;//默任为0，1,2,3,4
		
	
//    1                   //装备
    //2                   //防御
    //3                   //戒指
    //4                   //坠饰
	
	void Start()
	{
		Dictionary<int,CHero> btones_data = new Dictionary<int, CHero> ();
		
		btones_data = UISystemManager.uiManager.ystUI.get_herolist ();
		
		// An empty cached list means nothing can be drawn yet, so only the request is sent here;
		// drawing is done by Set_Start.
		if (btones_data.Count == 0) {
			_System.netWorld.SendQuestionScenceInfo ("Jade.getHeroList", false);
		} else {
			Set_Start();
		}
	}
	
	/// <summary>
	/// Draws the panel from the cached hero list, hides both paging arrows, and marks the first
	/// head under general_list/Panel as chosen.
	/// </summary>
	public void Set_Start()
	{
		Dictionary<int,CHero> btones_data = new Dictionary<int, CHero> ();
		
		btones_data = UISystemManager.uiManager.ystUI.get_herolist ();
		
		Debug.Log ("list");
		
		SetHeroCount(btones_data);
		shang.enabled = false;
		xia.enabled = false;
		Transform tran = transform.FindChild("general_list");
		Transform obj = tran.FindChild("Panel").GetChild(0);
		
		tran.GetComponent<WJ_head_List>().Set_Head_Choose(obj);
	}
	
	
	/// <summary>
	/// Shows the message armed by warm_type, then resets warm_type to 0 so the message is not shown
	/// again on the next refresh. changeHole is a child index of holes; for types 1 and 3 the
	/// effect is placed at holes' local position plus that child's local position, which is the
	/// hole's position in holes' parent space.
	/// </summary>
	public void set_warm(int changeHole)
	{
		if (warm_type == 0) {
			return;
		}else{
			string tx_string = string.Empty;
			if(warm_type == 1)
			{
				tx_string = "镶嵌成功";
				
				UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_xq");
				
				Transform tran_e = UISystemManager.uiManager.transform.FindChild("Effect_xq");
				tran_e.localPosition = holes.localPosition + holes.GetChild(changeHole).localPosition;
			}else if(warm_type == 3)
			{
				tx_string = "镶嵌成功";
				
				UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_xq");
				
				Transform tran_e = UISystemManager.uiManager.transform.FindChild("Effect_xq");
				tran_e.localPosition = holes.localPosition + holes.GetChild(changeHole).localPosition;
			}else if(warm_type == 2)
			{
				tx_string = "摘除成功";
			}
			
			UISystemManager.uiManager.Load_Tx_Warming(tx_string,1);
			
			warm_type = 0;
		}
	}
	
	private void disp_cost()
	{
	}
	
	/// <summary>
	/// Picks the first occupied slot in the order 1, 2, 3, 4; index 0 is never checked. For
	/// example, with slot 1 empty and slot 2 filled, num_tool is 2, that item's holes are drawn and
	/// the fangju highlight is shown. With no item in any slot, a new empty CitemInfo is passed to
	/// set_choose_info instead.
	/// </summary>
	public void choose_eq(heroequip h)
	{
		int num_tool = 0;
		
		if(h.equipments[1] != null)
		{
			num_tool = 1;
		}else if(h.equipments[2] != null)
		{
			num_tool = 2;
		}else if(h.equipments[3] != null)
		{
			num_tool = 3;
		}else if(h.equipments[4] != null)
		{
			num_tool = 4;
		}
		
		choose_eq_type = num_tool;
		
		if(num_tool != 0)
		{
			set_choose_info(h.equipments[num_tool]);
			equip_id = h.equipments[num_tool].myToolId;
			eq_choose(num_tool);
		}else{
			CitemInfo c_none = new CitemInfo();
			set_choose_info(c_none);
		}
	}
	
	/// <summary>
	/// count is the key of the first item on the page; keys count to count+3 are shown in slots
	/// yushi1 to yushi4.
	/// </summary>
	public void Set_yushi_info(int count)//装备宝石列表
	{
		yushi_info_count = count ;
		clear_yushi();
		
		Dictionary<int,CitemInfo> yushi_list = new Dictionary<int, CitemInfo> ();
		
		yushi_list = UISystemManager.uiManager.ystUI.get_numjewellist();
		
		// With no items, the first slot's parts are hidden; for a count of 0 or more, both later
		// checks then fail and nothing else is drawn.
		if(yushi_list.Count == 0)
		{
			UISprite sp = transform.FindChild("yushi1").FindChild("tx").GetComponent<UISprite>();
			UILabel name = transform.FindChild("yushi1").FindChild("name").GetComponent<UILabel>();
			UILabel num = transform.FindChild("yushi1").FindChild("Panel").FindChild("num").GetComponent<UILabel>();
			
			sp.enabled = false;
			name.text = string.Empty;
			num.text = string.Empty;
		}
		
		// A page that would start exactly at the end moves back one page: with 8 items and count
		// 8, count becomes 4 and keys 4 to 7 are shown.
		if(yushi_list.Count == count && yushi_list.Count > 0)
		{
			count = count - 4;
			yushi_info_count = count;
		}
		
		if(yushi_list.Count > count)
		{
			int num = 1;
			// Slot num runs from 1 to 4 alongside key i. A slot is filled only when its sprite is
			// hidden and an item with key i exists, so a missing key leaves that slot blank.
			for (int i = count; i < count + 4; i ++)
			{
				UISprite sp = transform.FindChild("yushi" + num.ToString()).FindChild("tx").GetComponent<UISprite>();
				UILabel name = transform.FindChild("yushi" + num.ToString()).FindChild("name").GetComponent<UILabel>();
				UILabel num_w = transform.FindChild("yushi" + num.ToString()).FindChild("Panel").FindChild("num").GetComponent<UILabel>();
				CitemInfo c= num_yushi(i);
				if(sp.enabled == false && num_yushi(i) != null)
				{
					sp.enabled = true;
					Tools temp_tool = _System.dateBase.toolinfo[c.toolIndexName];
					
					sp.spriteName = temp_tool.tu_name;
					name.text = c.name;
					num_w.text = c.count.ToString();
				}
				num++;
			}
			
			up_down_show(count);
		}
	}
	
	/// <summary>
	/// Returns the item whose key equals id, or null when no key matches.
	/// </summary>
	private CitemInfo num_yushi(int id)//id
	{
		
		Dictionary<int,CitemInfo> yushi_list = new Dictionary<int, CitemInfo> ();
		
		yushi_list = UISystemManager.uiManager.ystUI.get_numjewellist();
		
		foreach (int key in yushi_list.Keys) {
			
			if(key == id)
			{
				return yushi_list[key];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Each of slots 1 to 4 is shown with its item's sprite and given hero_id for clicks. An empty
	/// slot has both its sprite and its collider disabled, so it cannot be clicked.
	/// </summary>
	public void setequipment(heroequip eq)
	{
		if(eq.equipments[1] != null)
		{
			weapon.enabled = true;
			weapon.transform.collider.enabled = true;
			
			Tools temp_tool = _System.dateBase.toolinfo[eq.equipments[1].toolIndexName];
			weapon.spriteName = temp_tool.tu_name;//武器类型
			
			YSTClick click = weapon.transform.GetComponent<YSTClick>();
			click.SetId(hero_id);
		}else
		{
			weapon.enabled = false;
			weapon.transform.collider.enabled = false;
		}
		
		if(eq.equipments[2] != null)
		{
			fangju.enabled = true;
			fangju.transform.collider.enabled = true;
			
			Tools temp_tool = _System.dateBase.toolinfo[eq.equipments[2].toolIndexName];
			fangju.spriteName = temp_tool.tu_name;
			
			YSTClick click = fangju.transform.GetComponent<YSTClick>();
			click.SetId(hero_id);
		}else
		{
			fangju.enabled = false;
			fangju.transform.collider.enabled = false;
		}
		
		if(eq.equipments[3] != null)
		{
			jewelry1.enabled = true;
			jewelry1.transform.collider.enabled = true;
			
			Tools temp_tool = _System.dateBase.toolinfo[eq.equipments[3].toolIndexName];
			jewelry1.spriteName = temp_tool.tu_name;
			
			YSTClick click = jewelry1.transform.GetComponent<YSTClick>();
			click.SetId(hero_id);
		}else
		{
			jewelry1.enabled = false;
			jewelry1.transform.collider.enabled = false;
		}
		
		if(eq.equipments[4] != null)
		{
			jewelry2.enabled = true;
			jewelry2.transform.collider.enabled = true;
			
			Tools temp_tool = _System.dateBase.toolinfo[eq.equipments[4].toolIndexName];
			jewelry2.spriteName = temp_tool.tu_name;
			
			YSTClick click = jewelry2.transform.GetComponent<YSTClick>();
			click.SetId(hero_id);
		}else
		{
			jewelry2.enabled = false;
			jewelry2.transform.collider.enabled = false;
		}
	}
	
	public void SetHeroCount(Dictionary<int,CHero> _list)
	{
		Transform tran = transform.FindChild("general_list");
		if(tran == null)
		{
			return;
		}
		
		tran.GetComponent<WJ_head_List>().Set_head_List(_list);
		
		shang.enabled = false;
		xia.enabled = false;
		
		// Always selects hero 0. This local hides the field, which is then set to the same value
		// before setequipment reads it.
		int hero_id = 0;
		heroequip hero_q = UISystemManager.uiManager.ystUI.getchoosec_heroequip(hero_id);
		this.hero_id = hero_id;
		equip_id = 0;
		// Highlights are cleared first because eq_choose does nothing when the target highlight is
		// already on.
		clear_choose_tx();
		setequipment(hero_q);
		choose_eq(hero_q);
	}
	
	/// <summary>
	/// shang shows only when num is above 0; xia shows only when the list has at least num + 5
	/// items. For example, num 0 with 5 items shows xia, and num 0 with 4 items hides it.
	/// </summary>
	public void up_down_show(int num)
	{
		Dictionary<int,CitemInfo> yushi_list = new Dictionary<int, CitemInfo> ();
		
		yushi_list = UISystemManager.uiManager.ystUI.get_numjewellist();
		
		if(num == 0)
		{
			shang.enabled = false;
		}else
		{
			shang.enabled = true;
		}
		
		if(num + 5> yushi_list.Count)
		{
			xia.enabled = false;
		}else
		{
			xia.enabled = true;
		}
	}
	
	public void set_choose_info(CitemInfo equip)
	{
		save_equip = equip;
		
		equip_id = equip.myToolId;
		
		// Holes are drawn in three bands by child index: opened holes below holeCount, then
		// unopened holes up to the quality limit, then all remaining rows.
		int hole_num = holes.childCount;
		int quality = equip.quality;
		int hole_e = 0;//总孔洞数
		int temp_e = equip.holeCount;//已开孔数
		// Quality sets the hole limit: 1 gives 1, 2 gives 2, 3 gives 4 and 4 gives 6; any other
		// quality gives 0.
		switch (quality) {
		case 1:
			hole_e = 1;
			break;
		case 2:
			hole_e = 2;
			break;
		case 3:
			hole_e = 4;
			break;
		case 4:
			hole_e = 6;
			break;
		}
		
		// Needs holes to have at least holeCount children and equip.holes to have at least
		// holeCount entries, since both are indexed by i.
		for (int i = 0; i < temp_e; i++) {
			
			Transform tran = holes.GetChild(i);
			
			UILabel e_name = tran.FindChild("name").GetComponent<UILabel>();
			UILabel e_effec = tran.FindChild("effect").GetComponent<UILabel>();
			UISprite yushi_tx = tran.FindChild("baoshi").FindChild("tx").GetComponent<UISprite>();
			UILabel warm =  tran.FindChild("warm").GetComponent<UILabel>();
			
			Transform cost_tran = tran.FindChild("cost");
			
			UILabel no_jade = tran.FindChild("no_jade").GetComponent<UILabel>();
			
			Setlock(tran,"lock_off");
			
			// A filled hole shows its item's name, effect text, sprite and cost panel. An empty
			// opened hole shows the red no_jade text and hides the cost panel.
			if(equip.holes[i] != null)
			{
				e_name.text = equip.holes[i].name;
				e_effec.text = UISystemManager.uiManager.ystUI.sub_plus(equip.holes[i].tooDesc);
				yushi_tx.spriteName = yushi_subtype(equip.holes[i].toolIndexName);
				
				yushi_tx.enabled = true;
				warm.enabled = false;
				no_jade.enabled = false;
				
				set_hole_item_cost(equip.holes[i],cost_tran);
			}else
			{
				e_name.text = string.Empty;
				e_effec.text = string.Empty;
				yushi_tx.enabled = false;
				
				warm.enabled = false;
				no_jade.text = "[ff2222]未镶嵌";
				no_jade.enabled = true;
				
				
				
				UISystemManager.uiManager.set_enable(cost_tran,false,true);
			}
		
		}
		
		// Example: quality 3 with holeCount 2 and six children gives rows 0-1 opened, rows 2-3 set
		// to lock_on and rows 4-5 set to nonactivated.
		for (int i = temp_e ; i < hole_e; i++)
		{
			Transform tran = holes.GetChild(i);
			Set_hole_type(tran,"lock_on");
		}
		
		
		
		for (int i = hole_e; i < hole_num; i++) {
			
			Transform tran = holes.GetChild(i);
			Set_hole_type(tran,"nonactivated");
		}
	}
	
	/// <summary>
	/// Clears a hole row and sets its state. nonactivated shows the warm label; any other name
	/// shows the no_jade text. The cost panel is hidden either way.
	/// </summary>
	private void Set_hole_type(Transform tran,string name)//nonactivated锁住的，打开的上面显示孔入口，lock_off//宝石镶嵌指导，可打开
	{
		Setlock(tran,name);
		
		UILabel e_name = tran.FindChild("name").GetComponent<UILabel>();
		UILabel e_effec = tran.FindChild("effect").GetComponent<UILabel>();
		UISprite yushi_tx = tran.FindChild("baoshi").FindChild("tx").GetComponent<UISprite>();
		UILabel warm =  tran.FindChild("warm").GetComponent<UILabel>();
		
		Transform cost_tran = tran.FindChild("cost");
		
		UILabel no_jade = tran.FindChild("no_jade").GetComponent<UILabel>();
		
		e_name.text = string.Empty;
		e_effec.text = string.Empty;
		yushi_tx.enabled = false;
		
		if(name == "nonactivated")//锁住的
		{
			warm.enabled = true;
			no_jade.enabled = false;
		}else
		{//宝石镶嵌指导，lock_on
			warm.enabled = false;
			no_jade.text = "未打孔";
			no_jade.enabled = true;
		}
		
		UISystemManager.uiManager.set_enable(cost_tran,false,true);
	}
	
	/// <summary>
	/// Hides all three state sprites, then shows the child called name. With one of those three
	/// names, exactly one state is visible; name must match a child that carries a UISprite.
	/// </summary>
	private void Setlock(Transform tran,string name)
	{
		UISprite lock_off = tran.FindChild("lock_off").GetComponent<UISprite>();
		UISprite lock_on = tran.FindChild("lock_on").GetComponent<UISprite>();
		UISprite lock_tili = tran.FindChild("nonactivated").GetComponent<UISprite>();
		
		lock_off.enabled = false;
		lock_on.enabled = false;
		lock_tili.enabled = false;
		
		UISprite cac = tran.FindChild(name).GetComponent<UISprite>();
		cac.enabled = true;
	}
	
	/// <summary>
	/// For a positive subtype, the level is its last decimal digit, with 0 read as 10, so it runs
	/// from 1 to 10: subtype 23 gives 3 and subtype 30 gives 10.
	/// </summary>
	private void set_hole_item_cost(CitemInfo c,Transform tran)//道具等级
	{
		int temp = c.subtype%10;
		if(temp == 0)
		{
			temp = 10;
		}
		
		set_cost(temp,tran);
	}
	
	/// <summary>
	/// Cost is level squared times xiangqian_param; level 3 with a parameter of 100 gives 900. The
	/// label text starts with a colour code, and the cost panel is shown after the text is set.
	/// </summary>
	private void set_cost(int level ,Transform _tran)
	{
		int temp = UISystemManager.uiManager.ystUI.xiangqian_param;
		
		int cost = level * level * temp;//lv*lv*n
		
		UILabel hecheng_cost = _tran.FindChild("hecheng_cost").GetComponent<UILabel>();
		
		hecheng_cost.text = "[6C6C6C]" + cost.ToString();
		
		UISystemManager.uiManager.set_enable(_tran,true,true);
	}
	
	/// <summary>
	/// Looks up the sprite name tu_name in the tool table by the item's toolIndexName.
	/// </summary>
	public string yushi_subtype(string indexname)
	{
		string sss;//玉石类型
		
		Tools temp_tool = _System.dateBase.toolinfo[indexname];
		sss = temp_tool.tu_name;
		
		
		return sss;
	}
	
	/// <summary>
	/// Returns with nothing changed when the requested slot is already highlighted. Otherwise all
	/// four highlights are cleared and only the one for type is set, so a type outside 1 to 4
	/// leaves them all cleared.
	/// </summary>
	public void eq_choose(int type)
	{
		UISprite us_w = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_f = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_1 = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_2 = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		
		
		
		
		if((type == 1 && us_w.enabled == true) || (type == 2 && us_f.enabled == true) || (type == 3 && us_1.enabled == true)
			|| (type == 4 && us_2.enabled == true))
		{
			return;
		}else
		{
			us_w.enabled = false;
			us_f.enabled = false;
			us_1.enabled = false;
			us_2.enabled = false;
		}
		
		
		
		
		
		switch(type)
		{
		case 1:
			us_w.enabled = true;
			break;
		case 2:
			us_f.enabled = true;
			break;
		case 3:
			us_1.enabled = true;
			break;
		case 4: 
			us_2.enabled = true;
			break;
		}
	}
	
	/// <summary>
	/// Hides all four slot highlights, each found as the Choose child of its slot sprite's parent.
	/// </summary>
	public void clear_choose_tx()
	{
		UISprite us_w = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_f = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_1 = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		UISprite us_2 = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
		
		us_w.enabled = false;
		us_f.enabled = false;
		us_1.enabled = false;
		us_2.enabled = false;
	}
	
	/// <summary>
	/// Hides the four yushi slot sprites and empties their labels before a page is redrawn.
	/// </summary>
	public void clear_yushi()
	{
		yushi1.enabled = false;
		yushi_name1.text = string.Empty;
		yushi_num1.text = string.Empty;
		
		yushi2.enabled = false;
		yushi_name2.text = string.Empty;
		yushi_num2.text = string.Empty;
		
		yushi3.enabled = false;
		yushi_name3.text = string.Empty;
		yushi_num3.text = string.Empty;
		
		yushi4.enabled = false;
		yushi_name4.text = string.Empty;
		yushi_num4.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
