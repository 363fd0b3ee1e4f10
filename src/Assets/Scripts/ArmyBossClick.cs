/*
 * Forwards button clicks on the legion boss screens. The "yes" button toggles auto-challenge. Any
 * other button broadcasts ClickEvent with its own name to its parent and all of the parent's
 * children, which reaches the ClickEvent of ArmyBossInfo or ArmyBossCall.
 */
using UnityEngine;

public class ArmyBossClick : MonoBehaviour {

    void OnClick() {
        string _name = transform.name;
        switch (_name)
        {
            case "yes":
                auto_boss();
                break;
            default:
                transform.parent.BroadcastMessage("ClickEvent", _name, SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    void auto_boss() {
        // When firstpayed is set, a warning window opens instead of the toggle.
        if (Main_Info.firstpayed)
        {
            UISystemManager.uiManager.GetLoadWondows("Common/autoboss_warm");
            UIManager.isClickScreen = false;
        }
        else
        {
            UISprite light = transform.GetComponent<UISprite>();
            // The sprite's enabled state is the toggle. Turning it on sets
            // UIManager.legiondboss_lock, which ArmyBossInfo reads, and sends the first auto
            // challenge. Turning it off clears the lock and resets legion_boss_time.
            if (!light.enabled)
            {
                light.enabled = true;
                UIManager.legiondboss_lock = true;
                _System.netWorld.SendQuestionScenceInfo("LegionBoss.autoChallageLegionBoss",false);
            }
            else
            {
                UIManager.legiondboss_lock = false;
                UISystemManager.uiManager.legion_boss_time = 0;
                light.enabled = false;
            }
        }
    }
}
