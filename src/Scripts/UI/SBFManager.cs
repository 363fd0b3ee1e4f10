/*
 * Runs a blacksmith screen. On Awake it requests the equipment tool list and fills the currency
 * labels. It caches hero, equipment and jewel dictionaries that other code pushes in through the
 * setters, and forwards data to whichever sub-panel (QH_UI, ZZ_UI, HC_UI, XQ_UI or FM_UI) is
 * currently a child of this transform. Each Click_ handler does nothing if its panel already
 * exists; otherwise it destroys every child except Main_UI and loads the requested panel. A
 * self-restarting coroutine, tracked by the setps field, places new-player guide arrows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class SBFManager : MonoBehaviour
{
	public UILabel gold;
	public UILabel assets;
	public UILabel jianghun;
	public UILabel reputation;
	
	public CitemInfo equip_save;
	
	/// <summary>
	/// Cached hero list. set_hero_list and SetQHDate replace it outright, while SetZZDate replaces
	/// it only when the new list is non-empty. The getters hand out this same instance, so callers
	/// share it.
	/// </summary>
	private Dictionary<int, CHero > haveheroList = new Dictionary<int, CHero>();
	private Dictionary<int, heroequip> haveequip = new Dictionary<int, heroequip>();
	private Dictionary<int, CitemInfo> have_equip = new Dictionary<int, CitemInfo>();
	private Dictionary<int, CitemInfo> have_jewel = new Dictionary<int, CitemInfo>();
	private Dictionary<int, CitemInfo> num_jewel = new Dictionary<int, CitemInfo>();
	
	
	
	/// <summary>
	/// Guide step marker: -1 means no arrow has been placed, 0 and 1 are the FM steps, and 2 and 3
	/// are the ZZ steps. Resetting it to -1 once the arrow is hidden lets the next coroutine pass
	/// place the arrow again.
	/// </summary>
	private int setps = -1;
	public float click_wait = 0f;
	void Awake()
	{
		//获取所有锻造界面所使用的道具，主要是装备
		Sendtooltype("TOOL_TYPE_EQUIPMENT");
		
		Transform mainT = transform.FindChild("Main_UI");
		set_money();
	}
	
	// Use this for initialization
	void Start () 
	{	
		StartCoroutine(SetWeakGuide());
		SetSBF();
	}
	
	#region public function 
	
	public void change_choose(string name)
	{
	}
	
    public void set_money()
	{
		// Copies all four currency values from the main data into their labels.
		_System.gamedate.SetMoney(jianghun, _System.gamedate.GetMainDate().jianghun);
		_System.gamedate.SetMoney(reputation, _System.gamedate.GetMainDate().reputation);
		_System.gamedate.SetMoney(assets, _System.gamedate.GetMainDate().assets);
		_System.gamedate.SetMoney(gold, _System.gamedate.GetMainDate().gold);
	}//设置金钱
	
	public void set_xq_warm()
	{
		// Nothing happens when the XQ panel is not loaded.
		Transform xqT = transform.FindChild("XQ_UI");
		
		if(xqT == null)
			return;
		xqT.GetComponent<XQManager>().set_warm(0);
	}
	
	public bool LoadObject(string name)
	{
		// Reports whether a child with this name exists. The Click_ handlers use it so they never
		// reload a panel that is already open.
		if(transform.FindChild(name))
			return true;
		return false;
	}
	
	public Dictionary<int, CHero> get_hero_list()
	{
		return haveheroList;
	}
	
	public Dictionary<int, heroequip> get_equip_list()
	{
		return haveequip;
	}
	
	public Dictionary<int, CitemInfo> get_equiplist()
	{
		return have_equip;
	}
	
	public Dictionary<int, CitemInfo> get_jewellist()
	{
		return have_jewel;
	}
	
	public System.Collections.Generic.Dictionary<int, CitemInfo> get_numjewellist()
	{
		return num_jewel;
	}
	
	public void set_hero_list(Dictionary<int, CHero> _list)
	{
		haveheroList = _list;
	}
	
	public void set_equip_list(Dictionary<int, heroequip> _list2)
	{
		// An empty dictionary is ignored and the previous cache kept. set_jewellist and
		// set_numjewellist, by contrast, accept an empty one.
		if(_list2.Count > 0)
			haveequip = _list2;
	}
	
	public void set_equiplist(Dictionary<int, CitemInfo> _list3)
	{
		if(_list3.Count > 0)
			have_equip = _list3;
	}
	
	public void set_jewellist(Dictionary<int, CitemInfo> _list4)
	{
		have_jewel = _list4;
	}
	
	public void set_numjewellist(Dictionary<int, CitemInfo> _list5)
	{
		num_jewel = _list5;
	}
	
	public void SetQHDate(Dictionary<int, CHero> _list, string type)
	{
		haveheroList = _list;
		// Under "qh" the first hero in dictionary enumeration order becomes the default. Its
		// equipment is looked up through the shared sbfUI, hero_id and equip_id are both set to
		// that id, and the first head entry is highlighted. A type other than "qh" or "xq" only
		// updates the cache.
		if(type == "qh")
		{
			QHManager qh = transform.FindChild("QH_UI").GetComponent<QHManager>();
			qh.SetHeroCount(_list);
			int first_id = 0;
			foreach(CHero hero in _list.Values)
			{
				first_id = hero.id;
				break;
			}
			heroequip equip = UISystemManager.uiManager.sbfUI.getchoosec_heroequip(first_id);
			qh.hero_id = first_id;
			qh.equip_id = first_id;
			qh.clear_tx();
			qh.setequipment(equip, first_id);
			choose_eq(equip);
			WJ_head_List head = qh.transform.FindChild("General_UI").GetComponent<WJ_head_List>();
			head.Set_Head_Choose(head.transform.FindChild("Panel").GetChild(0));
		}
		else if(type == "xq")
		{
			XQManager xq = transform.FindChild("XQ_UI").GetComponent<XQManager>();
			xq.SetHeroCount(_list);
		}
	}
	
	public void choose_eq(heroequip h)
	{
		int index = 0;
		// Selects the lowest filled slot from 1 to 4, and slot 0 is never checked. For example, if
		// slot 1 is null and slot 2 is set, index becomes 2. If all four are null, nothing is
		// selected.
		if(h.equipments[1] != null)
			index = 1;
		else if(h.equipments[2] != null)
			index = 2;
		else if(h.equipments[3] != null)
			index = 3;
		else if(h.equipments[4] != null)
			index = 4;
		else
			return;
		
		QHManager qh = transform.FindChild("QH_UI").GetComponent<QHManager>();
		qh.choose_equip(h, index);
	}
	
	public void SetZZDate(Dictionary<int, CHero> _list)
	{
		// With an empty list neither the cache nor the ZZ panel changes.
		if(_list.Count > 0)
		{
			haveheroList = _list;
			ZZManager zz = transform.FindChild("ZZ_UI").GetComponent<ZZManager>();
			zz.SetHeroCount(_list);
		}
	}
	
	public void SetBBDate(Dictionary<int, CitemInfo> _list)
	{
		if(_list.Count > 0)
		{
			have_equip = _list;
			// Only the QH, ZZ and XQ modes show the bag panel. In HC or FM mode the cache is
			// updated but nothing is displayed.
			string type = ui_type();
			switch(type)
			{
				case "QH":
				case "ZZ":
				case "XQ":
					BBManager bb = transform.FindChild("BB_UI").GetComponent<BBManager>();
					bb.SetBBCount(_list);
					break;
			}
		}
	}
	
	public void Sendtooltype(string tooltype)
	{
		SFSObject p = new SFSObject();
		int toolType = 1;
		// Maps the name to a type code from 1 to 4. Unknown names keep the default of 1, the same
		// as TOOL_TYPE_COMMON.
		switch(tooltype)
		{
			case "TOOL_TYPE_COMMON":
				toolType = 1;
				break;
			case "TOOL_TYPE_EQUIPMENT":
				toolType = 2;
				break;
			case "TOOL_TYPE_MATERIAL":
				toolType = 3;
				break;
			case "TOOL_TYPE_JEWEL":
				toolType = 4;
				break;
		}
		p.PutInt("toolType",toolType);
		_System.netWorld.Sendqestion("Blacksmith.getToolList",p);
	}
	
	public void DeleteObject()
	{
		// Removes every child except the Main_UI button bar, so at most one sub-panel stays open.
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if(child.name != "Main_UI")
				UISystemManager.uiManager.DestroyResources(child.gameObject);
		}
	}
	
	public CHero GetChooseCHero(int _id)
	{
		
		// Searches by hero.id instead of by dictionary key. It returns the first match, or null
		// when none matches.
		foreach( CHero key in haveheroList.Values)
		{
			if(key.id == _id)
			{
				
				return key;
			}
				
		}
		return null;
	}
	
	
	
	public heroequip getchoosec_heroequip( int _id)
	{
		
		// Matches on heroid, not on the dictionary key.
		foreach( heroequip key in haveequip.Values)
		{
			
			if(key.heroid == _id)
				return key;
		}
		return null;
	}
	
	public CitemInfo getitem_equip( int _id)
	{
		// Matches on myToolId and returns null when not found. getitem_yushi works the same way
		// over the jewel cache.
		foreach( CitemInfo item in have_equip.Values)
		{
			if(item.myToolId == _id)
				return item;
		}
		
		
		return null;
	}
	
	public CitemInfo getitem_yushi( int _id)
	{
		foreach( CitemInfo item in have_jewel.Values)
		{
			if(item.myToolId == _id)
				return item;
		}
		return null;
	}
	
	public void setQH_Strengthen(QHManager.QHDate qh)
	{
		// Ignored when the QH panel is not loaded.
		Transform qhT = transform.FindChild("QH_UI");
		
		if(qhT == null)
			return;
		QHManager qhManager = qhT.GetComponent<QHManager>();
		qhManager.set_strengthen(qh);
	}
	
	public void reset_equipinfo()
	{
		set_money();
		
		// Type values 1 to 4 map to the weapon, fangju, jewelry1 and jewelry2 child paths, where
		// info for that slot is redrawn. In any other mode, or for any other type value, only the
		// currency labels are refreshed.
		string type = ui_type();
		switch(type)
		{
			case "QH":
				QHManager qh = transform.FindChild("QH_UI").GetComponent<QHManager>();
				
				switch(qh.type)
				{
				case 1:
					SBFClick sbf1 = qh.transform.FindChild("weapon").FindChild("weapon").GetComponent<SBFClick>();
					sbf1.equip_info(1,false);
					break;
				case 2:
					SBFClick sbf2 = qh.transform.FindChild("fangju").FindChild("fangju").GetComponent<SBFClick>();
					sbf2.equip_info(2,false);
					break;
				case 3:
					SBFClick sbf3 = qh.transform.FindChild("jewelry1").FindChild("jewelry1").GetComponent<SBFClick>();
					sbf3.equip_info(3,false);
					break;
				case 4:
					SBFClick sbf4 = qh.transform.FindChild("jewelry2").FindChild("jewelry2").GetComponent<SBFClick>();
					sbf4.equip_info(4,false);
					break;
				}
				break;
			case "ZZ":
				ZZManager zz = transform.FindChild("ZZ_UI").GetComponent<ZZManager>();
				switch(zz.type)
				{
				case 1:
					SBFClick sbf1 = zz.transform.FindChild("weapon").FindChild("weapon").GetComponent<SBFClick>();
					sbf1.equip_info(1,false);
					break;
				case 2:
					SBFClick sbf2 = zz.transform.FindChild("fangju").FindChild("fangju").GetComponent<SBFClick>();
					sbf2.equip_info(2,false);
					break;
				case 3:
					SBFClick sbf3 = zz.transform.FindChild("jewelry1").FindChild("jewelry1").GetComponent<SBFClick>();
					sbf3.equip_info(3,false);
					break;
				case 4:
					SBFClick sbf4 = zz.transform.FindChild("jewelry2").FindChild("jewelry2").GetComponent<SBFClick>();
					sbf4.equip_info(4,false);
					break;
				}
				break;
		}
	}
	
	public void reset_b_equipinfo(int mytoolid)
	{
		set_money();
		
		string type = ui_type();
		
		
		// The item is looked up by mytoolid, and get_bb_equip_type turns it into a slot number.
		// The panel is given the item first, and the id sent to the server is then read back from
		// the panel.
		CitemInfo EuqipInfo = getitem_equip(mytoolid);
		int utype = get_bb_equip_type(EuqipInfo);
		
		//发送强化或者淬炼消息
		SFSObject p = new SFSObject();
		switch(type)
		{
			case "QH":
				QHManager qh = transform.FindChild("QH_UI").GetComponent<QHManager>();
				qh.Setequip_info(EuqipInfo,utype);
				// When equip_100 returns true, no strengthen request is sent.
				if(qh.equip_100())
					return ;
				p.PutInt("myToolId",qh.equip_id);
				_System.netWorld.Sendqestion("Blacksmith.strengthen",p);
		
				break;
			case "ZZ":
				ZZManager zz = transform.FindChild("ZZ_UI").GetComponent<ZZManager>();
				zz.Setequip_info(EuqipInfo,utype);
				zz.clear_a_tx();
				// A cast-metal request is sent only for quality below 4, but the preview sprite is
				// updated either way from toolinfo, keyed by after_toolindexname.
				if(EuqipInfo.quality < 4)
				{
					p.PutInt("myToolId",zz.equip_id);
					p.PutInt("heroId",zz.hero_id);
					_System.netWorld.Sendqestion("Blacksmith.castMetal",p);
				}
				Tools t = _System.dateBase.toolinfo[zz.after_toolindexname];
				zz.change_sp.spriteName = t.tu_name;
				break;
			case "XQ":
				XQManager xq = transform.FindChild("XQ_UI").GetComponent<XQManager>();
				break;
		}
		
	}
	
	public int get_bb_equip_type(CitemInfo item)
	{
		// Turns subtype into a slot number. Subtypes 0 to 7 give 1, 8 and 9 give 2, 10 gives 3 and
		// 11 gives 4. For example, subtype 9 gives 2, and 12 or more gives 0.
		if(item.subtype<8)
			return 1;
		else if(item.subtype < 10)
			return 2;
		else if(item.subtype == 10)
			return 3;
		else if(item.subtype ==11)
		 return 4;
		return 0;
	}
	
	public void Set_castMetaLinfo(ZZManager.ZZDate zzDate)
	{
		// Assumes ZZ_UI is loaded.
		ZZManager zzManager = transform.FindChild("ZZ_UI").GetComponent<ZZManager>();
		zzManager.Set_castMetaLinfo(zzDate);
	}
	
	
	
	
	
	
	
	public string ui_type()
	{
		// Checks run in this order, so the first panel found wins. FM is the fallback, including
		// when no sub-panel is loaded at all.
		if(transform.FindChild("QH_UI") != null)
			return "QH";
		else if(transform.FindChild("ZZ_UI") != null)
			return "ZZ";
		else if(transform.FindChild("HC_UI") != null)
			return "HC";
		else if(transform.FindChild("XQ_UI") != null)
			return "XQ";
		return "FM";
	}
	#endregion
	
	#region private function
	public bool now_in_trueUI(string ui)
	{
		// True only for one of these four names when that panel exists, so "FM_UI" always returns
		// false.
		if(ui == "QH_UI" && transform.FindChild("QH_UI"))
		{
			return true;
		}
		else if(ui == "ZZ_UI" && transform.FindChild("ZZ_UI"))
		{
			return true;
		}
		else if(ui == "HC_UI" && transform.FindChild("HC_UI"))
		{
			return true;
		}
		else if(ui == "XQ_UI" && transform.FindChild("XQ_UI"))
		{
			return true;
		}
			
		return false;
	}
	
	public string sub_plus(string des)
	{
		if(des == string.Empty || des == null)
			return string.Empty;
		// Inserts an NGUI colour tag just before the first '+' and closes it at the end. For
		// example, "Atk+5" becomes "Atk[00aeef]+5[-]". Null or empty input gives an empty string,
		// and text without '+' is returned unchanged.
		int i = des.IndexOf("+");
		if(i < 0)
			return des;
		
		
		
		string s = des;
		s = s.Insert(i,"[00aeef]")+"[-]";
		return s;
	}
	
	
	
	public void Click_QH()
	{
		
		if(LoadObject("QH_UI"))return;
		
		// Only this handler requests the hero list, and it does so before the old panel is
		// removed. Click_HC and Click_XQ request the jewel tool list instead.
		_System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList");
		UISystemManager.uiManager.sbfUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI("SBF",transform,"QH_UI");
		
		
	}
	public void Click_ZZ()
	{
		
		if(LoadObject("ZZ_UI"))return;
		UISystemManager.uiManager.sbfUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI("SBF",transform,"ZZ_UI");
		
	}

	public void Click_FM()
	{
		if(LoadObject("FM_UI"))return;
		UISystemManager.uiManager.sbfUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI("SBF",transform,"FM_UI");
	}
	
	public void Click_HC()
	{
		if(LoadObject("HC_UI"))return;
		UISystemManager.uiManager.sbfUI.Sendtooltype("TOOL_TYPE_JEWEL");
		UISystemManager.uiManager.sbfUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI("SBF",transform,"HC_UI");
	}
	public void Click_XQ()
	{
		if(LoadObject("XQ_UI"))return;
		UISystemManager.uiManager.sbfUI.Sendtooltype("TOOL_TYPE_JEWEL");
		UISystemManager.uiManager.sbfUI.DeleteObject();
		UISystemManager.uiManager.GetLoadUI("SBF",transform,"XQ_UI");
	}
	
	public FMManager fm_ui()
	{
		// Returns null when the FM panel is not loaded. qh_ui does the same for QH.
		Transform fmT = transform.FindChild("FM_UI");
		
		if(fmT != null)
			return fmT.GetComponent<FMManager>();
		return null;
	}
	public QHManager qh_ui()
	{
		Transform qhT = transform.FindChild("QH_UI");
		
		if(qhT != null)
			return qhT.GetComponent<QHManager>();
		return null;
	}
	#region new player weak guid
	public IEnumerator SetWeakGuide()
	{
		// Exits unless the weak guide is active and the player is new. Otherwise it waits 0.5 s
		// per pass and restarts itself at the end, so it keeps polling while weakType stays
		// eWeak_7 or eWeak_13.
		if(!WeakGuide.isWeakGuide || !GameDate.isNewPlay)
		{
			yield break;
		}
		yield return new WaitForSeconds(0.5f);
		
		Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
		WeakGuide w = weak_.GetComponent<WeakGuide>();
		
		switch(WeakGuide.weakType)
		{
		case eWeakGuideType.eWeak_7:		//锤炼
		
			Transform fmT = transform.FindChild("FM_UI");
			
			if(fmT == null)
			{
				// Each step places its arrow only once. When the guide's arrow becomes inactive,
				// setps goes back to -1 so that the next pass places it again.
				if(setps !=0)
				{
					w.SetArrow(transform.FindChild("Main_UI/FM_UI").position , w.strDes[16] ,eArrowType.right);
					setps = 0;
				}
				else
				{
					if(w.arrow.active == false)
					{
						setps = -1;
					}
				}
			}
			else
			{
				if(setps != 1)
				{
					// The FengmoGuide prefab is instantiated under the WeakGuide object, and the
					// prefab's own local scale and position are copied back after reparenting.
					GameObject  fengmoGuide = (GameObject)Resources.Load("Guide/WeakGuide/FengmoGuide");
					GameObject oFMG = null;
					oFMG = (GameObject)GameObject.Instantiate(fengmoGuide);
					
					oFMG.transform.parent = weak_;
					oFMG.name = fengmoGuide.name;
					oFMG.transform.localScale = fengmoGuide.transform.localScale;
					oFMG.transform.localPosition = fengmoGuide.transform.localPosition;
				
					
					w.SetArrow(fmT.FindChild("btn_fm").position , w.strDes[17] ,eArrowType.right);
					setps = 1;
				}
				else
				{
					if(w.arrow.active == false)
					{
						setps = -1;
					}
				}
			}
			break;
		case eWeakGuideType.eWeak_13:	//镇星-

			Transform zzT = transform.FindChild("ZZ_UI");
			
			if(zzT == null)
			{
				if(setps !=2)
				{
					w.SetArrow(transform.FindChild("Main_UI/ZZ_UI").position , w.strDes[23] ,eArrowType.right);
					setps = 2;
				}
				else
				{
					if(w.arrow.active == false)
					{
						setps = -1;
					}
				}
			}
			else
			{
				if(setps != 3)
				{
					// Once ZZ_UI is open, the arrow moves to its DZ_UI child.
					w.SetArrow(zzT.FindChild("DZ_UI").position , w.strDes[24] ,eArrowType.right);
					setps = 3;
				}
				else
				{
					if(w.arrow.active == false)
					{
						setps = -1;
					}
				}
			}
			break;
		default:
			yield break;
		}
		
		StartCoroutine(SetWeakGuide());		
	}
	
	
	void SetSBF()
	{
		// For new players, buttons are hidden by guide progress. Below weakType 14 the ZZ button
		// is hidden, and below 8 the FM button is hidden too.
		if(!GameDate.isNewPlay)
		{
			return;
		}
		
		if((int)WeakGuide.weakType < 14)
		{
			transform.FindChild("Main_UI/ZZ_UI").gameObject.SetActiveRecursively(false);
			
			if((int)WeakGuide.weakType < 8)
			{
				transform.FindChild("Main_UI/FM_UI").gameObject.SetActiveRecursively(false);		
			}
		}	
	}
	
	#endregion
	#endregion
}
