/*
 * Handles clicks on controls inside the city screen, dispatching on the clicked object's name:
 * attack, sweep, levy, owner info, and the full-star reward panel with its close and claim
 * buttons. Any other name is a stage node, and its numeric name selects that stage on the
 * InnerCity two levels up. Attack and sweep requests use the static InnerCity.ChengID and
 * ChooseID. set_choose moves the shared choose ring onto this node, and InnerCity also calls it.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class InnerCityClick : MonoBehaviour {

    public static UISprite u;
    public void OnClick()
    {
        switch (transform.name)
        {
            case "Attack":
                UISystemManager.uiManager.jump_ui = "fuben";
                SetAttackType();
                break;
            case "con_atk":
                Set_con_battle();
                break;
            case "zhengji":
                ClickZhengJi();
                break;
            case "Master":
                // Owner info uses the city id remembered from the map click, not
                // InnerCity.ChengID.
                SFSObject dataObj = new SFSObject();
                dataObj.PutInt("mainId", Duplicate.ClickChengID);
                _System.netWorld.Sendqestion("Dungeons.getMasterInfo", dataObj);
                break;
            case "full_reward":
                UISystemManager.uiManager.GetLoadUI("Duplicate", transform.parent.parent, "inner_full_reward");
                break;
            case "close":
                // The close and claim buttons sit directly inside the panel they remove.
                Destroy(transform.parent.gameObject);
                break;
            case "get_reward":
                SFSObject dataCompleteObj = new SFSObject();
                // Claims the star reward for the current city, then closes the panel at once.
                dataCompleteObj.PutInt("id", InnerCity.ChengID);
                _System.netWorld.Sendqestion("Dungeons.getScoreReward", dataCompleteObj);
                Destroy(transform.parent.gameObject);
                break;
            default:
                Transform g = transform.parent.parent;
                InnerCity innerCity = g.GetComponent<InnerCity>();
                set_choose();

                // Stage node names must be digits, otherwise Convert.ToInt32 throws.
                int fightNum = System.Convert.ToInt32(transform.name);
                innerCity.SetEnemyInfo(fightNum);
                break;
        }
    }

    /// <summary>
    /// Maps the stage node names 1 to 7 to their numbers.
    /// </summary>
    static readonly Dictionary<string, int> nu = new Dictionary<string, int>()
    {
        {"1", 1},
        {"2", 2},
        {"3", 3},
        {"4", 4},
        {"5", 5},
        {"6", 6},
        {"7", 7}
    };

    /// <summary>
    /// Moves the sibling named choose onto this node and shows its first two child sprites. Node 7
    /// gets scale 1.6. Other nodes reset the scale to 1 only when it was 1.6, so any other scale is
    /// kept.
    /// </summary>
    public void set_choose()
    {
        Transform choose = transform.parent.FindChild("choose");
        choose.localPosition = transform.localPosition;
        if (transform.name == "7")
        {
            choose.localScale = new Vector3(1.6f, 1.6f, 1.0f);
        }
        else
        {
            if (choose.localScale.x == 1.6f)
                choose.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        (choose.GetChild(0).GetComponent<UISprite>()).enabled = true;
        (choose.GetChild(1).GetComponent<UISprite>()).enabled = true;
    }

    /// <summary>
    /// Refused while any sweep is recorded, or when the ration count is 0 or below. Otherwise it
    /// shows loading, disables and greys this button so it takes no further clicks, and requests
    /// the attack on the current city and stage.
    /// </summary>
    private void SetAttackType()
    {
        Debug.Log(UISystemManager.uiManager.InnerCity_ChengID);
        if (UISystemManager.uiManager.InnerCity_ChengID != -1)
        {
            UISystemManager.uiManager.Load_Tx_Warming("正在扫荡中",2);
            return;
        }

        if (UISystemManager.uiManager.duplicate.curRation <= 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("军粮不足",2);
            return;
        }

        Transform g = UISystemManager.uiManager.transform;
        UISystemManager.uiManager.GetLoadUI(g, "Loading_atk");

        BoxCollider atk_btn = transform.GetComponent<BoxCollider>();
        atk_btn.enabled = false;

        UISprite sp = transform.FindChild("Background").GetComponent<UISprite>();
        sp.spriteName = "btn_yellow1";
        SFSObject dataObj = new SFSObject();
        dataObj.PutInt("mainid", InnerCity.ChengID);
        dataObj.PutInt("subid", InnerCity.ChooseID);
        _System.netWorld.Sendqestion("Dungeons.attackStrongHold", dataObj);
    }

    /// <summary>
    /// Applies the same check as DuplicateClick.Set_con_battle, but sends InnerCity's city and
    /// stage ids instead of the recorded sweep ids.
    /// </summary>
    void Set_con_battle()
    {
        if (UISystemManager.uiManager.InnerCity_ChengID != -1)
        {
            if (InnerCity.ChengID != UISystemManager.uiManager.InnerCity_ChengID)
            {
                UISystemManager.uiManager.Load_Tx_Warming("正在扫荡中", 2);
                return;
            }
        }
        SFSObject data = new SFSObject();
        data.PutInt("mainId", InnerCity.ChengID);
        data.PutInt("subId", InnerCity.ChooseID);
        _System.netWorld.Sendqestion("Dungeons.getStrongHoldClearPage", data, true);
    }

    /// <summary>
    /// Refused while the DuInfo on the parent reports a cooldown above 0. Otherwise it opens the
    /// levy UI under the Duplicate view and requests the levy data.
    /// </summary>
    void ClickZhengJi()
    {
        if (transform.parent.GetComponent<DuInfo>().GetCoolTime() > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("征集冷却中", 2);
            return;
        }
        Duplicate duplicate = UISystemManager.uiManager.duplicate;
        UISystemManager.uiManager.GetLoadUI("Duplicate", duplicate.transform, "ZhengjiUI");
        _System.netWorld.SendQuestionScenceInfo("Dungeons.getLevyRequest");
    }
}
