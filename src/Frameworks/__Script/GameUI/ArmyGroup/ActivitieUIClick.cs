/*
 * One click script serves every button on the hall page and each member row in the transfer list.
 * The object's name picks the action, and any unmatched name is treated as a member row. Static
 * fields carry the chosen member and its highlight across the separate row instances. Dismiss,
 * exit and transfer go through a two-button confirm tip that holds the request in ClickTip.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// 军团大厅页的按钮：祭坛、摇钱树、升级说明、修改公告、移交/解散/退出军团
/// </summary>
public class ActivitieUIClick : MonoBehaviour {

    /// <summary>
    /// Static, so the TransferOK button can read the choice made on a row. -1 means no choice, and
    /// SetTransfer resets it each time the list opens.
    /// </summary>
    public static int legionMemberId = -1;//移交军团长时选中的成员
    static string memberName = string.Empty;
    /// <summary>
    /// Frame of the currently chosen row, set back to the unselected sprite when another row is
    /// picked.
    /// </summary>
    static UISlicedSprite kuang;

    void OnClick()
    {
        switch (transform.name)
        {
            case "OfferingGod":
                SetOpen(GetMyArmyGroup().OfferingGod, "Legion.getLegionOfferingGodInfo");
                break;
            case "WaveMoney":
                SetOpen(GetMyArmyGroup().waveMoney, "Legion.getLegionMoneyTreeInfo");
                break;
            case "Help":
                SetHelp();
                break;
            case "Notice":
                SetNotice();
                break;
            case "Transfer":
                SetTransfer();
                break;
            case "TransferOK":
                SetTransferOK();
                break;
            case "Dismiss":
                ShowTip("你确定要解散军团吗?", "Legion.dismissLegion", null);
                break;
            case "Exit":
                // The exit warning includes the rejoin cooldown hours from the army UI.
                ShowTip("你确定要退出军团吗?\n退出后" + UISystemManager.uiManager.army.cooldown_time + "小时内不能加入军团", "Legion.exitLegion", null);
                break;
            case "Close":
                // Close destroys the button's parent panel.
                Destroy(transform.parent.gameObject);
                break;
            default:
                SetChoose();
                break;
        }
    }

    MyArmyGroup GetMyArmyGroup()
    {
        return UISystemManager.uiManager.army.GetMyArmyGroup();
    }

    ActivitieUI GetActivitieUI()
    {
        MyArmyGroup _myarmy = GetMyArmyGroup();
        return _myarmy.GetChild(_myarmy.ActivitieUI).GetComponent<ActivitieUI>();
    }

    //祭坛、摇钱树：打开界面并请求信息
    void SetOpen(string _name, string _message)
    {
        MyArmyGroup _myarmy = GetMyArmyGroup();
        // A panel that is already open is left as is, and no request is sent again.
        if (_myarmy.GetChild(_name) != null) { return; }
        UISystemManager.uiManager.GetLoadUI("ArmyGroup", _myarmy.transform, _name, false);
        _System.netWorld.SendQuestionScenceInfo(_message, false);
    }

    //军团升级说明
    void SetHelp()
    {
        Transform _trans = UISystemManager.uiManager.GetLoadUI("ArmyGroup", GetActivitieUI().transform, "HelpUI", false);
        if (_trans == null) { return; }
        _trans.GetComponent<HelpUIinfo>().SetListInfo(UISystemManager.uiManager.army.Tips);
    }

    void SetNotice()
    {
        string _notice = GetActivitieUI().GetAnnouncement();
        // An empty notice is not sent.
        if (_notice == string.Empty) { return; }
        SFSObject _o = new SFSObject();
        _o.PutUtfString("notice", _notice);
        _System.netWorld.Sendqestion("Legion.modifyLegionNotice", _o, false);
    }

    //移交军团长：打开成员列表
    void SetTransfer()
    {
        legionMemberId = -1;
        ActivitieUI _ui = GetActivitieUI();
        // If the panel fails to load, the member list is not requested.
        if (UISystemManager.uiManager.GetLoadUI("ArmyGroup", _ui.transform, _ui.TransferUI, false) == null) { return; }
        _System.netWorld.SendQuestionScenceInfo("Legion.getLegionMemberList", false);
    }

    void SetTransferOK()
    {
        // Nothing happens until a member row has been chosen.
        if (legionMemberId == -1) { return; }
        SFSObject _o = new SFSObject();
        _o.PutInt("legionMemberId", legionMemberId);
        ShowTip("你确定要将军团长移交给[ff2222]" + memberName + "[-]吗?", "Legion.transferLegionLeader", _o);
    }

    //选中成员（列表项以成员id命名）
    void SetChoose()
    {
        int _id;
        // Names that aren't integers, and a click on the row already chosen, are ignored.
        if (!int.TryParse(transform.name, out _id) || _id == legionMemberId) { return; }
        legionMemberId = _id;
        memberName = transform.FindChild("name").GetComponent<UILabel>().text;

        Transform _child = transform.FindChild("kuang");
        // A row without a kuang child still updates the chosen id and name but keeps the old
        // highlight.
        if (_child == null) { return; }
        // Only one highlight shows at a time: the previous frame goes back to btn_choose0.
        if (kuang != null) { kuang.spriteName = "btn_choose0"; }
        kuang = _child.GetComponent<UISlicedSprite>();
        kuang.spriteName = "btn_choose1";
    }

    void ShowTip(string tip, string message, SFSObject o)
    {
        Transform trans = UISystemManager.uiManager.transform;
        ShowTip showtip = trans.GetComponent<ShowTip>();
        // Per TipType.message, confirming sends ClickTip.message with ClickTip.o. These are
        // statics, so a later ShowTip overwrites a pending request.
        ClickTip.tipType = TipType.message;
        ClickTip.message = message;
        ClickTip.o = o;
        showtip.InitTip(tip, trans, eShowTipType.Two);
    }
}
