using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;
using LitJson;

public class SdkInit : MonoBehaviour {



    public enum LoginStatus
    {
        Begin,
        VersionCheck,
        SdkLogin,
        SdkLoginEnd
    }

    static public AndroidJavaObject g_sdkObject = null;
    public enum LoginType{
        selsaren,
        uc,
        downjoy,
        v91,
        ggg,
        mi,
        ld,
        cw,
        egame,
        cmge,
		feiliu,
        guan,
		anzhi,
		jifeng,
		duoku,
		wandoujia,
        baoruan,
        pp,
        ios,
        v91ios,
        reserve_1,
        reserve_2,
        nduo,
        muzhiwang,
        ONEKILOCHI,
        MEIZU,
        SANXIANG,
        SHIZI,
        JINLI,
        GOOGLE,
        ZTE,
        ONEFIVE,
        ONESEVENSY,
        PIPA,
        P9P9,
        none,           //没有接SDK
        end
    }

    public class VesionCheckRespon
    {
        public int errorCode;
        public string errorDesc;
        public string downLoadLink;
        public string md5;
    }

    public class _ErrorData
    {
        public int errorCode;
        public string errorMessage;
    }
    public class _LoginData
    {
        public string userAccount;
        public string loginKey;
    }
    public class _ServerData
    {
        public int serverId;
        public string serverName;
        public string serverIp;
        public int serverPort;
        public int condition;
        public int isNew;
        public string description;
        public string zoneName;
    }

    public class VerifyResponse {
        public int success;
        public _ErrorData errorData;
        public _LoginData loginData;
        public int lastLogin;
        public _ServerData[] serverList;
    }

    public static string g_VerifyServer = "http://login.game.example:8080/selsaren_login_new/clientLogin";

    public static string g_verificationServer = "http://login.game.example:8080/selsaren_login_new/GetGameVersion";

    public static string g_noticeServer = "http://login.game.example:8080/selsaren_login_new/GetGameNews";

    public static string g_updateServer = "http://dl.game.example/Upload/game_updatepackage/jiangbaosanguo/Update_And";

    [SerializeField]
    private int m_loadingTime = 2;
    public static _ServerData[] g_serverList = null;
    public static string g_userName = string.Empty;
    public static string g_password = string.Empty;
    public static string g_loginKey = string.Empty;
    public static int g_lastLogin = 0;

    public static int g_serverChoosed = -1;

    public static string g_phoneInfo = "null,null,null,null";
    public static string version = "3";


    [SerializeField]
    private UILabel m_labelLoadingPoint;

    [SerializeField]
    private UISprite m_spriteLoading;
    [SerializeField]
    private LoginType m_loginType;

    [SerializeField]
    private Transform loginUI;

    [SerializeField]
    private string serverLost;

    [SerializeField]
    private UILabel m_Account;
    [SerializeField]
    private UILabel m_Password;
    [SerializeField]
    private Transform popTranfrom;
    public static LoginType g_loginType = LoginType.selsaren;
    public static int g_loginChanel = 100;
    private int m_loadingPoint = 0;

    private bool m_isLoginSucc = false;
    private bool m_isLogining = false;
    private bool m_initComplete = false;

    public static int g_chanelType = 0;   //分渠道的lid

    public static string g_loginInfo = string.Empty;

    public static bool g_externalLogin = false;

    private bool m_isFastGame = false;

    public string colon;
    public string message;

    public string errorCode = "errorCode";
    public string errorDesc = "errorDesc";
    public string downLoadLink = "downLoadLink";

    private static byte[] g_code = new byte[]{0, 0};

    void Start(){
        g_loginType = m_loginType;
        g_externalLogin = true;
        SetStatus(LoginStatus.VersionCheck);

        if(g_loginType != SdkInit.LoginType.selsaren)  //分渠道配置文件
        {
            AndroidJNI.AttachCurrentThread();
            //获取游戏程序中的activity类  
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            //获取游戏程序中的activity实例对象  
            g_sdkObject = jc.GetStatic<AndroidJavaObject>("currentActivity");

            CallAndroidSdkObjFun("getPhoneInfo");
        }

        switch (g_loginType)
        {
            case LoginType.v91:
                {
                    needCheckVersion = false;
                    break;
                }
            default:
                {
                    StartCoroutine(CheckVersion());
                    break;
                }
        }
    }

    private void SetStatus(LoginStatus status)
    {
        switch (status)
        {
            case LoginStatus.Begin:
                {
                    SetTips(string.Empty);
                    break;
                }
            case LoginStatus.VersionCheck:
                {
                    SetTips(string.Empty);
                    if (!ShowNextBackground()) StartCoroutine(ShowBgFlash());   //没有闪屏图（selsaren）也要等版本校验
                    break;
                }
            case LoginStatus.SdkLogin:
                {
                    SetTips("正在初始化登陆...");
                    ParseVerifyRespon(m_verVerifyRespon);
                    break;
                }
            case LoginStatus.SdkLoginEnd:
                {
                    m_bg.enabled = false;
                    SetTips("正在进入游戏...");
                    break;
                }
        }
    }

    private void SetTips(string tips)
    {
        if (m_labelLoadingPoint != null)
        {
            m_labelLoadingPoint.text = tips;
        }
    }

    private string[][] m_loadingTextures = new string[(int)LoginType.end][];
    [SerializeField]
    private UITexture m_bg;

    private bool needCheckVersion = true;

    public SdkInit()
    {
        m_loadingTextures[(int)LoginType.downjoy] = new string[] { "lewuxian", "downjoy" };

        m_loadingTextures[(int)LoginType.uc] = new string[] { "lewuxian", "uc" };

        m_loadingTextures[(int)LoginType.v91] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.mi] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.anzhi] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.ggg] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.feiliu] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.nduo] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.muzhiwang] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.ONEKILOCHI] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.MEIZU] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.SANXIANG] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.SHIZI] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.JINLI] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.GOOGLE] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.ZTE] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.ONEFIVE] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.ONESEVENSY] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.PIPA] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.P9P9] = new string[] { "lewuxian" };


        m_loadingTextures[(int)LoginType.egame] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.baoruan] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.duoku] = new string[] { "duoku", "lewuxian" };
        m_loadingTextures[(int)LoginType.jifeng] = new string[] { "lewuxian" };
        m_loadingTextures[(int)LoginType.wandoujia] = new string[] { "lewuxian" };

    }

    private int m_curBgShowIndex = 0;
    private WWW m_verVerifyRespon = null;

    private IEnumerator ShowBgFlash()
    {
        yield return new WaitForSeconds(1.5f);
        if (!ShowNextBackground())
        {
            if (needCheckVersion)
            {
                while (m_verVerifyRespon == null)
                {
					yield return new WaitForFixedUpdate();
                }
                SetStatus(LoginStatus.SdkLogin);
            }
            else
            {
                SdkLogin();
            }
        }

    }

    private bool ShowNextBackground()
    {
        string[] showTexture = m_loadingTextures[(int)g_loginType];
        if (showTexture == null || m_curBgShowIndex >= showTexture.Length || m_bg == null)
        {
            return false;
        }

        Material bgMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        bgMaterial.mainTexture = Resources.Load("SDK/background/" + showTexture[m_curBgShowIndex]) as Texture;
        m_bg.material = bgMaterial;
        m_bg.MakePixelPerfect();
        m_curBgShowIndex++;

        StartCoroutine(ShowBgFlash());

        return true;
    }

    private bool ParseVerifyRespon(WWW ver)
    {
        if (ver.error != null)
        {
            MessageBox(transform, "连接版本服务器失败！", "OnCancelResponse");
            ver = null;
            return false;              
        }

        VesionCheckRespon respone = JsonMapper.ToObject<VesionCheckRespon>(ver.text);
        m_md5 = respone.md5;

        switch (respone.errorCode)
        {
            case 1:  //suc
                {
                    SdkLogin();
                    break;
                }
            case 2:  //may be update
                {
                    ClickTip.tipType = TipType.update;
                    ClickTip.message = respone.errorDesc;

                    var tipRes = Resources.Load("UI/TipOne") as GameObject;
                    GameObject tipGo = Instantiate(tipRes) as GameObject;
					tipGo.transform.parent = transform.parent;
					tipGo.transform.localScale = Vector3.one;
					tipGo.transform.localPosition = Vector3.zero;


                    ClickTip.OpenURL = respone.downLoadLink;

                    Transform pop = tipGo.transform.FindChild("GameObject");
                    if(pop != null)
                    {
                        pop.FindChild("Des").GetComponent<UILabel>().text = message;
                    }
                    break;
                }
            default:  //error
                {
                    Debug.Log(ver.text);
                    break;
                }
        }

        ver = null;
        return true;
    }

    private IEnumerator CheckVersion()
    {
        needCheckVersion = true;

        WWWForm versionVerity = new WWWForm();
        versionVerity.AddField("version", version);
		versionVerity.AddField("platformId", (int)g_loginType);

        WWW ver = new WWW(g_verificationServer, versionVerity);

        yield return ver;

        m_verVerifyRespon = ver;
    }

    private void SdkLogin()
    {
        switch (g_loginType)
        {
            case LoginType.selsaren:
                {
                    TweenPosition loginTweenPosition = loginUI.parent.GetComponent<TweenPosition>();
                    if (loginTweenPosition != null)
                    {
                        loginTweenPosition.enabled = true;
                        GetSaveAccount();
                    }
                    break;
                }
            case LoginType.guan:
                {
                    GuanFastGame();
                    break;
                }
            default:
                {
                    CallAndroidSdkObjFun("login");
                    break;
                }
        }

    }

    private void GetSaveAccount()
    {
        if (loginUI != null)
        {
            string userAccount = PlayerPrefs.GetString("userAccount");
            string password = PlayerPrefs.GetString("password");

            if (userAccount != string.Empty && password != string.Empty)
            {
                if(loginUI.FindChild("NoAccount") != null)
                {
                    Destroy(loginUI.FindChild("NoAccount").gameObject);               
                }
                var haveAccountRes = Resources.Load("UI/Login/HaveAccountSdk");
                GameObject haveAccount = Instantiate(haveAccountRes) as GameObject;
                haveAccount.transform.parent = loginUI;
                haveAccount.transform.localPosition = Vector3.zero;
                haveAccount.transform.localScale = Vector3.one;
                Transform tranForm = haveAccount.transform;
                haveAccountRes = null;

                if(tranForm != null)
                {
                    loginUI.FindChild("passworld").GetComponent<UIInput>().label.text = password;

                    Transform fastGame = tranForm.FindChild("fastGame");
                    if(fastGame != null)
                    {
                        fastGame.GetComponent<SdkClick>().m_SdkInit = this;
                    }
                    
                }
            }
        }
    }

    public IEnumerator loading()            //大包正常
    {
        if (m_loadingPoint > 3)
        {
            m_loadingPoint = 0;
        }
        string showStr = new string('.', m_loadingPoint);
        m_labelLoadingPoint.text = showStr;
        yield return new WaitForSeconds(1);
        m_loadingPoint++;
        m_loadingTime--;
        if (m_loadingTime <= 0 && !m_isLogining)
        {
            switch (g_loginType)
            {
                case LoginType.downjoy:
                    {
                        m_isLogining = true;
                        g_sdkObject.Call("DownjoyLogin");
                        m_spriteLoading.enabled = false;
                        break;
                    }
                case LoginType.cw:
                    {
                        if (m_initComplete)
                        {
                            m_isLogining = true;
                            g_sdkObject.Call("login");
                            m_spriteLoading.enabled = false;
                        }
                        break;
                    }
                case LoginType.egame:
                case LoginType.cmge:
                case LoginType.feiliu:
                    {
                        m_isLogining = true;
                        g_sdkObject.Call("login");
                        m_spriteLoading.enabled = false;
                        break;
                    }
            }
        }
        //不需要登陆按钮 直接echo 登陆  
        StartCoroutine(loading());
    }

    public void OnLoginSuccess()
    {
        StartCoroutine(LoadLevel());
    }

    public void SelsarenStartGame()
    {
        SdkJsonParam.SelsarenLoginParam loginParam = new SdkJsonParam.SelsarenLoginParam();
        loginParam.userName = m_Account.text.Trim();
        loginParam.isQuickGame = 0;
        loginParam.time = (int)(DateTime.UtcNow.ToFileTimeUtc() / 1000);
        loginParam.password = md5(m_Password.text.Trim() + loginParam.time.ToString());
        string jsd = JsonMapper.ToJson(loginParam);

        WWWForm form = new WWWForm();
        form.AddField("loginChannel", 0);
        form.AddField("loginParams", jsd);
        StartCoroutine(WaitForServerListAndLoadLevel(form));
    }

    public void SelsarenFastGame()
    { 
        m_isFastGame = true; 
        SdkJsonParam.SelsarenLoginParam loginParam = new SdkJsonParam.SelsarenLoginParam();
        loginParam.userName = string.Empty;
        loginParam.isQuickGame = 1;
        loginParam.time = (int)(DateTime.UtcNow.ToFileTimeUtc() / 1000);
        loginParam.password = string.Empty;
        string jsd = JsonMapper.ToJson(loginParam);

        WWWForm form = new WWWForm();
        form.AddField("loginChannel", 0);
        form.AddField("loginParams", jsd);
        StartCoroutine(WaitForServerListAndLoadLevel(form));
    }

    public static string decodeByBase64(string encodeString)
    {
        byte[] encode = Convert.FromBase64String(encodeString);
        encode[0] = (byte)(~encode[0] - g_code[0]);
        encode[encode.Length - 1] = (byte)(~encode[encode.Length - 1] - g_code[1]);

        Encoding encoding = Encoding.UTF8;
        string decodeString = encoding.GetString(encode);
        return decodeString;
    }

    private IEnumerator SelsarenFastGameCoroutine()
    {
        SdkJsonParam.SelsarenLoginParam loginParam = new SdkJsonParam.SelsarenLoginParam();
        loginParam.userName = string.Empty;
        loginParam.isQuickGame = 1;
        loginParam.time = (int)(DateTime.UtcNow.ToFileTimeUtc() / 1000);
        loginParam.password = string.Empty;
        string jsd = JsonMapper.ToJson(loginParam);

        WWWForm form = new WWWForm();
        form.AddField("loginChannel", 0);
        form.AddField("loginParams", jsd);

        WWW w = new WWW(g_VerifyServer, form);

        yield return w;
        VerifyResponse vr = JsonMapper.ToObject<VerifyResponse>(w.text);
        if (vr.success == 1)
        {
            g_serverList = vr.serverList;
            g_userName = vr.loginData.userAccount;
            g_lastLogin = vr.lastLogin;

            int index = vr.loginData.loginKey.IndexOf(",pid=");
            g_loginKey =  vr.loginData.loginKey.Substring(0,index);
            string pwdString = vr.loginData.loginKey.Substring(index+5);
            pwdString = decodeByBase64(pwdString);

            PlayerPrefs.SetString("userAccount", g_userName);
            PlayerPrefs.SetString("password", pwdString);

            OnLoginSuccess();
        }
        else
        {
            MessageBox(transform, vr.errorData.errorMessage, null);
            PlayerPrefs.DeleteKey("password");
        }
    }

    public static string md5(string ConvertString)
    {

        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
        t2 = t2.Replace("-", "");

        return t2;
    }
    IEnumerator LoadLevel()
    {
        if (UpdateHandle.checkLocalMd5Match(m_md5))
        {
            AsyncOperation syn = Application.LoadLevelAsync("Game");
            yield return syn;
        }
        else
        {
            AsyncOperation syn = Application.LoadLevelAsync("Update");
            yield return syn;
        }
    }

	public string m_md5 = string.Empty;
    IEnumerator WaitForServerListAndLoadLevel(WWWForm form)
    {
        form.AddField("version", version);
        
        WWW www = new WWW(g_VerifyServer, form);
        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
            MessageBox(transform, "获取服务器列表失败！", "OnCancelResponse");            
            yield break;
        }

        VerifyResponse vr = JsonMapper.ToObject<VerifyResponse>(www.text);
        if (vr.success == 1)
        {
            g_serverList = vr.serverList;
            g_userName = vr.loginData.userAccount;
            g_lastLogin = vr.lastLogin;

            Transform save_list = transform.FindChild("account_list");
            Debug.Log(g_loginType);

            if (m_isFastGame)
            {
                if (g_loginType == SdkInit.LoginType.selsaren && save_list != null)
                {
                    transform.FindChild("account_list").GetComponent<accountlist>().save_account(g_userName);           //保存账号
                }
                int index = vr.loginData.loginKey.IndexOf(",pid=");       
                string pwdString = vr.loginData.loginKey.Substring(index + 5);
                pwdString = decodeByBase64(pwdString);
                PlayerPrefs.SetString("userAccount", g_userName);
                PlayerPrefs.SetString("password", pwdString);
                g_loginKey = vr.loginData.loginKey.Substring(0, index);
            }
            else
            {
                if (g_loginType == SdkInit.LoginType.selsaren && save_list != null)
                {
                    transform.FindChild("account_list").GetComponent<accountlist>().save_account(true);           //保存账号
                }
                g_loginKey = vr.loginData.loginKey;
            }

            OnLoginSuccess();


        }
        else
        {
            MessageBox(transform, vr.errorData.errorMessage, "OnCancelResponse");
            PlayerPrefs.DeleteKey("password");
            PlayerPrefs.DeleteKey("userAccount");
            yield break;
        }
    }
    public void OnSdkLoginCancel(string param)
    {
        _System.Exit();
    }

    public void OnCancelResponse()
    {
        _System.Exit();
    }
    public void OnYes()
    {
        
    }
    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UIManager.ConfirmMessageBox(transform, "确定要退出游戏吗？", "OnCancelResponse", "OnYes");
        }
    }
    public static void MessageBox(Transform parent, string text, string callback)
    {
        GameObject prefab = Resources.Load("UI/Common/MessageBox") as GameObject;
        GameObject newGo = GameObject.Instantiate(prefab.transform.gameObject) as GameObject;
        newGo.name = prefab.name;
        newGo.transform.parent = parent;
        newGo.layer = 8;
        newGo.transform.localScale = prefab.transform.localScale;
        newGo.transform.localPosition = prefab.transform.localPosition;

        newGo.transform.FindChild("Label").GetComponent<UILabel>().text = text;
        newGo.transform.GetComponent<MessageBox>().SetConfirmEventHandler(parent, callback);
        prefab = null;
    }

    public void OnSdkLoginFail(string param)
    {
        MessageBox(transform, param, "OnCancelResponse");
    }
    public void OnInitComplete(string param)
    {
        m_initComplete = true;
    }

    public void OnResponseGetPhoneInfo(string param)
    {
        g_phoneInfo = param;
    }

    public static void CallAndroidSdkObjFun(string methodName, params object[] args)
    {
        if (Application.platform != RuntimePlatform.Android) return;   //渠道 SDK 只在安卓手机上
        g_sdkObject.Call(methodName, args);
    }

    public IEnumerator GuanLoading()            //大包正常
    {
        if (m_loadingPoint > 3)
        {
            m_loadingPoint = 0;
        }
        string showStr = new string('.', m_loadingPoint);
        m_labelLoadingPoint.text = showStr;
        yield return new WaitForSeconds(1);
        m_loadingPoint++;
        m_loadingTime--;

        if (m_loadingTime <= 0 && !m_isLogining)
        {
            if (m_initComplete && g_loginType == SdkInit.LoginType.guan)
            {
                OnLoginSuccess();
                yield break;
            }      
        }
        StartCoroutine(GuanLoading());
    }

    public void GuanFastGame()
    {
        g_loginChanel = 100;
        StartCoroutine(GuanLoading());
        string userAccount = PlayerPrefs.GetString("userAccount");
        string password = PlayerPrefs.GetString("password");
        Debug.Log(userAccount);
        if (userAccount == null || userAccount.Length == 0 || password == null || password.Length == 0)
        {
            m_isFastGame = true; 
            SdkJsonParam.SelsarenLoginParam loginParam = new SdkJsonParam.SelsarenLoginParam();
            loginParam.userName = string.Empty;
            loginParam.isQuickGame = 1;
            loginParam.time = (int)(DateTime.UtcNow.ToFileTimeUtc() / 1000);
            loginParam.password = string.Empty;
            string jsd = JsonMapper.ToJson(loginParam);

            WWWForm form = new WWWForm();
            form.AddField("loginChannel", 0);
            form.AddField("loginParams", jsd);
            StartCoroutine(GuanWaitForServerListAndLoadLevel(form));
        }
        else
        { 
            SdkJsonParam.SelsarenLoginParam loginParam = new SdkJsonParam.SelsarenLoginParam();
            loginParam.userName = userAccount;
            loginParam.isQuickGame = 0;
            loginParam.time = (int)(DateTime.UtcNow.ToFileTimeUtc() / 1000);
            loginParam.password = md5(password.Trim() + loginParam.time.ToString());
            string jsd = JsonMapper.ToJson(loginParam);

            WWWForm form = new WWWForm();
            form.AddField("loginChannel", 0);
            form.AddField("loginParams", jsd);
            StartCoroutine(GuanWaitForServerListAndLoadLevel(form));
        }
    }

    IEnumerator GuanWaitForServerListAndLoadLevel(WWWForm form)
    {
        form.AddField("version", version);

        WWW www = new WWW(g_VerifyServer, form);
        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
            MessageBox(transform, "获取服务器列表失败！", "OnCancelResponse");
            yield break;
        }

        VerifyResponse vr = JsonMapper.ToObject<VerifyResponse>(www.text);
        if (vr.success == 1)
        {
            g_serverList = vr.serverList;
            g_userName = vr.loginData.userAccount;
            g_lastLogin = vr.lastLogin;

            Transform save_list = transform.FindChild("account_list");
            Debug.Log(g_loginType);

            if (m_isFastGame)
            {
                int index = vr.loginData.loginKey.IndexOf(",pid=");
                string pwdString = vr.loginData.loginKey.Substring(index + 5);
                pwdString = decodeByBase64(pwdString);
                PlayerPrefs.SetString("userAccount", g_userName);
                PlayerPrefs.SetString("password", pwdString);
                g_loginKey = vr.loginData.loginKey.Substring(0, index);
            }
            else
            {
                g_loginKey = vr.loginData.loginKey;
            }


            m_initComplete = true;
        }
        else
        {
            MessageBox(transform, vr.errorData.errorMessage, "OnCancelResponse");          
            yield break;
        }
    }
    #region sdk sucess response
    public void OnSdkLoginSuccess(string param)
    {
        SetStatus(LoginStatus.SdkLoginEnd);

        string jsonString = string.Empty;
        switch (g_loginType)
        { 
            case LoginType.uc:
                {
                    jsonString = MakeUcJsonString(param);
                    break;
                }
            case LoginType.v91:
                {
                    jsonString = Make91JsonString(param);
                    break;
                }
            case LoginType.downjoy:
                {
                    jsonString = MakeDownjoyJsonString(param);
                    break;
                }
            case LoginType.mi:
                {
                    jsonString = MakeMiJsonString(param);
                    break;
                }
            case LoginType.anzhi:
                {
                    jsonString = MakeAnZhiJsonString(param);
                    break;
                }
            case LoginType.ggg:
                {
                    jsonString = MakegggJsonString(param);
                    break;
                }
            case LoginType.feiliu:
			case LoginType.nduo:
            case LoginType.muzhiwang:
            case LoginType.ONEKILOCHI:
            case LoginType.MEIZU:
            case LoginType.SANXIANG:
            case LoginType.SHIZI:
            case LoginType.JINLI:
            case LoginType.GOOGLE:
            case LoginType.ZTE:
            case LoginType.ONEFIVE:
            case LoginType.ONESEVENSY:
            case LoginType.PIPA:
            case LoginType.P9P9:
                {
                    jsonString = MakeFeiLiuJsonString(param);
                    break;
                }
            case LoginType.egame:
                {
                    jsonString = MakeEgameJsonString(param);
                    break;
                }
            case LoginType.baoruan:
                {
                    jsonString = MakeBaoRuanJsonString(param);
                    break;
                }
            case LoginType.duoku:
                {
                    jsonString = MakeDuokuJsonString(param);
                    break;
                }
            case LoginType.jifeng:
                {
                    jsonString = MakeJiFengJsonString(param);
                    break;
                }
            case LoginType.wandoujia:
                {
                    jsonString = MakeWandoujiaJsonString(param);
                    break;
                }
            case LoginType.ld:
                {
                    jsonString = MakeLeDouJsonString(param);
                    break;
                }
            case LoginType.cw:
                {
                    jsonString = MakeCwJsonString(param);
                    break;
                }
            case LoginType.cmge:
                {
                    jsonString = MakeCmgeJsonString(param);
                    break;
                }
        }

        ServerLogin(param,jsonString);
    }

    #region login func
    void ServerLogin(string param,string jsonString)
    {
        g_loginChanel = (int)g_loginType;
        g_loginInfo = param;

        WWWForm form = new WWWForm();
        form.AddField("loginChannel", g_loginChanel);
        form.AddField("loginParams", jsonString);

        StartCoroutine(WaitForServerListAndLoadLevel(form));

    }
    #endregion

    #region make bytestring
    public string MakeUcJsonString(string param)
    {
        SdkJsonParam.UcLoginParam loginParam = new SdkJsonParam.UcLoginParam();
        loginParam.sid = param;
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string Make91JsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.V91LoginParam loginParam = new SdkJsonParam.V91LoginParam();
        loginParam.sessionId = strSplitInfo[0];
        loginParam.uin = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string MakeDownjoyJsonString(string param)
    {
        SdkJsonParam.DcnLoginParam loginParam = new SdkJsonParam.DcnLoginParam();
        string[] strSplitInfo = param.Split(',');
        loginParam.mid = strSplitInfo[0];
        loginParam.token = strSplitInfo[1];

        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string MakeMiJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.MiLoginParam loginParam = new SdkJsonParam.MiLoginParam();
        loginParam.session = strSplitInfo[0];
        loginParam.uid = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string MakeAnZhiJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.AnZhiLoginParam loginParam = new SdkJsonParam.AnZhiLoginParam();
        loginParam.userAccount = strSplitInfo[0];
        loginParam.time = strSplitInfo[1];
        loginParam.sign = strSplitInfo[2];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string MakegggJsonString(string param)
    {
        SdkJsonParam.GGGLoginParam loginParam = new SdkJsonParam.GGGLoginParam();
        loginParam.sid = param;
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }

    public string MakeFeiLiuJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.FeiliuLoginParam loginParam = new SdkJsonParam.FeiliuLoginParam();
        loginParam.uuid = strSplitInfo[0];
        loginParam.sign = strSplitInfo[1];
        loginParam.timestamp = strSplitInfo[2];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeEgameJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.EgameLoginParam loginParam = new SdkJsonParam.EgameLoginParam();
        loginParam.userAccount = strSplitInfo[0];
        loginParam.time = strSplitInfo[1];
        loginParam.sign = strSplitInfo[2];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeBaoRuanJsonString(string param)
    {
        SdkJsonParam.BaoRuanLoginParam loginParam = new SdkJsonParam.BaoRuanLoginParam();
        loginParam.token = param;
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeDuokuJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.DuoKuSdkLoginParam loginParam = new SdkJsonParam.DuoKuSdkLoginParam();
        loginParam.sessionid = strSplitInfo[0];
        loginParam.uid = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
	 public string MakeJiFengJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.JiFengLoginParams loginParam = new SdkJsonParam.JiFengLoginParams();
        loginParam.uid = strSplitInfo[0];
        loginParam.token = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
	public string MakeWandoujiaJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.WanDouJiaSdkLoginParam loginParam = new SdkJsonParam.WanDouJiaSdkLoginParam();
        loginParam.uid = strSplitInfo[0];
        loginParam.token = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeLeDouJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.LeDouParam loginParam = new SdkJsonParam.LeDouParam();
        loginParam.openId = strSplitInfo[0];
        loginParam.session_id = strSplitInfo[1];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeCwJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.CwLoginParam loginParam = new SdkJsonParam.CwLoginParam();
        loginParam.openId = strSplitInfo[0];
        loginParam.ip = strSplitInfo[1];
        loginParam.port = strSplitInfo[2];
        loginParam.timestamp = strSplitInfo[3];
        loginParam.sign = strSplitInfo[4];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    public string MakeCmgeJsonString(string param)
    {
        string[] strSplitInfo = param.Split(',');
        SdkJsonParam.CmgeLoginParam loginParam = new SdkJsonParam.CmgeLoginParam();
        loginParam.userId = strSplitInfo[0];
        loginParam.timestamp = strSplitInfo[1];
        loginParam.sign = strSplitInfo[2];
        string jsd = JsonMapper.ToJson(loginParam);
        return jsd;
    }
    #endregion
    #endregion
}
