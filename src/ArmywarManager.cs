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

    public WarEnrollInfo warEnroll;

    /// <summary>
    /// LegionWar.getLegionWarEnrollInfo：显示报名情况
    /// </summary>
    public void SetLegionWarEnrollInfo(ISFSObject result)
    {
        warEnroll = new WarEnrollInfo();
        warEnroll.enroll = GetNames(result.GetSFSArray("enroll"));
        warEnroll.unEnroll = GetNames(result.GetSFSArray("unEnroll"));
        warEnroll.legionMemberCount = result.GetInt("legionMemberCount");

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
