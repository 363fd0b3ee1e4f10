/*
 * Handles clicks on legion war buttons, choosing by the ClickType set in the Inspector and by the
 * object's name. choose_item passes the name to ArmywarWaringUI, result asks for the war state and
 * closes its panel, and none switches on Close, Btn_Signup and ViewType.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class ArmywarClick : MonoBehaviour {

    public enum ClickType
    {
        none,choose_item,result
    }

    public ClickType type;

    void OnClick() {
        string _name = transform.name;

        if (type == ClickType.choose_item)
        {
            UISystemManager.uiManager.armyWar.transform.FindChild("Waring_UI").GetComponent<ArmywarWaringUI>().ClickChooseItem(_name);
        }
        else if (type == ClickType.result) {
            _System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarState", false);
            // Destroys the parent, the result panel holding this button, right after sending the
            // request.
            Destroy(transform.parent.gameObject);
        }
        else
        {
            switch (_name) {
                //关闭
                case "Close":
                    _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion", true);
                    break;
                //报名
                case "Btn_Signup":
                    // SendMessage calls OnClickSignupBtn only on the parent object's own
                    // components, not on its children.
                    transform.parent.SendMessage("OnClickSignupBtn");
                    break;
                //奖励
                case "ViewType":
                    _System.netWorld.SendQuestionScenceInfo("LegionWar.getLegionWarEnrollInfo", false);
                    break;
            }
        }
    }
}
