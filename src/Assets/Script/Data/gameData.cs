/*
 * Keeps the player's main data and hero roster, and turns each main-data update from the server
 * into UI effects. SetMainDate first reads the previous level, gold, assets, reputation, jianghun
 * and experience, then rebuilds CMainData from the update and passes the gains to SetTaskTip.
 * SetTaskTip shows task-completion panels, defers them in battle_task_fin while a battle or
 * completion panel is open, or chains set_money toasts for each positive gain. The same update
 * starts hero-upgrade toasts and stores world-boss fields that isShowBoss and ClickBossBtn_Go
 * read. It also loads or removes newbie-guide panels through static flags shared with the guide
 * classes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;
using Sfs2X.Entities.Data;

public class GameDate : MonoBehaviour
{
    /// <summary>
    /// Replaced by a fresh object on every SetMainDate call and null before the first one, which is
    /// why isShowBoss checks for null.
    /// </summary>
    private CMainData mainData;
    /// <summary>
    /// Set by SetMainDate when the level rises; read and cleared only by SetTaskTip's path for
    /// updates with no task tips.
    /// </summary>
    public bool level_up = false;
    public static bool isNewPlay;
    /// <summary>
    /// Assigned the whole newbidGuideData object from the last update, not its openBuilding child.
    /// </summary>
    public static ISFSObject g_openedBuilding;

    //是否领取卖货奖励
    public static bool isCaravanRewardCanReceive;
    //是否可领取领地工资
    public static bool isPlaceCanGetSalary;
    /// <summary>
    /// True whenever the update's regionId is non-zero.
    /// </summary>
    public static bool isJoinLegion;

    //玩家拥有的武将。
    private Dictionary<int, CHero> haveheroList = new Dictionary<int, CHero>();
    /// <summary>
    /// Returns the live dictionary, keyed by CHero.id, so changes made by callers alter this roster
    /// directly.
    /// </summary>
    public Dictionary<int, CHero> GetRoleHaveHeroList()
    {
        return haveheroList;
    }
    public void SetRoleHaveHeroList(Dictionary<int, CHero> _haveheroList)
    {
        haveheroList = _haveheroList;
    }
    /// <summary>
    /// Overwrites only an id that is already present; a hero with an unknown id is ignored.
    /// </summary>
    public void ReplaceRoleHaveHeroList(CHero _hero) 
    {
        if (haveheroList.ContainsKey(_hero.id))
        {
            haveheroList[_hero.id] = _hero;
        }
    }
    /// <summary>
    /// Inserts only a new id; an existing entry is kept, so use ReplaceRoleHaveHeroList to
    /// overwrite it.
    /// </summary>
    public void AddRoleHaveHeroList(CHero _hero)
    {
        if (!haveheroList.ContainsKey(_hero.id))
        {
            haveheroList.Add(_hero.id, _hero);
        }
    }

    public CMainData GetMainDate()
    {
        return mainData;
    }

    /// <summary>
    /// Rebuilds mainData from one server update and returns true on every path. Outside the first
    /// entry it reads the old mainData first, so an earlier call must have set it.
    /// </summary>
    public bool SetMainDate(ISFSObject _updataInfo)
    {
        // These locals first hold the previous values and are later overwritten with the
        // differences. For example, old gold 500 and new gold 750 leave mon_cur at 250.
        long mon_cur=0,a_cur = 0,r_cur = 0,j_cur = 0;
        int p_cur = 0;
        int lp_cur = 0;
        // On first entry the previous values stay 0, so each difference equals the full total;
        // SetTaskTip then skips the toasts for that update.
        if (!UIManager.firsttime_in)
        {
            lp_cur = GetMainDate().level;
            mon_cur = GetMainDate().gold;
            a_cur = GetMainDate().assets;
            r_cur = GetMainDate().reputation;
            j_cur = GetMainDate().jianghun;
            p_cur = GetMainDate().curExperience;
        }
        // Every field not copied below goes back to its default on each update, so the old values
        // must be read before this line.
        mainData = new CMainData();
        mainData.maxExperience = _updataInfo.GetInt("maxExperience");
        mainData.assets = _updataInfo.GetLong("assets");
        mainData.userId = _updataInfo.GetInt("userId");
		mainData.gender= _updataInfo.GetInt("gender");
        mainData.gold = _updataInfo.GetLong("gold");
        //是否领取卖货奖励
        isCaravanRewardCanReceive = _updataInfo.GetBool("isCaravanRewardCanReceive");
        //是否可领取领地工资
        isPlaceCanGetSalary = _updataInfo.GetBool("isPlaceCanGetSalary");
        isJoinLegion = _updataInfo.GetInt("regionId") == 0 ? false : true;
        mainData.jianghun = _updataInfo.GetLong("jianghun");
        mainData.reputation = _updataInfo.GetInt("reputation");
        mainData.contryId = _updataInfo.GetInt("contryId");
        mainData.legionId = _updataInfo.GetInt("regionId");
        mainData.userAccount = _updataInfo.GetUtfString("userAccount");
        mainData.userRoleName = _updataInfo.GetUtfString("userRoleName");
        mainData.userRoleId = _updataInfo.GetInt("userRoleId");
        mainData.newbirdtaskid = _updataInfo.GetUtfString("newBirdTaskId");
        mainData.level = _updataInfo.GetInt("level");
        
        // Marks a level-up only for a real increase after first entry. For example, old level 9
        // and new level 10 set level_up; an unchanged level does not.
        if (mainData.level > lp_cur && !UIManager.firsttime_in)
        {
            level_up = true;
        }

        mainData.curExperience = _updataInfo.GetInt("curExperience");
        mainData.occupationId = _updataInfo.GetInt("occupationId");
        // The avatar id arrives as a string; Convert.ToInt32 gives 0 for null and throws a
        // FormatException for non-numeric text.
        mainData.avataId = System.Convert.ToInt32(_updataInfo.GetUtfString("avataId"));
        mainData.userOwnTaskNum = _updataInfo.GetInt("userOwnTaskNum");
        ISFSArray finishTaskTipsList = _updataInfo.GetSFSArray("finishTaskTipsList");      
     
        // Spending gives negative differences; they are passed on, but set_money toasts only
        // positive amounts.
        mon_cur = mainData.gold - mon_cur;
        a_cur = mainData.assets - a_cur;
        r_cur = mainData.reputation - r_cur;
        j_cur = mainData.jianghun - j_cur;
        p_cur = mainData.curExperience - p_cur;      
        //show money change
        StartCoroutine(SetTaskTip(finishTaskTipsList, mon_cur, a_cur, r_cur, j_cur, p_cur));
        // The world-boss owner ids and state stored here are what isShowBoss, isBossStart and
        // ClickBossBtn_Go compare against.
        ISFSObject isfs = _updataInfo.GetSFSObject("worldBoss");
        mainData.worldBossState = isfs.GetInt("worldBossState");
        mainData.worldBossInUserRoleId = isfs.GetInt("worldBossInUserRoleId");
        mainData.worldBossInUserId = isfs.GetInt("worldBossInUserId");
        // Each string in heroUpgradeTips becomes one toast, shown half a second apart by set_lp.
        ISFSArray hlp = _updataInfo.GetSFSArray("heroUpgradeTips");
        hero_levelup(hlp);

        ISFSObject newbid = _updataInfo.GetSFSObject("newbidGuideData");
        mainData.isNewBird = newbid.GetBool("isNewbie");
        mainData.newbieGuideStrongStageId = newbid.GetInt("newbieGuideStrongStageId");
        mainData.newbieGuideWeakStageId = newbid.GetInt("newbieGuideWeakStageId");
        mainData.newbieGuideType = newbid.GetInt("newbieGuideType");
		isNewPlay  = mainData.isNewBird;

        // The openBuilding child goes to Building.SetOpenBuild together with the newbie flag a few
        // lines below.
        ISFSObject openedBuilding = newbid.GetSFSObject("openBuilding");
        g_openedBuilding= newbid;

        // The first update to see Duplicate.first_set clears it and resets hero_challenge_state,
        // so this reset happens once.
        if (Duplicate.first_set)
        {
            Duplicate.first_set = false;
            Duplicate.hero_challenge_state = false;
        }

        ScenceManager.Building.SetOpenBuild(openedBuilding, mainData.isNewBird);

        //判断是否刷新弱引导
        if (!mainData.isNewBird && !pass_newb)
        {
            //销毁引导说明
            Transform tfguide = UISystemManager.uiManager.transform.FindChild("GuideDES");
            // This branch runs once a player is no longer a newbie, and only once because
            // pass_newb is static. It destroys each guide panel found under the UI root, clears
            // both guide flags and returns before the guide switch.
            if (tfguide != null)
            { 
                Destroy(tfguide.gameObject);
            }
            //销毁强引导
            tfguide = UISystemManager.uiManager.transform.FindChild("StrongGuide");
            if (tfguide != null)
            {
                Destroy(tfguide.gameObject); 
            }
            //销毁弱引导
            tfguide = UISystemManager.uiManager.transform.FindChild("WeakGuide");
            if (tfguide != null)
            {
                Destroy(tfguide.gameObject);
            }
            pass_newb = true;

            StrongGuidanceManager.isStrongGuide = false;
            WeakGuide.isWeakGuide = false;  
          
            return true;
        }
        // Type 1 is the strong guide and type 2 the weak guide; any other value leaves the guide
        // UI as it is.
        switch (mainData.newbieGuideType)
        {
            //强引导
            case 1:
                //玩家没有选择国家并且没有强引导
                if (mainData.contryId == 0 && !StrongGuidanceManager.isStrongGuide)
                {
                    // With no country chosen yet, GuideDES is loaded only if absent, so repeated
                    // updates do not stack copies.
                    Transform uiroot_transform = UISystemManager.uiManager.transform;
                    Transform guideDes = uiroot_transform.FindChild("GuideDES");
                    if(guideDes == null)
                       StartCoroutine(BeginnersguideManager.LoadGuide(uiroot_transform.gameObject, "GuideDES"));
                }
                //玩家有国家id并且没有强引导，说明强引导前半部完成。
                if (mainData.contryId != 0 && !StrongGuidanceManager.isStrongGuide)
                {
                    // The strong guide loads only after GuideDES is gone, and isStrongGuide stops
                    // later updates from loading it again. The stage id is still refreshed on
                    // every such update.
                    if (UISystemManager.uiManager.transform.FindChild("GuideDES") == null)
                    {
                        StartCoroutine(BeginnersguideManager.LoadGuide(UISystemManager.uiManager.transform.gameObject, "StrongGuide"));
                        StrongGuidanceManager.isStrongGuide = true;
                    }
                    StrongGuidanceManager.newbieGuideStrongStageId = mainData.newbieGuideStrongStageId;
                }
                
                break;
            //弱引导
            case 2:
                // The weak guide loads only when neither guide is active, but its step is set from
                // the stage id on every type-2 update.
                if (!WeakGuide.isWeakGuide && !StrongGuidanceManager.isStrongGuide)
                {
                    StartCoroutine(BeginnersguideManager.LoadGuide(UISystemManager.uiManager.transform.gameObject, "WeakGuide"));
                    WeakGuide.isWeakGuide = true;
                }
                 
                WeakGuide.Setsteps(mainData.newbieGuideWeakStageId);

                break;
        }

        return true;
    }
     
         
    /// <summary>
    /// Shows one toast per positive amount, in the order gold, assets, reputation, jianghun,
    /// experience, each after 0.4 s. Each pass shows the first positive amount, zeroes it and
    /// restarts as a new coroutine. For example, gold 250 and reputation 10 give a gold toast at
    /// 0.4 s and a reputation toast at 0.8 s.
    /// </summary>
    IEnumerator set_money(long gold,long assets,long reputation,long jianghun,int curexp)
    {
        yield return new WaitForSeconds(0.4f);
        if(gold >0){
            UISystemManager.uiManager.Load_Tx_Warming("获得元宝 "+gold,1);
            StartCoroutine(set_money(0,assets,reputation,jianghun,curexp));
            yield break;
        }
        if (assets > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("获得银两 " + assets,1);
            StartCoroutine(set_money(gold, 0, reputation, jianghun, curexp));
          yield break;
        }
        if (reputation > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("获得声望 " + reputation,1);
            StartCoroutine(set_money(gold,assets,0,jianghun,curexp));
         yield break;
        }

        if (jianghun > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("获得将魂 "+jianghun,1);
            StartCoroutine(set_money(gold, assets, reputation, 0, curexp));
            yield break;
        }
        if (curexp > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("获得经验 "+ curexp,1);
            // Experience is the last amount checked, so the chain ends here without restarting.
            yield break;
        }
    }
    /// <summary>
    /// Holds task tips that arrived while the battle UI or a completion panel was open; SetTaskTip
    /// flushes it once no BattlerUI remains.
    /// </summary>
    public ISFSArray battle_task_fin = new SFSArray();

    /// <summary>
    /// Runs SetTaskTip with no new tasks and zero gains, which flushes deferred tasks or shows a
    /// pending level-up.
    /// </summary>
    public void SetTaskTip() {
        
        StartCoroutine(SetTaskTip(new SFSArray(), 0, 0, 0, 0, 0));
    }
    public IEnumerator SetTaskTip(ISFSArray list, long gold, long assets, long reputation, long jianghun, int curexp)
    {
        int count = battle_task_fin.Count;
        Transform bat_ui = UISystemManager.uiManager.transform.FindChild("BattlerUI");
        // Nothing new and nothing deferred: with BattlerUI open it exits and leaves level_up
        // pending. Otherwise it shows the level-up, then the money toasts.
        if (list.Count == 0 && count == 0)
        {
            if (bat_ui)
            {
                yield break;
            }
            if (level_up)
            {
                UISystemManager.uiManager.load_level_up();
                level_up = false;
            }
            // On first entry the gains equal full totals, so no toasts are shown; clearing
            // firsttime_in lets later updates toast.
            if (!UIManager.firsttime_in)
            {
                StartCoroutine(set_money(gold, assets, reputation, jianghun, curexp));
            }
            else
            {
                UIManager.firsttime_in = false;
            }
            yield break;
        } 
        // Tasks are shown after one second. The count is read again because other calls may have
        // deferred more tasks during the wait. Level-up and money toasts are not handled on this
        // path.
        yield return new WaitForSeconds(1.0f);
        count = battle_task_fin.Count;
        // Deferred tasks are shown only when no battle UI is open; the array is then replaced by
        // an empty one.
        if (count > 0 && bat_ui==null)
        {
            for (int j = 0; j < count; j++)
            {
                ISFSObject task_re = battle_task_fin.GetSFSObject(j);
                load_misson_complate(task_re,j);
            }
            SFSArray list2 = new SFSArray();
            battle_task_fin = list2;
        }
        for (int i = 0; i < list.Count; i++)
        {
            ISFSObject task_re = list.GetSFSObject(i);

            // A new task is deferred instead of shown while a battle UI or a panel still named
            // exactly mission_complate is present.
            if (UISystemManager.uiManager.transform.FindChild("BattlerUI") || UISystemManager.uiManager.transform.FindChild("mission_complate"))
            {
                battle_task_fin.AddSFSObject(task_re);
                continue;
            }

            load_misson_complate(task_re,i);
        }
    }

    /// <summary>
    /// Creates one completion panel under the UI root and fills it from task_re. The panel is
    /// renamed with the index i and pushed back 10·i in z. For example, i = 2 gives the name suffix
    /// 2 and z + 20.
    /// </summary>
    public void load_misson_complate(ISFSObject task_re,int i)
    {
        // If a panel still carries the unsuffixed name, its local z is subtracted from the
        // prefab's z for the new instance.
        Transform temp_f = UISystemManager.uiManager.transform.FindChild("mission_complate");
        float temp_z = 0;
        if (temp_f != null)
        {
            temp_z = temp_f.localPosition.z;
        }
        GameObject missonGo = Resources.Load(UISystemManager.uiManager.mission_complate) as GameObject;
        GameObject missonIns = Instantiate(missonGo) as GameObject;
        missonIns.name = missonGo.name;
        missonIns.transform.parent = UISystemManager.uiManager.transform;
        missonIns.transform.localPosition = new Vector3(missonGo.transform.localPosition.x, missonGo.transform.localPosition.y, missonGo.transform.localPosition.z - temp_z);
        missonIns.transform.localScale = Vector3.one;
        missonIns.name = missonGo.name;
        missonGo = null;
        // The new instance is looked up by name; the suffix rename below stops later calls from
        // matching this panel again.
        Transform misson_complate = UISystemManager.uiManager.transform.FindChild("mission_complate");

        misson_complate.name = misson_complate.name + i.ToString();
        Vector3 temp_vecter3 = misson_complate.localPosition;
        temp_vecter3.z += 10*i;
        misson_complate.localPosition = temp_vecter3; 
        
        mission_complate_manager missonManager = misson_complate.GetComponent<mission_complate_manager>();
        missonManager.set_info(task_re);
    }

    /// <summary>
    /// Writes money to the label with comma groups. For example, 1234 becomes 1,234 and 1234567
    /// becomes 1,234,567. Values above 9,999,999 show whole millions with the 百万 suffix, so
    /// 12345678 becomes 12百万. Values of 999 or less print as they are.
    /// </summary>
    public void SetMoney(UILabel tex, long money)
    {
        if (money > 9999999)
        {
            tex.text = (money / 1000000).ToString() + "百万";
        }
        else if (money > 999999)
        {     
            long a = money % 1000000;
            long temp = a / 1000;
            long temp2 = money % 1000;
            tex.text = (money / 1000000).ToString() + "," + o_change(temp)+","+ o_change(temp2);
        }
        else if (money > 999)
        {
            
            tex.text = (money / 1000).ToString() + "," + o_change(money);
        }
        else
        {
            tex.text = money.ToString();
        }
    }
    /// <summary>
    /// Returns the last three digits padded with zeros; for example, 5 gives 005 and 1000 gives
    /// 000.
    /// </summary>
    string o_change(long money)
    {
        long temp = money % 1000;
        string o = string.Empty;
        if ( temp== 0)
        {
            o = "000";
        }
        else if (temp < 10)
        {
            o = "00" + temp.ToString();
        }
        else if (temp < 100)
        {
            o = "0" + temp.ToString();
        }else{
        o = temp.ToString();
        }
        return o;
    }
    /// <summary>
    /// True only when main data is loaded, userId is not -1, the boss is recorded at this player's
    /// own user and role ids, and worldBossState is not 2.
    /// </summary>
    public bool isShowBoss()
    {
        if (mainData == null || mainData.userId == -1)
        {
            return false;
        }
        if (mainData.userId != mainData.worldBossInUserId
            || mainData.userRoleId != mainData.worldBossInUserRoleId
            || mainData.worldBossState == 2)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Same test as the parameterless overload, but against the given user and role ids.
    /// </summary>
    public bool isShowBoss(int userID, int userRoleID)
    {
        if (mainData == null || mainData.userId == -1)
        {
            return false;
        }
        if (userID != mainData.worldBossInUserId
            || userRoleID != mainData.worldBossInUserRoleId
            || mainData.worldBossState == 2)
        {
            return false;
        }
        return true;
    }
    public bool isBossStart()
    {
        if (mainData.worldBossState == 1)//boss now on
        {
            return true;
        }
        else
        {//boss not beginOrend

            return false;
        }
    }
    /// <summary>
    /// Sends one of three requests: the boss-state query when the state is not 1, a main-data
    /// refresh when the boss is at the player's own role, and otherwise a visit to the role that
    /// holds it.
    /// </summary>
    public void ClickBossBtn_Go()
    {

        if (!isBossStart())
        {//boss not beginOrend
            _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossState", false);
        }
        else if (isShowBoss())
        {//boss here 
            _System.netWorld.SendQuestionScenceInfo("User.mainData", false);
        }
        else
        {//boss not was here ，will go see
            ISFSObject isfsObject = new SFSObject();
            isfsObject.PutInt("friendRoleId", mainData.worldBossInUserRoleId);
            isfsObject.PutInt("friendUserId", mainData.worldBossInUserId);
            _System.netWorld.Sendqestion("Friend.visitFriend", isfsObject, true);
        }
    }
    /// <summary>
    /// Copies the upgrade strings into an array for set_lp; a null or empty array starts nothing.
    /// </summary>
    private void hero_levelup(ISFSArray result) {
        if (result == null)
        {
            return;
        }
        int count = result.Count;
        if (count == 0) {
            return;
        }
        string[] des = new string[count];
        for (int i = 0; i < count; i++) {
            des[i] = result.GetUtfString(i);
        }
        StartCoroutine(set_lp(des));
    }

    /// <summary>
    /// Shows the first string with an NGUI colour tag, waits half a second and restarts on the
    /// rest. Three strings therefore show at 0, 0.5 and 1.0 s.
    /// </summary>
    IEnumerator set_lp(string[] des)
    {
        int count = des.Length;
        if (count == 0)
        {
            yield break;
        }
        Debug.Log(des[0]);
        UISystemManager.uiManager.Load_Tx_Warming("[00aeef]" + des[0] , 1);
        if (count == 1)
        {
            yield break;
        }
        string[] new_des=new string[count-1];
        for(int i=0;i<count-1;i++)
        {
            new_des[i]=des[i+1];
        }
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(set_lp(new_des));
    }

    /// <summary>
    /// Static, so once SetMainDate sets it, the guide cleanup branch is skipped for every GameDate
    /// instance.
    /// </summary>
    private static bool pass_newb=false;
}
