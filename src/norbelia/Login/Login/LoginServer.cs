using System;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;

using UnityEngine;


public class LoginServer : MonoBehaviour
{
	
    private SmartFox smartFox;
	public Transform loginUI;

    [SerializeField]
    private string serverLost;

    // Variables used for keeping track of server connection
    private bool shuttingDown = false;
    public bool debug = true;
	public static string serverIp = "203.0.113.10";
    public static int serverPort = 9933;

    public static string zone = "Selsaren";

    private string username = string.Empty;
    private string password = string.Empty;
    private string loginErrorMessage = string.Empty;
	


    void OnApplicationQuit()
    {
        shuttingDown = true;
    }

    void FixedUpdate()
    {
            smartFox.ProcessEvents();
    }
	

	void Start()
	{
		//tween界面
		TweenPosition tween = loginUI.parent.GetComponent<TweenPosition>();
		if (tween == null)
			return;
		
		tween.enabled = true;
		
	}
	
	void Connet()
	{
		smartFox=SmartFoxConnection.Connection;
		 ConnectionServer();
	}
	
	
	void Awake()
	{
		Connet();
	}
		
						

    void UnregisterSFSSceneCallbacks()
    {
		 smartFox.RemoveAllEventListeners();
    }
	
    public void OnConnection(BaseEvent evt)
    {

    }
	
	public void ConnectionServer()
	{
		if(!_System.netWorld.haveTo)
		{
			JoinGame(PlayerPrefs.GetString("userAccount"),PlayerPrefs.GetString("password"));

		}
		else
		{
			if(loginUI != null)
			{
				string account = PlayerPrefs.GetString("userAccount");
				string password = PlayerPrefs.GetString("password");
				
				if(account != string.Empty && password != string.Empty)
				{
					
					if(loginUI.FindChild("NoAccount") != null)
						UISystemManager.uiManager.DestroyResources(loginUI.FindChild("NoAccount").gameObject);
					
					GameObject go = (UnityEngine.Object.Instantiate(Resources.Load("UI/Login/HaveAccount"))as GameObject);
					go.transform.parent = loginUI;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					Transform gotra = go.transform;
					
					if(gotra != null)
					{
						loginUI.FindChild("account").GetComponent<UIInput>().label.text = account;
						loginUI.FindChild("passworld").GetComponent<UIInput>().label.text = password;
					}

				}
			}
		}
	}
	


	
	
    public void OnConnectionLost(BaseEvent evt)
    {
		
        loginErrorMessage = "Connection lost / no connection to server";
        UnregisterSFSSceneCallbacks();

    }
	
    public void OnDebugMessage(BaseEvent evt)
    {
        string message = (string)evt.Params["message"];
    }

    void OnloginError(BaseEvent evt)
    {
        string errorMessage = (string)evt.Params["errorMessage"];
		ClickTip.tipType = TipType.tip;
		transform.parent.GetComponent<ShowTip>().InitTip(errorMessage,transform.parent,eShowTipType.one);
		PlayerPrefs.DeleteKey("userAccount");
		PlayerPrefs.DeleteKey("password");

    }

    public void OnLogin(bool isSuccess)
    {
        if (isSuccess)
        {
			_System.loadRes.DestryLogin();
			_System.loadRes.LoadMain();
            _System.loadRes.LoadScencManager();

        }
		else
		{

			_System.loadRes.DestryLogin();
			_System.loadRes.LoadChooseRole();
            _System.netWorld.haveTo = false;
		}
    }

    public void JoinGame(string account,string pass)
    {

		if(!smartFox.IsConnected)
		{
			_System.netWorld.SeverMessage(serverLost);
            _System.netWorld.StartLink();	
			
			UnityEngine.Debug.Log("===hhhh=");
			
			return;

		}
			
    		
		_System.loadRes.SetLoading();
        ISFSObject data = new SFSObject();
        data.PutBool("isQuickGame", false);
        smartFox.Send( new LoginRequest(account, pass, zone,data));
	
		if(PlayerPrefs.GetString("userAccount") != account)
		{
			PlayerPrefs.DeleteKey("userAccount");
			PlayerPrefs.DeleteKey("password");
		}
			
		
    }


    public void FastGame()
    {
		if(!smartFox.IsConnected)
		{
		
			_System.netWorld.SeverMessage(serverLost);
            _System.netWorld.StartLink();	
			return;
		}
		
        ISFSObject data = new SFSObject();
        data.PutBool("isQuickGame", true);
        smartFox.Send(new LoginRequest(string.Empty, string.Empty, zone, data));
    }


  
}
