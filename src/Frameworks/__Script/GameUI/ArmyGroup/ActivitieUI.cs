/*
 * Fills the legion hall page from CgetMyLegionInfo and shows or hides controls by rank.
 * SetMemberAuthority stores memberLevel and switches between the leader buttons and the exit
 * button. SetMemberList fills the transfer list only when that panel is already loaded as a child.
 * Labels, the notice and the hint buttons may be left unassigned, and their helpers skip them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 我的军团：军团大厅页（军团信息、公告、活动入口、团长操作）
/// </summary>
public class ActivitieUI : MonoBehaviour {

    [SerializeField]
    private UILabel legionName;
    [SerializeField]
    private UILabel legionLevel;
    [SerializeField]
    private UILabel rankId;
    [SerializeField]
    private UILabel member;
    [SerializeField]
    private UILabel experience;
    [SerializeField]
    private UISlider expBar;
    [SerializeField]
    private UIInput notice;//公告，团长可修改

    //活动入口：祭坛、摇钱树
    [SerializeField]
    private Transform offeringGod;
    [SerializeField]
    private Transform waveMoney;

    //团长才有的按钮（修改公告、移交、解散）
    [SerializeField]
    private Transform[] leaderButton;
    //其他成员的退出按钮
    [SerializeField]
    private Transform exitButton;

    public string TransferUI = "TransferUI";

    public int memberLevel;//1成员 2副军团长 3军团长

    public void SetActiviteUIinfo(CgetMyLegionInfo _info)
    {
        SetText(legionName, _info.legionName);
        SetText(legionLevel, _info.legionLevel.ToString());
        SetText(rankId, _info.rankId.ToString());
        SetText(member, _info.ownMemberCount + "/" + _info.maxMemberCount);
        SetText(experience, _info.experience + "/" + _info.maxExperience);
        // The bar is skipped when maxExperience is 0, to avoid dividing by zero. The float cast
        // keeps the fraction, so 30/120 gives 0.25 rather than 0.
        if (expBar != null && _info.maxExperience > 0)
        {
            expBar.sliderValue = (float)_info.experience / _info.maxExperience;
        }
        SetAnnouncement(_info.legionNotice);

        //还能参加的活动、有人申请时显示提示
        SetHint(offeringGod, _info.canOffer);
        SetHint(waveMoney, _info.canJoinMoney);
        if (transform.parent != null)
        {
            // The Audit button is a sibling of this page, so its hint is found through the parent.
            SetHint(transform.parent.FindChild("Audit"), _info.hadApply);
        }
    }

    public void SetAnnouncement(string _des)
    {
        if (notice == null) { return; }
        notice.text = _des;
    }

    public string GetAnnouncement()
    {
        if (notice == null) { return string.Empty; }
        return notice.text;
    }

    public void SetMemberAuthority(int _job)
    {
        memberLevel = _job;
        // Only 3 counts as leader. A vice leader (2) gets the exit button, like an ordinary
        // member.
        bool isLeader = _job == 3;
        if (leaderButton != null)
        {
            for (int i = 0; i < leaderButton.Length; i++)
            {
                UISystemManager.uiManager.set_enable(leaderButton[i], isLeader, true);
            }
        }
        UISystemManager.uiManager.set_enable(exitButton, !isLeader, true);
    }

    //移交军团长的成员列表
    public void SetMemberList(List<CgetLegionMemberList> _list)
    {
        Transform trans = transform.FindChild(TransferUI);
        if (trans == null) { return; }
        // The TransferUI child exists only after ActivitieUIClick.SetTransfer loads it; without
        // it, the list is dropped.
        trans.GetComponent<TransferUIInfo>().SetMemberList(_list);
    }

    void SetText(UILabel _label, string _text)
    {
        if (_label == null) { return; }
        _label.text = _text;
    }

    void SetHint(Transform _btn, bool _show)
    {
        if (_btn == null) { return; }
        // The hint is the button's Texture child. If that child is missing, there is nothing to
        // toggle.
        Transform _trans = _btn.FindChild("Texture");
        if (_trans == null) { return; }
        _trans.GetComponent<UITexture>().enabled = _show;
    }
}
