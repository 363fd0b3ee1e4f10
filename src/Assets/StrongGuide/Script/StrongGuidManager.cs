/*
 * Runs a fixed, scripted tutorial that walks the player through the game's screens one step at a
 * time, pointing at UI elements with an arrow, a hint box and a dragging finger. Start hides the
 * guide objects, covers the screen with a blocking collider and picks the first step from
 * newbieGuideStrongStageId. Each NextStrongGuide call runs the step held in eType and then moves
 * eType on by one, so steps run strictly in enum order. Most steps start polling coroutines that
 * wait for a panel or popup to appear before they place the arrow or advance. The last step loads
 * the weak guide and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StrongGuidanceManager : MonoBehaviour {
		
	[SerializeField] private GameObject arrow;
	[SerializeField] private GameObject NewBuildingTitle;
	[SerializeField] private GameObject Fingers;		//手指
	[SerializeField] private string[] strText;			
	
	[SerializeField] private GameObject title;							/*提示框*/
	[SerializeField] private UIPanel arrow2;                            /*第二个箭头*/
	[SerializeField] private UILabel mm_tex;							/*主线标题*/		
	[SerializeField] private string[] mmTex;							/*主线文字*/
	
	[SerializeField] private Vector3[] BuildingPos;
	[SerializeField] private Vector3 ComPos;                            /*副本位置*/
	[SerializeField] private Vector3 ComPos2;							/*副本位置*/
	[SerializeField] private Vector3 ComPos3;                            /*副本位置*/
	[SerializeField] private Vector3 [] mmpos;							/*主线位置*/
	
	[SerializeField] private string[] strBuilding;
	
	[SerializeField] private Transform empty;                           /*空壳*/
	[SerializeField] private Transform arrow_task;
	
	[SerializeField] private UITexture uiTexture;						/*特效*/
	[SerializeField] private Transform uibg;
	
	/// <summary>
	/// Filled in Start in a fixed order that every show-mask relies on: arrow, NewBuildingTitle,
	/// Fingers, title, then uibg.
	/// </summary>
	private GameObject[] GuideObj = new GameObject[5];
	private static Dictionary<string,int> mr;
	
	/// <summary>
	/// Name given to every temporary blocking collider from CreateCollicon, so DeleteStrongColl can
	/// find and remove them by name.
	/// </summary>
	private string addColl = "addColl";
	/// <summary>
	/// Copy of the step being run, set at the top of NextStrongGuide before eType is advanced.
	/// </summary>
	public int step;													/*新手引导步数*/
	private Transform missComlate;

	/// <summary>
	/// Maps a saved stage index (0 to 7) to the step a resumed tutorial starts from.
	/// </summary>
	private Dictionary<int,eStrongType> eStrongTypeList = new Dictionary<int, eStrongType>();
	/// <summary>
	/// Stage to resume from. StartGuide looks up this value minus one, so the default -1 gives key
	/// -2, which is not in the map, and no step runs.
	/// </summary>
	public static int newbieGuideStrongStageId = -1;
	List<Texture2D> listTexture = new List<Texture2D>();					/*特效文件列表*/

	public static bool isStrongGuide = false;
	
	/// <summary>
	/// The next step NextStrongGuide will run. It is static, so every instance shares it.
	/// </summary>
	public static eStrongType eType;
	
	Vector3 task_pos = new Vector3(-429.9f,-163.3233f,0f);
	Vector3 head_pos = new Vector3(-429.9f,269.8f,0f);
	/// <summary>
	/// Reusable buffers of positions and collider sizes passed to CreateCollicon. They are cleared
	/// before each use.
	/// </summary>
	List<Vector3> pos = new List<Vector3>();
	List<Vector3> scal = new List<Vector3>(); 
	/// <summary>
	/// The effect animation and the full-screen shield are set up before the guide objects are
	/// hidden, so input is blocked from the first frame.
	/// </summary>
	void Start ( ) {
		SetStrongShowEffect();
		CreateAllShield();
		/*存储*/
		GuideObj[0] = arrow;
		GuideObj[1] = NewBuildingTitle;
		GuideObj[2] = Fingers;
		GuideObj[3] = title;
		GuideObj[4] = uibg.gameObject;
		for(int i = 0; i < GuideObj.Length; i++){
			SetActive(GuideObj[i],false);
		}
		SetStrongGuideList();
		
		StartCoroutine(Set_arrow());
	}
	
	
	/// <summary>
	/// Turns a building-space position into UI coordinates: it adds the "Building" node's local
	/// offset, projects through the scene camera, moves the origin to the screen centre and
	/// rescales to a 960x640 layout. For example, with a 1920-wide screen, screen x 1440 gives
	/// 1440-960=480, then 480/1920*960=240.
	/// </summary>
	Vector3 screenpos(Vector3 targetpos)
	{
		
		Transform parent_ = ScenceManager.Instation.transform;
		Vector3 l_data = parent_.FindChild("Building").localPosition;
		
		targetpos += l_data;
		
		Vector3 pos;
		pos = new Vector3();
		
		Vector3 wordpos = ScenceManager.Instation._camera.WorldToScreenPoint(targetpos);
		Debug.Log(wordpos);
		pos.x = wordpos.x-Screen.width/2;
		pos.y = wordpos.y-Screen.height/2;
		Debug.Log(pos);	
		pos.x = pos.x/Screen.width*960;
		pos.y = pos.y/Screen.height*640;
		Debug.Log(pos);
		return pos;
		
	}
	
	
	/// <summary>
	/// Turns on the arrow's UIPanel only after 0.6 seconds.
	/// </summary>
	IEnumerator Set_arrow()
	{
		
		yield return new WaitForSeconds(0.6f);
		arrow.GetComponent<UIPanel>().enabled = true;
	}

	/// <summary>
	/// The keys run 0 to 7. Stage id 1 gives key 0 and starts at eStrong_0, and id 3 gives key 2
	/// and starts at eStrong_8.
	/// </summary>
	private void SetStrongGuideList(){
		eStrongTypeList.Add(0,eStrongType.eStrong_0);
		eStrongTypeList.Add(1,eStrongType.eStrong_4);
		eStrongTypeList.Add(2,eStrongType.eStrong_8);
		eStrongTypeList.Add(3,eStrongType.eStrong_15);
		eStrongTypeList.Add(4,eStrongType.eStrong_20);
		eStrongTypeList.Add(5,eStrongType.eStrong_27);
		eStrongTypeList.Add(6,eStrongType.eStrong_34);
		eStrongTypeList.Add(7,eStrongType.eStrong_40);
		Debug.Log(newbieGuideStrongStageId);
		// Resuming past the first stage shows the loading screen first. g_bNotCloseOnce is set to
		// 2 before StartLoading is called.
		if(newbieGuideStrongStageId > 1)
		{
			UISwitchLoading.g_bNotCloseOnce = 2;
			UISwitchLoading.StartLoading();
		}
		StartCoroutine(StartGuide(newbieGuideStrongStageId-1));
	}
	
	/// <summary>
	/// Polls every 0.1 seconds until the UI root has a "Main_UI" child, then runs the first step.
	/// Each retry starts a fresh coroutine and the current one ends, so only one poll is ever
	/// pending. An unknown key stops here with only a log line.
	/// </summary>
	private IEnumerator StartGuide(int _key){
		if(!eStrongTypeList.ContainsKey(_key)){
			Debug.Log("StrongGuide List is null");
			yield break;
		}
		eType = eStrongTypeList[_key];
		yield return new WaitForSeconds(0.1f);
		if(UISystemManager.uiManager.transform.FindChild("Main_UI")){
			NextStrongGuide();
			yield break;
		}
		StartCoroutine(StartGuide(_key));
	}
	
	/// <summary>
	/// Waits in 0.5-second rounds until the "mission_complate0" popup exists, then destroys it. It
	/// keeps polling if the popup never appears.
	/// </summary>
	private IEnumerator for_close_mis()
	{
		Debug.Log("close_in");
		yield return new WaitForSeconds(0.5f);
		Transform tran = UISystemManager.uiManager.transform.FindChild("mission_complate0");
		if(tran != null)
		{
			Destroy(tran.gameObject);
		}
		else
		{
			StartCoroutine(for_close_mis());
		}
	}
	/// <summary>
	/// Waits in 1-second rounds for the mission-complete popup, then points the arrow at ComPos. It
	/// shows only the arrow (the first mask entry) and widens the arrow's collider to 7x8 so the
	/// whole popup area can be tapped.
	/// </summary>
	private IEnumerator find_mis()
	{
		yield return new WaitForSeconds(1f);
		Transform tran = UISystemManager.uiManager.transform.FindChild("mission_complate0");
		if(tran != null)
		{
			SetBuildingArrow(arrow.transform,ComPos,eArrowType.left,strText[22]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,false,false,false},2.5f,0.1f));
			SetArrowCollider(7,8);
		}
		else
		{
			StartCoroutine(find_mis());
		}
	}
	/// <summary>
	/// Once started, runs one step and then another every second, with no end condition.
	/// </summary>
	private IEnumerator auto_go()
	{
		NextStrongGuide();
		yield return new WaitForSeconds(1f);
		StartCoroutine(auto_go());
	}
	

	/// <summary>
	/// Shows or hides the task-button arrow.
	/// </summary>
	private void set_arrow_task(bool type)
	{
		UISystemManager.uiManager.set_enable(arrow_task,type,false);
	}

	/// <summary>
	///  执行下一步骤
	/// </summary>
	private void NextStrongGuide(){
		
		// Clearing the colliders from the last step and hiding every guide object first means each
		// case starts from a blank overlay and only shows what it needs.
		step = (int)eType;
		Debug.Log(eType);
		DeleteStrongColl();
		for(int i = 0; i < GuideObj.Length; i++){
			SetActive(GuideObj[i],false);
		}
		switch(eType){

		//任务
		case eStrongType.eStrong_0:
			StartCoroutine(Show(GuideObj,new bool[]{false,false,false,true,false},1,0.5f));
			set_arrow_task(true);
			Set_mm(mmTex[0]);
			break;
		case eStrongType.eStrong_1:
			set_arrow_task(false);
			_System.netWorld.SendQuestionScenceInfo("Task.getTaskList",true);
			// Requests the task list, then polls until the task panel's "Close" button exists.
			// Arrow and uibg are shown once it is found.
			StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI,"taskUI","Close",arrow.transform,eArrowType.right,strText[3],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_2:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			Set_mm(mmTex[1]);
			set_arrow2(true);
			// head_pos is a local position, so the local-space arrow placer is used, after a
			// 0.5-second delay.
			StartCoroutine(SetShowArrow_local(arrow.transform,head_pos,eArrowType.left,strText[0],0f,0.5f));
			StartCoroutine(Show(GuideObj,new bool[]{false,false,false,true,true},1,0.5f));
			
			break;
		//到副本
		case eStrongType.eStrong_3:
			Debug.Log("in");
			set_arrow2(false);
			UISystemManager.uiManager.jump_to_ui(jump_type.GD_WJ,jump_from.None);
			StartCoroutine(find_mis());
			break;
			
		case eStrongType.eStrong_4:
			Debug.Log("in");
			// If the hero screen is not open yet, it is opened. Otherwise the leftover mission
			// popup is closed and the hero page is requested. Both branches point at ComPos2.
			if(UISystemManager.uiManager.gdUI == null)
			{
				UISystemManager.uiManager.jump_to_ui(jump_type.GD_WJ,jump_from.None);
				SetBuildingArrow(arrow.transform,ComPos2,eArrowType.left,strText[25]);	
				Set_mm(mmTex[2],true,false,mmpos[0].y);
				SetArrowCollider(7,8);
			}
			else
			{
				missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
				if(missComlate != null)
				{
					Destroy(missComlate.gameObject);
				}
				else
				{
					StartCoroutine(for_close_mis());
				}
				_System.netWorld.SendQuestionScenceInfo("Palace.getHeroPage",false);
				SetBuildingArrow(arrow.transform,ComPos2,eArrowType.left,strText[25]);	

				Set_mm(mmTex[2],true,false,mmpos[0].y);
				SetArrowCollider(7,8);
			}
		
			break;
		case eStrongType.eStrong_5:

			((UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI/main/click_wujiang"))).GetComponent<TabItem_h>().OnClick();
			Set_mm(mmTex[3],false,false,mmpos[1].y);
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","General_UI/BB_list/Panel/RoleHead_b/equip",arrow.transform,eArrowType.left,strText[20],GuideObj,new bool[]{true,false,false,true,true}));
			// 1x1.51 is a small collider, so only the arrow itself can be tapped.
			SetArrowCollider(1,1.51f);
			break;
		case eStrongType.eStrong_6:
			(((UISystemManager.uiManager.gdUI.transform.FindChild("General_UI/BB_list/Panel/RoleHead_b"))).GetComponent<GDClick>()).OnClick();
			(((UISystemManager.uiManager.gdUI.transform.FindChild("General_UI/BB_list/Panel/RoleHead_b"))).GetComponent<GDClick>()).OnClick();
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_7:
			// The mission popup is destroyed now if it exists, or later by for_close_mis once it
			// appears.
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Main_UI/close",arrow.transform,eArrowType.right,strText[3],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_8:
			if(UISystemManager.uiManager.gdUI != null)
			{
				UISystemManager.uiManager.gdUI.close_show();
			}
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			// Fills the new-building banner, then points at its Button. The mask shows the arrow,
			// the banner and uibg.
			StartCoroutine(NewBuildingTitle.GetComponent<NewBuildingTitle>().SetInform(strBuilding[0],eBuildingName.eChengMeng));
			SetShowArrow(arrow.transform,NewBuildingTitle.transform.FindChild("Button").position,eArrowType.left,strText[5]);
			StartCoroutine(Show(GuideObj,new bool[]{true,true,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_9:
			// Loads the building before the arrow is placed at its fixed position.
			StartCoroutine(ScenceManager.Building.LoadBuilding("dungeons"));
			SetBuildingArrow(arrow.transform,BuildingPos[1],eArrowType.right,strText[6]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_10:
			_System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","duplicateBG/Panel/List/1",arrow.transform,eArrowType.left,strText[7],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_11:
			((UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/List/1"))).GetComponent<DuplicateClick>().OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","InnerCity/Attack",arrow.transform,eArrowType.right,strText[8],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_12:
			((UISystemManager.uiManager.duplicate.transform.FindChild("InnerCity/Attack"))).GetComponent<InnerCityClick>().OnClick();
			// The attack click leads into a battle, so the arrow waits for the BattleReward popup
			// instead of a panel child.
			StartCoroutine(StrongGuide_BattleReward());
			break;
		case eStrongType.eStrong_13:
			// Presses OK on the battle reward through its click coroutine, then waits for the
			// mission popup.
			StartCoroutine(((UISystemManager.uiManager.battleReward.transform.FindChild("OK"))).GetComponent<UIClick>().ClickBattler("OK"));
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_14:
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","Info/Back",arrow.transform,eArrowType.right,strText[9],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_15:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			StartCoroutine(NewBuildingTitle.GetComponent<NewBuildingTitle>().SetInform(strBuilding[1],eBuildingName.eSBF_QH));
			SetShowArrow(arrow.transform,NewBuildingTitle.transform.FindChild("Button").position,eArrowType.left,strText[5]);
			StartCoroutine(Show(GuideObj,new bool[]{true,true,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_16:
			StartCoroutine(ScenceManager.Building.LoadBuilding("blacksmith"));
			SetBuildingArrow(arrow.transform,BuildingPos[2],eArrowType.right,strText[10]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_17:
			_System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.sbfUI,"SBF","QH_UI/up_grade",arrow.transform,eArrowType.right,strText[11],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_18:
			((UISystemManager.uiManager.sbfUI.transform.FindChild("QH_UI/up_grade"))).GetComponent<SBFClick>().OnClick();
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_19:
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.sbfUI,"SBF","Main_UI/close",arrow.transform,eArrowType.right,strText[9],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_20:
			// Shows the loading screen, refreshes main data and re-enables the task-button arrow.
			UISwitchLoading.StartLoading();
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			set_arrow_task(true);
			break;
			
		//任务
		case eStrongType.eStrong_21:
			set_arrow_task(false);
			_System.netWorld.SendQuestionScenceInfo("Task.getTaskList",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI,"taskUI","goon",arrow.transform,eArrowType.left,strText[5],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_22:
			((UISystemManager.uiManager.taskUI.transform.FindChild("goon"))).GetComponent<TaskClick>().OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","duplicateBG/Panel/List/1",arrow.transform,eArrowType.left,strText[7],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_23:
			((UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/List/1"))).GetComponent<DuplicateClick>().OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","InnerCity/Attack",arrow.transform,eArrowType.right,strText[8],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_24:
			((UISystemManager.uiManager.duplicate.transform.FindChild("InnerCity/Attack"))).GetComponent<InnerCityClick>().OnClick();
			StartCoroutine(StrongGuide_BattleReward());
			break;
		case eStrongType.eStrong_25:
			StartCoroutine(((UISystemManager.uiManager.battleReward.transform.FindChild("OK"))).GetComponent<UIClick>().ClickBattler("OK"));
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_26:
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate,"Duplicate","Info/Back",arrow.transform,eArrowType.right,strText[9],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_27:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.mainInfo,"mainInfo","tool/tool_s/task",arrow.transform,eArrowType.left,strText[0],GuideObj,new bool[]{true,false,false,false,true}));
			
			break;
		case eStrongType.eStrong_28:
			_System.netWorld.SendQuestionScenceInfo("Task.getTaskList",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI,"taskUI","goon",arrow.transform,eArrowType.left,strText[5],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_29:
			_System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","FengLu_UI/btn/Shengguan_UI",arrow.transform,eArrowType.right,strText[13],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_30:
			((UISystemManager.uiManager.gdUI.transform.FindChild("FengLu_UI/btn/Shengguan_UI"))).GetComponent<GDClick>().OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Shengguan_UI/_Shengguan_UI/Shengguan",arrow.transform,eArrowType.right,strText[14],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_31:
			((UISystemManager.uiManager.gdUI.transform.FindChild("Shengguan_UI/_Shengguan_UI/Shengguan"))).GetComponent<GDClick>().OnClick();
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_32:
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Shengguan_UI/_Shengguan_UI/black",arrow.transform,eArrowType.right,strText[1],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_33:
			((UISystemManager.uiManager.gdUI.transform.FindChild("Shengguan_UI/_Shengguan_UI/black"))).GetComponent<GDClick>().OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Main_UI/close",arrow.transform,eArrowType.right,strText[9],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_34:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			StartCoroutine(NewBuildingTitle.GetComponent<NewBuildingTitle>().SetInform(strBuilding[2],eBuildingName.eDJT_ZW));
			SetShowArrow(arrow.transform,NewBuildingTitle.transform.FindChild("Button").position,eArrowType.left,strText[5]);
			StartCoroutine(Show(GuideObj,new bool[]{true,true,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_35:
			StartCoroutine(ScenceManager.Building.LoadBuilding("hero"));
			SetBuildingArrow(arrow.transform,BuildingPos[3],eArrowType.right,strText[15]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_36:
			_System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.djtUI,"DJT","Choose_general_UI/general_list/Panel/RoleHead",arrow.transform,eArrowType.right,strText[4],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_37:
			// Picks the third child of the general list (index 2), not the first RoleHead that the
			// previous step pointed at.
			Transform roleHead_ = UISystemManager.uiManager.djtUI.transform.FindChild("Choose_general_UI/general_list/Panel").GetChild(2);
			DJTClick djtClick_ = roleHead_.GetComponent<DJTClick>();
			djtClick_.OnClick();
			StartCoroutine(FindTransform(UISystemManager.uiManager.djtUI,"DJT","Choose_general_UI/Panel/buy_general/buy_general",arrow.transform,eArrowType.right,strText[16],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_38:
			((UISystemManager.uiManager.djtUI.transform.FindChild("Choose_general_UI/Panel/buy_general/buy_general"))).GetComponent<DJTClick>().OnClick();
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_39:
			Transform getHero_ = UISystemManager.uiManager.transform.FindChild("Get_Hero");
			if(getHero_ != null)
			{
				Destroy(getHero_.gameObject);
			}
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.djtUI,"DJT","Main_UI/Close",arrow.transform,eArrowType.right,strText[9],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_40:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			StartCoroutine(NewBuildingTitle.GetComponent<NewBuildingTitle>().SetInform(strBuilding[3],eBuildingName.eGD_BZ));
			SetShowArrow(arrow.transform,NewBuildingTitle.transform.FindChild("Button").position,eArrowType.left,strText[5]);
			StartCoroutine(Show(GuideObj,new bool[]{true,true,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_41:
			SetBuildingArrow(arrow.transform,BuildingPos[0],eArrowType.left,strText[2]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,false,false,true},1,0.1f));
			break;
		case eStrongType.eStrong_42:
			_System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage",true);
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Main_UI/main/click_buzhen",arrow.transform,eArrowType.right,strText[17],GuideObj,new bool[]{true,false,false,false,true}));
			break;
		case eStrongType.eStrong_43:
			// The shield is removed so the player can drag a hero. Unwanted buttons are blocked
			// separately below.
			DeleteAllShield();
			((UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI/main/click_buzhen"))).GetComponent<TabItem_h>().OnClick();
			Vector3 startPos_ = UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/general_list").localPosition;
			// The finger starts 100 units below the general list and slides to formation slot 8.
			startPos_.y -= 100;
			Vector3 endPos_ = UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/buzhen/8").localPosition;
			StartCoroutine(StrongGuide_Fingers(Fingers,startPos_,endPos_,5f));
			SetShowArrow(arrow.transform,UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/buzhen/8").position,eArrowType.right,strText[18]);
			StartCoroutine(Show(GuideObj,new bool[]{true,false,true,false,true},1,0.1f));
			// The arrow's collider is turned off so a tap on it cannot skip the drag. BuzhenNext
			// advances instead.
			arrow.transform.FindChild("arrow").GetComponent<BoxCollider>().enabled = false;
			pos.Clear();
			scal.Clear();
			// Blocks the Save button (its collider padded by 10) and the hero tab (210x610 padded
			// to 220x620) while the drag is in progress.
			pos.Add(UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/Save").localPosition);
			scal.Add(UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/Save").GetComponent<BoxCollider>().size);
			pos.Add(UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI/main/click_wujiang").localPosition);
			scal.Add(new Vector3(210,610,-1));
			CreateCollicon(pos,scal);
			StartCoroutine(BuzhenNext());
			break;
		case eStrongType.eStrong_44:
			// With the drag done, tapping the arrow is allowed again, and Save is no longer
			// blocked. Only the hero tab stays covered.
			arrow.transform.FindChild("arrow").GetComponent<BoxCollider>().enabled = true;
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","BuZhen_UI/Save",arrow.transform,eArrowType.right,strText[21],GuideObj,new bool[]{true,false,false,false,true}));
			pos.Clear();
			scal.Clear();
			pos.Add(UISystemManager.uiManager.gdUI.transform.FindChild("Main_UI/main/click_wujiang").localPosition);
			scal.Add(new Vector3(210,610,-1));
			CreateCollicon(pos,scal);
			break;
		case eStrongType.eStrong_45:
			// The full-screen shield goes back before Save is clicked, so the rest of the tutorial
			// blocks input again.
			CreateAllShield();
			((UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/Save"))).GetComponent<GDClick>().OnClick();
			StartCoroutine(find_mis());
			break;
		case eStrongType.eStrong_46:
			missComlate = UISystemManager.uiManager.transform.FindChild("mission_complate0");
			if(missComlate != null)
			{
				Destroy(missComlate.gameObject);
			}
			else
			{
				StartCoroutine(for_close_mis());
			}
			StartCoroutine(FindTransform(UISystemManager.uiManager.gdUI,"Ground","Main_UI/close",arrow.transform,eArrowType.right,strText[3],GuideObj,new bool[]{true,false,false,false,true}));
			SetArrowCollider(1,1);
			break;
		case eStrongType.eStrong_47:
			_System.netWorld.SendQuestionScenceInfo("User.mainData",true);
			// Places the second arrow and shows main-line text mmTex[4].
			SetsecondArrow();
			Set_mm(mmTex[4]);
			break;
		case eStrongType.eStrong_48:
			set_arrow2(false);
			UISystemManager.uiManager.mainInfo.Set_man_instruct(true);
			// Hides the second arrow and turns on the main-screen instruction and the empty
			// overlay.
			UISystemManager.uiManager.set_enable(empty,true,true);
			
			break;
		case eStrongType.eStrong_49:
			UISystemManager.uiManager.set_enable(empty,false,true);
			UISystemManager.uiManager.mainInfo.Set_man_instruct(false);
			Set_mm(mmTex[5]);
			StartCoroutine(FindTransform(UISystemManager.uiManager.mainInfo,"mainInfo","tool/tool_s/task",arrow.transform,eArrowType.left,strText[0],GuideObj,new bool[]{true,false,false,true,false}));
			SetArrowCollider(7,8);
			
			break;
		case eStrongType.eStrong_50:
			_System.netWorld.SendQuestionScenceInfo("Task.getTaskList",true);
			// Final step: requests the task list and hands over to the weak guide.
			StartCoroutine(Delete());
			break;
		}
		// Advancing after the switch means a step's own coroutines can call NextStrongGuide later
		// and get the following step.
		eType=(eStrongType)((int)eType+1);
	}

		
		/// <summary>
		/// Shows the hint box. An empty mmtx keeps the label's current text. pos sets only the y of
		/// the "talking" node, and x and z are reset to 0.
		/// </summary>
		private void Set_mm(string mmtx="",bool show_contin=false,bool showbg=false,float pos=0){
			title.SetActiveRecursively(true);
			Transform l_=title.transform;
			
			if(mmtx!=string.Empty)
			{
				mm_tex.text=mmtx;
			}
			
			UISystemManager.uiManager.set_enable(l_.FindChild("talking/continute"),show_contin,false);
			
			UISystemManager.uiManager.set_enable(l_.FindChild("bg"),showbg,true);
			
			l_.FindChild("talking").localPosition = new Vector3(0,pos,0);
		}
		

	/// <summary>
	/// Same lookup without a show-mask, so no guide objects are toggled.
	/// </summary>
	private IEnumerator FindTransform(Object _transfrom,string _transformName,string _path,Transform _arrow,eArrowType _type,string _text){
		yield return StartCoroutine(FindTransform(_transfrom,_transformName,_path,_arrow,_type,_text,null,null));
	}
	/// <summary>
	/// Finds the element at _path under the panel named by _transformName. If it is missing, it
	/// tries again every 0.1 seconds in a new coroutine. _transfrom is always overwritten from the
	/// panel name, so its passed value does not matter. An unrecognised name never finds anything
	/// and keeps polling.
	/// </summary>
	private IEnumerator FindTransform(Object _transfrom,string _transformName,string _path,Transform _arrow,eArrowType _type,string _text, GameObject[] _obj, bool[] _show){
		Transform t_ = null;
		float posY_ = 0;
		switch(_transformName){
			case "mainInfo":
				_transfrom = UISystemManager.uiManager.mainInfo;
				if(_transfrom != null){
					t_ = UISystemManager.uiManager.mainInfo.transform.FindChild(_path);
				}
				break;
			case "taskUI":
				_transfrom = UISystemManager.uiManager.taskUI;
				if(_transfrom != null){
					t_ = UISystemManager.uiManager.taskUI.transform.FindChild(_path);
				}
				break;
			case "Ground":
				_transfrom = UISystemManager.uiManager.gdUI;
				if(_transfrom != null){
					t_ = UISystemManager.uiManager.gdUI.transform.FindChild(_path);
				}
				break;
		case "Duplicate":
			_transfrom = UISystemManager.uiManager.duplicate;
			if(_transfrom != null){
				t_ = UISystemManager.uiManager.duplicate.transform.FindChild(_path);
				if(t_ != null){
					// The dungeon background's collider is turned off so it does not catch the tap
					// meant for the target.
					UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/BG").GetComponent<BoxCollider>().enabled = false;
					if(t_.name == "Attack"){
						// An Attack button whose collider is still disabled counts as not found,
						// so the arrow waits until it can be pressed.
						if(!t_.GetComponent<BoxCollider>().enabled == true){
							Debug.Log("===");
							t_ =  null;
						}
					}
				}
			}
			break;
		case "SBF":
			_transfrom = UISystemManager.uiManager.sbfUI;
			if(_transfrom != null){
				t_ = UISystemManager.uiManager.sbfUI.transform.FindChild(_path);
			}
			break;
		case "DJT":
			_transfrom = UISystemManager.uiManager.djtUI;
			if(_transfrom != null){
				t_ = UISystemManager.uiManager.djtUI.transform.FindChild(_path);
				if(t_ != null && t_.name == "RoleHead"){
					// The hero-list RoleHead gets the arrow 160 units lower.
					posY_ = -160;
				}
			}
			break;
		}
		if(t_ == null){
			yield return new WaitForSeconds(0.1f);
			StartCoroutine(FindTransform(_transfrom,_transformName,_path,_arrow,_type,_text,_obj,_show));
		}else{
			if(_type != eArrowType.none){
				if(posY_ == 0){
					SetShowArrow(_arrow,t_.position,_type,_text);
				}else{
					SetShowArrow(_arrow,t_.position,_type,_text,posY_);
				}
			}
			// Waits one physics step after placing the arrow before applying the mask, so entry i
			// of _show sets _obj[i].
			yield return new WaitForFixedUpdate();
			if(_obj!= null){
				for(int i = 0; i < _obj.Length; i++){
					SetActive(_obj[i],_show[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Places the arrow by local position, for targets at fixed layout spots, and activates it with
	/// all its children.
	/// </summary>
	private void SetBuildingArrow(Transform _arrow,Vector3 _pos,eArrowType _type,string _text){
		Debug.Log(_arrow);
		_arrow.localPosition = _pos;
		_arrow.gameObject.SetActiveRecursively(true);
		SetArrowDir(_arrow.FindChild("arrow"),uibg.transform,_type);
		SetShowArrowText(_arrow.FindChild("Label").gameObject,_text);
	}
	/// <summary>
	/// Puts the arrow on the target's world position, then pushes it 130 units sideways in local x:
	/// left adds 130 and right subtracts 130. z is flattened to 0. A target at local x 200 with a
	/// left arrow ends at 330.
	/// </summary>
	public void SetShowArrow(Transform _arrow,Vector3 _pos,eArrowType _type,string _text){
		_arrow.position = _pos;
		Vector3 pos_ = _arrow.localPosition;
		pos_.z = 0;
		switch(_type){
		case eArrowType.left:
			pos_.x	+= 130f;
			break;
		case eArrowType.right:
			pos_.x -= 130f;
			break;
		}
		_arrow.localPosition = pos_;
		SetArrowDir(_arrow.FindChild("arrow"),uibg.transform,_type);
		SetShowArrowText(_arrow.FindChild("Label").gameObject,_text);
	}
	/// <summary>
	/// Same as the overload above, plus a local y offset. For example, -160 for a RoleHead target.
	/// </summary>
	public void SetShowArrow(Transform _arrow,Vector3 _pos,eArrowType _type,string _text,float _posY){
		_arrow.position = _pos;
		Vector3 pos_ = _arrow.localPosition;
		switch(_type){
			case eArrowType.left:
				pos_.x	+= 130f;
				break;
			case eArrowType.right:
				pos_.x -= 130f;
				break;
		}
		pos_.y += _posY;
		pos_.z = 0;
		_arrow.localPosition = pos_;
		SetArrowDir(_arrow.FindChild("arrow"),uibg.transform,_type);
		SetShowArrowText(_arrow.FindChild("Label").gameObject,_text);
	}
	
	/// <summary>
	/// _pos is read as a local position here, applied after wait_time, and then offset like the
	/// world-space version.
	/// </summary>
	public IEnumerator SetShowArrow_local(Transform _arrow,Vector3 _pos,eArrowType _type,string _text,float _posY,float wait_time)
	{
		yield return new WaitForSeconds(wait_time);
		_arrow.localPosition = _pos;
		Vector3 pos_ = _arrow.localPosition;
		switch(_type){
		case eArrowType.left:
			pos_.x	+= 130f;
			break;
		case eArrowType.right:
			pos_.x -= 130f;
			break;
		}
		pos_.y += _posY;
		pos_.z = 0;
		_arrow.localPosition = pos_;
		SetArrowDir(_arrow.FindChild("arrow"),uibg.transform,_type);
		SetShowArrowText(_arrow.FindChild("Label").gameObject,_text);
	}
	
/// <summary>
/// Adds a UILabel if the label object lacks one, then sets its text.
/// </summary>
private void SetShowArrowText(GameObject _label,string _text){
		UILabel label = _label.GetComponent<UILabel>();
		if(label == null){
			label = _label.AddComponent<UILabel>();
		}
		label.text = _text;
	}
	
	/// <summary>
	/// Flips the arrow sprite by the sign of its x scale, moves the _collision transform onto the
	/// arrow, then shifts it 130 units back toward the target, opposite to the offset SetShowArrow
	/// applied. Left uses negative scale and -130, right uses positive scale and +130.
	/// </summary>
	private void SetArrowDir(Transform _arrow,Transform _collision,eArrowType _type){
		Vector3 arrowScale_ = _arrow.localScale;
		_collision.position = _arrow.position;
		Vector3 collPos_ = _collision.localPosition;
		switch(_type){
		case eArrowType.left:
			arrowScale_.x = -Mathf.Abs(arrowScale_.x);
			collPos_.x -= 130f;
			break;
		case eArrowType.right:
			arrowScale_.x = Mathf.Abs(arrowScale_.x);
			collPos_.x += 130f;
			break;
		}
		_arrow.localScale = arrowScale_;
		_collision.localPosition = collPos_;
		
		// The bob tween always uses the arrow field, not _arrow. It runs from the arrow's current
		// local spot to 20 units to its right.
		TweenPosition p_=arrow.GetComponent<TweenPosition>();
		p_.from=arrow.transform.localPosition;
		Vector3 l_=arrow.transform.localPosition;
		l_.x+=20;
		p_.to=l_;
	}
	/// <summary>
	/// SetActiveRecursively toggles the object and all of its children.
	/// </summary>
	private void SetActive(GameObject _o,bool _isShow){
		_o.SetActiveRecursively(_isShow);
	}
	
	
	
	/// <summary>
	/// Polls every 0.5 seconds for the BattleReward popup. Once found, it waits 1.5 seconds more,
	/// then shows the arrow and uibg pointing at OK.
	/// </summary>
	private IEnumerator StrongGuide_BattleReward(){
		yield return new WaitForSeconds(0.5f);
		Transform t_ = UISystemManager.uiManager.transform.FindChild("BattleReward");
		if(t_ == null){
			StartCoroutine(StrongGuide_BattleReward());
		}else{
			yield return new WaitForSeconds(1.5f);
			SetActive(arrow,true);
			SetActive(uibg.transform.gameObject,true);
			SetShowArrow(arrow.transform,t_.FindChild("OK").position,eArrowType.right,strText[5]);
		}
	}
	
	/// <summary>
	/// Each physics step moves the finger up to _changetime units toward _endPos. Within 0.1 of the
	/// end, it snaps back to _startPos and loops with no end. At 5 units a step, a 300-unit path
	/// takes 60 steps.
	/// </summary>
	private IEnumerator StrongGuide_Fingers(GameObject _o,Vector3 _startPos,Vector3 _endPos,float _changetime){
		yield return new WaitForFixedUpdate();
		_o.transform.localPosition = Vector3.MoveTowards(_o.transform.localPosition,_endPos,_changetime);
		if(Vector3.Distance(_o.transform.localPosition,_endPos) < 0.1f){
			_o.transform.localPosition = _startPos;
		}
		StartCoroutine(StrongGuide_Fingers(_o,_startPos,_endPos,_changetime));
	}
	

	
	/// <summary>
	/// After wait_time, applies the mask index by index, so _show must be at least as long as _obj.
	/// For GuideObj, {true,false,false,false,true} shows the arrow and uibg only.
	/// </summary>
	private IEnumerator Show(GameObject[] _obj,bool[] _show,float _time,float wait_time=0.1f){
		yield return new WaitForSeconds(wait_time);
		for(int i = 0; i < _obj.Length; i++)
		{
			if(_obj != null)
			{
				SetActive(_obj[i],_show[i]);
			}
			else
			{
				StartCoroutine(Show(_obj,_show,0.5f,0.1f));
			}
		}
	}
	
	/// <summary>
	/// Each entry becomes a child named addColl on layer 11, using _pos[i] and _collScal[i]
	/// together. The collider sits 5 units forward in z and is padded by 10 in x and y.
	/// </summary>
	private void CreateCollicon(List<Vector3> _pos, List<Vector3> _collScal){
		for(int i = 0; i < _pos.Count; i++){
			GameObject o_ = new GameObject();
			o_.name = addColl;
			o_.layer = 11;
			o_.transform.parent = transform;
			o_.transform.localPosition = _pos[i];
			o_.transform.localScale = Vector3.one;
			BoxCollider bc_ = o_.AddComponent<BoxCollider>();
			bc_.center = new Vector3(0,0,-5);
			Vector3 l_=_collScal[i];
			l_.x+=10;
			l_.y+=10;
			bc_.size = l_;
		}
	}

	/// <summary>
	/// Every 0.5 seconds it counts the formation slots that hold at least one child. When two or
	/// more are filled, it runs the next step.
	/// </summary>
	private IEnumerator BuzhenNext(){
		yield return new WaitForSeconds(0.5f);
		Transform l_ = UISystemManager.uiManager.gdUI.transform.FindChild("BuZhen_UI/buzhen_generalList");
		int count = 0;
		for(int i = 0; i < l_.GetChildCount(); i++){
			Transform tt_ = l_.GetChild(i);
			if(tt_.GetChildCount() > 0){
				count++;
			}
		}
		if(count >= 2){
			NextStrongGuide();
		}else{
			StartCoroutine(BuzhenNext());
		}
	}

	/// <summary>
	/// Does nothing while the object has 5 or fewer children. Otherwise it removes every addColl
	/// child. Destroy takes effect at the end of the frame, so the child indices stay valid during
	/// the loop.
	/// </summary>
	private void DeleteStrongColl(){
		int DeleteCount_ = transform.GetChildCount();
		if(DeleteCount_ <= 5){return;}
		for(int i = 0; i < DeleteCount_; i++){
			if(transform.GetChild(i).name == addColl){
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}
	
	/// <summary>
	/// A 1024x768 collider on layer 11 at this object's centre, named so that DeleteAllShield can
	/// find it.
	/// </summary>
	private void CreateAllShield(){
		GameObject o_ = new GameObject();
		o_.name = "allAllShield";
		o_.layer = 11;
		o_.transform.parent = transform;
		o_.transform.localPosition = Vector3.zero;
		o_.transform.localScale = Vector3.one;
		BoxCollider bc_ = o_.AddComponent<BoxCollider>();
		bc_.size = new Vector3(1024,768,-5);
	}

	/// <summary>
	/// Removes only the first shield found.
	/// </summary>
	private void DeleteAllShield(){
		for(int i = 0; i < transform.GetChildCount(); i++){
			if(transform.GetChild(i).name == "allAllShield"){
				Destroy(transform.GetChild(i).gameObject);
				break;
			}
		}
	}

	/// <summary>
	/// Resizes the arrow's tap area in x and y and keeps its z depth. Steps use 7x8 for a wide area
	/// and 1x1 for a tight one.
	/// </summary>
	private void SetArrowCollider(float _w, float _h){
		BoxCollider _a = arrow.transform.FindChild("arrow").GetComponent<BoxCollider>();
		Vector3 scal_ = _a.size;
		scal_.x = _w;
		scal_.y = _h;
		_a.size = scal_;
	}
	
	/// <summary>
	/// Places the second arrow at (150, 154.6) and sets it to bob 20 units up. It gets a 1x8 tap
	/// area and label strText[26].
	/// </summary>
	private void SetsecondArrow()
	{
		Transform l_ = arrow2.gameObject.transform;
		
		TweenPosition twp_ = l_.GetComponent<TweenPosition>();
		Vector3 twp_pos_ = twp_.from;
		twp_.from = new Vector3(150f,154.6f,twp_pos_.z);
		twp_pos_ = twp_.to;
		twp_.to = new Vector3(150f,174.6f,twp_pos_.z);
		
		twp_pos_ = l_.localPosition;
		l_.localPosition = new Vector3(150,154.6f,twp_pos_.z);
		
		BoxCollider _a = l_.FindChild("arrow").GetComponent<BoxCollider>();
		Vector3 scal_ = _a.size;
		scal_.x = 1f;
		scal_.y = 8f;
		_a.size = scal_;
		
		l_.FindChild("Label").GetComponent<UILabel>().text = strText[26];
		
		set_arrow2(true);
		return;
	}
	
	/// <summary>
	/// Shows or hides the second arrow, passing the same flag for both set_enable arguments.
	/// </summary>
	private void set_arrow2(bool type)
	{
		UISystemManager.uiManager.set_enable(arrow2.transform,type,type);
	}
	
	/// <summary>
	/// Waits for the weak guide to load before switching the guide flags and starting it.
	/// Destroying this object afterwards also stops its endless coroutines.
	/// </summary>
	private IEnumerator Delete(){
		
		yield return StartCoroutine(BeginnersguideManager.LoadGuide(UISystemManager.uiManager.gameObject,"WeakGuide"));
		isStrongGuide = false;
		WeakGuide.isWeakGuide = true;
		UISystemManager.uiManager.mainInfo.StartWeakGuide();
		Destroy(transform.gameObject);
	}
	
	/// <summary>
	/// Loads the frames R01 to R06 and skips any that are missing, so the list holds up to six
	/// textures.
	/// </summary>
	private void SetStrongShowEffect(){
		for(int i = 1; i < 7; i++){
			Texture2D index_ = Resources.Load("UIeffect/R0"+i) as Texture2D;
			if(index_ != null){
				listTexture.Add(index_);
			}
		}
		StartCoroutine(PlayEffect(0));		
	}
	/// <summary>
	/// Shows one frame every 0.1 seconds and wraps after the last one. With six frames, the index
	/// runs 0 to 5 and then back to 0.
	/// </summary>
	private IEnumerator PlayEffect(int _count){
		yield return new WaitForSeconds(0.1f);
		uiTexture.material.mainTexture = listTexture[_count];
		if(_count >= listTexture.Count-1){
			_count = 0;
		}else{
			_count ++;
		}
		StartCoroutine(PlayEffect(_count));
	}
	
}
