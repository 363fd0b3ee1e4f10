/*
 * Opens and fills the continuous-login reward window when login data carries keepLogin, and marks
 * the window claimed when the reward reply comes back. Both handlers find the window under the UI
 * root by the keepLoginUI name. They use whichever of its two components is present, checking
 * Continuous_log_in before Continuous_log_sp.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 主界面：连续登录奖励窗口（_Reward_DL，Continuous_log_in 或 Continuous_log_sp）
 *   User.loginData 带着 keepLogin 到达时打开窗口并填好；User.getKeepLoginReward 返回时标记已领，飘出得到的道具
 */
public partial class NetWorld
{
    /// <summary>
    /// The same string is the window's object name and the name of its prefab under Resources/UI.
    /// </summary>
    const string keepLoginUI = "_Reward_DL";

    //登录数据：打开连续登录奖励窗口（有这个界面时）
    void SetKeepLogin(ISFSObject result)
    {
        if (!result.ContainsKey("keepLogin"))
        {
            return;
        }
        Transform root = UISystemManager.uiManager.transform;
        Transform win = root.FindChild(keepLoginUI);
        // The prefab is created only when it exists in Resources. If it is missing, win stays null
        // and nothing is shown.
        if (win == null && Resources.Load("UI/" + keepLoginUI) != null)
        {
            win = UIManager.CreateAssestUnique("UI/" + keepLoginUI, keepLoginUI, root);
        }
        if (win == null)
        {
            return;
        }
        if (win.GetComponent<Continuous_log_in>() != null)
        {
            win.GetComponent<Continuous_log_in>().set_value(result);
        }
        else if (win.GetComponent<Continuous_log_sp>() != null)
        {
            win.GetComponent<Continuous_log_sp>().set_value(result);
        }
    }

    //领取连续登录奖励：窗口里标记已领，飘出得到的道具（元宝、银两等由下一次主数据飘出）
    void SetKeepLoginReward(ISFSObject result)
    {
        // The window may already be closed; each component call is guarded by the null check on
        // win.
        Transform win = UISystemManager.uiManager.transform.FindChild(keepLoginUI);
        if (win != null && win.GetComponent<Continuous_log_in>() != null)
        {
            win.GetComponent<Continuous_log_in>().Set_geted();
        }
        else if (win != null && win.GetComponent<Continuous_log_sp>() != null)
        {
            win.GetComponent<Continuous_log_sp>().Set_geted();
        }
        // Without goodsindex there is nothing to float up, but the window has still been marked
        // claimed.
        if (result.ContainsKey("goodsindex"))
        {
            UISystemManager.uiManager.Warm_get_item(result);
        }
    }
}
