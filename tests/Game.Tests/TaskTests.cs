/*
 * Drives the main screen's task features through scripted game runs. Each test appends commands
 * (click, reply with a canned server answer, wait, show) to CityTests.MainData() and passes the
 * script to HostRun.InGame. It then checks the returned text for the requests sent and the labels
 * and sprites shown. Some checks look only at the text after the last "> show" echo, so they test
 * the final state.
 */
using Xunit;

// Tasks: the task list, its "go" and the way to the daily tasks, the daily tasks and their chests, the task-complete popup, the daily login
// reward (User.loginData's keepLogin) and the first seven days' gift, from the main screen.
public class TaskTests
{
	/// <summary>
	/// Opens the task list and answers it with two tasks. The first is taskType 2, with an unmet
	/// condition (0/1) and a tool reward carrying indexName jingtie. The second is taskType 3, with
	/// its condition met (1/1) and only an assets reward.
	/// </summary>
	const string Tasks = "click UI Root/Main_UI/tool/tool_s/task\nreply Task.getTaskList {\"canGetReward\":false,\"isExistsDailyTask\":true,\"list\":[" +
		"{\"taskId\":1,\"TaskSerialNum\":\"20001\",\"taskType\":2,\"taskName\":\"初入官邸\",\"taskState\":0,\"taskDesc\":\"去官邸领俸禄\"," +
		"\"otherParam\":{\"target\":\"target_palace_main\"},\"finishCondition\":[{\"desc\":\"领俸禄\",\"requireCount\":1,\"finishedCount\":0}]," +
		"\"finishReward\":[{\"type\":\"gold\",\"key\":\"元宝\",\"value\":10},{\"type\":\"tool\",\"key\":\"精铁x2\",\"value\":2,\"indexName\":\"jingtie\",\"toolType\":3}]}," +
		"{\"taskId\":2,\"TaskSerialNum\":\"30001\",\"taskType\":3,\"taskName\":\"寻宝\",\"taskState\":0,\"taskDesc\":\"寻宝一次\"," +
		"\"otherParam\":{\"target\":\"target_xunbao_main\"},\"finishCondition\":[{\"desc\":\"寻宝\",\"requireCount\":1,\"finishedCount\":1}]," +
		"\"finishReward\":[{\"type\":\"assets\",\"key\":\"银两\",\"value\":500}]}]}\nwait 1\n";

	[Fact]
	public void TaskListShowsTheChosenTaskAndGoesToItsTarget()
	{
		// Clicking task1 moves the detail to the second task, so goon follows that task's target.
		// day_task comes last so its request directly follows its echo.
		string output = HostRun.InGame(CityTests.MainData() + Tasks + "show UI Root/_Task\n" +
			"click UI Root/_Task/task_list/task1\nshow UI Root/_Task\nclick UI Root/_Task/goon\nwait 1\nclick UI Root/_Task/day_task\n");
		Assert.Contains("request: Task.getTaskList {}", output);
		// taskType 2 is shown as "(主)", and task0 is listed before its name.
		Assert.Contains("UI Root/_Task/task_list/task0/task_type: \"(主)\"\nUI Root/_Task/task_list/task0/task: \"初入官邸\"", output);
		// A condition line is its desc followed by finishedCount/requireCount.
		Assert.Contains("UI Root/_Task/target_list/target0: \"领俸禄(0/1)\"", output);
		// A tool reward uses its indexName as the icon sprite.
		Assert.Contains("UI Root/_Task/reward_tool_list/reward_tool0/icon: [jingtie]", output);
		Assert.Contains("UI Root/_Task/task_list/task1/Checkmark: [Checkmark]", output);
		// Once task1 is chosen, its non-tool reward shows as key:value.
		Assert.Contains("UI Root/_Task/reward_list/reward0: \"银两:500\"", output);
		// The chosen task's target_xunbao_main leads to XunBao.showXunbao.
		Assert.Contains("request: XunBao.showXunbao {}", output);
		Assert.Contains("> click UI Root/_Task/day_task\nrequest: Task.getDailyTaskList {}", output);
	}

	// a chest not reached only shows its rewards; a reached one is claimed once
	[Fact]
	public void OnlyAReachedDailyChestIsClaimedAndOnlyOnce()
	{
		// An active count of 30 reaches box1's 20 (state 1) but not box2's 50. Box2 is clicked
		// first, then box1 is claimed, answered and clicked again.
		string output = HostRun.InGame(CityTests.MainData() + "click UI Root/Main_UI/tool/tool_s/day_task\n" +
			"reply Task.getDailyTaskList {\"myDailyTaskActiveNum\":30,\"dailyActiveList\":[" +
			"{\"id\":11,\"requireActiveNum\":20,\"state\":1,\"reward\":[{\"toolName\":\"精铁\",\"toolCount\":2}]}," +
			"{\"id\":12,\"requireActiveNum\":50,\"state\":0,\"reward\":[{\"toolName\":\"元宝\",\"toolCount\":10}]}," +
			"{\"id\":13,\"requireActiveNum\":80,\"state\":0,\"reward\":[]},{\"id\":14,\"requireActiveNum\":100,\"state\":0,\"reward\":[]}]," +
			"\"list\":[{\"taskName\":\"寻宝一次\",\"finishCondition\":[{\"finishedCount\":1,\"requireCount\":1}],\"rewardActiveNum\":10," +
			"\"finishReward\":[{\"key\":\"银两\",\"value\":500}]}]}\nwait 1\nshow UI Root/_DayTask\n" +
			"click UI Root/_DayTask/hyd/box2\nshow UI Root/_DayTask/windows\nclick UI Root/_DayTask/hyd/box1\n" +
			"reply Task.getDailyTaskActiveReward {\"rewardToolTips\":[\"获得精铁x2\"]}\nwait 2\nclick UI Root/_DayTask/hyd/box1\nshow UI Root\n");
		// The shown activity is myDailyTaskActiveNum as given.
		Assert.Contains("UI Root/_DayTask/huoyuedu: \"30\"", output);
		Assert.Contains("UI Root/_DayTask/list/task0/target: \"1/1\"", output);
		// The unreached box2 only opens the windows panel with its reward as toolName x toolCount.
		Assert.Contains("UI Root/_DayTask/windows/reward_tx: \"元宝x10\"", output);
		// No claim is ever sent for box2's id 12.
		Assert.DoesNotContain("\"rewardId\":12", output);
		// Box1 is clicked twice, but its claim is sent exactly once.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "request: Task.getDailyTaskActiveReward \\{\"rewardId\":11\\}"));
		Assert.Contains("UI Root/_DayTask/hyd/get1: [get]", output);
		// Each rewardToolTips entry appears under warm_object as a child named with a [00CC00]
		// prefix.
		Assert.Contains("UI Root/warm_object/[00CC00]获得精铁x2/tx: \"获得精铁x2\"", output);
	}

	[Fact]
	public void FinishedTasksPopUpUntilClosed()
	{
		// MainData runs twice. The second copy has a filled finishTaskTipsList and its waits
		// raised to 2, so the popup comes from that copy.
		string output = HostRun.InGame(CityTests.MainData() + CityTests.MainData().Replace("\"finishTaskTipsList\":[]",
			"\"finishTaskTipsList\":[{\"taskName\":\"初入官邸\",\"finishReward\":[{\"type\":\"gold\",\"key\":\"元宝\",\"value\":10}," +
			"{\"type\":\"tool\",\"key\":\"精铁\",\"value\":2,\"indexName\":\"jingtie\"}]}]").Replace("wait 1", "wait 2") +
			"show UI Root/mission_complate0\nclick UI Root/mission_complate0/miss/black\nwait 1\nshow UI Root\n");
		Assert.Contains("UI Root/mission_complate0/miss/name: \"初入官邸\"", output);
		Assert.Contains("UI Root/mission_complate0/miss/reward: \"元宝10\"", output);
		Assert.Contains("UI Root/mission_complate0/miss/reward_tool/reward_tool0/icon: [jingtie]", output);
		// After black is clicked, no popup may remain in the final show.
		Assert.DoesNotContain("mission_complate", output.Substring(output.LastIndexOf("> show")));
	}

	// days 2 and 3 are to claim (today is day 3): the window stays after day 2 and goes once day 3 is claimed
	[Fact]
	public void LoginRewardWindowGoesOnceEveryDayUpToTodayIsClaimed()
	{
		// Days 4 to 7 share this entry with status 0.
		string day = "{\"status\":0,\"reward\":{\"goodsindex\":[\"gold\"],\"goodscount\":[40]}}";
		// currentDay is 3. Day 1 has status 2, days 2 and 3 have status 1, and the rest have
		// status 0.
		string output = HostRun.InGame(CityTests.MainData() + "reply User.loginData {\"keepLogin\":{\"currentDay\":3,\"days\":[" +
			"{\"status\":2,\"reward\":{\"goodsindex\":[\"gold\",\"assets\"],\"goodscount\":[10,1000]}}," +
			"{\"status\":1,\"reward\":{\"goodsindex\":[\"gold\",\"assets\",\"jingtie\"],\"goodscount\":[20,2000,2]}}," +
			"{\"status\":1,\"reward\":{\"goodsindex\":[\"reputation\"],\"goodscount\":[30]}}," + day + "," + day + "," + day + "," + day + "]}}\n" +
			"wait 1\nshow UI Root/_Reward_DL\nclick UI Root/_Reward_DL/list/2\n" +
			"reply User.getKeepLoginReward {\"goodsindex\":[\"gold\",\"assets\",\"jingtie\"],\"goodscount\":[20,2000,2]}\nwait 1\n" +
			"show UI Root/_Reward_DL/list/2\nclick UI Root/_Reward_DL/list/3\nreply User.getKeepLoginReward {}\nwait 1\nshow UI Root\n");
		// The icon suffix follows status: day 1 (status 2) gets _0 and a get sprite.
		Assert.Contains("UI Root/_Reward_DL/list/1/icon: [icon_day1_0]\nUI Root/_Reward_DL/list/1/get: [get]", output);
		// Day 2 (status 1) gets _2.
		Assert.Contains("UI Root/_Reward_DL/list/2/icon: [icon_day2_2]", output);
		Assert.Contains("UI Root/_Reward_DL/list/2/reward2: \"精铁x2\"", output);
		// Day 4 (status 0) gets _1.
		Assert.Contains("UI Root/_Reward_DL/list/4/icon: [icon_day4_1]", output);
		Assert.Contains("request: User.getKeepLoginReward {\"day\":2}", output);
		// Once claimed, day 2 switches to _0 and gains its get sprite.
		Assert.Contains("UI Root/_Reward_DL/list/2/icon: [icon_day2_0]\nUI Root/_Reward_DL/list/2/get: [get]", output);
		Assert.Contains("request: User.getKeepLoginReward {\"day\":3}", output);
		// The window is gone after day 3, today, is claimed.
		Assert.DoesNotContain("_Reward_DL", output.Substring(output.LastIndexOf("> show")));
	}

	[Fact]
	public void SevenDaysGiftAsksForItsInfo()
	{
		// Adding firstSevenDay true to the main data makes seven_present clickable.
		string output = HostRun.InGame(CityTests.MainData("\"firstSevenDay\":true,") + "click UI Root/Main_UI/seven_present\n");
		Assert.Contains("request: User.getFirstSevenDayInfo {}", output);
	}
}
