/*
 * Turns server replies for the legion (army group) screen into data objects and hands them to
 * whichever of two child panels is showing: the no-legion panel (browse, apply, cancel) or the
 * my-legion panel (info, members, logs, audits, altar, money tree). Each public Set* handler reads
 * fields from an ISFSObject and usually returns early when "isSuccess" is false. It then builds
 * lists or records and passes them to a private helper that finds the panel and calls it.
 * SetArmyGroup(bool) chooses which panel to load and sends the first request for that panel's
 * data. The child lookup uses the transform cached in Start, so handlers need Start to have run
 * first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class ArmyGroup : MonoBehaviour
{

    /// <summary>
    /// Popup texts set in the inspector. The handlers use indexes 0 to 3, so the array needs at
    /// least four entries.
    /// </summary>
    [SerializeField]
    private string[] FloatingWord;//飘字

    /// <summary>
    /// Legions from the last list reply whose country matches the player's country, as checked by
    /// can_in_army; this filtered list is what the join list shows.
    /// </summary>
    public List<CgetLegionInfoList> cg = new List<CgetLegionInfoList>();

    /// <summary>
    /// Every legion from the last list reply, unfiltered; it is rebuilt along with cg on each call.
    /// </summary>
    public List<CgetLegionInfoList> all_cg = new List<CgetLegionInfoList>();

    /// <summary>
    /// Ids of legions the player has applied to. The list reply replaces it, and each successful
    /// apply adds to it.
    /// </summary>
    public List<int> ApplyLegionId;

    /// <summary>
    /// The player's pending applications from the last reply, cleared at the start of each refresh.
    /// </summary>
    public List<CgetMyLegionApplyList> list = new List<CgetMyLegionApplyList>();

    /// <summary>
    /// 退出军团CD注意单位为小时
    /// </summary>
    public int cooldown_time;

    /// <summary>
    /// 记录当前所需创建的资产
    /// </summary>
    public long out_assets;

    /// <summary>
    /// 记录退出军团的CD时间
    /// </summary>
    public int my_cooldown_time;

    /// <summary>
    /// Unmet upgrade conditions from the my-legion info reply, replaced with a new list on each
    /// reply.
    /// </summary>
    public List<string> Tips;//记录条件不足消息
    /// <summary>
    /// Cached in Start and used by GetChild and SetArmyGroup as the parent for child lookups and
    /// loaded panels.
    /// </summary>
    private Transform onself;

    /// <summary>
    /// Child name of the no-legion panel. It is used both when loading that panel and when looking
    /// it up.
    /// </summary>
    public string noArmyGroup;
    /// <summary>
    /// Child name of the my-legion panel, used the same way as noArmyGroup.
    /// </summary>
    public string myArmyGroup;

    public void SetArmyGroup(ISFSObject _result)//初始化军团
    {
        // Uses the server's "isInLegion" flag to choose which panel to load.
        this.SetArmyGroup(_result.GetBool("isInLegion"));
    }

    public void SetgetLegionInfoList(ISFSObject _result)//获取所有军团信息列表
    {
        // Both lists are cleared before the loop, so a reply replaces earlier results instead of
        // adding to them.
        cg.Clear();
        all_cg.Clear();

        // A new list, so ids from an earlier reply do not carry over.
        ApplyLegionId = new List<int>();

        out_assets = _result.GetLong("createRequireAssets");
        my_cooldown_time = _result.GetInt("legionExitCooldownLeaveTime");

        ISFSArray need_name = _result.GetSFSArray("userApplyLegionId");
        // When "userApplyLegionId" is missing, ApplyLegionId stays empty.
        if (need_name != null)
        for (int i = 0; i < need_name.Count; i++)
        {
            ApplyLegionId.Add(need_name.GetInt(i));
        }




        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        // Each entry is added to all_cg. It is added to cg only when its country passes
        // can_in_army.
        foreach (SFSObject leaderData in m_ISFSArray)
        {
            #region 军团列表数据
            CgetLegionInfoList legionInfoList = new CgetLegionInfoList();
            legionInfoList.rankId = leaderData.GetInt("rankId");
            legionInfoList.legionId = leaderData.GetInt("legionId");
            legionInfoList.legionName = leaderData.GetUtfString("legionName");
            legionInfoList.legionLevel = leaderData.GetInt("legionLevel");
            legionInfoList.ownMemberCount = leaderData.GetInt("ownMemberCount");
            legionInfoList.maxMemberCount = leaderData.GetInt("maxMemberCount");
            legionInfoList.contryName = leaderData.GetUtfString("contryName");
            legionInfoList.leaderUserRoleName = leaderData.GetUtfString("leaderUserRoleName");
            
            all_cg.Add(legionInfoList);

            // Example: if the player's contryId is 2 and this legion's country is the string in
            // the second case of can_in_army, the legion appears in both lists. A legion from any
            // other country appears only in all_cg.
            if (can_in_army(legionInfoList.contryName))    
            {
                cg.Add(legionInfoList);
            }
           
            #endregion
        }
        // The join list receives only the filtered cg.
        this.SetArmyGroupList(cg);
    }
    public void SetsendLegionApply(ISFSObject _result)//报名军团  获取申请军团ID
    {
        if (_result.GetBool("isSuccess"))
        {
            // Records the id locally, then marks that legion as applied in the panel.
            ApplyLegionId.Add( _result.GetInt("paramLegionId"));
            SetApplyJoinType(_result.GetInt("paramLegionId"));
            UISystemManager.uiManager.Load_Tx_Warming("申请加入成功", 1);
        }
    }
    
    public void SetMyLegionApplyList(ISFSObject _result)//获取未加入的军团申请列表
    {
        // The list is cleared before the null check. A reply with no "list" leaves it empty but
        // does not refresh the panel.
        list.Clear();
        
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        if (m_ISFSArray == null) 
            return;
        foreach (ISFSObject leaderData in m_ISFSArray)
        {
            #region 我的军团列表数据
            CgetMyLegionApplyList legionInfoList = new CgetMyLegionApplyList();
            legionInfoList.numId = leaderData.GetInt("numId");
            legionInfoList.legionApplyId = leaderData.GetInt("legionApplyId");
            legionInfoList.legionLevel = leaderData.GetInt("legionLevel");
            legionInfoList.leaveTime = leaderData.GetInt("leaveTime");
            legionInfoList.legionName = leaderData.GetUtfString("legionName");
            legionInfoList.leaderUserRoleName = leaderData.GetUtfString("leaderUserRoleName");


            list.Add(legionInfoList);
            #endregion
        }
        // Calls the overload of SetArmyGroupList that takes application entries.
        this.SetArmyGroupList(list);
    }
    public void SetcancelLegionApply(ISFSObject _result)//取消军团申请
    {
        if (_result.GetBool("isSuccess")) 
        {
            
            // Removes the cancelled application from the no-legion panel using the application id
            // the server echoes back.
            this.DeleteArmy( _result.GetInt("paramLegionApplyId"));
        }
    }
    public void SetMyArmyGroupInfo(ISFSObject _result)//获取我的军团信息
    {
        #region 军团信息
        CgetMyLegionInfo legionInfo = new CgetMyLegionInfo();
        legionInfo.legionId = _result.GetInt("legionId");
        legionInfo.legionName = _result.GetUtfString("legionName");
        legionInfo.legionLevel = _result.GetInt("legionLevel");
        legionInfo.rankId = _result.GetInt("rankId");
        legionInfo.legionNotice = _result.GetUtfString("legionNotice");
        legionInfo.ownMemberCount = _result.GetInt("ownMemberCount");
        legionInfo.maxMemberCount = _result.GetInt("maxMemberCount");
        legionInfo.experience = _result.GetInt("experience");
        legionInfo.maxExperience = _result.GetInt("maxExperience");
        legionInfo.memberLevel = _result.GetInt("memberLevel");
        // The exit cooldown is stored on the component, not on the info object, and it is in
        // hours.
        int cd = _result.GetInt("legionExitCooldownHour");
        legionInfo.canOffer = _result.GetBool("canOffer");
        legionInfo.canJoinMoney = _result.GetBool("canJoinMoney");
        legionInfo.canSignWar = _result.GetBool("canSignWar");
        legionInfo.hadApply=_result.GetBool("hadApply");
        cooldown_time = cd;

        ISFSArray m_ISFSArray = _result.GetSFSArray("upgradeTips");
        Tips = new List<string>();
        // Each array element is cast to string as it is read.
        foreach (string leaderData in m_ISFSArray) 
        {
            Tips.Add(leaderData);
        }
        #endregion
        // The info is pushed first, then the member's authority level. Both go to the my-legion
        // panel.
        this.SetMyArmyGroupInfo(legionInfo);
        this.SetMemberAuthority(legionInfo.memberLevel);
    }
    public void SetLegionMemberList(ISFSObject _result)//获取成员列表
    {
        // This local list hides the field of the same name, so the member list is not kept on the
        // component.
        List<CgetLegionMemberList> list = new List<CgetLegionMemberList>();
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        foreach (ISFSObject leaderData in m_ISFSArray)
        {
            #region 成员数据
            CgetLegionMemberList memberInfo = new CgetLegionMemberList();
            memberInfo.legionMemberId = leaderData.GetInt("legionMemberId");
            memberInfo.legionId = leaderData.GetInt("legionId");
            memberInfo.userRoleLevel = leaderData.GetInt("userRoleLevel");
            memberInfo.rankId = leaderData.GetInt("rankId");
            memberInfo.contribution = leaderData.GetInt("contribution");
            memberInfo.legionMemberLevel = leaderData.GetInt("legionMemberLevel");
            memberInfo.userRoleName = leaderData.GetUtfString("userRoleName");
            memberInfo.jobName = leaderData.GetUtfString("jobName");
            memberInfo.lastLoginTime = leaderData.GetUtfString("lastLoginTime");
            memberInfo.isOnline = leaderData.GetBool("isOnline");

            list.Add(memberInfo);
            #endregion
        }

        // The caller's own member level goes with the list, so the panel can decide what actions
        // to offer.
        this.SetMemberList(list, _result.GetInt("curUserRoleLegionMemberLevel"));
    }
    public void SetLegionLogList(ISFSObject _result)//获取军团日志
    {
        List<CgetLegionLogList> list = new List<CgetLegionLogList>();
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        foreach (ISFSObject leaderData in m_ISFSArray)
        {
            #region 日志列表数据
            CgetLegionLogList logInfo;
            logInfo = new CgetLegionLogList();
            logInfo.content = leaderData.GetUtfString("content");
            logInfo.showTime = leaderData.GetUtfString("showTime");


            // Inserting at the front reverses the server's order. Entries A, B, C arrive and show
            // as C, B, A.
            list.Insert(0, logInfo);
            #endregion
        }

        this.SetLogList(list);
    }
    public void SetgetLegionApplyList(ISFSObject _result)//获取军团申请列表
    {
        List<CgetLegionApplyList> list = new List<CgetLegionApplyList>();
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        // The caller's member level, passed with the applicant list for the panel.
        int job=_result.GetInt("curUserRoleLegionMemberLevel");
        foreach (ISFSObject leaderData in m_ISFSArray)
        {
            #region 列表数据
            CgetLegionApplyList logInfo;
            logInfo = new CgetLegionApplyList();
            logInfo.leaveTime = leaderData.GetInt("leaveTime");
            logInfo.legionApplyId = leaderData.GetInt("legionApplyId");
            logInfo.rankId = leaderData.GetInt("rankId");
            logInfo.userRoleLevel = leaderData.GetInt("userRoleLevel");
            logInfo.userRoleName = leaderData.GetUtfString("userRoleName");
            list.Add(logInfo);
            #endregion
        }
        bool autoApproveApplyIsShow = _result.GetBool("autoApproveApplyIsShow");
        bool autoApproveApplyIsSelected = _result.GetBool("autoApproveApplyIsSelected");
        // SetAuditList does nothing when the list is empty.
        this.SetAuditList(list, job, autoApproveApplyIsShow, autoApproveApplyIsSelected);
        // The auto-approve toggle is set here directly on the AuditUI, so it still updates when
        // there are no applicants. The path uses a literal child name, not the myArmyGroup field.
        Transform temp_c = base.transform.FindChild("MyArmyGroup").FindChild("AuditUI");
        if (temp_c != null) 
        {
            AuditUI temp_auto=temp_c.GetComponent<AuditUI>();
            temp_auto.Set_auto(autoApproveApplyIsShow,autoApproveApplyIsSelected);
        }
    }
    public void SetDismissLegion(ISFSObject _result)//解散军团
    {
        if (!_result.GetBool("isSuccess"))
        {
            Debug.Log("isSuccess=false");
            return;
        }

        Transform btn_close = base.transform.FindChild("Panel").FindChild("Close");
        // Runs the Close button's click handler, which closes the screen the same way a player tap
        // would.
        btn_close.GetComponent<UIClick>().OnClick();
    }
    public void SetModifyLegionNotice(ISFSObject _result)//更改军团宣言
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // Index 2 is the popup for a notice change.
        SetFloatingWord(FloatingWord[2]);
        // Shows the notice text the server echoes back, not any locally typed copy.
        this.SetAnnouncement(_result.GetUtfString("paramNotice"));
    }
    public void SetCreateLegion(ISFSObject _result)//创建军团
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // The swap to the my-legion panel only happens when the no-legion panel is found.
        Transform temp_no = this.GetChild(noArmyGroup);

        if (temp_no != null)
        {
            UISystemManager.uiManager.DestroyResources(temp_no.gameObject);
            // Loads the my-legion panel and requests its data.
            this.SetArmyGroup(true);
        }
    }
    public void SetApproveLegionMemberApply(ISFSObject _result)//通过审核
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // Approve and refuse both remove the applicant by the echoed application id.
        this.SetAuditResult(_result.GetInt("paramLegionApplyId"));
    }
    public void SetRefuseLegionMemberApply(ISFSObject _result)//拒绝审核
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        this.SetAuditResult(_result.GetInt("paramLegionApplyId"));
    }
    public void SetRiseMemberToDeputy(ISFSObject _result)//提升副团长
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // The three member actions share SetMemberType. They differ only in the MembersType value
        // and use the echoed member id.
        SetMemberType(MembersUI.MembersType.Ascension, _result.GetInt("paramLegionMemberId"));

       
    }
    public void SetKickoutLegionMember(ISFSObject _result)//踢出军团
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        SetMemberType(MembersUI.MembersType.delete, _result.GetInt("paramLegionMemberId"));
    }
    public void SetDemotionDeputyToMember(ISFSObject _result)//降为成员
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }

        SetMemberType(MembersUI.MembersType.down, _result.GetInt("paramLegionMemberId"));
    }
    public void SetTransferLegionLeader(ISFSObject _result)//移交军团长
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }

        // Only shows a popup; the panel is not changed here.
        SetFloatingWord(FloatingWord[3]);
    }
    public void SetExitLegion(ISFSObject _result)//退出军团
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }

        // Destroys the my-legion panel, then loads the no-legion panel and requests the legion
        // list.
        UISystemManager.uiManager.DestroyResources(GetChild(myArmyGroup).gameObject);
        SetArmyGroup(false);
    }
    public void SetOfferingGodInfo(ISFSObject _result)//获取祭坛信息
    {
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");
        COfferingGod god = new COfferingGod();
        god.god = new List<SGodInfo>();
        // One SGodInfo is built per altar option; the counters and tips below are read from the
        // top level of the reply.
        foreach (ISFSObject leaderData in m_ISFSArray) 
        {
            #region 诸侯数据
            SGodInfo temp_god;
            temp_god = new SGodInfo();
            temp_god.money = leaderData.GetInt("money");
            temp_god.type = leaderData.GetInt("type");
            temp_god.name = leaderData.GetUtfString("name");
            temp_god.moneyType = leaderData.GetInt("moneyType");
            temp_god.reputation = leaderData.GetInt("reputation");
            temp_god.tipsMoney = leaderData.GetUtfString("tipsMoney");
            temp_god.tipsReputation = leaderData.GetUtfString("tipsReputation");

            god.god.Add(temp_god);
            #endregion
        }
        god.offeringGodUsedCount = _result.GetInt("offeringGodUsedCount");
        god.offeringGodUseMaxCount = _result.GetInt("offeringGodUseMaxCount");
        god.offeringGodCooldownLeaveTime = _result.GetInt("offeringGodCooldownLeaveTime");
        god.offeringGodLastUsedType = _result.GetInt("offeringGodLastUsedType");
        god.callWarlordUsedCount = _result.GetInt("callWarlordUsedCount");
        god.callWarlordUseMaxCount = _result.GetInt("callWarlordUseMaxCount");
        god.callWarlordIsEffect = _result.GetBool("callWarlordIsEffect");
        god.callWarlordEffectLeaveTime = _result.GetInt("callWarlordEffectLeaveTime");
        god.callWarlordTipsTitle = _result.GetUtfString("callWarlordTipsTitle");
        god.callWarlordTipsContent = _result.GetUtfString("callWarlordTipsContent");
        god.callWarlordRewardAssets = _result.GetInt("callWarlordRewardAssets");
        god.callWarlordRewardReputation = _result.GetInt("callWarlordRewardReputation");
        this.SetOfferingGodInfo(god);
    }
    public void SetofferingGod(ISFSObject _result)//供奉诸侯
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // Index 0 is the popup for an offering.
        SetFloatingWord(FloatingWord[0]);
        int offeringGodUsedCount = _result.GetInt("offeringGodUsedCount");
        int offeringGodCooldownLeaveTime = _result.GetInt("offeringGodCooldownLeaveTime");
        int offeringGodLastUsedType = _result.GetInt("offeringGodLastUsedType");

        // Only the three changed counters are sent to the panel, not the full altar record.
        this.SetofferingGod(offeringGodUsedCount, offeringGodCooldownLeaveTime, offeringGodLastUsedType);
    }
    public void SetcallWarlord(ISFSObject _result)//召唤诸侯
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // Index 1 is the popup for calling the warlord.
        SetFloatingWord(FloatingWord[1]);

        int callWarlordUsedCount = _result.GetInt("callWarlordUsedCount");
        int callWarlordEffectLeaveTime = _result.GetInt("callWarlordEffectLeaveTime");
        string callWarlordTipsTitle = _result.GetUtfString("callWarlordTipsTitle");
        string callWarlordTipsContent = _result.GetUtfString("callWarlordTipsContent");

        // The private SetcallWarlord sends a new altar info request, so the panel is refreshed by
        // the altar info handler.
        this.SetcallWarlord(callWarlordUsedCount, callWarlordEffectLeaveTime,callWarlordTipsTitle,callWarlordTipsContent);
       
    }
    
    /// <summary>
    /// Shared by the money tree info reply and the join reply. _iseffect is passed to the panel
    /// unchanged.
    /// </summary>
    public void SetWaveMoney(ISFSObject _result,bool _iseffect)//得到摇钱树数值
    {
        ISFSArray m_ISFSArray = _result.GetSFSArray("list");

        CWaveMoney wave = new CWaveMoney();
        wave.info = new List<WaveMoneyHeroInfo>();
        foreach (ISFSObject leaderData in m_ISFSArray) 
        {
            #region 成员信息
            WaveMoneyHeroInfo temp_info;
            temp_info = new WaveMoneyHeroInfo();
            // The key "userId" is stored into the field named userid.
            temp_info.userid = leaderData.GetInt("userId");
            temp_info.userRoleId = leaderData.GetInt("userRoleId");
            temp_info.avataId = leaderData.GetUtfString("avataId");
            temp_info.userRoleName = leaderData.GetUtfString("userRoleName");

            wave.info.Add(temp_info);
             
            #endregion
        }

        wave.joinMoneyTreeCount = _result.GetInt("joinMoneyTreeCount");
        wave.joinMoneyTreeMaxCount = _result.GetInt("joinMoneyTreeMaxCount");
        wave.cooldownLeaveTime = _result.GetInt("cooldownLeaveTime");
        SetWaveMoney(wave, _iseffect);
    }
    public void SetjoinMoneyTree(ISFSObject _result)//获取摇钱树
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // The refreshed tree data sits in a nested object, and the flag passed along is true.
        this.SetWaveMoney(_result.GetSFSObject("legionMoneyTreeDataList"), true);
    }
    public void SetCooldownTime(ISFSObject _result)//删减CD时间
    {
        if (!_result.GetBool("isSuccess"))
        {
            return;
        }
        // The reply has no data besides isSuccess; the panel updates its own timer.
        this.SetTime();
    }

    private void SetFloatingWord(string _word)//飘字
    {
        // The second argument is the same 1 used for the apply popup.
        UISystemManager.uiManager.Load_Tx_Warming(_word, 1);
    }

    // Use this for initialization
    void Start()
    {
        // Must run before any handler that looks up a child, because GetChild and SetArmyGroup use
        // this field.
        onself = base.transform;
    }

    /// <summary>
    /// 得到子控件
    /// </summary>
    public Transform GetChild(string _childName)//得到子控件
    {

        // Looks only at direct children of the cached transform, by the name given.
        return onself.FindChild(_childName);
    }


    /// <summary>
    /// Returns null with an error log when the no-legion panel is absent, for example after it was
    /// destroyed on create.
    /// </summary>
    private NoArmyGroup GetNoArmyGroup()//得到无军团的控件
    {
        Transform noA = this.GetChild(noArmyGroup);
        if (noA == null)
        {
            Debug.LogError("ArmyGroup/SetArmyGroup()/noA is null");
            return null;
        }
        return noA.GetComponent<NoArmyGroup>();
    }
    /// <summary>
    /// Overload used for the legion browse list, which is already filtered by country.
    /// </summary>
    private void SetArmyGroupList(List<CgetLegionInfoList> _list)//刷新列表
    {
        NoArmyGroup noA = this.GetNoArmyGroup();
        if (noA == null)
        {
            Debug.LogError("ArmyGroup/SetArmyGroup()/noA is null");
            return;
        }
        noA.SetJoinList(_list);
    }
    /// <summary>
    /// Overload used for the player's own pending applications; it uses the same panel method name.
    /// </summary>
    private void SetArmyGroupList(List<CgetMyLegionApplyList> _list)//刷新列表
    {
        

        NoArmyGroup noA = this.GetNoArmyGroup();
        if (noA == null)
        {
            Debug.LogError("ArmyGroup/SetArmyGroup()/noA is null");
            return;
        }
        noA.SetJoinList(_list);
    }
    private void DeleteArmy(int _id)//删除军团申请
    {
        NoArmyGroup noA = this.GetNoArmyGroup();
        if (noA == null)
        {
            Debug.LogError("ArmyGroup/DeleteArmy()/noA is null");
            return;
        }
        noA.DeleteArmy(_id);
    }

    private void SetApplyJoinType(int _id)//设置申请加入标志
    {
        NoArmyGroup noA = this.GetNoArmyGroup();
        if (noA == null)
        {
            Debug.LogError("ArmyGroup/SetApplyJoinType()/noA is null");
            return;
        }
        noA.SetApplyJoinType(_id);
    }


    /// <summary>
    /// Public, and returns null when the my-legion panel is not loaded. Callers must check the
    /// result.
    /// </summary>
    public MyArmyGroup GetMyArmyGroup()//得到有军团的控件
    {
        Transform myA = this.GetChild(myArmyGroup);
        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMemberAuthority()/myA is null");
            return null;
        }
        return myA.GetComponent<MyArmyGroup>();
    }
    private void SetMyArmyGroupInfo(CgetMyLegionInfo _info)
    {
        MyArmyGroup myA = this.GetMyArmyGroup();
        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMyArmyGroupInfo()/myA is null");
            return;
        }
        myA.SetMyArmyGroupInfo(_info);
    }
    private void SetAnnouncement(string _des)
    {
        MyArmyGroup myA = this.GetMyArmyGroup();
        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMyArmyGroupInfo()/myA is null");
            return;
        }
        myA.SetAnnouncement(_des);
    }
    private void SetMemberAuthority( int _job)
    {
        MyArmyGroup myA = this.GetMyArmyGroup();
        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMemberAuthority()/myA is null");
            return;
        }
        myA.SetMemberAuthority(_job);
    }
    private void SetMemberList(List<CgetLegionMemberList> _list, int _RoleLegionMemberLevel)
    {
        // An empty member list does not refresh the panel, so rows from the previous list stay on
        // screen.
        if (_list.Count <= 0)
        {
            return;
        }
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMemberList()/m is null");
            return;
        }
        myA.SetMemberList(_list, _RoleLegionMemberLevel);
    }

    private void SetMemberType(MembersUI.MembersType _type, int _id)//更新成员状态
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetMemberList()/m is null");
            return;
        }
        myA.SetMemberType(_type,_id);
    }

    private void SetLogList(List<CgetLegionLogList> _list)//刷新日志
    {
        // As with members, an empty log reply leaves the old log rows in place.
        if (_list.Count <= 0) 
        {
            return;
        }
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetLogList()/m is null");
            return;
        }
        myA.SetLogList(_list);
    }

   
    private   void SetAuditList(List<CgetLegionApplyList> _list,int _curUserRoleLegionMemberLevel,  bool autoApproveApplyIsShow,bool autoApproveApplyIsSelected)
    {
        // An empty applicant list leaves the panel unchanged; the toggle is handled by the caller.
        if (_list.Count <= 0)
        {
            return;
        }
       
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetAuditList()/ m is null");
            return;
        }
        
        myA.SetAuditList(_list, _curUserRoleLegionMemberLevel, autoApproveApplyIsShow, autoApproveApplyIsSelected);
    }
    private void SetAuditResult(int _id)//刷新申请人
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetAuditResult()/ m is null");
            return;
        }
        myA.SetAuditResult(_id);
    }

    /// <summary>
    /// Loads the chosen panel under onself, named by the matching field, then asks the server for
    /// that panel's first data.
    /// </summary>
    private void SetArmyGroup(bool isHaveArmy)
    {
        
        if (isHaveArmy)//我的军团
        {
            UISystemManager.uiManager.GetLoadUI(
               "ArmyGroup",
                   onself,
                   myArmyGroup,
                   false);
            // The request name is sent as a string with false as the second argument, the same as
            // the other requests here.
            _System.netWorld.SendQuestionScenceInfo("Legion.getMyLegionInfo", false);//发送我的军团信息

        }
        else//没有军团
        {
            UISystemManager.uiManager.GetLoadUI(
                "ArmyGroup",
                  onself,
                  noArmyGroup,
                  false);
            _System.netWorld.SendQuestionScenceInfo("Legion.getLegionInfoList", false);//发送军团列表
        }
    }

    /// <summary>
    /// Passes the full altar record to the my-legion panel.
    /// </summary>
    private void SetOfferingGodInfo(COfferingGod _god)//获取祭坛信息
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetOfferingGodInfo()/ m is null");
            return;
        }
        myA.SetOfferingGodInfo(_god);
    }

    /// <summary>
    /// Passes only the counters changed by an offering.
    /// </summary>
    private void SetofferingGod(int offeringGodUsedCount, 
       int offeringGodCooldownLeaveTime,
       int offeringGodLastUsedType)//供奉诸侯
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetofferingGod()/ m is null");
            return;
        }
        myA.SetofferingGod(offeringGodUsedCount,offeringGodCooldownLeaveTime,offeringGodLastUsedType);
    }
    private void SetcallWarlord(int callWarlordUsedCount,
     
     int callWarlordEffectLeaveTime,
     
     string callWarlordTipsTitle,
    
     string callWarlordTipsContent)//召唤诸侯
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetofferingGod()/ m is null");
            return;
        }
        // The four parameters are not forwarded; the method sends an altar info request instead.
        _System.netWorld.SendQuestionScenceInfo("Legion.getLegionOfferingGodInfo", false);
    }

    private void SetWaveMoney(CWaveMoney wave,bool _iseffect)//获取摇钱树
    {
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetWaveMoney()/ m is null");
            return;
        }
        myA.SetWaveMoney(wave, _iseffect);
    }


    /// <summary>
    /// Tells the my-legion panel to update its cooldown display after the server confirms a
    /// cooldown cut.
    /// </summary>
    private void SetTime() { 
        MyArmyGroup myA = this.GetMyArmyGroup();

        if (myA == null)
        {
            Debug.LogError("ArmyGroup/SetWaveMoney()/ m is null");
            return;
        }
        myA.SetTime();
    }


    /// <summary>
    /// Returns true only when the legion's country string matches one of three cases and the
    /// player's contryId equals that case's number. Any other name, or a mismatch, returns false.
    /// </summary>
    private bool can_in_army(string _country) { 
        // Reads the player's country id from the main game data each time it is called.
        int jobId = _System.gamedate.GetMainDate().contryId;

        bool can_in=false;
        switch (_country)
        {
            case "蜀国":
                if (jobId == 1)
                {
                  
                    can_in = true;
                }
                break;
            case "魏国":
                if (jobId == 2)
                {
                    can_in = true;
                }
                break;

                // This case follows the same pattern with contryId 3.
                case "吴国":
                if (jobId == 3)
                {
                    can_in = true;
                }
                break;
            
          
            // Country names not listed here always return false, so those legions only appear in
            // all_cg.
            default:
                break;
        }
        return can_in;
    }
}
