/*
 * Handles clicks on the offering panel's buttons, chosen by the clicked object's name. Close
 * re-requests the legion info and destroys the panel, and burner0 sends Legion.offeringGod at
 * once. burner1, burner2 and God instead open a two-button confirmation tip that carries the
 * request to send.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class OfferingGodClick : MonoBehaviour {

    void OnClick() 
    { 
        switch (transform.name)
        {
            case "Close":
                SetClose();
                break;
            case "burner0":
                Setburner0();
                break;
            case "burner1":
                Setburner1();
                break;
            case "burner2":
                Setburner2();
                break;
            case "God":
                SetGod();
                break;
            default: break;
        }
    }

    void SetClose()
    {
        _System.netWorld.SendQuestionScenceInfo("Legion.getMyLegionInfo", false);
        Destroy(transform.parent.gameObject);
    }
    void Setburner0()
    {
        SFSObject _object = new SFSObject();
        // Types 1 to 3 match burners 0 to 2, the same numbering OfferingGod uses for the last-used
        // type.
        _object.PutInt("type", 1);
        _System.netWorld.Sendqestion("Legion.offeringGod", _object, false);
    }
    void Setburner1()
    {
        SFSObject _object = new SFSObject();
        _object.PutInt("type", 2);
        ShowTip("你确定花费50元宝", "Legion.offeringGod", _object);


    }
    void Setburner2()
    {
        SFSObject _object = new SFSObject();
        _object.PutInt("type", 3);
        ShowTip("你确定花费150元宝", "Legion.offeringGod", _object);

    }
    void SetGod()
    {
        // The reward comes from the OfferingGod script on the parent, so this button must sit
        // directly under it.
        int curcount = transform.parent.GetComponent<OfferingGod>().callWarlordRewardAssets;
        string tip = "你确定花费500元宝召唤武神?\n[00CC00]武神可使全军团祭神收益加100%\n召唤者可获奖励" + curcount.ToString() + "声望";
        
        ShowTip(tip, "Legion.callWarlord",null);
    }

    /// <summary>
    /// Records the request name and payload in ClickTip's static fields, then shows a two-button
    /// tip on the UI manager's object; the summon passes null as the payload.
    /// </summary>
    void ShowTip(string tip,string message,SFSObject o)
    {
        Transform trans = UISystemManager.uiManager.transform;
        ShowTip showtip = trans.GetComponent<ShowTip>();
        ClickTip.tipType = TipType.message;
        ClickTip.message = message;
        ClickTip.o = o;
        showtip.InitTip(tip, trans, eShowTipType.Two);
    }
}
