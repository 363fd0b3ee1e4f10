/*
 * Loads a visited player's profile from a SmartFox response into m_basicInfo, then fills the visit
 * screen with that player's header stats and a row of hero portraits, and shows the selected
 * hero's model. SetDataFromSfs must run before UpdateData, because UpdateData only reads
 * m_basicInfo. UpdateData picks the first hero through ClickItem, which keeps the current pick in
 * m_selected. When the response reports the world boss as open, SetIsOpenBossWorld stores the
 * visited ids on ScenceManager and requests boss data.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System;
using Sfs2X.Entities;

public class VisitManager : MonoBehaviour {
	/// <summary>
	/// One hero of the visited player. Id 0 marks the player's own role: it takes the player's
	/// name, and its head is a numeric id rather than a sprite name.
	/// </summary>
	public class HeroInfo {
		public int id;
		public string armor;
		public string weapon;
        public string name;
        public string head;
        public int quality;
        public int level;
	}

    public const int MAX_INWAR = 5;
    /// <summary>
    /// The item built for heros index i is named ITEM_PREP + i, so ClickItem can find an item from
    /// a list index alone.
    /// </summary>
    public const string ITEM_PREP = "item_";

	public class BasicInfo {
		public int roleId;
		public int userId;
		public string name;
		public int headId;
		public int level;
		public int country;
		public int curExp;
		public int maxExp;
		public int rank;
		public int type=0;
		public int sex=0;
		public bool worldBossIsOpen;
		/// <summary>
		/// Holds HeroInfo objects in response order. The list index doubles as the item suffix and
		/// as the pos argument of ClickItem.
		/// </summary>
		public ArrayList heros = new ArrayList();
	}

    private BasicInfo m_basicInfo = new BasicInfo();
    private Vector3 RolePos = new Vector3(335, 100, 0);
    private Vector3 RoleScale = new Vector3(-1, 1, 1);

    [SerializeField]
    private Transform onkey_get;

    /// <summary>
    /// Index of the highlighted hero item. It starts at 0, so the first ClickItem call clears
    /// item_0 if that item exists.
    /// </summary>
    private int m_selected;

	void Start () {
		_System.scence.scenceEffect.CloseOneBuildingTip();
		LuckyTreeScence lucky = ScenceManager.Instation.Resoure as LuckyTreeScence;
		// Shows the one-key collect control when either lucky tree drop list holds at least one
		// child.
		if(lucky.DropDownList.childCount>0 || lucky.newDropDownList.childCount>0)
		{
			set_onekey_get(true);
		}		
	}

	/// <summary>
	/// Each call appends to heros without clearing it. "head" arrives as text and is parsed with
	/// Convert.ToInt32, which throws on non-numeric text.
	/// </summary>
	public void SetDataFromSfs(ISFSObject result)
    {
		m_basicInfo.roleId = result.GetInt("roleId");
		m_basicInfo.userId = result.GetInt("userId");
		// The visited user id is published on ScenceManager as soon as it is read, before the boss
		// check runs.
		ScenceManager.accessfrienduserID = m_basicInfo.userId;
		m_basicInfo.name = result.GetUtfString("name");
		m_basicInfo.level = result.GetInt("level");
		m_basicInfo.country = result.GetInt("contryId");
		m_basicInfo.headId = Convert.ToInt32(result.GetUtfString("head"));
		m_basicInfo.rank = result.GetInt("ranking");
		m_basicInfo.curExp = result.GetInt("curExperience");
		m_basicInfo.maxExp = result.GetInt("maxExperience");
		m_basicInfo.sex = result.GetInt("sex");
		m_basicInfo.type = result.GetInt("type");
		m_basicInfo.worldBossIsOpen = result.GetBool("worldBossIsOpen");
		
		ISFSArray heros = result.GetSFSArray("heroList");
		foreach (ISFSObject hero in heros) {
			HeroInfo temp = new HeroInfo();
			temp.id = hero.GetInt("heroId");
            if (temp.id == 0) {
                temp.name = m_basicInfo.name;
            }
            else {
                temp.name = hero.GetUtfString("name");
            }
			temp.head = hero.GetUtfString("head");
			temp.quality = hero.GetInt("quality");
            ISFSObject equipments = hero.GetSFSObject("equipments");
			// Slot "1" supplies the weapon and slot "2" the armor. A missing slot leaves that
			// field null, and null is what ChangeHeroShow passes on.
			if ( equipments.ContainsKey("1") ) {
				ISFSObject equip = equipments.GetSFSObject("1");
				temp.weapon = equip.GetUtfString("toolIndexName");
			}
			if ( equipments.ContainsKey("2") ) {
				ISFSObject equip = equipments.GetSFSObject("2");
				temp.armor = equip.GetUtfString("toolIndexName");
			}
			
			m_basicInfo.heros.Add(temp);
		}
        // Runs only after the hero list is filled, so the boss request uses the ids read above.
        SetIsOpenBossWorld(m_basicInfo.worldBossIsOpen);
	}

	public void UpdateData() {
        Transform head = transform.FindChild("head");
        head.FindChild("name").GetComponent<UILabel>().text = m_basicInfo.name;
        head.FindChild("contry").GetComponent<UISprite>().spriteName = _System.pubElemt.GetCountryName(m_basicInfo.country);
        head.FindChild("exp").GetComponent<UILabel>().text = m_basicInfo.curExp + "/" + m_basicInfo.maxExp;
        // Fills the slider with the experience fraction: 30/120 gives 0.25.
        head.FindChild("exp_bar").GetComponent<UISlider>().sliderValue = (float)m_basicInfo.curExp / (float)m_basicInfo.maxExp;
        head.FindChild("level").GetComponent<UILabel>().text = m_basicInfo.level.ToString();
        head.FindChild("head").GetChild(0).GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(m_basicInfo.headId);
        UILabel rank = head.FindChild("rank").GetComponent<UILabel>();
        // A rank of 0 or below shows a fixed "not ranked" label instead of a number.
        if (m_basicInfo.rank > 0) {
            rank.text = m_basicInfo.rank.ToString();
        }
        else {
            rank.text = "未上榜";
        }

        Transform list = transform.FindChild("heros").GetChild(0).FindChild("List");
        GameObject obj = Resources.Load("UI/Visit/Item") as GameObject;
        for (int i = 0; i < m_basicInfo.heros.Count; ++i) {
            HeroInfo info = (HeroInfo)m_basicInfo.heros[i];
            // A new item is created for each hero. Existing children of List are not removed, so
            // calling UpdateData again adds more items.
            GameObject instance = Instantiate(obj) as GameObject;
            instance.name = ITEM_PREP + i;
            Transform tran = instance.transform;
            tran.parent = list;
            tran.localScale = new Vector3(0.6f, 0.6f, 1);
            tran.localPosition = new Vector3(0, 0, -1);
            tran.name = instance.name;
            if (info.id == 0) {
                // The own role's head is a numeric id mapped to a sprite through GetHeadName.
                // Every other hero's head string is used directly as the sprite name.
                tran.FindChild("head").FindChild("head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(Convert.ToInt32(info.head));
            }
            else {
                tran.FindChild("head").FindChild("head").GetComponent<UISprite>().spriteName = info.head;
            }
                
        }
        // Asks the UIGrid to lay out the newly parented items again.
        list.GetComponent<UIGrid>().repositionNow = true;
        if (m_basicInfo.heros.Count > 0) {
            ClickItem(0);
        }
	}

    /// <summary>
    /// pos must be a valid heros index, and item_pos must exist: neither lookup is range-checked.
    /// The previous highlight is cleared only if its item is found.
    /// </summary>
    public void ClickItem(int pos) {
        Transform list = transform.FindChild("heros").GetChild(0).FindChild("List");
        Transform item = list.FindChild(ITEM_PREP + m_selected);

        if (item != null) {
            item.FindChild("choosed").GetComponent<UISprite>().enabled = false;
        }
        Transform selectedItem = list.FindChild(ITEM_PREP + pos);
        selectedItem.FindChild("choosed").GetComponent<UISprite>().enabled = true;
        Transform showName = transform.FindChild("heros").GetChild(0).FindChild("ShowName");
        HeroInfo info = (HeroInfo)m_basicInfo.heros[pos];
        // Prefixes the name with the colour entry for the hero's quality, which is 1-based:
        // quality 3 reads GetCol()[2].
        showName.GetComponent<UILabel>().text = _System.pubElemt.GetCol()[info.quality-1] + info.name;
        ChangeHeroShow(pos);
        m_selected = pos;
    }

	private void ChangeHeroShow(int pos) {
		HeroInfo info = m_basicInfo.heros[pos] as HeroInfo;
		// The own role is drawn from the player's sex and type plus both equipment names. Other
		// heroes are drawn from their id and weapon only.
		if(info.id == 0)
		{			
			_System.battle.showRole.SetHeroShow(m_basicInfo.sex, m_basicInfo.type, info.armor, info.weapon, RolePos, RoleScale);
		} else {
			_System.battle.showRole.SetRoleShow(info.id, info.weapon, RolePos, RoleScale);
		}
	}

	#region button callback
	public void SendCompareRequest() {
		SFSObject sfsObject = new SFSObject();
		sfsObject.PutInt("friendRoleId", m_basicInfo.roleId);
		sfsObject.PutInt("friendUserId", m_basicInfo.userId);
		_System.netWorld.Sendqestion("Friend.compareHero", sfsObject, true);
	}

	public void ClickFriendBtn()
    {
        UISystemManager.uiManager.OptionBox(UISystemManager.uiManager.transform, m_basicInfo.name, m_basicInfo.userId, m_basicInfo.roleId, false);
    }

    public int getUserId()
    {
        return m_basicInfo.userId;
    }

    public int getRoleId()
    {
        return m_basicInfo.roleId;
    }
	#endregion

	#region 世界boss
	/// <summary>
	/// Continues only when the boss is open and isShowBoss agrees for these ids. It then records
	/// both ids, requests boss info and starts the scene's InitBoss coroutine.
	/// </summary>
	public void SetIsOpenBossWorld(bool isOpen) {
		if(!isOpen) return;
		if(!_System.gamedate.isShowBoss(m_basicInfo.userId, m_basicInfo.roleId)) return;
		
		ScenceManager.accessfriendroleID = m_basicInfo.roleId;
		ScenceManager.accessfrienduserID = m_basicInfo.userId;
		_System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossInfo", false);

		StartCoroutine(_System.scence.InitBoss());
	}
	#endregion

    public void set_onekey_get(bool type)
    {
        UISystemManager.uiManager.set_enable(onkey_get, type, true);
    }

}
