/*
 * Handles re-login through the UC SDK. `loading` cycles a dot label once a second.
 * `OnUcSdkLoginCallBack` takes the SDK's login string, marks the channel as 1, drops the current
 * SmartFox connection and opens a new link.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// uc客户端重新登录Sdk信息
/// </summary>
public class SdkUcReLogin : MonoBehaviour 
{
    public UILabel m_labelLoadingPoint;

    private int m_loadingPoint = 0;
    private bool m_isLoginSucc = false;
    private bool m_isLogining = false;      //判断sdk是否已经调起

    public IEnumerator loading()
    {
        // The label shows 0, 1, 2, 3 dots, then wraps back to none.
        if (m_loadingPoint > 3)
        {
            m_loadingPoint = 0;
        }

        string showStr = new string('.', m_loadingPoint);
        m_labelLoadingPoint.text = showStr;
        yield return new WaitForSeconds(1);
        m_loadingPoint++;
        // Restarts itself, so the animation runs until the object or its coroutines are stopped.
        StartCoroutine(loading());
    }

    IEnumerator LoadLevel()
    {
        AsyncOperation syn = Application.LoadLevelAsync("Game");

        yield return syn;
    }

    public void OnUcSdkLoginCallBack(string param)
    {
        // The login channel and channel type are both set to 1, and the raw SDK string is kept for
        // the new link to use.
        SdkInit.g_loginChanel = SdkInit.g_chanelType = 1;
        SdkInit.g_loginInfo = param;
        _System.netWorld.smartFox.KillConnection(); 
        _System.netWorld.StartLink();
        return;
    }
}
