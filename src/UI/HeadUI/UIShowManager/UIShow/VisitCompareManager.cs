/*
 * Drives the window that compares the player's heroes with a visited friend's. SetDataFromSfs
 * turns the server reply into two lists of CompareInfo. UpdateShowData then builds a selectable
 * row per hero on each side and selects the first; it relies on Start having first located each
 * side's labels and equipment slots. Clicking a hero fills that side's stats and equipment icons.
 * Clicking a slot stores the item in equip_save and opens the EquipShow window, which reads it.
 * Closing re-sends the visit request for the friend and reloads that friend's lucky tree.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class VisitCompareManager : MonoBehaviour {

	/// <summary>
	/// One hero's values as read from the server, used for both sides.
	/// </summary>
	public class CompareInfo
	{
		public string name = string.Empty;
		public string head = string.Empty;
		public int level;
		public int quality;
		public int hitPoint;
		public int attack;
		public int defense;
		public int power;
		public int command;
		public int intelligence;
		public int type;
		public bool inwar;
		public int pinjie;
		/// <summary>
		/// Filled by slot key 1 to 4 (weapon, armor, trinket 1, trinket 2); index 0 is never set,
		/// and a missing slot stays null.
		/// </summary>
		public CitemInfo[] equipments = new CitemInfo[5]; //热武器，盔甲，饰品1，饰品2
	}
	
	public class EquipTran
	{
		public UISprite icon;
		public UISprite choose;
		public BoxCollider collider;
	}
	
	public class TranList
	{
		public Transform self;
		public Transform list;
		public UILabel name;
		public UILabel hitpoint;
		public UILabel attack;
		public UILabel defense;
		public UILabel power;
		public UILabel command;
		public UILabel intelligence;
		public UILabel level;
		public UILabel quality;
		public UISprite power_static;
		public UISprite intell_static;
		public UISprite command_static;
		public EquipTran weapon = new EquipTran();
		public EquipTran armor = new EquipTran();
		public EquipTran trinket1 = new EquipTran();
		public EquipTran trinket2 = new EquipTran();
	}
	/// <summary>
	/// Hero rows are named ITEM_PREP plus their list index, and the click handler parses that index
	/// back.
	/// </summary>
	public const string ITEM_PREP = "Item_";
	public const string ME = "Me";
	public const string HIM = "Him";

	private ArrayList m_myHeroList = new ArrayList();
	private ArrayList m_hisHeroList = new ArrayList();
	/// <summary>
	/// Index of the currently highlighted hero on each side, used to clear its highlight on the
	/// next click.
	/// </summary>
	private int m_mySelected;
	private int m_hisSelected;
	private int m_friendRoleId;
	private int m_friendUserId;
	private TranList m_myTrans = new TranList();
	private TranList m_hisTrans = new TranList();
	/// <summary>
	/// Item of the last clicked equipment slot; EquipShow reads it on creation and sets it back to
	/// null when it closes.
	/// </summary>
	public CitemInfo equip_save;
	/// <summary>
	/// Slot whose highlight is on, so it can be switched off when its detail window goes away.
	/// </summary>
	private Transform equip_selected_tran = null;
	
	// Use this for initialization
	void Start () {
		InitTranList(ME, m_myTrans);
		InitTranList(HIM, m_hisTrans);
	}

	/// <summary>
	/// Finds one side's widgets below the child named Me or Him; a missing child makes the next
	/// FindChild call throw, so the hierarchy names must match.
	/// </summary>
	private void InitTranList(string name, TranList list)
	{
		list.self = transform.FindChild(name);
		list.list = list.self.FindChild("HeroList");
		
		Transform attribute = list.self.FindChild("Attribute");
		list.name = attribute.FindChild("Name").GetComponent<UILabel>();
		list.level = attribute.FindChild("Level").GetComponent<UILabel>();
		list.hitpoint = attribute.FindChild("Hitpoint").GetComponent<UILabel>();
		list.attack = attribute.FindChild("Attack").GetComponent<UILabel>();
		list.defense = attribute.FindChild("Defense").GetComponent<UILabel>();
		list.power = attribute.FindChild("Power").GetComponent<UILabel>();
		list.command = attribute.FindChild("Command").GetComponent<UILabel>();
		list.intelligence = attribute.FindChild("Intelligence").GetComponent<UILabel>();
		list.quality = attribute.FindChild("Quality").GetComponent<UILabel>();
		
		// The main-attribute lamps sit under a UI sibling of Attribute, not under Attribute
		// itself.
		list.power_static = attribute.parent.FindChild("UI").FindChild("main_attribute").FindChild("strength").FindChild("icon_light").GetComponent<UISprite>();
		list.intell_static = attribute.parent.FindChild("UI").FindChild("main_attribute").FindChild("brain").FindChild("icon_light").GetComponent<UISprite>();
		list.command_static = attribute.parent.FindChild("UI").FindChild("main_attribute").FindChild("lead").FindChild("icon_light").GetComponent<UISprite>();
		
		Transform equipment = list.self.FindChild("Equipments");
		InitEquipTran("Weapon", list.weapon, equipment);
		InitEquipTran("Armor", list.armor, equipment);
		InitEquipTran("Trinket1", list.trinket1, equipment);
		InitEquipTran("Trinket2", list.trinket2, equipment);
	}

	private void InitEquipTran(string name, EquipTran equip, Transform parent)
	{
		equip.icon = parent.FindChild(name).FindChild("Icon").GetComponent<UISprite>();
		equip.choose = parent.FindChild(name).FindChild("Choose").GetComponent<UISprite>();
		equip.collider = parent.FindChild(name).GetComponent<BoxCollider>();
	}

	/// <summary>
	/// Both hero lists are rebuilt from scratch, and the friend ids are kept for ClickClose.
	/// </summary>
	public void SetDataFromSfs(ISFSObject result)
	{
		ISFSArray myList = result.GetSFSArray("myHeroList");
		ConvertSfssToList(myList, m_myHeroList);
		
		ISFSArray hisList = result.GetSFSArray("friendHeroList");
		ConvertSfssToList(hisList, m_hisHeroList);
		
		m_friendRoleId = result.GetInt("friendRoleId");
		m_friendUserId = result.GetInt("friendUserId");
	}
	
	private void ConvertSfssToList(ISFSArray sfsList, ArrayList resList)
	{
		resList.Clear();
		foreach (ISFSObject hero in (IEnumerable)sfsList)
		{
			CompareInfo info = new CompareInfo();
			int heroId = hero.GetInt("heroId");
			// For a non-zero heroId the head field is used as a sprite name; otherwise it holds a
			// number that GetHeadName turns into one.
			if(heroId != 0)
			{
				info.name = hero.GetUtfString("name");
				info.head = hero.GetUtfString("head");
			}
			else
			{
				info.name = hero.GetUtfString("name");
				info.head = _System.pubElemt.GetHeadName(System.Convert.ToInt32(hero.GetUtfString("head")));
				
			}
			info.level = hero.GetInt("level");
			info.quality = hero.GetInt("quality");
			info.hitPoint = hero.GetInt("hitPoint");
			info.attack = hero.GetInt("attack");
			info.defense = hero.GetInt("defense");
			info.power = hero.GetInt("power");
			info.command = hero.GetInt("command");
			info.intelligence = hero.GetInt("intelligence");
			info.type = hero.GetInt("type");
			info.inwar = hero.GetBool("inWar");
			info.pinjie = hero.GetInt("fosterPinJie");
			
			ISFSObject equipments = hero.GetSFSObject("equipments");
			// Keys "1" to "4" are tried; a slot without an object stays null, which
			// ClickItemHandle shows as an empty, unclickable slot.
			for (int i = 1; i < 5; ++i)
			{   
				if (equipments.GetSFSObject(i.ToString()) != null)
				{
					ISFSObject wepon = equipments.GetSFSObject(i.ToString());
					CitemInfo tempIteme =  _System.netWorld.getb_item(wepon);
					info.equipments[i] = new CitemInfo(); 
					info.equipments[i] = tempIteme;
				}
			}
			resList.Add(info);
		}
	}

	/// <summary>
	/// Instantiates one CompareItem row per hero under parent, named Item_0, Item_1 and so on in
	/// list order, then asks the grid to lay them out.
	/// </summary>
	public void GeneralDragList(Transform parent, ArrayList list)
	{
		GameObject pre = Resources.Load ("UI/Visit/CompareItem") as GameObject;
		for (int i = 0; i < list.Count; ++i)
		{
			CompareInfo info = (CompareInfo)list[i];
			GameObject item = Instantiate (pre) as GameObject;
			item.name = ITEM_PREP + i;
			Transform tran = item.transform;
			tran.parent = parent;
			tran.localScale = Vector3.one;
			tran.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			tran.name = item.name;
			tran.FindChild("head").FindChild("head").GetComponent<UISprite>().spriteName = info.head;
			tran.FindChild("choose").GetComponent<UISprite>().enabled = false;
			// Quality is 1-based here: quality 1 takes the first colour prefix from GetCol.
			tran.FindChild("name").GetComponent<UILabel>().text = _System.pubElemt.GetCol()[info.quality - 1] + info.name;
			tran.FindChild("inwar").GetComponent<UISprite>().enabled = info.inwar;
		}
		parent.GetComponent<UIGrid>().repositionNow = true;
	}

	public void UpdateShowData()
	{
		GeneralDragList(m_myTrans.list, m_myHeroList);
		GeneralDragList(m_hisTrans.list, m_hisHeroList);
		// Selecting index 0 while the stored selection is also 0 just turns row 0's highlight off
		// and on again.
		if (m_myHeroList.Count > 0)
		{
			ClickMyItem(0);
		}
		if (m_hisHeroList.Count > 0)
		{
			ClickHisItem(0);
		}
	}

	/// <summary>
	/// Moves the highlight from row selected to row pos and fills the side's stat labels and the
	/// four slot icons from that hero; the caller then stores pos as the new selection.
	/// </summary>
	private void ClickItemHandle(ArrayList list, int pos, int selected, TranList trans)
	{
		// A pos beyond either the data list or the built rows is ignored, leaving the old
		// selection in place.
		if (pos >= list.Count || pos >= trans.list.GetChildCount())
		{
			return;
		}
		trans.list.FindChild(ITEM_PREP + selected).FindChild("choose").GetComponent<UISprite>().enabled = false;
		trans.list.FindChild(ITEM_PREP + pos).FindChild("choose").GetComponent<UISprite>().enabled = true;
		
		CompareInfo info = (CompareInfo)list[pos];
		trans.level.text = "" + info.level;
		// For example, quality 2, name A and pinjie 3 give the second colour prefix followed by
		// A(3品).
		trans.name.text = _System.pubElemt.GetCol()[info.quality - 1] + info.name +"("+ info.pinjie  + "品)";
		trans.quality.text = _System.pubElemt.GetQualiCol(info.quality);
		trans.hitpoint.text = "" + info.hitPoint;
		trans.defense.text = "" + info.defense;
		trans.attack.text = "" + info.attack;
		trans.command.text = "" + info.command;
		trans.intelligence.text = info.intelligence.ToString();
		trans.power.text = info.power.ToString();

		// Type 1 lights the intelligence and command lamps; any other type lights power and
		// command.
		if (info.type == 1) {
			trans.intell_static.enabled = true;
			trans.command_static.enabled = true;
			trans.power_static.enabled = false;
		} else {
			trans.intell_static.enabled = false;
			trans.command_static.enabled = true;
			trans.power_static.enabled = true;
		}
		
		// Each slot shows the icon named by the tool table entry for the item's toolIndexName; an
		// empty slot hides the icon and turns off its collider so it cannot be clicked.
		if (info.equipments[1] != null)
		{
			Tools toolInfo = _System.dateBase.toolinfo[info.equipments[1].toolIndexName];
			trans.weapon.icon.spriteName = toolInfo.tu_name;
			trans.weapon.icon.enabled = true;
			trans.weapon.collider.enabled = true;
		}
		else
		{
			trans.weapon.icon.enabled = false;
			trans.weapon.collider.enabled = false;
		}
		if (info.equipments[2] != null)
		{
			Tools toolInfo = _System.dateBase.toolinfo[info.equipments[2].toolIndexName];
			trans.armor.icon.spriteName = toolInfo.tu_name;
			trans.armor.icon.enabled = true;
			trans.armor.collider.enabled = true;
		}
		else
		{
			trans.armor.icon.enabled = false;
			trans.armor.collider.enabled = false;
		}
		
		if (info.equipments[3] != null)
		{
			Tools toolInfo = _System.dateBase.toolinfo[info.equipments[3].toolIndexName];
			trans.trinket1.icon.spriteName = toolInfo.tu_name;
			trans.trinket1.icon.enabled = true;
			trans.trinket1.collider.enabled = true;
		}
		else
		{
			trans.trinket1.icon.enabled = false;
			trans.trinket1.collider.enabled = false;
		}
		if (info.equipments[4] != null)
		{
			Tools toolInfo = _System.dateBase.toolinfo[info.equipments[4].toolIndexName];
			trans.trinket2.icon.spriteName = toolInfo.tu_name;
			trans.trinket2.icon.enabled = true;
			trans.trinket2.collider.enabled = true;
		}
		else
		{
			trans.trinket2.icon.enabled = false;
			trans.trinket2.collider.enabled = false;
		}

		trans.weapon.choose.enabled = false;
		trans.armor.choose.enabled = false;
		trans.trinket1.choose.enabled = false;
		trans.trinket2.choose.enabled = false;
	}
		
	/// <summary>
	/// The old index is passed before m_mySelected is overwritten, so the previous row's highlight
	/// can be cleared.
	/// </summary>
	private void ClickMyItem(int pos)
	{
		ClickItemHandle(m_myHeroList, pos, m_mySelected, m_myTrans);
		m_mySelected = pos;
	}
	
	private void ClickHisItem(int pos)
	{
		ClickItemHandle(m_hisHeroList, pos, m_hisSelected, m_hisTrans);
		m_hisSelected = pos;
	}

	public void ClickItem(int pos, bool self)
	{
		if (self)
		{
			ClickMyItem(pos);
		}
		else 
		{
			ClickHisItem(pos);
		}
	}
	
	/// <summary>
	/// Sends the friend visit request again with the stored ids, removes the boss and requests that
	/// friend's lucky tree.
	/// </summary>
	public void ClickClose()
	{
		SFSObject sfs = new SFSObject();
		
		sfs.PutInt("friendRoleId", m_friendRoleId);
		sfs.PutInt("friendUserId", m_friendUserId);
		_System.netWorld.Sendqestion("Friend.visitFriend", sfs, true);

		_System.scence.DestroyBoss();
		_System.scence.Resoure.RequestOtherLuckyTree(m_friendUserId);
	}
	
	private void ResetChooseState(TranList trans)
	{
		trans.weapon.choose.enabled = false;
		trans.armor.choose.enabled = false;
		trans.trinket1.choose.enabled = false;
		trans.trinket2.choose.enabled = false;
	}

	/// <summary>
	/// Turns off the highlight of the last clicked slot; EquipShow calls this when it closes.
	/// </summary>
	public void ResetChooseState()
	{
		if (equip_selected_tran != null)
		{
			equip_selected_tran.FindChild("Choose").GetComponent<UISprite>().enabled = false;
		}
	}

	/// <summary>
	/// pos is the slot number from VisitCompareClick (1 for the weapon up to 4 for trinket 2) and
	/// indexes the selected hero's equipments.
	/// </summary>
	public void ClickEquipment(int pos, bool self, Transform tran)
	{
		if (self)
		{
			equip_save = ((CompareInfo)m_myHeroList[m_mySelected]).equipments[pos];
			// Only the player's own side clears all its slot highlights here; the friend's side
			// relies on ResetChooseState clearing the previously clicked slot.
			ResetChooseState(m_myTrans);
		}
		else 
		{
			equip_save = ((CompareInfo)m_hisHeroList[m_hisSelected]).equipments[pos];
		}
		// Unity's bool conversion is true when an EquipShow child exists; that window and its
		// highlight are closed before the new one opens.
		if((bool)UISystemManager.uiManager.transform.FindChild("EquipShow"))
		{
			ResetChooseState();
			UISystemManager.uiManager.DestroyResources(UISystemManager.uiManager.transform.FindChild("EquipShow").gameObject);
		}
		tran.FindChild("Choose").GetComponent<UISprite> ().enabled = true;
		equip_selected_tran = tran;
		// equip_save and equip_selected_tran are set before the window loads, since EquipShow
		// reads equip_save in its Awake.
		UISystemManager.uiManager.GetLoadWondows ("Visit/EquipShow");
	}
}
