/*
 * Drives an equipment sealing screen. It picks one equipped item of the selected hero and asks the
 * server for that item's sealing status. From the replies it redraws the level, the stat bonus,
 * the perfection and blessing bars, the stone or gold cost and a row of six level balls.
 * get_equip_info, next_equip and prey_equip send the status request, and Set_info draws a full
 * reply. Reset_info and set_zhufu patch the display in place, but switch to Set_info when a reply
 * carries an upgrade or refreshData. get_equip_info must have stored have_equip and choose_type
 * before Set_info runs, and Set_info must have stored now_level before the partial updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class FMManager : MonoBehaviour
{
	
	public int hero_id = -1;
	/// <summary>
	/// -1 means no item is selected, and then no status or sealing request is sent.
	/// </summary>
	public int equip_id = -1;
	
	[SerializeField]
	UILabel level;
	[SerializeField]
	UILabel name;
	[SerializeField]
	UILabel value;
	[SerializeField]
	Transform stone;
	[SerializeField]
	UILabel stone_num;
	[SerializeField]
	UILabel stone_cost;
	[SerializeField]
	UISprite stone_light;
	[SerializeField]
	UISprite stone_icon;
	[SerializeField]
	Transform gold_cost;
	[SerializeField]
	UILabel gold;
	[SerializeField]
	Transform assets_cost;
	[SerializeField]
	UILabel assets;
	[SerializeField]
	UISlider percent_bar;
	[SerializeField]
	UILabel percent;
	[SerializeField]
	UISlider zf_percent_bar;
	[SerializeField]
	UILabel zf_percent;
	[SerializeField]
	Transform zhufu_tran;
	[SerializeField]
	UISprite equip;
	[SerializeField]
	UISprite[] balls;
	[SerializeField]
	equip_fm_type weapon;
	[SerializeField]
	equip_fm_type equipment;
	[SerializeField]
	equip_fm_type jewelry;
	[SerializeField]
	equip_fm_type ring;

	[SerializeField]
	public Transform mes_box;
	[SerializeField]
	Transform change_equipment;
	[SerializeField]
	float rotate_speed;
	[SerializeField]
	Vector3 rotate_type;
	[SerializeField]
	UILabel skillpoint;
	[SerializeField]
	Transform zhufu_panel;
	
	/// <summary>
	/// Lines copied into the blessing panel: valueAdd holds the current bonus line and blessAdd the
	/// line built from the reply's blessAdd data.
	/// </summary>
	string blessAdd = string.Empty;
	string valueAdd = string.Empty;
	
	bool feng;
	
	void Start ()
	{
		// With no heroes there is nothing to select, so SetStart is skipped.
		if(UISystemManager.uiManager.sbfUI.get_hero_list().Count==0)
			return;
		
		SetStart();
	
	}
	
	public void SetStart()
	{

		SetHeroCount(UISystemManager.uiManager.sbfUI.get_hero_list());
		// Hero 0 is loaded. This local hides the field, which is then set from it.
		int hero_id = 0;
		
		heroequip h = UISystemManager.uiManager.sbfUI.getchoosec_heroequip(hero_id);	
		this.hero_id = hero_id;	
		get_equip_info(h);
		
		Transform head_panel = transform.FindChild("General_UI");
		// Marks the first head in the list's Panel as chosen, to match hero 0 loaded above.
		head_panel.GetComponent<WJ_head_List>().Set_Head_Choose(head_panel.FindChild("Panel").GetChild(0));
		
		
		
		
	}
	
	public void SetHeroCount(Dictionary<int,CHero> _list)
	{
		
		Transform head_panel = transform.FindChild("General_UI");
		// Without a General_UI child the head list can't be filled, so a warning is logged and
		// nothing else changes.
		if (head_panel==null)
		{
			Debug.LogWarning("asdfsadfasfsadfasdfsadf");
			return;
		}
		head_panel.GetComponent<WJ_head_List>().Set_head_List(_list);
		
	}
	
	/// <summary>
	/// Applies a blessing-claim reply. It closes the blessing panel and shows a notice. It then
	/// either redraws everything from refreshData or updates the bars and the bonus number in
	/// place.
	/// </summary>
	public void set_zhufu(ISFSObject result)
	{
		close_zhufu();
		UISystemManager.uiManager.Load_Tx_Warming("领取祝福成功",1);
		if(result.ContainsKey("refreshData"))
		{

			ISFSObject refreshData = result.GetSFSObject("refreshData");
			Set_info(refreshData);
			return;
		}
		
		// After a claim the blessing stays unavailable until a later reply sets can_bless again.
		can_bless = false;
		
		float currentPerc = result.GetFloat("currentPerc");
		percent_bar.sliderValue = currentPerc; 
		percent.text = "完美度"+currentPerc*100+"%";

		float currentBless = result.GetFloat("currentBless");
		string test = (currentBless * 100).ToString();
		// Keeps two digits after the decimal point. For 0.12345 the text is "12.345", the point is
		// at 2 and the index is 5, so the text becomes "12.34".
		int index = test.IndexOf(".") + 3;
		if(test.Length > index)
		{
			test = test.Remove(index);
		}
		zf_percent.text = "祝福" + test + "%";
		zf_percent_bar.sliderValue = currentBless;

		if(now_level==1)
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,false,false);
		}
		else
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,true,false);
		}
		
		ISFSObject oka = result.GetSFSObject("currentAdd");
		
		// Keeps everything up to and including the last '+' and swaps in the new number, so a line
		// ending "[00aeef]+8" ends "[00aeef]+9" next. With no '+' the index is 0 and the whole
		// text is replaced.
		int indexa = value.text.LastIndexOf("+")+1;
		value.text = value.text.Substring(0, indexa)+now_value_string(oka,now_level);
		valueAdd = value.text;
		 
		test_percent = (int)(currentPerc*100);
		
	}
	
	/// <summary>
	/// Applies a sealing-attempt reply. An upgrade redraws the whole screen through Set_info.
	/// Otherwise the bonus and blessing lines, the bars, the result notice and the stone or gold
	/// cost are patched, using the stored now_level and choose_type.
	/// </summary>
	public void Reset_info(ISFSObject result)
	{
		UISystemManager.uiManager.sbfUI.set_money();
		
		bool is_upgrade = result.GetBool("upgrade");
		if(is_upgrade)
		{
			ISFSObject refreshData = result.GetSFSObject("refreshData");
			UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_jj");
			Set_info(refreshData);
			
			return;
			
		}
		
		ISFSObject now_value = result.GetSFSObject("currentAdd");
		ISFSObject bless_value = result.GetSFSObject("blessAdd");
		
		int indexa = value.text.LastIndexOf("+")+1;
		value.text = value.text.Substring(0, indexa)+now_value_string(now_value,now_level);
		valueAdd = value.text;
		
		// blessAdd gets the same splice. bless is passed so that pre_level_value keeps the normal
		// figure rather than the blessing one.
		indexa = blessAdd.LastIndexOf("+")+1;
		blessAdd = blessAdd.Substring(0, indexa)+now_value_string(bless_value,now_level,true);
		
		float currentPerc = result.GetFloat("currentPerc");
		percent_bar.sliderValue = currentPerc; 
		percent.text = "完美度"+currentPerc*100+"%";

		float currentBless = result.GetFloat("currentBless");
		// Blessing is offered only when it is strictly above perfection; equal values leave
		// can_bless false.
		if(currentBless>currentPerc)
		{
			can_bless = true;
		}
		else
		{
			can_bless = false;
		}
		zf_percent_bar.sliderValue = currentBless;
		string test = (currentBless * 100).ToString();
		int index = test.IndexOf(".") + 3;
		if(test.Length > index)
		{
			test = test.Remove(index);
		}
		zf_percent.text = "祝福" + test + "%";
		if(now_level==1)
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,false,false);
		}
		else
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,true,false);
		}
		test_percent = (int)(currentPerc*100);
		// Reaching 100 shows the level-up effect in place of the success or failure notice.
		if(test_percent==100)
		{
			UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_jj");
		}
		else 
		{
			bool _result = result.GetBool("fengmoResult");
			if(_result)
			{
				UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_fm");
				UISystemManager.uiManager.Load_Tx_Warming("封魔成功",1);
			}
			else
			{
				UISystemManager.uiManager.Load_Tx_Warming("封魔失败",2);
			}
			
		}
		int fengmo_count = result.GetInt("stoneCount");
		fengmo_stone_count = fengmo_count;
		// With stones in stock, the stone icon and count show and the gold option is hidden. With
		// none, the icon is hidden, and the gold price is shown and kept in fm_cost for FM_cost.
		if(fengmo_count>0)
		{
			UISystemManager.uiManager.set_enable(stone,true,false);
			string fengmo_type = result.GetUtfString("stoneIndexName");
			Tools t = _System.dateBase.toolinfo[fengmo_type];
			stone_icon.spriteName = t.tu_name;
			stone_num.text = fengmo_count.ToString();
			stone_cost.text = result.GetUtfString("stoneName");
			UISystemManager.uiManager.set_enable(gold_cost,false,false);

		}
		else
		{
			UISystemManager.uiManager.set_enable(stone,true,false);
			stone_icon.enabled = false;
			stone_num.text = string.Empty;
			stone_cost.text = result.GetUtfString("stoneName");
			UISystemManager.uiManager.set_enable(gold_cost,true,false);
			int gold_money = result.GetInt("costGold");
			fm_cost = gold_money;
			gold.text = gold_money+"购买封魔石";
		}
		
	}
	
	/// <summary>
	/// Redraws the whole screen from a status reply and stores now_level for the later partial
	/// updates. It reads have_equip and choose_type, so an item must already have been picked by
	/// get_equip_info or the next and previous buttons.
	/// </summary>
	public void Set_info(ISFSObject result)
	{
		int now_level = result.GetInt("currentLevel");
		
		// The skill-line bonus depends on player level. Below 50 it works out to level minus 5, so
		// level 30 gives 25. From 50 up it is 45 plus 2 for each level above 50, so level 60 gives
		// 65.
		int basic_skill = 105;
		int userlevel = _System.gamedate.GetMainDate().level;
		if(userlevel<50)
		{
			basic_skill = basic_skill-userlevel;
			basic_skill = 100-basic_skill;
		}
		else
		{
			basic_skill = 55-(userlevel-50)*2;
			basic_skill = 100-basic_skill;
		}
		

		skillpoint.text = "斗志[00aeef]+"+basic_skill.ToString()+"[-]首轮放技能";
		// Copied into the field because Reset_info and set_zhufu read it after this call returns.
		this.now_level = now_level;
		
		level.text = "[00CC00]"+now_level+"阶";
		
		ISFSObject now_value = result.GetSFSObject("currentAdd");
		ISFSObject bless_value = result.GetSFSObject("blessAdd");
		ISFSArray pre_value = result.GetSFSArray("preFengmoValue");
		
		
		
		
		// fm_value_string also fills pre_level_value for every level up to now_level and sets
		// whether skillpoint is visible.
		value.text =  fm_value_string(now_value,pre_value,now_level);
		valueAdd = value.text;
		blessAdd = fm_value_string(bless_value,pre_value,now_level,true);
		
		int fengmo_count = result.GetInt("stoneCount");
		fengmo_stone_count = fengmo_count;
		if(fengmo_count>0)
		{
			UISystemManager.uiManager.set_enable(stone,true,false);
			string fengmo_type = result.GetUtfString("stoneIndexName");
			Tools t = _System.dateBase.toolinfo[fengmo_type];
			stone_icon.spriteName = t.tu_name;
			stone_num.text = fengmo_count.ToString();
			stone_cost.text = result.GetUtfString("stoneName");
			UISystemManager.uiManager.set_enable(gold_cost,false,false);

		}
		else
		{
			UISystemManager.uiManager.set_enable(stone,true,false);
			stone_icon.enabled = false;
			stone_num.text = string.Empty;
			stone_cost.text = result.GetUtfString("stoneName");
			UISystemManager.uiManager.set_enable(gold_cost,true,false);
			int gold_money = result.GetInt("costGold");
			fm_cost = gold_money;
			gold.text = gold_money+"购买封魔石";
		}
		if(now_level==1)
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,false,false);
		}
		else
		{
			UISystemManager.uiManager.set_enable(zhufu_tran,true,false);
		}
		
		int assestCost = result.GetInt("assestCost");
		assets.text = assestCost.ToString();
		
		float currentPerc = result.GetFloat("currentPerc");
		
		percent_bar.sliderValue = currentPerc; 
		percent.text = "完美度"+currentPerc*100+"%";
		float currentBless = result.GetFloat("currentBless");
		if(currentBless>currentPerc)
		{
			can_bless = true;
		}
		else
		{
			can_bless = false;
		}
		zf_percent_bar.sliderValue = currentBless;
		string test = (currentBless * 100).ToString();
		int index = test.IndexOf(".") + 3;
		if(test.Length > index)
		{
			test = test.Remove(index);
		}
		zf_percent.text = "祝福" + test + "%";
		
		test_percent = (int)(currentPerc*100);
		// The item's quality sets how many of the six balls are unlocked, through quality_to_open.
		CitemInfo choose_item = have_equip.equipments[choose_type];
		int now_quality = choose_item.quality;
		int open_ball = quality_to_open(now_quality);
		// Stops the spin coroutines of any earlier draw before new ones start. It also cancels a
		// pending mes_time.
		StopAllCoroutines();
		// Example: level 2 on a quality 3 item (4 open). Ball 1 is marked complete, ball 2 becomes
		// the current ball with the _an sprite, balls 3 and 4 are open, and balls 5 and 6 are made
		// fully transparent and marked closed.
		if(now_level>0)
		{
			for(int i=0;i<now_level;i++)
			{
				balls[i].spriteName = "icon_ball"+(i+1).ToString();
				balls[i].color = new Color(1,1,1,1);
				balls[i].enabled = true;
				balls[i].transform.GetComponent<BoxCollider>().enabled = true;
				balls[i].transform.GetComponent<fmclick>().type = fm_type.perfect;
				StartCoroutine(rotate(balls[i].transform));
			}
		}
		
		// The loop above marked this ball complete. These lines turn it into the current level's
		// ball and move the highlight onto it.
		balls[now_level-1].color = new Color(1,1,1,1);
		
		
		
		
		balls[now_level-1].spriteName = "icon_ball"+now_level.ToString()+"_an";
		balls[now_level-1].transform.GetComponent<fmclick>().type = fm_type.now;
		StartCoroutine(rotate(balls[now_level-1].transform));
		
		stone_light.transform.localPosition = balls[now_level-1].transform.localPosition;
		stone_light.enabled = true;
		
		if(open_ball>now_level)
		{
			for(int i=now_level;i<open_ball;i++)
			{
				balls[i].color = new Color(1,1,1,1);
				balls[i].spriteName = "icon_ball"+(i+1).ToString()+"_an";
				balls[i].enabled = true;
				balls[i].transform.GetComponent<BoxCollider>().enabled = true;
				balls[i].transform.GetComponent<fmclick>().type = fm_type.open;
				StartCoroutine(rotate(balls[i].transform));
			}
			
		}
		// Balls open_ball+1 through 6 (indices open_ball to 5) are closed but keep their
		// colliders. With quality 4 all six are open and this block is skipped.
		if(open_ball<6)
		{
			for(int i=open_ball+1;i<7;i++)
			{
				balls[i-1].color = new Color(0,0,0,0);
				balls[i-1].enabled = true;
				balls[i-1].transform.GetComponent<BoxCollider>().enabled = true;
				balls[i-1].transform.GetComponent<fmclick>().type = fm_type.close;
			}
		}
	}
	
	/// <summary>
	/// Blanks the texts, bars and cost panels and resets the blessing state. pre_level_value and
	/// the balls are left as they are.
	/// </summary>
	public void Clear_info()
	{
		name.text = string.Empty;
		level.text = string.Empty;
		value.text = string.Empty;
		UISystemManager.uiManager.set_enable(stone,false,false);
		UISystemManager.uiManager.set_enable(gold_cost,false,false);
		UISystemManager.uiManager.set_enable(zhufu_tran,false,false);
		percent_bar.sliderValue = 0;
		percent.text = string.Empty;
		zf_percent_bar.sliderValue = 0;
		zf_percent.text = string.Empty;
		assets.text = string.Empty;
		skillpoint.text = string.Empty;
		blessAdd = string.Empty;
		valueAdd = string.Empty;
		skillpoint.enabled =  false;
		can_bless = false;
	}
	
	/// <summary>
	/// Maps item quality to the number of unlocked balls: 1 gives 1, 2 gives 2, 3 gives 4 and 4
	/// gives 6. Any other quality opens none.
	/// </summary>
	int quality_to_open(int quality)
	{
		int _open = 0;
		switch(quality)
		{
		case 1:
			_open = 1;
			break;
		case 2:
			_open = 2;
			break;
		case 3:
			_open = 4;
			break;
		case 4:
			_open = 6;
			break;					
		}
		return _open;
	}
	
	/// <summary>
	/// Returns the current-level bonus for the selected slot's stat as whole-number text, to splice
	/// after the last '+'. choose_type 1 to 4 selects the stat set for the weapon, equipment,
	/// jewelry or ring slot; any other value falls back to life. Unless bless is set, it also
	/// rewrites pre_level_value[level-1], so level must be 1 to 6. It overwrites the shared
	/// fm_value.
	/// </summary>
	string now_value_string(ISFSObject now_value,int level,bool bless=false)
	{
		string return_value = string.Empty;
		equip_fm_type _type = equip_fm_type.life;
		int type = choose_type;
		switch(type)
		{
		case 1:
			_type = weapon;
			break;
		case 2:
			_type = equipment;
			break;
		case 3:
			_type = jewelry;
			break;
		case 4:
			_type = ring;
			break;
		}

		string type_str = type_tostring(_type);
		fm_value = get_eqment_info(now_value);
		
		double now_num = 0;
		
		// get_eqment_info adds an entry for each named stat type, so this lookup finds _type.
		foreach(equip_fm_type t in fm_value.Keys)
		{
			if(t==_type)
			{
				now_num = fm_value[t];
				string type_tt = _System.pubElemt.GetQuali_Color(level_to_quality(level));
				if(!bless)
				{
					pre_level_value[level-1] = type_tt+level+"阶封魔\n"+type_str+"+"+(int)fm_value[t];
				}
				// type is reused to hold the truncated value, so 8.7 becomes 8.
				type = (int)fm_value[t];
				return_value = type.ToString();
				break;
			}
		}
		return return_value;
	}
	
	/// <summary>
	/// Builds the full bonus line: the stat label, the sum of all earlier levels in green and the
	/// current level in blue. At level 3 with earlier values 10 and 15 and a current 8 it gives the
	/// label followed by " [00CC00]25[00aeef]+8". At level 1 only "[00aeef]+8" follows the label.
	/// pre_values must hold at least level-1 entries, one for each earlier level in order.
	/// </summary>
	string fm_value_string(ISFSObject now_value,ISFSArray pre_values,int level,bool bless=false)
	{
		string return_value = string.Empty;
		equip_fm_type _type = equip_fm_type.life;
		int type = choose_type;
		switch(type)
		{
		case 1:
			_type = weapon;
			break;
		case 2:
			_type = equipment;
			break;
		case 3:
			_type = jewelry;
			break;
		case 4:
			_type = ring;
			break;
		}
		// The skill line is shown only when the selected slot's stat type equals the type set for
		// the ring slot.
		if(_type==ring)
		{
			skillpoint.enabled = true;
		}
		else
		{
			skillpoint.enabled = false;
		}
		string type_str = type_tostring(_type);
		
		fm_value = get_eqment_info(now_value);
		double now_num = 0;
		foreach(equip_fm_type t in fm_value.Keys)
		{
			if(t==_type)
			{
				now_num = fm_value[t];
				string type_tt = _System.pubElemt.GetQuali_Color(level_to_quality(level));
				if(!bless)
				{
					pre_level_value[level-1] = type_tt+level+"阶封魔\n"+type_str+"+"+(int)fm_value[t];
				}

				
				break;
			}
		}
		double pre_num = 0;
		// Earlier values are summed at full precision and truncated only for display, so 10.6 and
		// 15.6 give 26, not 25.
		for(int i=0;i<level-1;i++)
		{
			ISFSObject value = pre_values.GetSFSObject(i);
			Dictionary<equip_fm_type,double> temp_value = new Dictionary<equip_fm_type, double>();
			temp_value = get_eqment_info(value);
			foreach(equip_fm_type t in temp_value.Keys)
			{
				if(t==_type)
				{
					string type_tt = _System.pubElemt.GetQuali_Color(level_to_quality(i+1));
					pre_level_value[i] = type_tt+(i+1).ToString()+"阶封魔\n"+type_str+"+"+(int)temp_value[t];
					pre_num+=temp_value[t];
					break;
				}
			}
		}
		
		
		if(level>1)
		{
		 	return_value = type_str+" [00CC00]"+(int)pre_num+"[00aeef]+"+(int)now_num;
		}
		else
		{
			return_value = type_str+"[00aeef]+"+(int)now_num;
			
		}
		return return_value;
	}
	
	/// <summary>
	/// Maps a sealing level to the quality whose colour labels it: 1 gives 1, 2 gives 2, 3 and 4
	/// give 3, and 5 and 6 give 4. Anything else gives 0.
	/// </summary>
	int level_to_quality(int _level)
	{
		int temp = 0;
		switch(_level)
		{
		case 1:
			temp = 1;
			break;
		case 2:
			temp = 2;
			break;
		case 3:
			temp = 3;
			break;
		case 4:
			temp = 3;
			break;
		case 5:
			temp = 4;
			break;
		case 6:
			temp = 4;
			break;
		}
		return temp;
	}
	
	
	/// <summary>
	/// Stats a sealing bonus can raise. The four serialized slot fields each pick one, and
	/// type_tostring gives its label.
	/// </summary>
	enum equip_fm_type
	{
		life,
		attack,
		defense,
		power,
		command,
		intelligence,
		hitrate,
		critrate,
		dodgerate,
		fight,
		fight_speed,
	}
	
	public int now_level;
	/// <summary>
	/// One display line per level, at index level-1, written by the two text helpers.
	/// </summary>
	public string[] pre_level_value = new string[6];
	
	int test_count;
	int test_percent;
	int fm_cost;
	
	/// <summary>
	/// Stat bonuses parsed most recently. Each text-helper call overwrites them.
	/// </summary>
	Dictionary<equip_fm_type ,double> fm_value = new Dictionary<equip_fm_type, double>();
	
	/// <summary>
	/// Stones in stock from the last reply. Zero makes FM_cost ask for gold instead.
	/// </summary>
	int fengmo_stone_count;
	/// <summary>
	/// Hides the item view, picks the first filled slot, shows the switch button when there is more
	/// than one item, then requests that item's sealing status. With no item, no request is sent.
	/// </summary>
	public void get_equip_info(heroequip h)
	{
		UISystemManager.uiManager.set_enable(equip.transform.parent,false,false);
		choose_eq(h);
		get_equip_count(h);
		if(equip_count>1)
		{
			UISystemManager.uiManager.set_enable(change_equipment,true,false);
		}
		else
		{
			UISystemManager.uiManager.set_enable(change_equipment,false,false);
		}
		have_equip = h;
		if(equip_id==-1)
			return;
		
		ISFSObject request = new SFSObject();
		request.PutInt("myToolId",equip_id);
		
		_System.netWorld.Sendqestion("Blacksmith.getEquipmentFengmoStatus",request);		
		
	}
	
	int equip_count;
	/// <summary>
	/// Counts the filled slots 1 to 4. Any other index is not looked at.
	/// </summary>
	public void get_equip_count(heroequip h)
	{
		equip_count = 0;
		if(h.equipments[1]!=null)
		{
			equip_count++;
		}
		if(h.equipments[2]!=null)
		{
			equip_count++;
		}
		if(h.equipments[3]!=null)
		{
			equip_count++;
		}
		if(h.equipments[4]!=null)
		{
			equip_count++;
		}
		
	}
	
	/// <summary>
	/// Selects the first filled slot in the order 1, 2, 3, 4 and shows its icon and
	/// quality-coloured name. With no item, choose_type becomes 0, equip_id becomes -1 and the icon
	/// is hidden.
	/// </summary>
	public void choose_eq(heroequip h)
	{
		int key = 0;
		if(h.equipments[1]!=null)
		{
			key = 1;
		}
		else if(h.equipments[2]!=null)
		{
			key = 2;
		}
		else if(h.equipments[3]!=null)
		{
			key = 3;
		}
		else if(h.equipments[4]!=null)
		{
			key = 4;
		}
		if(key!=0)
		{
			choose_type = key;
			CitemInfo citem = h.equipments[key];
			equip_id = citem.myToolId;
			Tools t = _System.dateBase.toolinfo[citem.toolIndexName];
			equip.spriteName = t.tu_name;
			equip.enabled = true;
			string quality_color = _System.pubElemt.GetQuali_Color(citem.quality);
			name.text = quality_color+citem.name;
		}
		else
		{
			choose_type = 0;
			equip_id = -1;
			equip.enabled = false;
		}
	}
	
	/// <summary>
	/// Reads each named stat object from the reply, and a missing one counts as 0. Each key is
	/// added once into a new dictionary.
	/// </summary>
	Dictionary<equip_fm_type,double> get_eqment_info(ISFSObject effect)
	{
		Dictionary<equip_fm_type,double> temp = new Dictionary<equip_fm_type, double>();
		temp.Add(equip_fm_type.life,getnum_percent(effect.GetSFSObject("hitPoint")));
		temp.Add(equip_fm_type.attack,getnum_percent(effect.GetSFSObject("attack")));
		temp.Add(equip_fm_type.defense,getnum_percent(effect.GetSFSObject("defense")));
		temp.Add(equip_fm_type.power,getnum_percent(effect.GetSFSObject("power")));
		temp.Add(equip_fm_type.command,getnum_percent(effect.GetSFSObject("command")));
		temp.Add(equip_fm_type.intelligence,getnum_percent(effect.GetSFSObject("intelligence")));
		temp.Add(equip_fm_type.hitrate,getnum_percent(effect.GetSFSObject("hitRate")));
		temp.Add(equip_fm_type.critrate,getnum_percent(effect.GetSFSObject("critRate")));
		temp.Add(equip_fm_type.dodgerate,getnum_percent(effect.GetSFSObject("dodgeRate")));
		temp.Add(equip_fm_type.fight,getnum_percent(effect.GetSFSObject("fight")));
		temp.Add(equip_fm_type.fight_speed,getnum_percent(effect.GetSFSObject("fight_speed")));
		
		return temp;
	}
	
	/// <summary>
	/// Returns the flat number if it is non-zero, else the percent if that is non-zero, else 0. A
	/// stat with both set reports only the number.
	/// </summary>
	double getnum_percent(ISFSObject o)
	{
		if(o==null)
		{
			return 0;
		}
		
		if(o.GetDouble("number")!=0)
		{

			return o.GetDouble("number");
		}
		if(o.GetDouble("percent")!=0)
		{
			return o.GetDouble("percent");
		}
		return 0;
	}
	
	string type_tostring(equip_fm_type type)
	{
		string str = string.Empty;
		switch(type)
		{
		case equip_fm_type.life:
			str = "血量";
			break;
		case equip_fm_type.attack:
			str = "攻击";
			break;
		case equip_fm_type.defense:
			str = "防御";
			break;
		case equip_fm_type.power:
			str = "武力";
			break;
		case equip_fm_type.command:
			str = "统帅";
			break;
		case equip_fm_type.intelligence:
			str = "智力";
			break;
		case equip_fm_type.hitrate:
			str = "命中";
			break;
		case equip_fm_type.critrate:
			str = "暴击";
			break;
		case equip_fm_type.dodgerate:
			str = "闪避";
			break;
		case equip_fm_type.fight:
			str = "斗志";
			break;
		case equip_fm_type.fight_speed:
			str = "战意";
			break;
		}
		return str;
	}
	
	/// <summary>
	/// Turns the ball by rotate_speed degrees about its forward axis every 0.1 s and then starts
	/// itself again, so the spin lasts until StopAllCoroutines is called.
	/// </summary>
	IEnumerator rotate(Transform tran)
	{
		yield return new WaitForSeconds(0.1f);
		tran.Rotate(Vector3.forward,rotate_speed);
		StartCoroutine(rotate(tran));
	}
	
	void Set_mes_time()
	{
		// Stopping by name before restarting resets the 2-second hide timer instead of running two
		// at once.
		StopCoroutine("mes_time");
		StartCoroutine("mes_time");
	}

	IEnumerator mes_time()
	{
		yield return new WaitForSeconds(2);
		UISystemManager.uiManager.set_enable(mes_box,false,false);
	}

	
	heroequip have_equip;
	int choose_type;
	
	/// <summary>
	/// Entry point for a sealing attempt. An item must be shown. With no stones, the gold price and
	/// the method name FM_Effect are handed to the gold confirmation box; otherwise the request
	/// goes out at once.
	/// </summary>
	void FM_cost()
	{
		if(!equip.enabled)
		{
			UISystemManager.uiManager.Load_Tx_Warming("请穿上装备后再进行封魔",2);
			return;
		}
		if(fengmo_stone_count==0)
		{
			UISystemManager.uiManager.GoldUseMessageBox(transform,"fm_cost",fm_cost,"FM_Effect","你确定花费","元宝，代替1个"+stone_cost.text+"?",35);
		}
		else
		{
			FM_Effect();
		}
	}
	
	void FM_Effect()
	{
		if(equip_id==-1)
			return;
		
		ISFSObject request = new SFSObject();
		request.PutInt("myToolId",equip_id);
		
		_System.netWorld.Sendqestion("Blacksmith.confirmFengmo",request);	
	}
	
	/// <summary>
	/// Moves to the next filled slot, wrapping from 4 back to 1, and requests its status. From slot
	/// 4, next_i is 5 and 5%4 is 1; a remainder of 0 stands for slot 4. next_i%4 is under 4 for
	/// every non-negative number, so the loop ends only by break or once next_i passes 20.
	/// </summary>
	void next_equip()
	{
		if(equip_count<2)
			return;
		
		
		UISystemManager.uiManager.set_enable(equip.transform.parent,false,false);
		int next_i = choose_type+1;
		int next_j = 0;
		for(;next_i%4<4;next_i++)
		{
			next_j = next_i%4;
			
			if(next_j==0)
			{
				next_j = 4;
			}

			
			if(have_equip.equipments[next_j]!=null)
			{
				break;
			}
			if(next_i>20)
			{
				Debug.Log("死循环了");
				return;
			}
		}
		CitemInfo citem = have_equip.equipments[next_j];
		choose_type = next_j;
		equip_id = citem.myToolId;
		Tools t = _System.dateBase.toolinfo[citem.toolIndexName];
		equip.spriteName = t.tu_name;
		equip.enabled = true;
		string quality_color = _System.pubElemt.GetQuali_Color(citem.quality);
		name.text = quality_color+citem.name;
		
		ISFSObject request = new SFSObject();
		request.PutInt("myToolId",equip_id);
		
		_System.netWorld.Sendqestion("Blacksmith.getEquipmentFengmoStatus",request);		
	}
	
	
	
	/// <summary>
	/// Moves to the previous filled slot. Adding 23, which is 3 more than a multiple of 4, steps
	/// back one slot modulo 4 while keeping the number positive. From slot 2, 25%4 is 1; from slot
	/// 1, 24%4 is 0, which is read as slot 4.
	/// </summary>
	void prey_equip()
	{
		if(equip_count<2)
			return;

		UISystemManager.uiManager.set_enable(equip.transform.parent,false,false);
		int next_i = choose_type+23;
		int next_j = 0;
		for(;next_i%4<4;next_i--)
		{
			next_j = next_i%4;
			
			if(next_j==0)
			{
				next_j = 4;
			}

			
			if(have_equip.equipments[next_j]!=null)
			{
				break;
			}
			if(next_i<0)
			{
				Debug.Log("死循环了");
				return;
			}
		}
		CitemInfo citem = have_equip.equipments[next_j];
		choose_type = next_j;
		equip_id = citem.myToolId;
		Tools t = _System.dateBase.toolinfo[citem.toolIndexName];
		equip.spriteName = t.tu_name;
		equip.enabled = true;
		string quality_color = _System.pubElemt.GetQuali_Color(citem.quality);
		name.text = quality_color+citem.name;
		
		
		ISFSObject request = new SFSObject();
		request.PutInt("myToolId",equip_id);
		
		_System.netWorld.Sendqestion("Blacksmith.getEquipmentFengmoStatus",request);		
	}
	
	/// <summary>
	/// Set by the last reply. It decides whether the blessing panel's after line shows blessAdd or
	/// a hint.
	/// </summary>
	bool can_bless = false;
	
	/// <summary>
	/// Fills the blessing panel from the stored lines and the main blessing bar and text, then
	/// shows it.
	/// </summary>
	void set_zhufu_panel()
	{
		zhufu_panel.FindChild("before_value").GetComponent<UILabel>().text = valueAdd;
		zhufu_panel.FindChild("zf_pencent").GetComponent<UISlider>().sliderValue = zf_percent_bar.sliderValue;
		if(can_bless)
		{
			zhufu_panel.FindChild("after_value").GetComponent<UILabel>().text = blessAdd;
		}
		else
		{
			zhufu_panel.FindChild("after_value").GetComponent<UILabel>().text = "需要祝福＞完美度";
		}
		zhufu_panel.FindChild("zf_pencent").FindChild("value").GetComponent<UILabel>().text = zf_percent.text;
		
		
		UISystemManager.uiManager.set_enable(zhufu_panel,true,true);
	}
	
	void close_zhufu()
	{
		UISystemManager.uiManager.set_enable(zhufu_panel,false,true);
	}
	
}
