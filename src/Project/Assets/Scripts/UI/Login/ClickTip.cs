/*
 * Handles the buttons of a tip dialog. The static fields must be set before the dialog is created,
 * because Start copies tipType into the instance type. OK acts on that type, Chance clears the
 * pending message, and both then destroy the dialog two levels up.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class ClickTip : MonoBehaviour 
{
    public static string message = string.Empty;
    public static TipType tipType;
    public static string OpenURL;
    public static SFSObject o;

    public TipType type;

    void Start()
    {
        type = tipType;
    }

    public void OnClick()
    {
        switch (this.transform.name)
        {
            case "OK":
                SetOk();
                break;
            case "Chance":
                SetChance();
                break;
            // "lost1" destroys only its parent and returns before the shared destroy below.
            case "lost1":
                Destroy(transform.parent.gameObject);
                return;
            case "lost2":
                Application.Quit();
                break;
            default:
                break;
        }
        Destroy(transform.parent.parent.gameObject);
    }

    void SetOk()
    {
        switch (type)
        {
            case TipType.exit:
                if (SdkInit.g_loginType == SdkInit.LoginType.ggg)
                {
                    SdkInit.CallAndroidSdkObjFun("exit");
                }
                _System.Exit();
                break;
            case TipType.message:
                // An empty message returns before tipType is reset to none.
                if (message == string.Empty)
                    return;
                // Without a payload, the message is sent as a scene info request. Otherwise it is
                // sent with o. Both are cleared so the next tip starts empty.
                if (o == null)
                    _System.netWorld.SendQuestionScenceInfo(message);
                else
                    _System.netWorld.Sendqestion(message, o);
                message = string.Empty;
                o = null;
                break;
            case TipType.tip:

                break;
            case TipType.Login:

                break;
            case TipType.update:
                Application.Quit();
                Application.OpenURL(OpenURL);
                break;
            default:
                break;
        }
        tipType = TipType.none;
    }

    void SetChance()
    {
        // The "outgame" message sets UIManager.isClickScreen when cancelled.
        if (message == "outgame")
        {
            UIManager.isClickScreen = true;
        }
        message = string.Empty;
        o = null;
        tipType = TipType.none;
    }
}
