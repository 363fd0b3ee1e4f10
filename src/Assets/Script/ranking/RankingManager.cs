/*
 * Drives a ranking and challenge screen from server result objects. set_info is the main entry
 * point. It stores the result, fills the counters, renders the five list slots top1..top5 and
 * starts one-second countdown coroutines for cooldown, activity, daily reward and each slot's
 * chest. Each countdown restarts itself, and set_info skips starting one when its label already
 * has text, so a later call only refreshes the field the running chain reads. set_taginfo reads
 * the stored result to show the selected slot. attack_case sends the challenge for that slot, and
 * click_top/click_record swap one sub-panel tracked by change_p.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;

public class RankManager : MonoBehaviour
{
	/// <summary>
	/// Additions still available; loaded from leftAddCount, spent by plus and read by
	/// querenManager.
	/// </summary>
	public int plus_num;
	public UILabel plusnum;
	/// <summary>
	/// Challenge count shown in plusnum; loaded from challengeTimes and changed by plus and minus.
	/// </summary>
	public int save_plus;
	public UILabel name;
	public UILabel ranking;
	public UILabel jiangli;
	public UILabel shengwang;
	public UILabel jianghun;
	public UILabel my_ranking;
	public UILabel my_jiangli;
	public UILabel my_shengwang;
	public UILabel my_jianghun;
	public UILabel lingjiang_time;
	/// <summary>
	/// Seconds until the daily reward becomes claimable, counted down by time_go.
	/// </summary>
	private int reward_time;
	public UISprite gift;
	public int plus_times;
	public int cost;
	/// <summary>
	/// Set false when plus_num reaches zero, either in plus or in set_info.
	/// </summary>
	public bool can_plus = true;
	/// <summary>
	/// Last result passed to set_info; set_taginfo reads slot details from it, so set_info must run
	/// first.
	/// </summary>
	private ISFSObject save_result;
	public bool can_attack;
	/// <summary>
	/// Static, so it outlives this instance; attack_case sets it, Awake clears it, and while it is
	/// true case_id ignores refresh notices.
	/// </summary>
	public static bool going_to_atk = false;
	/// <summary>
	/// Selected slot 1..5, or -1 before any selection; attack_case sends it as "post".
	/// </summary>
	public int save_atk_tag = -1;
	public bool have_men = false;

	public Transform atk_btn;

	public Transform num;
	public Transform cool_down;
	public UILabel cool_down_label;
	public UILabel activity_change_label;
	public UILabel activity_overtime;
	private int cooldown_time;
	private int activity_time;
	/// <summary>
	/// Name of the open sub-panel child: "Top_UI", "recordscense", or empty when none is open.
	/// </summary>
	private string change_p = string.Empty;

	/// <summary>
	/// Index 0 holds the player's own userId and 1..5 the slot users; a slot without data stays 0
	/// after set_info.
	/// </summary>
	public int[] ids = new int[6];

	//宝箱信息
	public Transform window;

	public Transform window2;

	public UITexture gift_warmming;
	/// <summary>
	/// Chest text per slot at index slot-1, written by Set_box and read by set_window.
	/// </summary>
	public chest_reward[] chest_r = new chest_reward[5];
	/// <summary>
	/// Seconds left per chest at index slot-1, decremented by chest_time.
	/// </summary>
	private int[] box_time_count = new int[5];
	private string[] box_color = new string[5];


	public void Awake ()
	{
		going_to_atk = false;
	}

	/// <summary>
	/// Moves one unit from plus_num to save_plus. No lower bound is checked here; can_plus turns
	/// false once plus_num hits zero.
	/// </summary>
	public void plus ()
	{
		plus_num--;
		save_plus++;
		plusnum.text = save_plus.ToString ();
		if (save_plus > 0) {
			can_attack = true;
		}
		if (plus_num == 0) {
			can_plus = false;
		}
	}

	/// <summary>
	/// Decrements save_plus only; plus_num is not given back.
	/// </summary>
	public void minus ()
	{
		save_plus--;
		if (save_plus == 0) {
			can_attack = false;
		}
		plusnum.text = save_plus.ToString ();
    }
	private int conwin;
	[SerializeField]
	private UILabel max_conwin;
	[SerializeField]
	public UISprite conwin_reward;
	[SerializeField]
	private UILabel conwin_rewardcount;
	[SerializeField]
	private UISprite ge;
	[SerializeField]
	private UISprite shi;
	[SerializeField]
	private UISprite bai;
	/// <summary>
	/// Reads the ranking result: own rank, counts, cooldown, streaks, activity time, daily reward
	/// state and up to five ranked slots, then selects a slot.
	/// </summary>
	public void set_info(ISFSObject result)
	{
		// Collects user ids: slot 0 is the player, slots 1..5 are filled in the loop and then
		// replace ids.
		int[] temp = new int[6];
		int id = _System.gamedate.GetMainDate().userId;
		temp[0] = id;
		save_result = result;
		my_ranking.text = result.GetInt ("myRank").ToString ();
		save_plus = result.GetInt ("challengeTimes");
		plusnum.text = save_plus.ToString ();
		plus_num = result.GetInt ("leftAddCount");
		cooldown_time = result.GetInt("challengeColdDown");
		conwin=result.GetInt("currentKeepWin");
        set_conwin_num(conwin);
        max_conwin.text = result.GetInt("maxKeepWin") + "连胜";
		int gift_num = result.GetInt("keepWinRewardCount");
		if(gift_num>0)
		{
			conwin_reward.spriteName="icon_gift0";
			conwin_rewardcount.text="X"+result.GetInt("keepWinRewardCount");
		}else
		{
			conwin_rewardcount.text=string.Empty;
		}
		// The extra-count key is optional; a tip is shown only for a positive count.
		if (result.ContainsKey("challengeCountAdd")) {
			int count = result.GetInt("challengeCountAdd");
			if(count>0)
			{
				Transform ui_tran=UISystemManager.uiManager.transform;
				ShowTip t=ui_tran.GetComponent<ShowTip>();
				string mes="奖励[00aeef]"+count+"[-]次擂台挑战次数\n"+"赶快抢夺最高品质宝箱吧!";
				t.InitTip(mes,ui_tran,eShowTipType.one,35f);
		    }
		}
		if (cooldown_time > 0) {
			UISystemManager.uiManager.set_enable(cool_down,true);
			set_cooldown_time();
		} else {
            UISystemManager.uiManager.set_enable(cool_down, false);
		}
		activity_time = result.GetInt ("challengeChestActTime");
		if (activity_time > 0) {
			Set_activity_time ();
		}
		if (plus_num == 0) {
			can_plus = false;
		}
		ISFSObject my = result.GetSFSObject ("myReward");
		my_shengwang.text = my.GetInt ("reputation").ToString ();
		my_jianghun.text = my.GetInt ("jianghun").ToString ();
		// false means the reward is not claimable yet, so leftTime is counted down; true shows the
		// claimable icon and markers.
		if (result.GetBool ("dailyReward")==false) {
			gift.spriteName="icon_gift1";
			reward_time=result.GetInt("leftTime");
			if(lingjiang_time.text==string.Empty)
			{
				StartCoroutine (time_go ());
			}
		} else {
			gift.spriteName="icon_gift0";
			gift_warmming.enabled=true;
			gift.transform.parent.FindChild("can").GetComponent<UISprite>().enabled=true;
		}

		ISFSObject list = result.GetSFSObject ("ranking");
		Transform list_up = transform.FindChild ("list");
		bool to_top = false;
		// Slots 1..5; a slot with no entry is skipped and keeps whatever UI and collider state it
		// had.
		for (int i =1; i <6; i++) {
			Transform tran =list_up.FindChild("top"+i.ToString());
			if(list.GetSFSObject(i.ToString())==null)
			{

				continue;
			}else
			{
				have_men=true;
				tran.GetComponent<BoxCollider>().enabled=true;
			}
			ISFSObject man = list.GetSFSObject (i.ToString ());

			UISprite head = tran.FindChild("head").FindChild("head").GetComponent<UISprite>();
			// While the activity runs, the head is hidden and the slot shows its chest instead.
			if(activity_time>0)
			{
				head.enabled=false;
				activity_change_label.text="宝箱";
				Set_box(tran,man,i);
			}else
			{


				head.spriteName = _System.pubElemt.GetHeadName(Convert.ToInt32 (man.GetUtfString("userHead")));
				
				head.enabled = true;
			}


			Transform conwin=tran.FindChild("conwin");
			int win=man.GetInt("keepWin");
			if(win>0)
			{
				conwin.FindChild("Label").GetComponent<UILabel>().text="[ffe346]连胜[-]"+win;
				UISystemManager.uiManager.set_enable(conwin,true,true);
			}else
			{
				UISystemManager.uiManager.set_enable(conwin,false,true);
			}
			tran.FindChild("level").GetComponent<UILabel>().text = "Lv" + man.GetInt ("userLevel").ToString ();
			UILabel names = tran.FindChild ("name").GetComponent<UILabel> ();
			string names_man = man.GetUtfString ("userName");
				// Names longer than six characters are cut to their first six.
				if(names_man.Length>6)
			    { names_man=names_man.Substring(0,6);}
			// Label text is "[C4730A]" plus the name, so Substring(8) drops the 8-character colour
			// tag, e.g. "[C4730A]Alice" gives "Alice". If the selected slot's name changed, to_top
			// re-selects it below to refresh the details.
			if(names.text!=string.Empty&&names.text.Substring(8)!=names_man&&save_atk_tag==i)
			{
						to_top=true;
			}
			names.text ="[C4730A]"+ names_man;
			
			names.enabled = true;
			
			
			Transform man_ranking =tran.FindChild("rank");
			int man_rank =man.GetInt("rankId");
			int man_id = man.GetInt ("userId");
			temp[i]=man_id;
			// -157 is the x base that set_ranknum shifts left for shorter ranks.
			set_ranknum(man_ranking,man_rank,-157);
		}
		ids = temp;
		BoxCollider ddd = list_up.FindChild ("top1").GetComponent<BoxCollider> ();

		// On the first fill, with nothing selected yet and top1 populated, slot 1 is selected by
		// default.
		if (ddd.enabled == true && save_atk_tag == -1) {
			set_taginfo (1);
		}
		if(to_top)
		{

			set_taginfo(save_atk_tag);
		}
	}
	/// <summary>
	/// Splits the streak into digit sprites "n0".."n9", hiding unused places: 123 gives bai n1, shi
	/// n2, ge n3; 45 gives shi n4, ge n5 and hides bai.
	/// </summary>
	private void set_conwin_num(int num)
	{
		if(num>99)
		{
			
			ge.spriteName="n"+num%10;
			shi.spriteName="n"+num/10%10;
			bai.spriteName="n"+num/100;
			ge.enabled=true;
			shi.enabled=true;
			bai.enabled=true;
		}else if(num>9)
		{
			ge.spriteName="n"+num%10;
			shi.spriteName="n"+num/10;
			ge.enabled=true;
			shi.enabled=true;
			bai.enabled=false;
		}else
		{
			ge.spriteName="n"+num;
			ge.enabled=true;
			shi.enabled=false;
			bai.enabled=false;
		}
	}
	private void set_cooldown_time()
	{
		UISystemManager.uiManager.set_enable(cool_down,true);
		if (cool_down_label.text == string.Empty) {
			StartCoroutine (cooldown_go ());
		}
	}
	/// <summary>
	/// Shows mm:ss, waits a second, decrements and starts a fresh copy of itself. Below 1 it clears
	/// the label, which lets set_cooldown_time start a new chain later, and hides the panel.
	/// </summary>
	private IEnumerator cooldown_go()
	{
		
		if (cooldown_time < 1) {
			cool_down_label.text=string.Empty;
			UISystemManager.uiManager.set_enable(cool_down,false);
			yield break;
		}
	
		cool_down_label.text = int_to_time (cooldown_time,false);
		yield return new WaitForSeconds (1f);
		cooldown_time--;
		StartCoroutine (cooldown_go ());
	}

	/// <summary>
	/// Started by name as a string; a non-empty label means a chain is already running.
	/// </summary>
	private void Set_activity_time()
	{
		if (activity_overtime.text != string.Empty) {
			return;
		}
		StartCoroutine ("activity_go");
	}
	/// <summary>
	/// Runs one tick at 0, showing "00:00", and ends at -1. It then shows the end tip, unless a
	/// Loading_atk panel exists, and requests User.mainData.
	/// </summary>
	private IEnumerator activity_go()
	{
		if (activity_time < 0) {
			if(UISystemManager.uiManager.transform.FindChild("Loading_atk"))
			{
				yield break;
			}
			Transform ui_tran=UISystemManager.uiManager.transform;
			ShowTip t=ui_tran.GetComponent<ShowTip>();
			string mes="擂台夺宝活动已结束\n\n[00CC00]温馨提示：擂台夺宝每天"+"19:00"+"分开启，持续"+ "1" +"小时";
			t.InitTip(mes,ui_tran,eShowTipType.one,30f);
			_System.netWorld.SendQuestionScenceInfo("User.mainData");
			yield break;
		}
		activity_overtime.text = "活动结束:" + int_to_time (activity_time,false);
		yield return new WaitForSeconds (1f);
		activity_time--;
		StartCoroutine ("activity_go");
	}
	/// <summary>
	/// chestQuality 1..4 maps to sprite suffix "0".."3"; any other value keeps "0" and an empty
	/// colour name. chestType 1..4 picks the reward word. rewardValue holds the chest cooldown
	/// seconds and value holds the reward amount.
	/// </summary>
	private void Set_box(Transform tran,ISFSObject man,int num)
	{
		UISprite color=tran.FindChild("box").FindChild("box").GetComponent<UISprite>();
		UILabel name=tran.FindChild("box_name").GetComponent<UILabel>();
		UILabel con_time=tran.FindChild("box_time").GetComponent<UILabel>();
		int chestQuality=man.GetInt("chestQuality");
		int chestType=man.GetInt("chestType");
		int rewardValue=man.GetInt("chestColdDown");
		int value=man.GetInt("rewardValue");
		string box_names=string.Empty;
		string colors="0";
		string colors_name=string.Empty;

		switch (chestQuality) {
		case 1:
			colors="0";
			colors_name="白色";
			break;
		case 2:
			colors="1";
		colors_name="绿色";
			break;
		case 3:
			colors="2";
			colors_name="蓝色";
			break;
		case 4:
			colors="3";
			colors_name="紫色";
			break;
				}
		box_names = _System.pubElemt.GetQuali_Color(chestQuality);
		color.spriteName="treasure_box"+colors;
		color.enabled=true;
		string reward_name=string.Empty;
		switch (chestType) {
		case 1:
			reward_name="元宝";
			break;
		case 2:
			reward_name="声望";
			break;
		case 3:
			reward_name="银两";
			break;
		case 4:
			reward_name="将魂";
			break;
				}
		name.text = box_names + reward_name;//quality+奖励类型

		chest_reward ss = new chest_reward ();
		ss.name = box_names + colors_name + reward_name + "宝箱";
		ss.reward = box_names + reward_name + value;

		chest_r[num-1] = ss;
		box_color [num - 1] = box_names;
		box_time_count [num - 1] = rewardValue;
		if (rewardValue > 0) {
			// A timer starts only when the label is empty or shows the "--" placeholder, so
			// refreshes do not stack chains.
			if (con_time.text == string.Empty||con_time.text.Contains("--")) {
				StartCoroutine (chest_time (con_time,num - 1));
			}
		} else {
			con_time.text = box_names+"--:--";
		}
	}
	/// <summary>
	/// At zero it requests a ranking refresh. For the colour of quality 4 it stops; for other
	/// qualities the chain keeps ticking at zero and repeats the request every second.
	/// </summary>
	private IEnumerator chest_time(UILabel tx,int num)
	{
		if (box_time_count [num] <= 0) {
			_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking");
			if(box_color[num] ==_System.pubElemt.GetQuali_Color(4)){
				yield break;
			}
		}
		tx.text =box_color[num]+ int_to_time (box_time_count [num],false);
		yield return new WaitForSeconds (1f);
		if (box_time_count [num] > 0) {
			box_time_count [num] = --box_time_count [num];
		}
		StartCoroutine (chest_time (tx,num));
	}
	/// <summary>
	/// Counts decimal digits: 157 gives 3, 0 gives 0.
	/// </summary>
	private int get_num_int(int num)
	{
		int k = 0;
		for (; num > 0;num/=10) {
			
			k++;
		}
		return k;
	}
	/// <summary>
	/// Ranks 1..3 show a medal and num becomes 0, so every digit sprite is hidden. Other ranks fill
	/// digits from num4 leftwards. For rank 27: num4 is "num7", num3 is "num2", num1 and num2 are
	/// hidden, and x is -157 - 10*(4-2) = -177.
	/// </summary>
	public void set_ranknum(Transform tran,int num,float x_p)
	{
		if (num < 4) {
			set_top(tran.parent,num);
			num=0;
		} else {
			
			set_top(tran.parent,0);
		}
		UISprite num4= tran.FindChild("num1").GetComponent<UISprite>();
		UISprite num3= tran.FindChild("num2").GetComponent<UISprite>();
		UISprite num2= tran.FindChild("num3").GetComponent<UISprite>();
		UISprite num1= tran.FindChild("num4").GetComponent<UISprite>();
		int t = 0;
		int k = 0;
		int to_4 = 4;
		int num_int = get_num_int (num);
		for(int z =4;num>0;z--){
			t=num/10;
			k=num%10;
			UISprite num_ = tran.FindChild("num"+z.ToString()).GetComponent<UISprite>();
			num_.spriteName="num"+k.ToString();
			num_.enabled=true; 
			num=t;
			to_4--;
		}
		for(;to_4>0;to_4--)
		{
			UISprite num_ = tran.FindChild("num"+to_4.ToString()).GetComponent<UISprite>();
			num_.enabled=false;
		}
		Vector3 se = tran.localPosition;
		tran.localPosition = new Vector3 (x_p - 10 * (4 - num_int),se.y,se.z);
	}
	/// <summary>
	/// num 0 hides the medal; 1..3 shows sprite "top"+num.
	/// </summary>
	private void set_top(Transform tran,int num)
	{
		UISprite top = tran.FindChild("top").GetComponent<UISprite>();
		if (num > 0) {
			
			top.spriteName="top"+num.ToString();
			top.enabled=true;
		}else
		{
			top.enabled=false;
		}
	}
	/// <summary>
	/// Needs save_result to contain a ranking entry for type. Records the selection, shows the
	/// chest window, and restarts set_mo by name, stopping it first so only one copy animates.
	/// </summary>
	public void set_taginfo(int type)
	{

		ISFSObject tan_info = save_result.GetSFSObject ("ranking").GetSFSObject (type.ToString ());
		
		ISFSObject reward = tan_info.GetSFSObject ("reward");
		ranking.text = save_result.GetSFSObject ("ranking").GetSFSObject (type.ToString ()).GetInt ("rankId").ToString ();
		shengwang.text = reward.GetInt ("reputation").ToString ();
		jianghun.text = reward.GetInt ("jianghun").ToString ();
		name.text ="[C4730A]"+ save_result.GetSFSObject ("ranking").GetSFSObject (type.ToString ()).GetUtfString ("userName");
		choose_tag (type);
		save_atk_tag=type;
		set_window (type);
		StopCoroutine ("set_mo");
		StartCoroutine ("set_mo");
	}
	/// <summary>
	/// Only during the activity; copies the slot's chest timer text as it reads at this moment.
	/// </summary>
	private void set_window(int type)
	{

		if (activity_time > 0) {
			UILabel names=window.FindChild("name").GetComponent<UILabel>();
			UILabel reward=window.FindChild("reward").GetComponent<UILabel>();
			UILabel level_time=window.FindChild("level_time").GetComponent<UILabel>();
			Transform list_up = transform.FindChild ("list");
			Transform tran = list_up.FindChild("top"+type.ToString());
			level_time.text=tran.FindChild("box_time").GetComponent<UILabel>().text;
			names.text =chest_r[type-1].name;
			reward.text=chest_r[type-1].reward;
			StopCoroutine("show_window");
			StartCoroutine("show_window");
		}
	}
	/// <summary>
	/// Shows window for two seconds; callers stop it first so a new selection restarts the timing.
	/// </summary>
	private IEnumerator show_window()
	{
		UISystemManager.uiManager.set_enable(window,true);
		yield return new WaitForSeconds (2f);
		UISystemManager.uiManager.set_enable(window,false);
	}
	/// <summary>
	/// Only shows window2 when no sub-panel is open.
	/// </summary>
	private void Set_windows()
	{
		if(change_p==string.Empty)
		{
			StopCoroutine("show_window2");
			StartCoroutine("show_window2");
		}
	}
	private IEnumerator show_window2()
	{
		Debug.Log("in");
		UISystemManager.uiManager.set_enable(window2,true,true);
		yield return new WaitForSeconds (3f);
		UISystemManager.uiManager.set_enable(window2,false,true);
	}
	public void set_con_reward(int count)
	{
		if(count>0)
		{
			conwin_rewardcount.text="X"+count;
		}else
		{
			conwin_rewardcount.text=string.Empty;
			conwin_reward.spriteName="icon_gift1";
		}
	}
	/// <summary>
	/// From scale 1 the button jumps to 5 with a transparent background. Every 0.05s it shrinks by
	/// 1 and gains 0.25 alpha: 4/0.25, 3/0.5, 2/0.75, 1/1.0, then stops. A restart mid-animation
	/// continues from the current scale.
	/// </summary>
	private IEnumerator set_mo()
	{
		UISprite bg = atk_btn.FindChild ("Background").GetComponent<UISprite> ();
		if (atk_btn.localScale == new Vector3 (1f,1f,1f)) {
		    atk_btn.localScale = new Vector3 (5f, 5f, 5f);
			bg.color=new Color(1f,1f,1f,0f);
		}
		yield return new WaitForSeconds (0.05f);
		Vector3 pos = atk_btn.localScale;
		atk_btn.localScale = new Vector3 (pos.x-=1f,pos.y-=1f,pos.z-=1f);
		bg.color=new Color(1f,1f,1f,bg.color.a+0.25f);
		if (pos.x > 1) {
			StartCoroutine("set_mo");
		}
	
	}
	/// <summary>
	/// Hides all five highlights, then shows the chosen one. can_attack follows the plusnum label
	/// text, not save_plus.
	/// </summary>
	private void choose_tag(int type)
	{
		Transform list_up = transform.FindChild ("list");
		UISprite tag1 = list_up.FindChild ("top1").FindChild ("xuanzhong").GetComponent<UISprite> ();
		UISprite tag2 = list_up.FindChild ("top2").FindChild ("xuanzhong").GetComponent<UISprite> ();
		UISprite tag3 = list_up.FindChild ("top3").FindChild ("xuanzhong").GetComponent<UISprite> ();
		UISprite tag4 = list_up.FindChild ("top4").FindChild ("xuanzhong").GetComponent<UISprite> ();
		UISprite tag5 = list_up.FindChild ("top5").FindChild ("xuanzhong").GetComponent<UISprite> ();
		tag2.enabled = false;
		tag3.enabled = false;
		tag4.enabled = false;
		tag5.enabled = false;
		tag1.enabled = false;
		list_up.FindChild ("top" + type.ToString ()).FindChild ("xuanzhong").GetComponent<UISprite> ().enabled = true;
		if (plusnum.text != "0") {
			can_attack = true;
		}
	}
	/// <summary>
	/// After a claim, returns the gift to the waiting state and restarts time_go without checking
	/// for a running chain.
	/// </summary>
	public void reset_reward(ISFSObject result)
	{
		gift.spriteName="icon_gift1";
		gift.transform.parent.FindChild("can").GetComponent<UISprite>().enabled=false;
		reward_time = result.GetInt ("leftTime");
		StartCoroutine(time_go());
	}
	/// <summary>
	/// With hours true it returns hh:mm:ss, e.g. 3725 gives "01:02:05". With hours false it returns
	/// mm:ss with unwrapped minutes, e.g. 3725 gives "62:05".
	/// </summary>
	private string int_to_time(int time,bool hours)
	{
		string left_time=string.Empty;
		int min = 0;
		int sc = 0;
		if (hours) {
			sc = time%60;
			if (sc < 10) {
				left_time = ":0" + sc.ToString ();
			} else {
				left_time = ":" + sc.ToString ();
			}
			min=time/60;
			sc = min%60;
			if (sc < 10) {
				left_time = ":0" + sc.ToString () + left_time;
			} else {
				left_time = ":" + sc.ToString () + left_time;
			}
			min = time / 3600;
			if (min < 10) {
				left_time = "0" + min + left_time;
			} else {
				left_time = min + left_time;
			}
		} else {
			min = time/60;
			if (min < 10) {
				left_time = "0" + min.ToString ();
			} else {
				left_time = min.ToString ();
			}
			min = time%60;
			if (min < 10) {
				left_time = left_time + ":0" + min.ToString ();
			} else {
				left_time = left_time + ":" + min.ToString ();
			}
		}
		return left_time;
	}
	/// <summary>
	/// Continues only while time remains and the icon is still icon_gift1, so switching to
	/// claimable ends the chain.
	/// </summary>
	public IEnumerator time_go()
	{
		string left_time = int_to_time (reward_time,true);
		lingjiang_time.text = left_time;
		if (reward_time < 1) {
			gift.spriteName="icon_gift0";
			gift.transform.parent.FindChild("can").GetComponent<UISprite>().enabled=true;
		}
		yield return new WaitForSeconds (1f);
		if (reward_time > 0 &&gift.spriteName=="icon_gift1") {
			reward_time--;
			StartCoroutine(time_go());
		}
	}
	public void Set_top20(ISFSObject result)
	{
		transform.FindChild ("Top_UI").GetComponent<topManager> ().set_info (result);
	}
	public void set_record(ISFSObject result)
	{
		
		transform.FindChild ("recordscense").GetComponent<recordManager> ().set_info (result);
	}
	/// <summary>
	/// Closes the open sub-panel, if any, returning to the ranking view.
	/// </summary>
	public void click_rank()
	{
		if (change_p == string.Empty) {
			return;
		}
		Destroy (transform.FindChild (change_p).gameObject);
		change_p = string.Empty;
	}
	/// <summary>
	/// Replaces the record panel with Top_UI loaded under this transform and turns on the network
	/// loading state.
	/// </summary>
	public void click_top()
	{
		if (change_p == "Top_UI") {
			return;
		}

		if (change_p == "recordscense") {
			Destroy (transform.FindChild ("recordscense").gameObject);
		}
		UISystemManager.uiManager.GetLoadUI ("_Ranking", transform, "Top_UI", false);
		change_p = "Top_UI";
		_System.netWorld.SetLoading(true);
	}
	public void click_record()
	{

		if (change_p == "recordscense") {
			return;
		}
		if (change_p == "Top_UI") {
			Destroy (transform.FindChild ("Top_UI").gameObject);
		}
		UISystemManager.uiManager.GetLoadUI ("_Ranking", transform, "recordscense", false);
		change_p = "recordscense";
		_System.netWorld.SetLoading(true);
	}

	/// <summary>
	/// Sends one ranking request per match between a refreshed id and any shown id. That includes
	/// the player's own id and 0 for empty slots, so several matches send several requests.
	/// </summary>
	public void case_id(ISFSObject result)
	{

		if (going_to_atk) {
			return;
		}
		int[] result_ids = result.GetIntArray ("challengeRefreshId");
		int lenth = result_ids.Length;
		int t_lenth = ids.Length;
		for (int i = 0; i < lenth; i++) {
			int otherid = result_ids[i];
			for (int j = 0; j < t_lenth; j++) {
				if(otherid == ids[j])
				{
					_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking");
				}
			}
		}

	}

	/// <summary>
	/// Cancels the cooldown, then re-fetches the ranking so the cleared cooldown is shown.
	/// </summary>
	public void money_case()
	{
		_System.netWorld.SendQuestionScenceInfo ("Challenge.cancelColdDown");
		_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking");
	}

	/// <summary>
	/// Gold is checked against get_cooldowncost, which is 0 with no cooldown. going_to_atk is set
	/// before sending, so case_id ignores refreshes during the attack.
	/// </summary>
	public void attack_case()
	{
		int money = (int)_System.gamedate.GetMainDate ().gold;


		if (money < get_cooldowncost ()) {
			//jinggao
			UISystemManager.uiManager.Load_Tx_Warming("元宝不足",2);
			return;
		}
		UIManager ss = UISystemManager.uiManager;

		ss.jump_ui = "ranking";
		ss.GetLoadUI (ss.transform, "Loading_atk", false);
		Sfs2X.Entities.Data.SFSObject data = new Sfs2X.Entities.Data.SFSObject();
		data.PutInt ("post", save_atk_tag);
		going_to_atk = true;
		_System.netWorld.Sendqestion("Challenge.challenge", data,false);

	}

	/// <summary>
	/// Cost tiers by remaining seconds: 250 gives 20, 200 gives 15, 61 gives 5, 60 gives 2, 0 gives
	/// 0.
	/// </summary>
	public int get_cooldowncost()
	{
		int num = 0;
		if (cooldown_time > 60 * 4) {
			num = 20;
		} else if (cooldown_time > 60 * 3) {
			num = 15;
		} else if (cooldown_time > 60 * 2) {
			num = 10;
		} else if (cooldown_time >  60) {
			num = 5;
		} else if (cooldown_time > 0) {
			num = 2;
		}
		return num;
	}
	//引导--------------------------------------------------------
	private void Start() {
		StartCoroutine (SetWeakGuide ());
	}
	
	/// <summary>
	/// Polls roughly every 0.1s while the guide flags hold and the type is eWeak_3. setps -1 means
	/// no arrow is placed. The arrow is placed once in the main view and hidden with setps reset
	/// when a sub-panel opens, so it reappears on return.
	/// </summary>
	private IEnumerator SetWeakGuide() {
		
		if(!WeakGuide.isWeakGuide||!GameDate.isNewPlay) 
			yield break;
		
		yield return new WaitForSeconds (0.1f);             
		
		Transform weak_ = UISystemManager.uiManager.transform.FindChild ("WeakGuide");
		WeakGuide w = weak_.GetComponent<WeakGuide> ();
		eWeakGuideType tmp = WeakGuide.weakType;
		
		if ((tmp != eWeakGuideType.eWeak_3)) {
			yield break;
		}
		
		Transform recordscense_=transform.FindChild("recordscense_");
		Transform Top_UI_=transform.FindChild("Top_UI");
		if (change_p!=string.Empty) {
			setps=-1;
			w.arrow.SetActive(false);
		}else{
			if(setps!=0){									
				w.SetArrow(transform.FindChild("attack").position, w.strDes[10], eArrowType.right);
				setps=0;
			}			
		}
		
		StartCoroutine (SetWeakGuide ());
	}
	private int setps=-1;
}
