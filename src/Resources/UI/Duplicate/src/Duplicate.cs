/*
 * Holds the state of the dungeon screen and fans server replies out to its child panels. Each Set
 * method parses an ISFSObject reply and keeps what other code reads later (duInfo, curRation,
 * m_masterInfo, score_reward). It passes the rest to a child that GetDuplicateChild finds by name,
 * logging an error when the child is missing. DupMasterInfo.Battle reads curRation and
 * DupMasterInfo.Start reads m_masterInfo, so the matching reply must arrive before those run.
 * Awake and Start decide which entry buttons are visible, and SetWeakGuide polls every 0.1 seconds
 * to point the guide arrow at the next step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class Duplicate : MonoBehaviour {
    /// <summary>
    /// Filled only when a SetDuplicateChengInfo reply contains scoreReward; otherwise it keeps its
    /// last values.
    /// </summary>
    public scoreReward score_reward = new scoreReward();
    public TweenScale m_heroDungeonsIcon;
    public BoxCollider m_heroDungeonsCollider;
    public UISlicedSprite m_heroDungeonsSprite;
    public TweenScale m_heroQuestIcon;
    public BoxCollider m_heroQuestCollider;
    public UISlicedSprite m_heroQuestSprite;

    /// <summary>
    /// Built by SetDuplicate. As a struct it is passed by value to SetDuplicateMsg, though its
    /// arrays and dictionary still refer to the same objects.
    /// </summary>
    public struct CDuplicateInfo
    {
        public int ration;				// 军粮
        public int maxration;				// 军粮上限
        public bool canlevy;				// 是否可以征集军粮
        public int remaintime;				// 征集倒计时		
        public string levyTips;                 // 征集冷却提示

        public int curfight;				// 当前正在挑战的关卡ID
        public int[] dungeons;			// dungeonsID检验用列表
        public int[] status;				// 各副本状态列表 0默认状态 1正在副本 2已通关
        public Dictionary<int, string> masterMap; //关主姓名列表
    }

    public struct CLevyRequest
    {
        public int id;
        public int ration;
        public int waittime;
    }

    public struct CputLevyRequest
    {
        public int remaintime;
        public int ration;
    }

    public class CStrongHoldPage
    {
        public int curfight;				// boss关卡ID
        public int curration;				// 当前军粮

    }

    /// <summary>
    /// Built by SetInnerCityMasterInfo and read by DupMasterInfo. heros keeps the server order,
    /// which is the index used for the hero items.
    /// </summary>
    public class MasterInfo
    {
        public string roleName;
        public int time;
        public int wins;
        public int coinPerHour;
        public int sex;
        public int type;
        public bool self;
        public List<VisitManager.HeroInfo> heros = new List<VisitManager.HeroInfo>();
    }

    public CDuplicateInfo duInfo;
    /// <summary>
    /// Current ration, updated by both SetDuplicate and SetDuplicateChengInfo; DupMasterInfo.Battle
    /// refuses to attack when it is zero or less.
    /// </summary>
    public int curRation;
    public MasterInfo m_masterInfo;
    /// <summary>
    /// Static, so DupMasterInfo can send it as mainId without a reference to this object;
    /// InnerCity.SetCityInfo also receives it.
    /// </summary>
    public static int ClickChengID;

    /// <summary>
    /// Cached in Awake; GetDuplicateChild returns null until then.
    /// </summary>
    private Transform onself;

    public string duplicateBG;
    public string info;
    public string strInnerCity;
    public string ZhengjiUI;

    /// <summary>
    /// Guide step last shown by SetWeakGuide, or -1 when none. 0, 2 and 5 point at cities 1, 2 and
    /// 3; 1, 3 and 6 point at their attack button; 4 points at HeroDungeons; 8, 9 and 10 mark
    /// overlays already created. A matching value skips showing the step again on later polls.
    /// </summary>
    private int setps = -1;

    void Awake() 
    {
        onself = transform;
        // Clears the hero selection shared through DupHeroManager each time this screen wakes.
        DupHeroManager.g_selected = -1;
        if (StrongGuidanceManager.isStrongGuide)
        {
            SetActive(transform.FindChild("Info/Hero_Challenge").gameObject, false);
            SetActive(transform.FindChild("Info/HeroDungeons").gameObject, false);
        }

        // Relies on the enum order: guide types before eWeak_7 hide the HeroDungeons entry.
        if (WeakGuide.isWeakGuide && WeakGuide.weakType < eWeakGuideType.eWeak_7)
        {
            SetActive(transform.FindChild("Info/HeroDungeons").gameObject, false);
        }
    }

    void Start()
    {
        // Started before the level check; it stops by itself unless this is a new player in a weak
        // guide.
        StartCoroutine(SetWeakGuide());
        // The Hero_Challenge entry needs level 20 and a per-user PlayerPrefs key. At level 20
        // without the key, a NewBuildingTitle shows instead, and its handler string matches
        // OpenHeroChallenge, which sets that key.
        if (_System.gamedate.GetMainDate().level < 20)
        {
            SetActive(transform.FindChild("Info/Hero_Challenge").gameObject, false);
        }
        else
        {
            if (PlayerPrefs.HasKey(SdkInit.g_userName + "_heroChangeOpened"))
            {
                SetActive(transform.FindChild("Info/Hero_Challenge").gameObject, true);
            }
            else
            {
                SetActive(transform.FindChild("Info/Hero_Challenge").gameObject, false);
                Transform tran = UIManager.CreateAssestUnique("Guide/NewBuildingTitle", string.Empty, transform);
                tran.GetComponent<NewBuildingTitle>().SetInfo("[00aeef]英雄试炼\n[000000]无限闯关，每5关根据将星结算1次奖励，可得到大量[ff2222]银两和将魂", "YXSL");
                tran.GetComponent<NewBuildingTitle>().SetRecvHandler("OpenHeroChallenge");
            }
        }
    }

    public static bool first_set = true;
    public static bool hero_challenge_state = true;
    public void SetDuplicate(ISFSObject _result)
    {
        duInfo.ration = _result.GetInt("ration");			
        duInfo.maxration = _result.GetInt("maxration");		
        duInfo.canlevy = _result.GetBool("canlevy");			
        duInfo.remaintime = _result.GetInt("remaintime");	

        duInfo.dungeons = _result.GetIntArray("dungeons");
        duInfo.status = _result.GetIntArray("status");
        duInfo.curfight = _result.GetInt("curfight");
        duInfo.levyTips = _result.GetUtfString("levyColdTips");

        ISFSArray masterArray = _result.GetSFSArray("master");
        duInfo.masterMap = new Dictionary<int, string>();
        // A later entry with the same id overwrites the earlier name in masterMap.
        foreach (ISFSObject data in masterArray)
        {
            int id = data.GetInt("id");
            string name = data.GetUtfString("name");
            duInfo.masterMap[id] = name;
        }

        curRation = duInfo.ration;

        // These flags only enable or disable the icon tweens; ShowHeroDungeonsEntry and
        // ShowHeroQuestEntry control visibility and clicks.
        this.m_heroDungeonsIcon.enabled = _result.GetBool("haveHeroDungeons");
        this.m_heroQuestIcon.enabled = _result.GetBool("haveQuest");

        // The panels are updated only after duInfo and curRation are stored.
        SetDuplicateMsg(duInfo);
    }
    public void SetDuplicateChengInfo(ISFSObject _result)
    {
         // The reward block is optional; without it score_reward keeps its earlier values.
         if(_result.ContainsKey("scoreReward"))
         {
             ISFSObject scoreReward = _result.GetSFSObject("scoreReward");
             score_reward.status = scoreReward.GetInt("status");

             score_reward.asset = scoreReward.GetLong("asset");
             score_reward.jianghun = scoreReward.GetInt("jianghun");
             score_reward.gold = scoreReward.GetLong("gold");
             score_reward.reputation = scoreReward.GetInt("reputation");
         }

        CStrongHoldPage stInfo = new CStrongHoldPage();
       
        stInfo.curfight = _result.GetInt("curfight");			
        stInfo.curration = _result.GetInt("ration");		
       
        int[] scores = _result.GetIntArray("scores");
        string master = _result.GetUtfString("master");

        curRation = stInfo.curration;
        SetInnerCity(stInfo.curfight, scores, master);
        SetZhengJiJunLiang(stInfo.curration);

        // A current fight above 7 sends a new Dungeons.getDungeonsPage request.
        if (stInfo.curfight > 7)
        {
            _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", false);
        }

    }

    public void SetInnerCity(int curfight, int[] scores, string master)
    {
        Transform city = GetDuplicateChild(strInnerCity);
        if (city == null)
        {
            Debug.LogError("Duplicate/SetInnerCity()/city is null");
            return;
        }
        InnerCity innerCity = city.GetComponent<InnerCity>();
        innerCity.SetCityInfo(ClickChengID, curfight, scores, master);
    }

    public void SetInnerCityMasterInfo(ISFSObject result)
    {
        Transform city = GetDuplicateChild(strInnerCity);
        if (city == null)
        {
            Debug.LogError("Duplicate/SetInnerCityMasterInfo()/city is null");
            return;
        }
        InnerCity innerCity = city.GetComponent<InnerCity>();
        // flag 1 opens confirm box 1 and returns before m_masterInfo is replaced or OpenMasterInfo
        // is called.
        if (result.ContainsKey("flag") && result.GetInt("flag") == 1)
        {
            innerCity.ShowConfirmBox(1);
            return;
        }

        // Each reply gets a new object, so a DupMasterInfo that already read the previous one
        // keeps its own reference.
        m_masterInfo = new MasterInfo();
        m_masterInfo.roleName = result.GetUtfString("name");
        m_masterInfo.time = result.GetInt("lastTime");
        m_masterInfo.wins = result.GetInt("winTimes");
        m_masterInfo.self = result.GetBool("self");
        m_masterInfo.coinPerHour = result.GetInt("coin");
        m_masterInfo.sex = result.GetInt("sex");
        m_masterInfo.type = result.GetInt("type");
        ISFSArray heroArray = result.GetSFSArray("heroList");
        m_masterInfo.heros.Clear();
        foreach (ISFSObject data in heroArray)
        {
            VisitManager.HeroInfo info = new VisitManager.HeroInfo();
            info.id = data.GetInt("heroId");
            // Hero id 0 is the master: its name comes from the top-level name field, while other
            // heroes carry their own.
            if (info.id == 0)
            {
                info.name = m_masterInfo.roleName;
            }
            else
            {
                info.name = data.GetUtfString("name");
            }
            info.head = data.GetUtfString("head");
            info.quality = data.GetInt("quality");
            info.level = data.GetInt("level");
            ISFSObject equipments = data.GetSFSObject("equipments");
            // Equipment key 1 holds the weapon and key 2 the armor; a missing key leaves that
            // field unset.
            if (equipments.ContainsKey("1"))
            {
                ISFSObject weapon = equipments.GetSFSObject("1");
                info.weapon = weapon.GetUtfString("toolIndexName");
            }

            if (equipments.ContainsKey("2"))
            {
                ISFSObject armor = equipments.GetSFSObject("2");
                info.armor = armor.GetUtfString("toolIndexName");
            }
            m_masterInfo.heros.Add(info);
        }
        // Called last, after heros is complete, so whatever it triggers sees the filled
        // m_masterInfo.
        innerCity.OpenMasterInfo();
    }

    public void SetCLevyRequest(ISFSObject _result)
    {
        // Fixed at four slots. A reply with more entries throws IndexOutOfRangeException, and one
        // with fewer leaves the remaining slots with id, ration and waittime 0.
        CLevyRequest[] lrInfo = new CLevyRequest[4];
        ISFSArray levys = _result.GetSFSArray("levylist");
        int i = 0;
        foreach(ISFSObject data in levys)
        {
           lrInfo[i].id = data.GetInt("id");
           lrInfo[i].ration = data.GetInt("ration");
           lrInfo[i].waittime = data.GetInt("waittime");
           i++;
        }
       SetZhengJiUI(lrInfo);
    }


    public void SetCputLevyRequest(ISFSObject _result)
    {
       CputLevyRequest p= new CputLevyRequest();

       p.ration = _result.GetInt("ration");	
       p.remaintime = _result.GetInt("remaintime");	

       SetZhengJi(p);
    }

    public Transform GetDuplicateChild(string _childName)
    {
        // Before Awake sets onself this returns null, and every caller here treats that as a
        // missing child.
        if (onself == null)
            return null;

        // The name may be a slash-separated path relative to this transform.
        return onself.FindChild(_childName);
    }


    private void SetDuplicateMsg(CDuplicateInfo cd)
    {
         // Updates the ration panel first, then the dungeon background with status, dungeon ids,
         // current fight and master names.
         SetDupJunLiangInfo(cd);
         SetDupBgInfo(cd.status, cd.dungeons, cd.curfight, cd.masterMap);
    }



    private void SetDupBgInfo(int[] _status, int[] _dungenons, int _curfigth, Dictionary <int,string>masterMap)
    {
        Transform _dup = GetDuplicateChild(duplicateBG);
        if (_dup == null)
        {
            Debug.LogError("Duplicate/SetDupBgInfo()/_dup is null");
            return;
        }

        duplicateBGInfo dupBg = _dup.GetComponent<duplicateBGInfo>();
        dupBg.SetInfoComIn(0.3f, _status, _dungenons, _curfigth, masterMap);
    }

    private void SetDupJunLiangInfo(CDuplicateInfo cd)
    {
        Transform _info =GetDuplicateChild(info);
        if (_info == null)
        {
            Debug.LogError("Duplicate/SetDupJunLiangInfo()/_info is null");
            return;
        }
        DuInfo junLiangInfo = _info.GetComponent<DuInfo>();
        junLiangInfo.SetJunLiang(cd);
    }


    private void SetZhengJi(CputLevyRequest p)
    {
        Transform _info = GetDuplicateChild(info);
        if (_info == null)
        {
            Debug.LogError("Duplicate/SetZhengJi/_info is null");
            return;
        }
        DuInfo junLiangInfo = _info.GetComponent<DuInfo>();
        // DuInfo.SetJunLiang is called with three argument types here: the whole CDuplicateInfo, a
        // CputLevyRequest, and a bare ration in SetZhengJiJunLiang.
        junLiangInfo.SetJunLiang(p);

    }

    private void SetZhengJiJunLiang(int curRantion)
    {
        Transform _info = GetDuplicateChild(info);
        if (_info == null)
        {
            Debug.LogError("Duplicate/SetZhengJi/_info is null");
            return;
        }
        DuInfo junLiangInfo = _info.GetComponent<DuInfo>();
        junLiangInfo.SetJunLiang(curRantion);

    }

    public void SetZhengJiUI(CLevyRequest[] _lrInfo)
    {
        Transform _zhengji = GetDuplicateChild(ZhengjiUI);
        if (_zhengji == null)
        {
            Debug.LogError("Duplicate/SetZhengJiUI/zhengji is null");
            return;
        }
        ZhenJI _z = _zhengji.GetComponent<ZhenJI>();
        _z.SetZhengJiInfo(_lrInfo);
        
    }

    public IEnumerator SetWeakGuide()
    {
        // Checked once before the first wait, so a returning player never starts polling.
        if (!GameDate.isNewPlay)
            yield break;

        // The 0.1 second wait, together with the restart at the end, makes this poll about ten
        // times a second while a weak guide is active.
        yield return new WaitForSeconds(0.1f);
        if (!WeakGuide.isWeakGuide)
            yield break;

        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide w = weak_.GetComponent<WeakGuide>();
        // Whether InnerCity/Attack exists picks the branch: without it the arrow points at a city
        // on the map, and with it at the attack button.
        Transform arrack_ = transform.FindChild("InnerCity/Attack");
        switch (WeakGuide.weakType)
        {
            case eWeakGuideType.eWeak_0:
                if (arrack_ == null)
                {
                    Transform cheng1_ = transform.FindChild("duplicateBG/Panel/List/1");
                    if (cheng1_ != null)
                    {
                        // Shows the arrow once. On later polls, if the arrow has been hidden,
                        // setps returns to -1 so the next poll shows it again.
                        if (setps != 0)
                        {
                            w.SetArrow(cheng1_.position, w.strDes[2], eArrowType.left);
                            setps = 0;
                            // Disables the background collider while the arrow points at the city,
                            // so clicks on the background no longer register.
                            UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/BG").GetComponent<BoxCollider>().enabled = false;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                    }

                }
                else
                {
                    // Inside any city other than city 1, the arrow is hidden and the step is
                    // reset.
                    if (InnerCity.ChengID != 1)
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                        break;
                    }
                    if (InnerCity.ChooseID == 7)
                    {
                        if (setps != 1)
                        {
                            w.SetArrow(arrack_.position, w.strDes[3], eArrowType.right);
                            setps = 1;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        if (setps != 1)
                        {
                            // With fewer than 7 chosen, the text includes how many remain:
                            // ChooseID 4 puts 3 between strDes[28] and strDes[29].
                            int num = 7 - InnerCity.ChooseID;
                            w.SetArrow(arrack_.position, w.strDes[28] + num + w.strDes[29], eArrowType.right);
                            setps = 1;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                }
          
                break;

            case eWeakGuideType.eWeak_1:
                // The overlay is created under the WeakGuide object only once while setps stays 8.
                if (setps != 8)
                {
                    GameObject WeakG_fbClear = Resources.Load("Guide/WeakGuide/WeakG_fbClear") as GameObject;
                    Transform tran = null;
                    GameObject chengwudefault = null;
                    chengwudefault = Instantiate(WeakG_fbClear) as GameObject;
                    tran = chengwudefault.transform;
                    tran.parent = weak_;
                    tran.name = WeakG_fbClear.name;
                    tran.localScale = WeakG_fbClear.transform.localScale;
                    tran.localPosition = WeakG_fbClear.transform.localPosition;
                    tran.FindChild("tex").GetComponent<UILabel>().text = w.strDes[32];
                    setps = 8;
                }
                break;

            // Same pattern as eWeak_0 for city 2, with steps 2 and 3 and different text.
            case eWeakGuideType.eWeak_5:
                if (arrack_ == null)
                {
                    Transform cheng2_ = transform.FindChild("duplicateBG/Panel/List/2");
                    if (cheng2_ != null)
                    {
                        if (setps != 2)
                        {
                            w.SetArrow(cheng2_.position, w.strDes[13], eArrowType.left);
                            setps = 2;
                            UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/BG").GetComponent<BoxCollider>().enabled = false;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                    }
                }
                else
                {
                    if (InnerCity.ChengID != 2)
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                        break;
                    }
                    if (InnerCity.ChooseID == 7)
                    {
                        if (setps != 3)
                        {
                            w.SetArrow(arrack_.position, w.strDes[14], eArrowType.right);
                            setps = 3;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        if (setps != 3)
                        {
                            int num = 7 - InnerCity.ChooseID;
                            w.SetArrow(arrack_.position, w.strDes[28] + num + w.strDes[30], eArrowType.right);
                            setps = 3;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                }
               
                break;

            // Points at HeroDungeons from the map; once Attack exists, it creates the overlay with
            // strDes[33] once.
            case eWeakGuideType.eWeak_6:
                if (arrack_ == null)
                {
                    Transform HeroDungeons_ = transform.FindChild("Info/HeroDungeons");
                    if (HeroDungeons_ != null)
                    {
                        if (setps != 4)
                        {
                            w.SetArrow(HeroDungeons_.position, w.strDes[15], eArrowType.left);
                            setps = 4;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        setps = -1;
                        w.SetArrowEnable(false);
                    }
                }
                else
                {
                    if (setps != 9)
                    {
                        GameObject WeakG_fbClear = Resources.Load("Guide/WeakGuide/WeakG_fbClear") as GameObject;
                        Transform tran = null;
                        GameObject chengwudefault = null;
                        chengwudefault = Instantiate(WeakG_fbClear) as GameObject;
                        tran = chengwudefault.transform;
                        tran.parent = weak_;
                        tran.name = WeakG_fbClear.name;
                        tran.localScale = WeakG_fbClear.transform.localScale;
                        tran.localPosition = WeakG_fbClear.transform.localPosition;
                        tran.FindChild("tex").GetComponent<UILabel>().text = w.strDes[33];
                        setps = 9;
                    }
                }
                break;

            // Same pattern as eWeak_0 for city 3, with steps 5 and 6.
            case eWeakGuideType.eWeak_12:
                if (arrack_ == null)
                {
                    Transform cheng3_ = transform.FindChild("duplicateBG/Panel/List/3");
                    if (cheng3_ != null)
                    {
                        if (setps != 5)
                        {
                            w.SetArrow(cheng3_.position, w.strDes[21], eArrowType.left);
                            setps = 5;
                            UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/BG").GetComponent<BoxCollider>().enabled = false;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                    }
                }
                else
                {
                    if (InnerCity.ChengID != 3)
                    {
                        w.SetArrowEnable(false);
                        setps = -1;
                        break;
                    }
                    if (InnerCity.ChooseID == 7)
                    {
                        if (setps != 6)
                        {
                            w.SetArrow(arrack_.position, w.strDes[22], eArrowType.right);
                            setps = 6;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else
                    {
                        if (setps != 6)
                        {
                            int num = 7 - InnerCity.ChooseID;
                            w.SetArrow(arrack_.position, w.strDes[28] + num + w.strDes[31], eArrowType.right);
                            setps = 6;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                }
                break;

            case eWeakGuideType.eWeak_13:
                if (arrack_ == null)
                {
                    w.SetArrowEnable(false);
                    break;
                }
                if (setps != 10)
                {
                    string username = _System.gamedate.GetMainDate().userRoleName;
                    // A per-role PlayerPrefs key limits this overlay to once per role across
                    // sessions. When the key exists setps is not set, so the key is checked again
                    // on each poll.
                    if (PlayerPrefs.HasKey(username + "saodangGuidee"))
                    {
                        break;
                    }

                    GameObject WeakG_fbClear = Resources.Load("Guide/WeakGuide/saodangGuidee") as GameObject;
                    Transform tran = null;
                    GameObject chengwudefault = null;
                    chengwudefault = Instantiate(WeakG_fbClear) as GameObject;
                    tran = chengwudefault.transform;
                    tran.parent = weak_;
                    tran.name = WeakG_fbClear.name;
                    tran.localScale = WeakG_fbClear.transform.localScale;
                    tran.localPosition = WeakG_fbClear.transform.localPosition;
                    setps = 10;

                    PlayerPrefs.SetString(username + "saodangGuidee", username + "saodangGuidee");
                }
                break;

            default:
                // Any other guide type hides the arrow and ends polling; this is the only case
                // that does not restart.
                w.SetArrowEnable(false);
                yield break;
        }

        // Every case that breaks out of the switch reaches this restart, which keeps the poll
        // alive.
        StartCoroutine(SetWeakGuide());
    }

    void SetActive(GameObject _o, bool _isShow)
    {
        // Skips objects already in the wanted state; otherwise the legacy SetActiveRecursively
        // changes the object and all its children.
        if (_o.active == _isShow)
            return;

        _o.SetActiveRecursively(_isShow);
    }

    public void OpenHeroChallenge()
    {
        SetActive(transform.FindChild("Info/Hero_Challenge").gameObject, true);
        // Stores the key that Start checks, so later visits show the entry without the title.
        PlayerPrefs.SetInt(SdkInit.g_userName + "_heroChangeOpened", 1);
    }

    public void ShowHeroDungeonsEntry(bool show)
    {
        // Collider and sprite change together, so the entry is hidden and unclickable at the same
        // time.
        this.m_heroDungeonsCollider.enabled = show;
        this.m_heroDungeonsSprite.enabled = show;
    }

    public void ShowHeroQuestEntry(bool show)
    {
        this.m_heroQuestCollider.enabled = show;
        this.m_heroQuestSprite.enabled = show;
    }
}
