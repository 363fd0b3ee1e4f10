/*
 * Serves as the legion panel's root and the entry point for server results. Each Set method finds
 * its tab child by the prefab name held in a public string field and forwards the data to that
 * tab's script. Tabs are looked up under this object on every call, so most setters log and drop a
 * result for a tab that is not open. SetMemberList quietly updates whichever of the activity and
 * member tabs exist. onself is set in Awake, and Start resets the shared static state in
 * MyArmyGroupClick and ActivitieUIClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyArmyGroup : MonoBehaviour {
    
	private Transform onself;
    /// <summary>
    /// MyArmyGroupClick passes these names to GetLoadUI, and GetChild finds tabs by the same names,
    /// so a loaded tab is found only if its object carries that name.
    /// </summary>
    public string ActivitieUI;
    public string Audit;
    public string Members;
    public string log;
    public string OfferingGod;
    public string waveMoney;
    
    void Start() 
	{       
        // Static fields outlive the panel, so each new panel resets the recorded tab to
        // ActivitieUI and clears the selected member id.
        MyArmyGroupClick.child = "ActivitieUI";
        ActivitieUIClick.legionMemberId = -1;
    }
    public Transform GetChild(string _childName)
    {
        // FindChild looks at direct children only and returns null when the tab is not open.
        return onself.FindChild(_childName);
    }
    ActivitieUI GetActivitieUI()
    {
        Transform trans = this.GetChild(ActivitieUI);
        if (trans == null) { return null; }
        return trans.GetComponent<ActivitieUI>();
    }
    public void SetMyArmyGroupInfo(CgetMyLegionInfo _info)
    {
        ActivitieUI _actUi = GetActivitieUI();
        if (_actUi == null) { Debug.LogError("MyArmyGroup/SetMyArmyGroupInfo()/a is null"); return; }
        _actUi.SetActiviteUIinfo(_info);
    }
    public void SetAnnouncement(string _des)
    {
        ActivitieUI _actUi = this.GetActivitieUI();
        if (_actUi == null) { Debug.LogError("MyArmyGroup/SetMyArmyGroupInfo()/a is null"); return; }
        _actUi.SetAnnouncement(_des);
    }
    public void SetMemberAuthority(int _job)
    {
        ActivitieUI _actUi = GetActivitieUI();
        if (_actUi == null) { Debug.LogError("MyArmyGroup/SetMemberAuthority()/a is null"); return; }
        _actUi.SetMemberAuthority(_job);
    }
    /// <summary>
    /// Member data feeds both the activity tab and the members tab; each one that exists is
    /// updated, and a missing one is not logged.
    /// </summary>
    public void SetMemberList(List<CgetLegionMemberList> _list, int _RoleLegionMemberLevel)
    {
        ActivitieUI _actUi = GetActivitieUI();
        if (_actUi != null)
        { _actUi.SetMemberList(_list); }

        MembersUI _MembersUI = GetMembersUIClass();
        if (_MembersUI != null)
        { _MembersUI.SetMemberList(_list, _RoleLegionMemberLevel); }
    }
    MembersUI GetMembersUIClass()
    {
        Transform trans = GetChild(this.Members);
        if (trans == null) { return null; }
        return trans.GetComponent<MembersUI>();
    }
    /// <summary>
    /// Unlike the other setters, this one has no null check, so it requires the members tab to be
    /// open.
    /// </summary>
    public void SetMemberType(MembersUI.MembersType _type,int _id)
    {
        MembersUI _MembersUI = GetMembersUIClass();
        _MembersUI.SetMemberType(_type,_id);
    }
    LogUI GetLogUIClass()
    {
        Transform trans = GetChild(log);
        if (trans == null) { return null; }
        return trans.GetComponent<LogUI>();
    }
    public void SetLogList(List<CgetLegionLogList> _list)
    {
        LogUI l = GetLogUIClass();
        if (l == null) { Debug.LogError("MyArmyGroup/SetLogList()/l is null"); return; }
        l.InitLogInfo(_list);
    }
    AuditUI GetAuditClas()
    {
        Transform trans = GetChild(Audit);
        if (trans == null) { return null; }
        return trans.GetComponent<AuditUI>();
    }

    public void SetAuditList(List<CgetLegionApplyList> _list, int _curUserRoleLegionMemberLevel, bool autoApproveApplyIsShow, bool autoApproveApplyIsSelected)
    {
        AuditUI _uima = GetAuditClas();
        if (_uima == null) { Debug.LogError("MyArmyGroup/SetAuditList()/a is null"); return; }
        _uima.InitAuditList(_list, _curUserRoleLegionMemberLevel, autoApproveApplyIsShow, autoApproveApplyIsSelected);
    }

    public void SetAuditResult(int _id)
    {
        AuditUI _uima = this.GetAuditClas();
        if (_uima == null) { Debug.LogError("MyArmyGroup/SetAuditList()/a is null"); return; }
        _uima.SetAuditResult(_id);
    }

    /// <summary>
    /// 祭神
    /// </summary>
    OfferingGod GetOfferingGodClass()
    {
        Transform trans = GetChild(this.OfferingGod);
        if (trans == null) { return null; }
        return trans.GetComponent<OfferingGod>();
    }
    public void SetOfferingGodInfo(COfferingGod _god)
    {
        OfferingGod g = GetOfferingGodClass();
        if (g == null) { Debug.LogError("MyArmyGroup/SetOfferingGodInfo/g is null"); return; }
        g.SetOfferingGodInfo(_god);
    }

    public void SetofferingGod(int offeringGodUsedCount, int offeringGodCooldownLeaveTime, int offeringGodLastUsedType)
    {
        OfferingGod g = GetOfferingGodClass();
        if (g == null) { Debug.LogError("MyArmyGroup/SetOfferingGodInfo/g is null"); return; }
        g.SetofferingGod(offeringGodUsedCount, offeringGodCooldownLeaveTime, offeringGodLastUsedType);
    }
    public void SetcallWarlord(int callWarlordUsedCount, int callWarlordEffectLeaveTime, string callWarlordTipsTitle, string callWarlordTipsContent)
    {
        OfferingGod g = GetOfferingGodClass();
        if (g == null) { Debug.LogError("MyArmyGroup/SetOfferingGodInfo/g is null"); return; }
        // Used for a fresh summon, so the warlord effect is always shown as active here.
        g.SetWuEffect(true, callWarlordUsedCount, callWarlordEffectLeaveTime, callWarlordTipsTitle, callWarlordTipsContent);
    }

    WaveMoney GetWaveMoneyClass()
    {
        Transform trans = GetChild(this.waveMoney);
        if (trans == null) { return null; }
        return trans.GetComponent<WaveMoney>();
    }
    public void SetWaveMoney(CWaveMoney wave,bool _iseffect)
    {
        WaveMoney g = GetWaveMoneyClass();
        if (g == null) { Debug.LogError("MyArmyGroup/SetWaveMoney/g is null"); return; }
        g.SetWaveMoney(wave, _iseffect);
    }

    public void SetTime()
    {
        WaveMoney g = GetWaveMoneyClass();
        if (g == null) { Debug.LogError("MyArmyGroup/SetWaveMoney/g is null"); return; }
        g.SetTime();
    }
	/// <summary>
	/// Awake runs when the object is instantiated, before Start, so onself is set before GetChild
	/// is first used.
	/// </summary>
	void Awake() 
	{
		onself = transform;
	}
    public void DestroyChild(string _ChildName)
    {
        // A missing child is ignored, so destroying a tab that was never loaded does nothing; an
        // existing one is removed through UISystemManager.DestroyResources.
        Transform trans = GetChild(_ChildName);
        if (trans != null)
        { 
            UISystemManager.uiManager.DestroyResources(trans.gameObject); 
        }
    }
}
