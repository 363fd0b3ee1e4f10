/*
 * Shared click handler for the world boss buttons. OnClick switches on the GameObject's own name,
 * so one component acts differently on each button. Several cases destroy the popup two levels
 * above the button, and others call WorldBossManager, the network layer or the window loader.
 * auto_boss treats the button's sprite visibility as an on/off state and mirrors it into
 * UIManager.worldboss_lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

public class BossClick : MonoBehaviour {
    static Dictionary<string, int> tg;
    public void OnClick()
    {
        // A name not listed here makes the click do nothing.
        switch (transform.name)
        {
            case "back": StartCoroutine(ui_move(0.1f)); break;
            case "Support": Support(); break;
            case "close": ClickClose(); break;
            case "btn_go": ClickBtn_Go(); break;
            case "yes":auto_boss();break;
            case "Chance":
                UIManager.isClickScreen = true;
                Destroy(transform.parent.parent.gameObject); break;
            case "OK":
                _System.battle.showRole.DestroyShoeRoleMod();
                boss_warm();               
                break;
        }
    }

    void boss_warm()
    {        
        UISystemManager.uiManager.jump_ui = "main";
        Destroy(transform.parent.parent.gameObject);
        UISystemManager.uiManager.GetLoadWondows("Common/FirstPay");
    }

    IEnumerator ui_move(float wait)
    {
        TweenPosition ui = transform.parent.parent.FindChild("bosswar_ui").GetComponent<TweenPosition>();
        // Sets the button's x scale to the current isClick sign (1 or -1). isClick is negated only
        // when the tween is idle, so the next press sets the opposite sign.
        transform.localScale = new Vector3(UISystemManager.uiManager.worldBoss.isClick, 1, 1);
        if (!ui.enabled)
        {
            UISystemManager.uiManager.worldBoss.isClick = -UISystemManager.uiManager.worldBoss.isClick;
            ui.enabled = true;
            ui.style = UITweener.Style.PingPong;
            // The tween runs in PingPong style for wait seconds, then switches to Once so that it
            // stops at an end.
            yield return new WaitForSeconds(wait);
            ui.style = UITweener.Style.Once;
        }
    }

    void Support()
    {
        WorldBossManager wbm = UISystemManager.uiManager.worldBoss;

        // When owned jianghun is too low, a gold confirm box opens instead of sending at once. A
        // null box means none was shown, so the positioning step is skipped.
        if (wbm.isGoldTip())
        {
            Transform t = UISystemManager.uiManager.GoldUseMessageBox(wbm.transform, "SendAdditional", 10, "SendAdditional", "你的将魂不足\n是否消耗10元宝进行本次鼓舞？");
            if (t == null)
            {
                return;
            }
            t.localPosition = new Vector3(480, -130, -360);
        }
        else
        {
            wbm.SendAdditional();
        }
    }
    void ClickClose()
    {        
        // When entered from "world_boss", jump_ui is cleared and the activity list (type 1) is
        // requested. Otherwise the main data is requested.
        if(UISystemManager.uiManager.jump_ui == "world_boss")
        {
            UISystemManager.uiManager.jump_ui = string.Empty;
            SFSObject sfsObject = new SFSObject();
            sfsObject.PutInt("type", 1);
            _System.netWorld.Sendqestion("Activities.getActivitiesList", sfsObject, true);
        }
        else
        {
            _System.netWorld.SendQuestionScenceInfo("User.mainData", true);
        }        
    }
    void ClickBtn_Go()
    {
        _System.gamedate.ClickBossBtn_Go();
    }
    void auto_boss()
    {
        // Players with firstpayed set get the autoboss_warm window instead, and the toggle is left
        // unchanged.
        if (Main_Info.firstpayed)
        {
            UISystemManager.uiManager.GetLoadWondows("Common/autoboss_warm");
            UIManager.isClickScreen = false;
            return;
        }
        
        UISprite sp = transform.GetComponent<UISprite>();
        // A hidden sprite means auto-challenge is off. Turning it on sets the lock and sends the
        // request. Turning it off only clears the lock and hides the sprite; no request is sent.
        if(!sp.enabled)
        {
            sp.enabled = true;
            UIManager.worldboss_lock = true;
            _System.netWorld.SendQuestionScenceInfo("WorldBoss.autoChallageWorldBoss", false);
        }
        else
        {
            UIManager.worldboss_lock = false;
            sp.enabled = false;
        }
    }
}
