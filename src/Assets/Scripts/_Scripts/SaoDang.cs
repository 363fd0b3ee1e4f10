/*
 * Drives the saodang panel. SetInfo fills the labels from a server object and picks a default
 * count, which the player can change and Inter_Time clamps. comm_saodang starts a countdown that
 * runs through UISystemManager, while saodang_quickly and saodang_all send a batch request for the
 * remaining battles. Single results arrive in SaoDang_Once and batch results in SaoDangAll; both
 * build a saodang_reward and pass it to Set_list, which fills or clones a result row. The static
 * time_can_go, times and time_count fields outlive the panel, so a reopened panel replays the
 * results cached in UISystemManager.uiManager.saodang_list.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class SaoDang : MonoBehaviour {
	[SerializeField] private UILabel ration;//军粮
	[SerializeField] private UILabel gold;//金币
	[SerializeField] private Transform saodang_times;
	[SerializeField] private UILabel time;//时间
	[SerializeField] private UILabel warm_time;//warming01
	[SerializeField] private UILabel max_times;//warming02
	[SerializeField] private UILabel enemy_tx;
	[SerializeField] private Transform common_saodang;//普通扫荡
	[SerializeField] private Transform quickly_saodang;//快速扫荡
	[SerializeField] private Transform warmming;//警告
	[SerializeField] private Transform speed_up;//加速
	[SerializeField] private Transform Stop;//stop
	[SerializeField] private Transform saodang_input_tran;//输入扫荡次数
	[SerializeField] private UILabel saodao_input;//input
	[SerializeField] private Transform pass_tran;//已经扫荡
	[SerializeField] private UILabel pass;//passed
	[SerializeField] private UIPanel list;
	[SerializeField] private Transform saodang_child;//扫荡结果
	public int max_ration = 150;//最大军粮
	public int consume = 1;//消耗军粮
	/// <summary>
	/// Cap on the count for one run; SetInfo replaces it with the server's maxTime.
	/// </summary>
	private int maxTime = 40;//最大扫荡次数
	/// <summary>
	/// Static, so a running state survives closing the panel. comm_saodang and Continute_Saddang
	/// set it to true; Stop_Saodang and SaoDang_stop clear it.
	/// </summary>
	public static bool time_can_go;//倒计时开始
	public int _ration;
	public int Saodang_Times;//扫荡次数
	/// <summary>
	/// Number of result rows shown so far. SaoDang_Once and SaoDangAll raise it, and Set_list uses
	/// it to choose between filling the template row and cloning it.
	/// </summary>
	private int passed_time;//已经扫荡次数
	/// <summary>
	/// Loop key used by set_con_Saodang while it replays cached results; it is set back to 0
	/// afterwards.
	/// </summary>
	public int sao_count;
	public static int time_count;//计时器
	/// <summary>
	/// Countdown seconds. comm_saodang seeds it with count × perusetime, and Time_go treats 0 as
	/// finished.
	/// </summary>
	public static int times;//时间
	
	/// <summary>
	/// Seconds per battle. It is static so that Set_useTime and the countdown share it; SetInfo
	/// overwrites it.
	/// </summary>
	public static int perusetime = 15;	
	
	//扫荡信息
	public void SetInfo(ISFSObject result)
	{
		perusetime = result.GetInt("perUseTime");
		warm_time.text = "[6C6C6C]" + "每次战斗耗时" + perusetime + "秒";
		maxTime = result.GetInt("maxTime");
		max_times.text = "每次最多" + maxTime + "次";
		
		_ration = result.GetInt("ration");//军粮
		max_ration = result.GetInt("maxRation");//最大军粮
		consume = result.GetInt("consume");//消耗军粮
		
		set_ration();//军粮
		set_gold();//金币
		
		
		
		//扫荡次数
		if (_ration < maxTime) {
			saodao_input.text = _ration.ToString();
			Set_useTime(_ration);
		}
		else {
			saodao_input.text = maxTime.ToString();
			Set_useTime(maxTime);
		}
		
		
		ISFSArray monsters = new SFSArray();
		// While a run is active, the monster list cached on the manager is reused instead of this
		// result's list; otherwise this result's list is stored there for a later reopen.
		if (time_can_go) {
			monsters = UISystemManager.uiManager.saodang_monsters;
		}
		else {
			monsters = result.GetSFSArray("monsters");
			UISystemManager.uiManager.saodang_monsters = monsters;
		}
		
		int count = monsters.Count;
		enemy_tx.text = string.Empty;
		for (int i = 0; i < count; i++) {
			ISFSObject obj = monsters.GetSFSObject(i);
			string name = obj.GetUtfString("name");
			int needcount = obj.GetInt("count");
			enemy_tx.text += name + "x" + needcount + "\n";
		}
		
		// Reopening during a run jumps straight to the progress view and replays the battles
		// already finished.
		if (time_can_go) {
			set_con_Saodang();
		}
	}
	//军粮设置
	void set_ration()
	{
		ration.text = _ration.ToString() + "/" + max_ration;
	}
	//金币设置
	void set_gold()
	{
		gold.text = _System.gamedate.GetMainDate().gold.ToString();
	}
	//设置使用时间
	void Set_useTime(int times)
	{
		Saodang_Times = times;
		// While a run is active the time label belongs to the countdown, so changing the count
		// does not overwrite it. Example: 12 battles × 15 s = 180 s, shown as "03:00".
		if (!time_can_go) {
			time.text = Set_Time(times * perusetime);
		}
	}
	//设置时间时间
	string Set_Time(int times)
	{
		string All = string.Empty;
		// Formats seconds as MM:SS with zero padding. Example: 605 gives min 10 and sec 5, so
		// "10:05". Minutes are not capped at 59, so 6000 gives "100:00".
		int min = times / 60;
		string MIN = string.Empty;
		if (min < 10) {
			MIN = "0" + min;
		}
		else {
			MIN = min.ToString();
		}
		int sec = times % 60;
		string SEC = string.Empty;
		if (sec > 9) {
			SEC = sec.ToString();
		}
		else {
			SEC = "0" + sec;
		}
		All = MIN + ":" + SEC;
		return All;
	}
	//判断输入扫荡次数
	public void Inter_Time()
	{
		// Convert.ToInt32 throws a FormatException if the label text is not a number.
		int sao = System.Convert.ToInt32(saodao_input.text);
		// Clamps the input to min(maxTime, ration); _ration > maxTime - 1 is the same test as
		// _ration >= maxTime. Examples with maxTime 40: input 50 and ration 25 gives 25; input 50
		// and ration 60 gives 40; input 30 and ration 20 gives 20.
		if (sao > maxTime) {//输入次数大于最大次数
			if (_ration > maxTime - 1) {//军粮大于最大次数
				sao = maxTime;
				Debug.Log(sao);
			}
			else {
				sao = _ration;
				Debug.Log(sao);
			}
		}
		else if (sao > _ration) {
			sao = _ration;
			Debug.Log(sao);
		}
		saodao_input.text = sao.ToString();
		Set_useTime(sao);
	}
	//设置已经扫荡页面
	void set_con_Saodang()
	{
		// Switches to the same progress view as comm_saodang, then feeds every cached result
		// through SaoDang_Once. It looks up keys 0 to Count-1, so a missing key throws
		// KeyNotFoundException.
		UISystemManager.uiManager.set_enable(warmming, false, false);
		UISystemManager.uiManager.set_enable(saodang_input_tran, false, false);
		set_pass_times(0);
		UISystemManager.uiManager.set_enable(pass_tran, true, false);
		UISystemManager.uiManager.set_enable(common_saodang, false, true);
		UISystemManager.uiManager.set_enable(quickly_saodang, false, true);
		UISystemManager.uiManager.set_enable(speed_up, true, true);
		UISystemManager.uiManager.set_enable(Stop, true, true);
		list.enabled = true;
		Dictionary<int, ISFSObject> saodang_list = UISystemManager.uiManager.saodang_list;
		while (sao_count < saodang_list.Count) {
			SaoDang_Once(saodang_list[sao_count]);
			sao_count = sao_count + 1;
		}
		sao_count = 0;
	}
	//普通扫荡
	void comm_saodang()
	{
		// The 1.5 s loading overlay starts before the ration check, so it also appears when the
		// run is refused.
		StartCoroutine(loading_time());
		if (_ration == 0) {
			UISystemManager.uiManager.Load_Tx_Warming("军粮不足", 2);
			return;
		}
		UISystemManager.uiManager.set_enable(warmming, false, false);
		UISystemManager.uiManager.set_enable(saodang_input_tran, false, false);
		set_pass_times(0);
		UISystemManager.uiManager.set_enable(pass_tran, true, false);
		UISystemManager.uiManager.set_enable(common_saodang, false, true);
		UISystemManager.uiManager.set_enable(quickly_saodang, false, true);
		UISystemManager.uiManager.set_enable(speed_up, true, true);
		UISystemManager.uiManager.set_enable(Stop, true, true);
		list.enabled = true;
		
		//设置扫荡倒计时
		times = Saodang_Times * perusetime;
		time_count = 0;
		// The current InnerCity ids are stored on the shared manager; SaoDang_stop and the close
		// button reset them to -1.
		UISystemManager.uiManager.InnerCity_ChengID = InnerCity.ChengID;
		UISystemManager.uiManager.InnerCity_ChooseID = InnerCity.ChooseID;
		//开始倒计时
		time_can_go = true;
		// The coroutine is hosted on this component, but its body comes from the manager.
		StartCoroutine(UISystemManager.uiManager.Saodang_go());
	}
	IEnumerator loading_time()
	{
		// Shows the network loading overlay for 1.5 s of scaled game time, then hides it. The
		// coroutine stops if this object is disabled or destroyed.
		_System.netWorld.SetLoading(true);
		yield return new WaitForSeconds(1.5f);
		_System.netWorld.SetLoading(false);
	}
	//快速扫荡
	void saodang_all_Click()
	{
		if (_ration == 0) {
			UISystemManager.uiManager.Load_Tx_Warming("军粮不足", 2);
			return;
		}
		// The cost is consume for each remaining battle. Example: consume 2, 10 planned and 3 done
		// gives 2 × 7 = 14. The fourth argument matches the name of a method here that sends the
		// batch request.
		UISystemManager.uiManager.GoldUseMessageBox(
				this.transform, 
				"saodang", 
				consume * (Saodang_Times - passed_time), 
				"saodang_quickly", 
				"花费", 
				"元宝进行快速扫荡!立即获得所有战斗奖励!", 
				30
				);
	}
	//设置passed扫荡
	void set_pass_times(int passed)
	{
		// Shows progress as passed/total, for example "3/10".
		pass.text = passed + "/" + Saodang_Times;
	}
	public void set_tme()
	{
		// Refreshes the time label from the static times counter.
		time.text = Set_Time(times);
	}
	//开始倒计时
	IEnumerator Time_go()
	{	
		// Makes one check and does not loop. It returns at once when no run is active, calls
		// SaoDang_Over when times is 0, and otherwise waits one second and ends.
		if (!time_can_go) {
			yield break;
		}
		//扫荡结束
		time.text = Set_Time(SaoDang.times);
		if (SaoDang.times == 0) {
			SaoDang_Over();
			yield break;
		}
		//继续等待1秒
		yield return new WaitForSeconds(1f);
	}
	//扫荡结束
	void SaoDang_Over()
	{
		// Hides the speed-up and stop buttons once the countdown ends.
		UISystemManager.uiManager.set_enable(speed_up, false, true);
		UISystemManager.uiManager.set_enable(Stop, false, true);
	}
	//stop
	void SaoDang_stop()
	{
		
		// Ends the run fully: it clears the flag and the stored ids and hides both buttons.
		// Stop_Saodang, by contrast, only clears the flag, so Continute_Saddang can resume.
		time_can_go = false;
		UISystemManager.uiManager.InnerCity_ChengID = -1;
		UISystemManager.uiManager.InnerCity_ChooseID = -1;
		UISystemManager.uiManager.set_enable(speed_up, false, true);
		UISystemManager.uiManager.set_enable(Stop, false, true);
	}
	//stop
	void Stop_Saodang()
	{
		time_can_go = false;
	}
	//speed_up
	void speed_up_Click()
	{
		// The button toggles. While running, it pauses the countdown, relabels itself and offers a
		// gold finish for the remaining battles; while paused, it restores its label and resumes.
		UILabel lale = speed_up.FindChild("Label").GetComponent<UILabel>();
		if (time_can_go) {
			Stop_Saodang();
			lale.text = "继续";
			UISystemManager.uiManager.GoldUseMessageBox(this.transform, "saodang", consume * (Saodang_Times - passed_time), "saodang_all", "花费", "元宝进行快速扫荡!立即获得所有战斗奖励!", 30);
		}
		else {
			lale.text = "加速";
			Continute_Saddang();
		}
	}
	//快速扫荡
	public void saodang_quickly()
	{
		// Requests the remaining battles in one call; for example, 10 planned and 3 done sends
		// count 7. The ids come from the InnerCity statics, not from the copies on the manager.
		SFSObject obj = new SFSObject();
		obj.PutInt("mainId", InnerCity.ChengID);
		obj.PutInt("subId", InnerCity.ChooseID);
		obj.PutInt("count", Saodang_Times - passed_time);
		_System.netWorld.Sendqestion("Dungeons.clearStrongHoldBatch", obj, false);
				
	}
	//设置快速扫荡
	public void set_quickly()
	{
		// Switches to the progress view like comm_saodang, but leaves the speed-up and stop
		// buttons and the result list as they are.
		UISystemManager.uiManager.set_enable(warmming, false, false);
		UISystemManager.uiManager.set_enable(saodang_input_tran, false, false);
		UISystemManager.uiManager.set_enable(pass_tran, true, false);
		UISystemManager.uiManager.set_enable(common_saodang, false, true);
		UISystemManager.uiManager.set_enable(quickly_saodang, false, true);
	}
	
	//快速扫荡
	public void saodang_all()
	{
		// Sends the same request as saodang_quickly; this is the name that speed_up_Click passes
		// to the message box.
		SFSObject obj = new SFSObject();
		obj.PutInt("mainId", InnerCity.ChengID);
		obj.PutInt("subId", InnerCity.ChooseID);
		obj.PutInt("count", Saodang_Times - passed_time);
		_System.netWorld.Sendqestion("Dungeons.clearStrongHoldBatch", obj, false);
				
	}
	
	//继续扫荡
	void Continute_Saddang()
	{
		// Unlike comm_saodang, this does not reset times or time_count before starting a new
		// manager countdown.
		time_can_go = true;
		StartCoroutine(UISystemManager.uiManager.Saodang_go());
	}
	//扫荡一次
	public void SaoDang_Once(ISFSObject result)
	{
		Debug.Log("in");
		// passed_time is raised before Set_list, so the first result fills the template row and
		// later results clone it.
		passed_time++;
		// Refreshes the ration label from _ration, which this method does not change.
		set_ration();
		set_pass_times(passed_time);
		saodang_reward a = new saodang_reward();
		a.result = result.GetInt("result");
		a.score = result.GetInt("score");
		ISFSObject reward_s = result.GetSFSObject("reward");
		a.assets = reward_s.GetLong("asset");
		a.jianghun = reward_s.GetInt("jianghun");
		a.reputation = reward_s.GetInt("reputation");
		a.exp = reward_s.GetInt("exp");
		// goodsindex and goodscount are parallel arrays. Each index is looked up in toolinfo,
		// where a missing key throws, and the name gets its quality colour, or a fixed colour for
		// 元宝.
		if (reward_s.ContainsKey("goodsindex")) {
			string[] index_array = reward_s.GetUtfStringArray("goodsindex");
			int index_count = index_array.Length;
			int[] count_array = reward_s.GetIntArray("goodscount");
			a.items = new string[index_count];
			for (int i = 0; i < index_count; i++) {
				Tools tool = _System.dateBase.toolinfo[index_array[i]];
				string quali = _System.pubElemt.GetQuali_Color(tool.quality);
				string name = tool.name;
				if (name == "元宝") {
					name = "[c4730a]" + name;
				}
				else {
					name = quali + name;
				}
				a.items[i] = name + "x" + count_array[i];
			}
		}
		else {
			// An empty array keeps Set_list's item loop from running.
			a.items = new string[0];
		}
		Set_list(a, 1);
		
	}
	//扫荡全部结果
	public void SaoDangAll(ISFSObject result)
	{
		list.enabled = true; 
		UISystemManager.uiManager.set_enable(speed_up, false, true);
		UISystemManager.uiManager.set_enable(Stop, false, true);
		// The batch counts as one more row, so Saodang_Times - passed_time + 1 is the number of
		// battles it covered. Example: 10 planned and 3 done gives passed 4, the ration drops by
		// 7, and the header reads 7 rounds.
		passed_time++;
		_ration -= Saodang_Times - passed_time + 1;//军粮 = 扫荡次数 - 已扫荡次数 +1
		set_gold();
		set_ration();
		set_pass_times(Saodang_Times);
		
		saodang_reward last = new saodang_reward();
		ISFSArray results = result.GetSFSArray("results");
		time.text = "完成";
		int reward_count = results.Count;
		int win = 0;//胜利次数
		int lose = 0;//惨败次数
		// Merged item totals hold up to 10 distinct coloured names; names beyond the tenth find no
		// slot and are not counted.
		string[] time_array = new string[10];
		int[] count_array = new int[time_array.Length];
		for (int i = 0; i < time_array.Length; i++) {
			time_array[i] = string.Empty;
			count_array[i] = 0;
		}
		last.items = new string[time_array.Length];
		int is_win = 0;
		for (int i = 0; i < reward_count; i++) {
			ISFSObject reward_result = results.GetSFSObject(i);
			last.result = reward_result.GetInt("result");
			
			// is_win becomes 1 if any battle won, while win and lose count each outcome. score
			// keeps only the last battle's value.
			if (last.result == 1) {//任意一次胜利则显示胜利
				is_win = 1;
			}
			if (last.result == 1) {
				win++;
			} else {
				lose++;
			}
			
			last.score = reward_result.GetInt("score");
			ISFSObject reward_s = reward_result.GetSFSObject("reward");
			last.assets += reward_s.GetLong("asset");
			last.jianghun += reward_s.GetInt("jianghun");
			last.reputation += reward_s.GetInt("reputation");
			last.exp += reward_s.GetInt("exp");
			if (reward_s.ContainsKey("goodsindex")) {
				string[] index_array = reward_s.GetUtfStringArray("goodsindex");
				int index_count = index_array.Length;
				int[] count_array1 = reward_s.GetIntArray("goodscount");
				
				for (int j = 0; j < index_count; j++) {
					Tools tool = _System.dateBase.toolinfo[index_array[j]];
					string quali = _System.pubElemt.GetQuali_Color(tool.quality);
					string name = tool.name;
					if (name == "元宝") {
						name = "[c4730a]" + name;
					} else {
						name = quali + name;
					}
					// The loop stops at either the first slot with the same name, adding to its
					// count, or the first empty slot, which claims the name. Filled slots stay
					// contiguous from index 0.
					for (int k = 0; k < time_array.Length; k++) {
						if (time_array[k] == name) {
							count_array[k] += count_array1[j];
							break;
						}
						else if (time_array[k] == string.Empty) {
							time_array[k] = name;
							count_array[k] += count_array1[j];
							break;
						}
					}
				}
			}
			
		}
		last.result = is_win;//任意一次胜利则显示胜利
		last.wins = win;
		last.loses = lose;
		// Every slot is formatted, so unused slots become "x0"; Set_list stops at the first of
		// these because it is shorter than 3 characters.
		for (int i = 0; i < time_array.Length; i++) {
			last.items[i] = time_array[i] + "x" + count_array[i];
		}
		Set_list(last, 2);
		
	}
	//设置显示列表
	void Set_list(saodang_reward s,int type)
	{
		// The first row (passed_time 1) reuses saodang_child itself. Later rows clone it under the
		// same parent, copying its local position and scale, and the grid places them later.
		Transform child = saodang_child;
		if (passed_time > 1) {
			GameObject A = Instantiate(saodang_child.gameObject) as GameObject;
			A.transform.parent = saodang_child.parent;
			child = A.transform;
			child.localPosition = saodang_child.localPosition;
			child.localScale = saodang_child.localScale;
		}

		// Type 1 writes a single-battle header; type 2 writes a batch summary with win and lose
		// counts.
		if (type == 1) {
			child.FindChild("Times").GetComponent<UILabel>().text = "第" + passed_time + "轮战斗";
		}
		else if (type == 2) {
			
			child.FindChild("Times").GetComponent<UILabel>().text = "共进行" + (Saodang_Times - passed_time + 1) + "轮战斗[6C6C6C](胜利[00CC00]" + s.wins + "[-]次)(失败[ff2222]" + s.loses + "[-]次)";
		}
		
		Transform lo_s = child.FindChild("lose");
		Transform wi_s = child.FindChild("win");
		// Only result 1 shows the win group; any other value shows the lose group.
		if (s.result == 1) {
			UISystemManager.uiManager.set_enable(lo_s, false, false);
			UISystemManager.uiManager.set_enable(wi_s, true, false);
		}
		else {
			UISystemManager.uiManager.set_enable(lo_s, true, false);
			UISystemManager.uiManager.set_enable(wi_s, false, false);
		}
		
		// Only positive rewards are listed; for example, exp 50 with assets 0 gives just the
		// experience entry.
		string t = string.Empty;
		if(s.exp>0) t += "经验+"+s.exp+"  ";
		if(s.assets>0) t += "[6C6C6C]银两+[-]"+s.assets+"  ";
		if(s.jianghun>0) t += "[00aeef]将魂+[-]"+s.jianghun+"  ";
		if(s.reputation>0) t += "[c4730a]声望+[-]"+s.reputation+"  ";
		
		// Reward text is written under the win group even when the lose group is shown.
		child.FindChild("win").FindChild("win_reward").GetComponent<UILabel>().text = t;
		string temp = string.Empty;
		int aa = s.items.Length;
		for (int i = 0; i < aa; i++) {
			if (s.items[i].Length < 3) {
				break;
			}
			temp += s.items[i] + "  ";
		}
		child.FindChild("win").FindChild("item_reward").GetComponent<UILabel>().text = temp;
		list.transform.GetComponent<UIGrid>().Reposition();
		//裁剪区域改变
		Vector4 a = new Vector4();
		a = list.clipRange;
		if (passed_time > 4) {
			float high = list.transform.GetComponent<UIGrid>().cellHeight;
			list.clipRange = new Vector4(a.x, a.y - high, a.z, a.w);
			Vector3 pos = list.transform.localPosition;
			list.transform.localPosition = new Vector3(pos.x, pos.y + high, pos.z);
		}
	}
	
	//扫荡结果
	public struct saodang_reward
	{
		public int wins;//胜利次数
		public int loses;
		public int result;
		public int score;
		public long assets;
		public int jianghun;
		public int reputation;
		public int exp;
		public string[] items;
	}
	
}
