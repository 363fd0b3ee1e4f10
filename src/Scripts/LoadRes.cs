/*
 * Loads and removes the top-level screens from prefab paths set in the inspector. LoadLogin clears
 * the UI root and shows the login screen. LoadChooseRole loads role selection through
 * UpdateSystem. LoadMain removes both earlier screens, creates the battle manager and requests
 * main and login data from the server. LoadScencManager creates the scene object, and SetLoading
 * adds one big loading screen.
 */
using UnityEngine;
using System.Collections;

public class LoadRes : MonoBehaviour
{
    //登陆界面
    [SerializeField]
    string LoginPath;
    //选择英雄界面
    [SerializeField]
    string ChooseRolePath;
    //战斗管理器
    [SerializeField]
    string BattleManagerPath;

    [SerializeField]
    string BigLoadingPath;

    /////////////////////////////////////////////////////

    [SerializeField]
    string ScencePath;

    /// <summary>
    /// Static and set true by LoadLogin and LoadScencManager; nothing here resets it.
    /// </summary>
    public static bool isLoadingComplete = false;

    Transform m_tranLogin;
    Transform m_tranChooseRole;

    #region 加载登录、选择角色、加载游戏

    public void LoadLogin()
    {

        // Catches only an unset path; an empty string passes this check.
        if (LoginPath == null)
        {
            Debug.LogError("Login is null");
            return;
        }
        DestryChooseRole();
        // DestryMain removes every UI-root child except four named ones, so the login screen
        // starts on a nearly empty root.
        DestryMain();
        GameObject Go = Resources.Load(LoginPath) as GameObject;
        GameObject Ins = (GameObject)Instantiate(Go);
        Ins.name = Go.name;
        Ins.transform.parent = UISystemManager.uiManager.transform;
        Ins.transform.localPosition = Vector3.zero;
        Ins.transform.localScale = Vector3.one;

        m_tranLogin = Ins.transform;
        isLoadingComplete = true;
    }

    public IEnumerator LoadChooseRole()
    {
        if (ChooseRolePath == null)
        {
            Debug.LogError("ChooseRole is null");
            yield break;
        }
        // An existing ChooseRole child ends the call, so a second copy is never created.
        if (UISystemManager.uiManager.transform.FindChild("ChooseRole"))
        {
            yield break;
        }

        // Waits for UpdateSystem to finish loading before reading the result for the same path.
        yield return StartCoroutine(UpdateSystem.Load(ChooseRolePath,true));
        GameObject ins = null;
        ins = UpdateSystem.GetLoadResult(ChooseRolePath) as GameObject;
        GameObject ooo = (GameObject)Instantiate(ins);
        ooo.transform.parent = UISystemManager.uiManager.transform;
        ooo.transform.localPosition = Vector3.zero;
        ooo.transform.localScale = Vector3.one;
        ooo.name = ins.name;

        m_tranChooseRole = ooo.transform;
    }

    public bool LoadMain()
    {
        LoadBattleManager();
        return true;
    }

    void LoadBattleManager()
    {//主游戏管理器

        ClearLoginAndChooseRole();//清除没用的界面，以免资源分配不够
        GameObject temp = Resources.Load(BattleManagerPath) as GameObject;
        if (temp == null)
        {
            Debug.LogError("path is error   :" + BattleManagerPath);
            return;
        }
        GameObject battleManager = Instantiate(temp) as GameObject;
        battleManager.name = temp.name;
        // Both data requests go out only after the manager exists; a bad prefab path returns
        // before either is sent.
        _System.netWorld.SendQuestionScenceInfo("User.mainData", false);
        _System.netWorld.SendQuestionScenceInfo("User.loginData", false);
    }
    public IEnumerator LoadScencManager()
    {
        // Waits for the Scence entry to load; isLoadingComplete is set even when that entry is
        // null.
        yield return StartCoroutine(BeginnersguideManager.Load("Building/", "Scence"));
        GameObject o_ = BeginnersguideManager.loadList["Scence"];
        if (o_ != null)
        {
            GameObject n_ = (GameObject)Instantiate(o_);
            n_.name = o_.name;
        }
        isLoadingComplete = true;
        yield break;
    }

    public void SetLoading()
    {               
        Transform UI_Root = UISystemManager.uiManager.transform;
        // The name check keeps only one BigLoading. The new one sits at local z −550 and is set up
        // through its BigLoading component.
        if (UI_Root.FindChild("BigLoading"))
        {
            return;
        }
        GameObject loadingGo = Resources.Load(BigLoadingPath) as GameObject;
        if (loadingGo == null)
        {
            Debug.LogError("path is null" + BigLoadingPath);
            return;
        }
        GameObject loadingIns = Instantiate(loadingGo) as GameObject; ;
        loadingIns.name = loadingGo.name;
        loadingIns.transform.parent = UI_Root;
        loadingIns.transform.localPosition = new Vector3(0, 0, -550);
        loadingIns.transform.localScale = Vector3.one;
        loadingIns.GetComponent<BigLoading>().InitInfo();
        loadingGo = null;
    }
    #endregion
    #region 销毁登录界面，选择角色界面

    public void DestryLogin()
    {

        // Unlike ClearLoginAndChooseRole, this keeps the m_tranLogin reference after destroying
        // the object.
        if (m_tranLogin != null)
        {
            UISystemManager.uiManager.DestroyResources(m_tranLogin.gameObject);
            UISystemManager.uiManager.ReleaseAsset();
        }
    }
    public void DestryChooseRole()
    {
    }
    void ClearLoginAndChooseRole()
    {
        if (m_tranLogin != null)
        {
            Destroy(m_tranLogin.gameObject);
            m_tranLogin = null;
        }
        if (m_tranChooseRole != null)
        {
            Destroy(m_tranChooseRole.gameObject);
            m_tranChooseRole = null;
        }
        UISystemManager.uiManager.ReleaseAsset();
    }
    #endregion


    public void DestryMain()
    {//清理,ＵＩｒｏｏｔ上的UI界面，动态加载的不算.清除层次结构为2的所有UI

        // Children are gathered first and destroyed after the loop, so removal does not mix with
        // the index-based walk. Unused assets are unloaded at the end.
        Transform UI_root = UISystemManager.uiManager.transform;
        System.Collections.Generic.List<GameObject> m_delete = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < UI_root.GetChildCount(); i++)
        {
            Transform tra = UI_root.GetChild(i);
            if (tra.name != "Announcement" && tra.name != "ClickEffect" && tra.name != "UISwitchLoading" && tra.name != "BigLoading")
            {
                m_delete.Add(tra.gameObject);
            }
        }
        foreach (GameObject go in m_delete)
        {
            Destroy(go);
        }
        m_delete = null;
        Resources.UnloadUnusedAssets();
    }
}
