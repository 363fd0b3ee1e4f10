/*
 * Drives the legion-war screen from three server replies. The war state sets the status label, the
 * sign-up button and the rival page. A successful enrollment greys the button. The enrollment info
 * is copied into warEnroll and handed to a help panel. OnClickSignupBtn sends the sign-up request,
 * and the button only takes touches while SetSignup has left its collider enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/// <summary>
/// 军团战界面（UIManager.armyWar，预设 Armywar）
/// </summary>
public class ArmywarManager : MonoBehaviour {

    //军团战报名情况
    public class WarEnrollInfo
    {
        public List<string> enroll;//已报名成员
        public List<string> unEnroll;//未报名成员
        public int legionMemberCount;
    }

    /// <summary>
    /// Each enrollment-info reply replaces this with a new object, so a reference taken earlier
    /// keeps the older lists.
    /// </summary>
    public WarEnrollInfo warEnroll;

    [SerializeField]
    UILabel stateLabel;
    [SerializeField]
    string[] stateStr;//报名中、交战中、未开启
    [SerializeField]
    Transform signup;
    [SerializeField]
    string signupOk;
    public ArmywarWaringUI waring;

    /// <summary>
    /// LegionWar.getLegionWarState：0 报名（isEnroll 已报名），1 交战（list 可选的对手军团），其他 未开启
    /// </summary>
    public void SetLegionWarState(ISFSObject result)
    {
        int state = result.GetInt("state");
        // States 0 and 1 index stateStr directly; any other value, such as 5 or -1, shows
        // stateStr[2], so stateStr needs at least three entries.
        stateLabel.text = stateStr[state == 0 || state == 1 ? state : 2];
        // Sign-up stays available only while enrolling and not yet enrolled; in any other state,
        // or once enrolled, the button is greyed.
        SetSignup(state == 0 && !result.GetBool("isEnroll"));
        waring.gameObject.SetActive(state == 1);
        if (state == 1)
        {
            waring.SetRivalList(result.GetSFSArray("list"));
        }
    }

    /// <summary>
    /// LegionWar.applyLegionWarEnroll：报名成功
    /// </summary>
    public void SetapplyLegionWarEnroll(ISFSObject result)
    {
        // A failed reply changes nothing, so the button keeps whatever state the last war-state
        // reply gave it.
        if (!result.GetBool("isSuccess"))
        {
            return;
        }
        UISystemManager.uiManager.Load_Tx_Warming(signupOk, 2);
        SetSignup(false);
    }

    //能不能报名：不能时按钮变灰
    void SetSignup(bool can)
    {
        // Disabling the collider is what refuses the touch; the grey sprite only shows it.
        signup.GetComponent<BoxCollider>().enabled = can;
        signup.GetComponent<UISprite>().spriteName = can ? "btn_signup" : "btn_grey";
    }

    /// <summary>
    /// LegionWar.getLegionWarEnrollInfo：显示报名情况
    /// </summary>
    public void SetLegionWarEnrollInfo(ISFSObject result)
    {
        warEnroll = new WarEnrollInfo();
        // GetNames turns a missing array into an empty list, so neither list is ever null.
        warEnroll.enroll = GetNames(result.GetSFSArray("enroll"));
        warEnroll.unEnroll = GetNames(result.GetSFSArray("unEnroll"));
        warEnroll.legionMemberCount = result.GetInt("legionMemberCount");

        // The help panel is looked up through the UI manager first, then as a direct child; with
        // neither, the data is still kept in warEnroll but nothing is shown.
        Transform help = UISystemManager.uiManager.GetLoadUI("ArmyGroup", transform, "HelpUI", false);
        if (help == null)
        {
            help = transform.FindChild("HelpUI");
        }
        if (help == null)
        {
            return;
        }
        help.GetComponent<HelpUIinfo>().SetRegistrationTypeInfo(warEnroll);
    }

    //报名（Btn_Signup 的 ArmywarClick 发给父物体）
    void OnClickSignupBtn()
    {
        _System.netWorld.SendQuestionScenceInfo("LegionWar.applyLegionWarEnroll", false);
    }

    /// <summary>
    /// Copies each element of the array as a string; a null array gives an empty list.
    /// </summary>
    List<string> GetNames(ISFSArray array)
    {
        List<string> names = new List<string>();
        if (array == null)
        {
            return names;
        }
        foreach (string name in array)
        {
            names.Add(name);
        }
        return names;
    }
}
