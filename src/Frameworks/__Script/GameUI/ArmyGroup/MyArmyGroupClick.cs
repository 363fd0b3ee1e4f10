/*
 * Switches the legion panel between its tabs when a tab button is clicked, choosing the tab by the
 * clicked object's own name. Each handler asks the parent's MyArmyGroup for that tab's prefab name
 * and stops if the tab is already a child. Otherwise it destroys the tab named in the static child
 * field, loads the new tab under the parent through UISystemManager, and sends the matching Legion
 * request for the server's data. Because child is static, every tab button shares it, and
 * MyArmyGroup.Start resets it.
 */
using UnityEngine;

public class MyArmyGroupClick : MonoBehaviour
{

    void OnClick()
    {
       
        // The clicked button's GameObject name selects the tab; any name not listed here does
        // nothing.
        switch (transform.name)
        {
            case "Activities":
                SetActivities();
                break;
            case "Audit":
                SetAudit();
                break;
            case "log":
                SetLog();
                break;
            case "Members":
                SetMembers();
                break;
            default: break;

        }
    }

    /// <summary>
    /// Name of the tab currently shown, shared by all tab buttons. Each Set method destroys the tab
    /// with this name before loading its own, then stores its own name here.
    /// </summary>
    public static string child = "ActivitieUI";
    void SetActivities()
    {
        MyArmyGroup _myarmy = GetParentClass();
        if(_myarmy == null){ return ;}
        string _name = _myarmy.ActivitieUI;
        Transform _child = _myarmy.GetChild(_name);
        // Clicking the tab that is already open returns before anything is destroyed, loaded or
        // requested.
        if(_child != null){ return ;}
        _myarmy.DestroyChild(child);
        UISystemManager.uiManager.GetLoadUI("ArmyGroup", GetParent(), _name, false);
        _System.netWorld.SendQuestionScenceInfo("Legion.getMyLegionInfo", false);
        child = _name;
    }
    void SetAudit()
    {
        MyArmyGroup _myarmy = GetParentClass();
        if(_myarmy == null){ return ;}
        string _name = _myarmy.Audit;
        Transform _child = _myarmy.GetChild(_name);
        if (_child != null) { return; }
        _myarmy.DestroyChild(child);
        UISystemManager.uiManager.GetLoadUI("ArmyGroup", GetParent(), _name, false);
        _System.netWorld.SendQuestionScenceInfo("Legion.getLegionApplyList", false);
        // Opening the apply list also hides the Audit button's own Texture child.
        Transform _trans = transform.FindChild("Texture");
        _trans.GetComponent<UITexture>().enabled = false;
        child = _name;
    }
    void SetLog()
    {
        MyArmyGroup _myarmy = GetParentClass();
        if(_myarmy == null){ return ;}
        string _name = _myarmy.log;
        Transform _child =  _myarmy.GetChild(_name);
        if (_child != null) { return; }
        _myarmy.DestroyChild(child);
        UISystemManager.uiManager.GetLoadUI("ArmyGroup", GetParent(), _name, false);
        _System.netWorld.SendQuestionScenceInfo("Legion.getLegionLogList", false);
        child = _name;
    }
    void SetMembers()
    {
        MyArmyGroup _myarmy = GetParentClass();
        if(_myarmy == null){ return ;}
        string _name = _myarmy.Members;
        Transform _child = _myarmy.GetChild(_name);
        if (_child != null) { return; }
        _myarmy.DestroyChild(child);
        UISystemManager.uiManager.GetLoadUI("ArmyGroup", GetParent(), _name, false);
        _System.netWorld.SendQuestionScenceInfo("Legion.getLegionMemberList", false);
        child = _name;
    }
    Transform GetParent()
    {
        return transform.parent;
    }
    MyArmyGroup GetParentClass()
    {
        // The button must be a direct child of the object holding MyArmyGroup; otherwise
        // GetComponent yields null, which every Set method checks for before doing anything.
        return transform.parent.GetComponent<MyArmyGroup>();
    }
}
