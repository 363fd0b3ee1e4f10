/*
 * Shows one step of a scripted tutorial overlay. Half a second after the object wakes, it uses the
 * current task id and step held by UISystemManager.uiManager to choose a pointer position, tip
 * text, clickable button rectangle and pointer facing, then lays out and enables the pointer and
 * button. Awake starts the set_pos coroutine with the step read at that moment, and Start puts the
 * object on the tip layer. The face field carries the chosen facing from the per-step switch to
 * the layout code at the end of set_pos. set_battle_x places and enables a second collider for
 * some steps, and clear_seting hides the text, the pointer background and both colliders again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the scene references that each step repositions. Nothing here creates them, so every one
/// used by a step must be assigned in the inspector. An unassigned one throws a
/// NullReferenceException and stops the coroutine partway through the layout.
/// </summary>
public class freshman_instrustion : MonoBehaviour {





    /// <summary>
    /// Receives each step's pos as its local position.
    /// </summary>
    public Transform arrow;
    /// <summary>
    /// Background behind the tip text. Its width is recomputed from the label size on each step,
    /// its UISlicedSprite is turned on at the end of set_pos and off in clear_seting, and the end x
    /// of its TweenPosition flips with face.
    /// </summary>
    public Transform arrow_bg;

    /// <summary>
    /// Mirrored horizontally and placed on the left when face is true, unmirrored and placed on the
    /// right when face is false.
    /// </summary>
    public Transform tx_bg;
    /// <summary>
    /// Set to each step's tip text. Its relativeSize.x drives the width of arrow_bg.
    /// </summary>
    public UILabel tx;
    /// <summary>
    /// Only steps 78 and 79 of task 20008 touch it. Step 78 narrows it to a 226-wide strip at x
    /// 366.7, and step 79 sets it back to 960 by 640 at the origin.
    /// </summary>
    public Transform bg;

    /// <summary>
    /// Clickable area for the step. b_pos becomes its local position and scal its local scale, and
    /// its BoxCollider is enabled as the last action of set_pos.
    /// </summary>
    public Transform button;
    /// <summary>
    /// Second clickable area. It is placed and enabled only by set_battle_x, and clear_seting turns
    /// its collider off again.
    /// </summary>
    public Transform battle_x;

	public Transform hand_instruction;
	/// <summary>
	/// Its UISprite and TweenPosition are switched on in step 78 and off in step 79, so the
	/// animated sprite runs only while step 78's layout is in place.
	/// </summary>
	public Transform hand_instruction_sp;


    public float click_wait;

    private static Dictionary<string, int> tv;

    /// <summary>
    /// Chooses which side of the pointer the tip box sits on. Because it is a field, it keeps its
    /// last value, so a step that falls to a default branch reuses the previous facing (true before
    /// any step has run).
    /// </summary>
    bool face = true;




	// Use this for initialization
	void Awake () {
		// The step is captured here, when the object wakes. The task id is only read inside
		// set_pos after its half-second wait, so if the task id changes in between, the old step
		// is looked up under the new task.
		StartCoroutine (set_pos(UISystemManager.uiManager.tips_step));
	}

    void Start()
    {
        // Start runs before set_pos's wait ends, so the layer is assigned before anything is
        // positioned or enabled.
        UISystemManager.uiManager.setlayer(transform,GameLayer.Tip);
    }

	
	/// <summary>
	/// Coroutine that waits, looks up the step's layout in a switch nested under the task id, and
	/// then applies it in one block at the end. A step number counts only under its own task id:
	/// step 8 is handled under "20001", but step 8 with task id "20002" falls to that block's
	/// default. A task id with no block ends the coroutine without applying anything.
	/// </summary>
	public IEnumerator set_pos(int step)
	{
		// WaitForSeconds uses scaled time, so nothing below runs until half a second of game time
		// has passed. While Time.timeScale is 0 the layout is never applied.
		yield return new WaitForSeconds (0.5f);
		// Compared by exact string equality below, so a null or differently formatted id reaches
		// the final else.
		string taskid = UISystemManager.uiManager.taskid;

		// All three start as zero vectors. A step that hits a default branch leaves them so: the
		// pointer and button go to the origin, the button gets zero scale, and tx.text keeps its
		// previous text.
		Vector3 pos = new Vector3 ();
		Vector3 scal = new Vector3 ();
		Vector3 b_pos = new Vector3 ();
		// Each task block handles a consecutive run of steps: 8–12 for 20001, 13–19 for 20002,
		// 20–29, 30–50, 51–56, 57–65, 66–73, 74–82, 83–89, 90–98, 99–107, 108–115 and 116–124 for
		// the later blocks in order. Extra steps 150–155 sit in the 20005, 20007, 20012 and 20013
		// blocks.
		if (taskid == "20001")
		{
			switch (step) 
			{
			// Every block opens with these same pointer, button, text and facing values, at steps
			// 8, 13, 20, 30, 51, 57, 66, 74, 83, 90, 99, 108 and 116.
			case 8://主城任务引导
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;
			case 9:
                pos = new Vector3(260f, 270f, 0);
                scal = new Vector3(100f, 100f, 0);
	            b_pos = new Vector3 (427f,270, -1);
                face = false;
                tx.text = "点击退出";
	            break;

			case 10:
				pos = new Vector3 (185,27,0);
				scal = new Vector3(193f, 214f, 0);
				b_pos = new Vector3 (59,47, -1);
                tx.text = "点击进入\n官邸";
                face = true;
				break;
				
			// Full-screen steps size the button to 960 by 640 at the origin, so a click anywhere
			// on that area lands on its collider while the pointer sits at pos. The same layout
			// recurs at steps 18, 27, 48, 55, 63, 72, 81, 88, 96, 105, 113 and 123.
			case 11://进入官邸页面
				pos = new Vector3 (158f, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;
			case 12:
				pos = new Vector3 (260f,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427,271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
			default:
				break;
			}
		}
		else if (taskid == "20002") 
		{
			switch (step) 
			{              
			case 13://主城任务引导
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			// This 240 by 100 button with the one-word tip also appears as steps 31, 58, 84, 91
			// and 100.
			case 14:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;
				
			case 15:
				pos = new Vector3 (185f,27f,0);
				scal = new Vector3 (193f, 214f, 0);
				b_pos = new Vector3 (59,47, -1);
                tx.text = "点击进入\n官邸";
                face = true;
				break;
				
			case 16://进入官邸选择将领界面
				pos = new Vector3 (185f,38f,0);
				scal = new Vector3 (150f, 98f, 0);
				b_pos = new Vector3 (404f, 41.5f, -1);
                tx.text = "点击查看\n武将";
                face = false;
				break;

			// Uses the same pointer, button, text and facing as step 87 in the 20009 block.
			case 17://玩家将领界面装备穿卸
				pos = new Vector3 (-29f, -160, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-186f, -155f, -1);
                tx.text = "双击装备\n进行穿/卸";
                face = true;
				break;

			case 18://进入官邸页面
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 19:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427,271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
			default:
				break;
			}
		}
		else if (taskid == "20003") 
		{
			switch (step) 
			{
			// This block is the first of the battle-style tutorials. A select-enemy step, a
			// start-battle step and an exit-battle step follow one another, and the start and exit
			// positions are reused unchanged by the later blocks.
			case 20:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 21:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 22:
				pos = new Vector3 (157,42,0);
				scal = new Vector3(200, 200, 0);
				b_pos = new Vector3 (373,59, -1);
                face = false;
                tx.text = "点击城门\n进入副本";
				break;

			case 23:
				pos = new Vector3 (-247f,-208.58f,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (-406,-176, -1);
                face = true;
                tx.text = "点击进入\n关卡";
				break;

			case 24:					
				pos = new Vector3 (-160f,135,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-326f, 134, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;

			// Step 25 is also listed in set_battle_x. Within this file, though, set_battle_x is
			// only called from step 122, so that listing has no effect when step 25 is shown here.
			case 25://敌军选中后的查看界面最下方按钮位置
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150,100, 0);					
				b_pos = new Vector3 (365f,-257f, -1);
                face = false;


				tx.text = "点击开始\n战斗";
				break;

			case 26:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 27:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			// Steps 28 and 29 carry identical layouts, so either number shows the same tip. The
			// same pairing recurs as 49/50, 64/65, 97/98 and 106/107.
			case 28:
				pos = new Vector3 (245,265, 0);
				scal = new Vector3(100f, 80f, 0);
				b_pos = new Vector3 (394,266, -1);
                tx.text = "点击退回\n主城";
                face = false;
				break;
            case 29:
                pos = new Vector3(245, 265, 0);
                scal = new Vector3(100f, 80f, 0);
                b_pos = new Vector3(394, 266, -1);
                tx.text = "点击退回\n主城";
                face = false;
                break;
				
                default:
				break;
			}
		}	
		else if (taskid == "20004") 
		{
			switch (step) 
			{
			// After the opening steps, this block repeats the select, start and exit triple five
			// times (33–35, 36–38, 39–41, 42–44, 45–47). Only the selection point changes between
			// rounds; the start-battle and exit-battle values stay the same each time.
			case 30:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 31:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;

			case 32:
				pos = new Vector3 (-247f,-208.58f,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (-406,-176, -1);
                face = true;
                tx.text = "点击进入\n关卡";
				break;

			case 33:					
				pos = new Vector3 (-160,-57,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-326f,-55, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;
				
			case 34:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
				tx.text = "点击开始\n战斗";
				break;

			case 35:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 36:					
				pos = new Vector3 (33f,-57,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-126f, -55, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;

			case 37:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
                tx.text = "点击开始\n战斗";
				break;

			case 38:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 39:					
				pos = new Vector3 (33f,135,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-126f,135, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;
				
			case 40:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
                tx.text = "点击开始\n战斗";
				break;

			case 41:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 42:					
				pos = new Vector3 (217f, 135, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (59,135, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;

			case 43:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
                tx.text = "点击开始\n战斗";
				break;

			case 44:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 45:					
				pos = new Vector3 (217f, -57, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (59, -55, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;

			case 46:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
                tx.text = "点击开始\n战斗";
				break;

			case 47:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f, -187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;

			case 48:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);   
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 49:
				pos = new Vector3 (245,265, 0);
				scal = new Vector3(100f, 80f, 0);
				b_pos = new Vector3 (394,266, -1);
				tx.text = "点击退回\n主城";
                face = false;
				break;

            case 50:
                pos = new Vector3(245, 265, 0);
                scal = new Vector3(100f, 80f, 0);
                b_pos = new Vector3(394, 266, -1);
                tx.text = "点击退回\n主城";
                face = false;
                break;
                default:
			    break;
			}			
		}	
		else if (taskid == "20005") 
		{
			switch (step) 
			{
			case 51:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 52:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 53:
				pos = new Vector3 (22,-180,0);
				scal = new Vector3(200, 200, 0);
				b_pos = new Vector3 (273,-126, -1);
                face = false;
                tx.text = "点击进入\n神兵坊";
				break;

			case 54:					
				pos = new Vector3 (-272,-241,0);
				scal = new Vector3(180f, 80f, 0);
				b_pos = new Vector3 (-59,-238, -1);
                face = false;
                tx.text = "点击三次\n强化升级";
				break;

				
			case 55:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 56:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427,271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
            // Steps 150 to 155 lie outside their block's main range but still match only under
            // their own task id. Steps 150, 151, 152, 153 and 155 share a full-screen button with
            // the pointer at (154, -241) and face false, and differ only in text.
            case 150:
                pos = new Vector3(154f, -241f, 0);
                scal = new Vector3(960f, 640f, 0);
                b_pos = new Vector3(0, 0, -1);
                face = false;
                tx.text = "点击马上\n强化装备";
                break;
			default:
				break;
			}			
		}
		else if (taskid == "20006") 
		{
			switch (step) 
			{
			case 57:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f, -164f, -1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 58:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;

			case 59:
				pos = new Vector3 (-247f,-208.58f,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (-406,-176, -1);
                face = true;
                tx.text = "点击进入\n关卡";
				break;

			case 60:					
				pos = new Vector3 (74,-50,0);
				scal = new Vector3(150f, 150f, 0);
				b_pos = new Vector3 (265f, -50, -1);
                face = false;
                tx.text = "点击选中\n敌军";
				break;

			case 61:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f,-257f, -1);
                face = false;
                tx.text = "点击开始\n战斗";
				break;

			case 62:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;


			case 63:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 64:
				pos = new Vector3 (245,265, 0);
				scal = new Vector3(100f, 80f, 0);
				b_pos = new Vector3 (394,266, -1);
                face = false;
                tx.text = "点击退回\n主城";
				break;
            case 65:
                pos = new Vector3(245, 265, 0);
                scal = new Vector3(100f, 80f, 0);
                b_pos = new Vector3(394, 266, -1);
                face = false;
                tx.text = "点击退回\n主城";
                break;
			default:
				break;
			}		
		}
		else if (taskid == "20007") 
		{
			switch (step) 
			{
			case 66:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 67:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 68:
				pos = new Vector3 (4,190,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (213,179, -1);
                face = false;
                tx.text = "点击进入\n点将台";
				break;

			case 69:					
				pos = new Vector3 (32,-24.5f,0);
				scal = new Vector3(161f, 80f, 0);
				b_pos = new Vector3 (229f,-22, -1);
                face = false;
                tx.text = "点击查看\n武将";
				break;



			case 70:					
				pos = new Vector3 (-220,-258,0);
				scal = new Vector3(150f, 74f, 0);
				b_pos = new Vector3 (5,-254, -1);
                face = false;
                tx.text = "点击确定\n招募";
				break;

			case 71:					
				pos = new Vector3 (-218,-85,0);
				scal = new Vector3(179f, 70f, 0);
				b_pos = new Vector3 (1f,-80, -1);
                face = false;
                tx.text = "点击确定";
				break;

			case 72:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 73:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;

            case 151:
                pos = new Vector3(154f, -241f, 0);
                scal = new Vector3(960f, 640f, 0);
                b_pos = new Vector3(0, 0, -1);
                face = false;
                tx.text = "点击马上\n招募武将";
                break;
			default:
				break;
			}
		}
		else if (taskid == "20008") 
		{
			switch (step) 
			{
			case 74:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 75:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 76:
				pos = new Vector3 (185f,27f,0);
				scal = new Vector3 (193f, 214f, 0);
				b_pos = new Vector3 (59,47, -1);
                tx.text = "点击进入\n官邸";
                face = true;
				break;
				
			case 77:
				pos = new Vector3 (185,-72,0);
				scal = new Vector3(150f, 98f, 0);
				b_pos = new Vector3 (404,-69, -1);
				tx.text = "点击进入\n布阵";
                face = false;
				break;
				
			case 78:
				// Besides the usual values, this step changes bg and the animated sprite. Those
				// changes outlive the coroutine, and only step 79 undoes them, so a flow that
				// moves from 78 to any other step keeps the narrowed bg and the running sprite.
				bg.localPosition = new Vector3(366.7f,0,0);
				bg.localScale = new Vector3(226,640,1);
				pos = new Vector3 (-108,-154,0);

                tx.text = "将武将拖\n入九宫格";
				// GetComponent is called on each use. If the component is missing, it returns null
				// and the assignment throws, which ends the coroutine before the button is
				// enabled.
				hand_instruction_sp.GetComponent<UISprite>().enabled = true;
				hand_instruction_sp.GetComponent<TweenPosition>().enabled = true;

				b_pos = new Vector3 (185.94f,-270.4f, -1);
				scal = new Vector3(220f, 100f, 0);
                face = false;
				break;

			case 79:
				bg.localPosition = new Vector3(0,0,0);
				bg.localScale = new Vector3(960,640,1);
				pos = new Vector3 (-32f,-267,0);
                tx.text = "将武保存\n阵型";

				hand_instruction_sp.GetComponent<UISprite>().enabled = false;
				hand_instruction_sp.GetComponent<TweenPosition>().enabled = false;
				scal = new Vector3(200f,70f, 0);
				// Unlike the other steps, this button position has z 0 rather than -1.
				b_pos = new Vector3 (203,-262, 0);
                face = false;
				break;            
            case 80:
                pos = new Vector3(-218, -85, 0);
                scal = new Vector3(180f, 70f, 0);
                b_pos = new Vector3(1f, -80, -1);
                face = false;
                tx.text = "点击确定";
                break;
			case 81:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 82:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
			default:
				break;
			}
		}
		else if (taskid == "20009") 
		{
			switch (step) 
			{
			case 83:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;
				
			case 84:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;

			
			case 85:
				pos = new Vector3 (185f,38f,0);
				scal = new Vector3(150f, 98f, 0);
				b_pos = new Vector3 (404f, 41.5f, -1);
                tx.text = "点击查看\n武将";
                face = false;
				break;
				
			
			case 86:
				pos = new Vector3 (22f,67,0);
				scal = new Vector3(150f, 98f, 0);
				b_pos = new Vector3 (228, 65, -1);
                tx.text = "点击选择\n武将";
                face = false;
				break;

			case 87:
				pos = new Vector3 (-29f, -160, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-186f, -155f, -1);
                tx.text = "双击装备\n进行穿/卸";
                face = true;
				break;
				
			case 88:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 89:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
			default:
				break;
			}
		}
		else if (taskid == "20010") 
		{
			switch (step) 
			{
			case 90:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;
				
			case 91:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;

			case 92:
				pos = new Vector3 (-130f,-52,0);
				scal = new Vector3(150f, 150f, 0);
				b_pos = new Vector3 (-290,-33, -1);
                face = true;
                tx.text = "点击进入\n关卡";
				break;

			case 93:				
				pos = new Vector3 (-160,135,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-326f,134, -1);
                face = true;
                tx.text = "点击选中\n敌军";
				break;

			case 94:
				pos = new Vector3 (184f, -257, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257, -1);
                face = false;
				tx.text = "点击开始\n战斗";
				break;

			case 95:
				pos = new Vector3 (27f,-195, 0);
				scal = new Vector3(130f,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;
			case 96:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 97:
				pos = new Vector3 (245,265, 0);
				scal = new Vector3(100f, 80f, 0);
				b_pos = new Vector3 (394,266, -1);
                tx.text = "点击退回\n主城";
                face = false;
				break;
            case 98:
                pos = new Vector3(245, 265, 0);
                scal = new Vector3(100f, 80f, 0);
                b_pos = new Vector3(394, 266, -1);
                tx.text = "点击退回\n主城";
                face = false;
                break;
			default:
				break;
			}
		}
		else if (taskid == "20011") 
		{
			switch (step) 
			{
			case 99:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;
				
			case 100:
				pos = new Vector3 ( -418.03f,-257.8f,0);
				scal = new Vector3(240f, 100f, 0);
				b_pos = new Vector3 (-203.6f, -250.2f, -1);
                tx.text = "点击";
                face = false;
				break;

			case 101:
				pos = new Vector3 (-130f,-52,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (-290,-33, -1);
                face = true;
                tx.text = "点击进入\n关卡";
                break;

			case 102:				
				pos = new Vector3 (-160,-57,0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (-326,-55, -1);
                face = true;
                tx.text = "点击选中\n敌军";
                break;

			case 103:
				pos = new Vector3 (184f, -257f, 0);
				scal = new Vector3(150f, 100f, 0);
				b_pos = new Vector3 (365f, -257f, -1);
                face = false;
				tx.text = "点击开始\n战斗";
				break;

			case 104:
				pos = new Vector3 (27f,-195,0);
				scal = new Vector3(130,60, 0);
				b_pos = new Vector3 (191f,-187, -1);
                face = false;
                tx.text = "点击退出\n战斗";
				break;
				
			case 105:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
				tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 106:
				pos = new Vector3 (245,265, 0);
				scal = new Vector3(100f, 80f, 0);
				b_pos = new Vector3 (394,266, -1);
                tx.text = "点击退回\n主城";
                face = false;
				break;
            case 107:
                pos = new Vector3(245, 265, 0);
                scal = new Vector3(100f, 80f, 0);
                b_pos = new Vector3(394, 266, -1);
                tx.text = "点击退回\n主城";
                face = false;
                break;
				
			default:
				break;
			}
		}
		else if (taskid == "20012") 
		{
			switch (step) 
			{
			case 108:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f,-164f,-1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 109:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 110:
				pos = new Vector3 (185f,27f,0);
				scal = new Vector3 (193f, 214f, 0);
				b_pos = new Vector3 (59,47, -1);
                tx.text = "点击进入\n官邸";
                face = true;
				break;
				
			case 111:
				pos = new Vector3 ( 30f,118f,0);
				scal = new Vector3(150f, 60f, 0);
				b_pos = new Vector3 (225f, 117f, -1);
                tx.text = "点击查看\n官职";
                face = false;
				break;

			case 112:
				pos = new Vector3 ( 85f,-180f,0);
				scal = new Vector3(120f, 80f, 0);
				b_pos = new Vector3 (313f, -180f, -1);
                tx.text = "点击升级\n官职";
                face = false;
				break;

			case 113:
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0, 0, -1);
                tx.text = "点击任意\n位置退出";
                face = true;
				break;

			case 114:
				pos = new Vector3 (212,200, 0);
				scal = new Vector3(60f, 60f, 0);
				b_pos = new Vector3 (379,206, -1);
                tx.text = "点击退出";
                face = false;
				break;

			case 115:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 271, -1);
                face = false;
                tx.text = "点击返回\n主城";
				break;
            case 152:
                pos = new Vector3(154f, -241f, 0);
                scal = new Vector3(960f, 640f, 0);
                b_pos = new Vector3(0, 0, -1);
                face = false;
                tx.text = "点击马上\n升官";
                break;
			default:
				break;
			}
		}	
		else if (taskid == "20013") 
		{
			switch (step) 
			{
			case 116:
				pos = new Vector3 (-273f,-160f,0);
				scal = new Vector3 (120f, 120f, 0);
				b_pos = new Vector3 (-416f, -164f, -1);
                tx.text = "点击查看\n任务";
                face = true;
				break;

			case 117:
				pos = new Vector3 (260,270, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 270, -1);
                face = false;
                tx.text = "点击退出";
				break;

			case 118:
				pos = new Vector3 (4,190,0);
				scal = new Vector3(150, 150, 0);
				b_pos = new Vector3 (213,179, -1);
                face = false;
                tx.text = "点击进入\n点将台";
                break;

			case 119:					
				pos = new Vector3 (230,43,0);
				scal = new Vector3(150f, 98f, 0);
				b_pos = new Vector3 (404,45, -1);
                face = false;
                tx.text = "点击进入\n炼魂";
				break;

			case 120:					
				pos = new Vector3 (32,55,0);
				scal = new Vector3(173f, 100f, 0);
				b_pos = new Vector3 (223,59, -1);
                face = false;
                tx.text = "点击选择\n武将";
				break;

			case 121:					
				pos = new Vector3 (-224,-255,0);
				scal = new Vector3(147f, 80f, 0);
				b_pos = new Vector3 (-16f,-255, -1);
                face = false;
                tx.text = "点击开始\n炼魂";
                break;

			case 122:					
				pos = new Vector3 (198,-259,0);
				scal = new Vector3(151f, 80f, 0);
				b_pos = new Vector3 (-15,-257, -1);
                face = true;
                tx.text = "点击选择\n替换/保持";
                // set_battle_x is called only while the battle_x collider is still off, so a
                // second pass through step 122 does not re-place it. set_battle_x reads tips_step
                // again itself; if that value still equals 122, it takes the 121/122 branch and
                // places battle_x at (-312, -256) with a 154 by 80 scale.
                if (!battle_x.GetComponent<BoxCollider>().enabled)
                {
                    set_battle_x();
                }
			break;

			case 123:				
				pos = new Vector3 (158, -147, 0);
				scal = new Vector3(960f, 640f, 0);
				b_pos = new Vector3 (0,0, -1);  
                tx.text = "点击任意\n位置退出";
                face = true;
			break;

			case 124:
				pos = new Vector3 (260,274, 0);
				scal = new Vector3(100f, 100f, 0);
				b_pos = new Vector3 (427, 271, -1);
				face = false;
                tx.text = "点击返回\n主城";
				break;
            case 153:
                pos = new Vector3(154,-241,0);
                scal = new Vector3(960,640, 0);
                b_pos = new Vector3(0, 0, -1);
                face = false;
                tx.text = "点击马上\n炼魂";
                break;
            case 154:
                pos = new Vector3(138f, 278.7f, 0);
                scal = new Vector3(65, 65, 0);
                b_pos = new Vector3(274.8f, 281.9f, -1f);
                face = false;
                tx.text = "点击查看\n规则说明";
                break;
            case 155:
                pos = new Vector3(154, -241, 0);
                scal = new Vector3(960, 640, 0);
                b_pos = new Vector3(0, 0, -1);
                face = false;
                tx.text = "点击任意\n位置返回";
                break;
			default:
				break;
			}
		}
		else
		{
			// Nothing below runs for an unknown task id, so the pointer, text background and
			// button keep whatever position and enabled state they already had.
			yield break;
		}


        // face false keeps the tip box unmirrored at x +21.5 with the background's tween ending at
        // x +30. face true mirrors it, moves it to x -21.5, and sets the tween end to -30.
        if (!face)
        {
            tx_bg.localScale = new Vector3(1,1,1);
            tx_bg.localPosition = new Vector3(21.5f, 0, 0);

            // This edits only the end point of the existing TweenPosition in place; the component
            // itself is not swapped or re-enabled here.
            arrow_bg.GetComponent<TweenPosition>().to.x = 30.0f;
        }
        else
        {
            tx_bg.localScale = new Vector3(-1, 1, 1);
            tx_bg.localPosition = new Vector3(-21.5f, 0, 0);
            arrow_bg.GetComponent<TweenPosition>().to.x = -30.0f;
        }
		// Applied after the switch in one place, so each case only has to fill pos, scal, b_pos,
		// face and the text.
		arrow.localPosition = pos;
        
        // The width grows with the label: 32 units per unit of relativeSize.x plus 73. For
        // example, a relativeSize.x of 4 gives 4 × 32 + 73 = 201. The height is fixed at 100. It
        // reads tx after this call's switch has set the new text.
        arrow_bg.localScale = new Vector3(tx.relativeSize.x * 32.0f + 73.0f, 100, 0);
		// scal has z 0 in every listed step, so the button's local scale is always flat in z.
		button.localPosition = b_pos;
		button.localScale = scal;	
		// Enabling the background and the collider comes last, so a step whose setup throws leaves
		// both in their prior state.
		arrow_bg.GetComponent<UISlicedSprite>().enabled = true;
		button.GetComponent<BoxCollider>().enabled = true;
	}
    /// <summary>
    /// Reads the step (and task id) fresh from uiManager rather than taking the step set_pos was
    /// given, then places battle_x for a fixed set of step numbers. Steps outside the listed cases
    /// leave battle_x untouched.
    /// </summary>
    public void set_battle_x()
    {
        int step = UISystemManager.uiManager.tips_step;
        string taskid = UISystemManager.uiManager.taskid;
        switch (step)
        {
            // This group and the next set the same position and enable the collider without
            // changing scale, so battle_x keeps whatever scale it had, either from the inspector
            // or from an earlier 121/122 call.
            case 34:
            case 37:
            case 40:
            case 43:
                battle_x.localPosition = new Vector3(347,-263, -1);
                battle_x.GetComponent<BoxCollider>().enabled = true;
                break;

            case 25:
            case 46:
            case 61:
            case 94:
            case 103:
                battle_x.localPosition = new Vector3(347,-263, -1);
                battle_x.GetComponent<BoxCollider>().enabled = true;
                break;
            // Only this branch also sets the scale, giving battle_x a 154 by 80 area.
            case 121:
            case 122:
                battle_x.localPosition = new Vector3(-312, -256, -1);
                battle_x.localScale = new Vector3(154f, 80f, 0);
                battle_x.GetComponent<BoxCollider>().enabled = true;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Undoes the visible and clickable part of a step: the text is emptied, the background is
    /// hidden and both colliders are turned off. Positions, scales, face and step 78's changes to
    /// bg and the animated sprite stay as they are; the next set_pos call rewrites the pointer, tip
    /// box, background width and button.
    /// </summary>
    public void clear_seting()
    {
        tx.text = string.Empty;
        arrow_bg.GetComponent<UISlicedSprite>().enabled = false;
        button.GetComponent<BoxCollider>().enabled = false;
        battle_x.GetComponent<BoxCollider>().enabled = false;
    }
}
