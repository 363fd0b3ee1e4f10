/*
 * Acts as a static access point to the scene's "_System" object. It lazily looks up and caches its
 * sibling components, plus the BattlerManager, Scence and DateBase objects, and holds shared
 * player and bag data. It also switches the scene and battle cameras on and off, runs the
 * lucky-tree refresh timer, and handles Escape with an exit prompt. Exit calls the Android SDK
 * exit hook before quitting.
 */
using UnityEngine;
using System.Timers;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

public class _System : MonoBehaviour {
	/* *****************************************************************
	 * 游戏中访问各类数据，包括角色包含包裹，牌桌的数据
	 * ******************************************************************/


	public readonly static	PackBag bagPack = new PackBag();		//包包数据
	public readonly static CPlayerInfo playerInfo = new CPlayerInfo();
	public readonly static CPlayerInfo enemyInfo = new CPlayerInfo();

	/* *****************************************************************
	 * 游戏中访问各类数据，包括角色包含包裹，牌桌的数据
	 * ******************************************************************/

	private static _System s_instance;
	public static _System Instance
	{
		get
		{
			// Uses Unity's null check, so after the cached object is destroyed it is looked up
			// again on the next access. GameObject.Find returns null when no object is named
			// "_System".
			if(s_instance == null)
			{
				GameObject obj = GameObject.Find("_System");
				s_instance = obj.GetComponent<_System>();
			}

			return s_instance;
		}
	}

	private static NetWorld s_netWorld;
    public static NetWorld netWorld
    {
        get
		{
			if(s_netWorld == null)
			{
				s_netWorld =  Instance.GetComponent<NetWorld>();
			}

			return s_netWorld;
		}
    }

	private static GameDate s_gamedate;
	public static GameDate gamedate
	{
		get
		{
			if(s_gamedate == null)
			{
				s_gamedate = Instance.GetComponent<GameDate>();
			}
			
			return s_gamedate;
		}
	}
	
	private static PublicElement s_pubElemt;
	public static PublicElement pubElemt
	{
		get
		{
			if(s_pubElemt == null)
			{
				s_pubElemt =  Instance.GetComponent<PublicElement>();
			}
			
			return s_pubElemt;
		}
	}
	public static Chat_Date s_chatDate;
	public static Chat_Date chatDate
	{
		get
		{
			if(s_chatDate == null)
			{
				s_chatDate =  Instance.GetComponent<Chat_Date>();
				
			}
			
			return s_chatDate;
		}
	} 
	public static LoadRes s_LoadRes;
	public static LoadRes loadRes
	{
		get
		{
			if(s_LoadRes == null)
			{
				s_LoadRes =  Instance.GetComponent<LoadRes>();
				
			}
			
			return s_LoadRes;
		}
	}
	public static Music_Manager s_music_manager;
	public static Music_Manager music_manager
	{
		get
		{
			if(s_music_manager == null)
			{
				s_music_manager =  Instance.GetComponent<Music_Manager>();
				
			}
			return s_music_manager;
		}
	}

    ///Battler相关/////////////////////////////
    public static BattlerManager s_battle;
    public static BattlerManager battle
    {
        get
        {
            if (s_battle == null)
            {
                GameObject obj = GameObject.Find("BattlerManager");
                s_battle = obj.GetComponent<BattlerManager>();
            }

            return s_battle;
        }
    }

    ///////Scence相关////////////////////
    public static ScenceManager s_scence;
    public static ScenceManager scence
    {
        get
        {
            if (s_scence == null)
            {
                GameObject obj = GameObject.Find("Scence");
				// The Scence object may be absent, in which case the property returns null and the
				// lookup is retried on every access.
				if(null != obj) {
					s_scence = obj.GetComponent<ScenceManager>();
				}
            }
            return s_scence;
        }
    }

    ///DataBase相关//////////////////////
    private static DataBase s_dateBase;
    public static DataBase dateBase
    {
        get
        {
            if (s_dateBase == null)
            {
                s_dateBase = Instance.transform.FindChild("DateBase").GetComponent<DataBase>();
            }
            return s_dateBase;
        }
    }
	//场景战斗相机公共代码；
	public Camera ScenceCamera;
	public Camera BattlerCamera;

	public void SetCamera()
	{
		BattlerCamera = battle.transform.FindChild("Camera2D").GetComponent<Camera>();
		ScenceCamera = scence._camera;
	}

	//设置场景相机是否显示
	public bool SetScenceCamera(bool isTB, bool isScenceCamera)
	{
		if (scence == null)
			return false;
		// When the camera is not yet cached, this call only caches it and returns false without
		// applying the flags, so callers must call again.
		if (ScenceCamera == null) {
			ScenceCamera = scence._camera;
			return false;
		}
		ScenceManager _scence = scence;

		_scence.transform.FindChild ("Path").GetComponent<Path> ().SetScenceRoleMove (isScenceCamera);
		_scence.scenceEffect.SetEffect (isScenceCamera);
		_scence.Resoure.SetIsShowScecneItem(isScenceCamera);
		ScenceCamera.GetComponent<TBDragOrbit> ().enabled = isTB;
		ScenceCamera.GetComponent<Camera> ().enabled = isScenceCamera; 
		return true;
	}
	//设置战斗相机
	public bool SetBattleCamera(bool isBattlerCamera)
	{
		if (BattlerCamera == null) {
			BattlerCamera = battle.transform.FindChild ("Camera2D").GetComponent<Camera> ();
		}
		// Turning the battle camera off also removes the show-role model.
		if (isBattlerCamera == false)
			battle.showRole.DestroyShoeRoleMod ();
		BattlerCamera.GetComponent<Camera> ().enabled = isBattlerCamera;
		
		return true;
	}

    public static string GetNextRestTime( int hour, int minute, int second)
    {
        DateTime now = DateTime.Now.ToLocalTime();
        DateTime goalTime = new DateTime(now.Year, now.Month, now.Day, hour, minute, second);
        // A target equal to the current time also rolls over. Example: at 23:00, a target of
        // 22:00:00 gives tomorrow 22:00. The result is formatted with the current culture.
        if (goalTime.CompareTo(now) <= 0)
        {
            goalTime = goalTime.AddDays(1.0);
        }
        return goalTime.ToString();
    }

	void LateUpdate()
	{
		//点击退出
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			Transform root = UISystemManager.uiManager.transform;			
			Transform box = root.FindChild ("TipTwo");
			if (box != null) {
				string str1 = box.FindChild("GameObject").FindChild("Des").GetComponent<UILabel>().text;
				// Pressing Escape while the exit tip is showing closes it instead of opening a
				// second one. The check matches a word from the prompt text set below.
				if(str1.Contains("离开")){
					UIManager.isClickScreen = true;
					Destroy (box.gameObject);
					return;
				}
			}
			
			ClickTip.tipType = TipType.exit;
			
			ShowTip tip = root.GetComponent<ShowTip>();
			tip.InitTip("你确定要离开游戏",root,eShowTipType.Two);
			
			ClickTip.message = "outgame";
			
			UIManager.isClickScreen = false;
		}
	}


	//是否发送幸运树请求

	public bool isSendLuckyTreeInfo =false;
	public int LuckyTreeTimer = 0;
	/// <summary>
	/// Restarting by name cancels any running chain, so only one countdown is active. A value of 0
	/// or less stores the time but starts nothing.
	/// </summary>
	public void ScenceLuckyTree(int _time)
	{
		LuckyTreeTimer = _time;
		if(LuckyTreeTimer<=0){
			return;
		}
		StopCoroutine ("ScenceLuckyTreeTimer");
		StartCoroutine ("ScenceLuckyTreeTimer");
		
	}

	//耳朵日志屏幕日志
	private GUIStyle gs=new GUIStyle();
	private static string mesout = string.Empty;
	public static void GuiDebug( string des)
	{
		// Keeps appending without clearing, so mesout grows with every call.
		mesout = mesout+des+"\n";
	}
	void Awake()
	{
		gs.fontSize = 20;
		gs.normal.textColor = Color.black;
	}


	public IEnumerator ScenceLuckyTreeTimer()
	{
		if(LuckyTreeTimer <= 0)
		{
			if(UISystemManager.uiManager.transform.FindChild("Main_UI"))
			{
				netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeInfo",false);
			}
			yield break;				
		}

		// Waits in chunks of at most 60 seconds. Example: 150 waits 60, 60 and 30. At 0 it sends
		// the lucky-tree request, but only if a Main_UI child exists.
		int time = LuckyTreeTimer > 60 ? 60 : LuckyTreeTimer;
		yield return new WaitForSeconds ( time );
		LuckyTreeTimer = LuckyTreeTimer - time;
		StartCoroutine ("ScenceLuckyTreeTimer");
	}


	public void CheckSenceLuckyTreeColdDown()
	{
		//在场景并且是幸运树
		if(LuckyTreeTimer <= 0)
		{
			// ScenceManager.Building must be set before this runs, because only the timer is
			// checked first.
			Transform t = ScenceManager.Building.transform.FindChild ("luckyTree");

			if(t != null)
			{
				netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeInfo",false);
			}
		}
	}

	/// <summary>
	/// 退出
	/// </summary>
	public static void Exit()
	{
		// The SDK is told first, then the application quits.
		SdkInit.CallAndroidSdkObjFun("exitGame", new object[0]);

		Application.Quit ();
	}

}
