using Xunit;

// Guides and story: the beginner guide's start and its country, the strong guide (resumed at the server's stage),
// the weak guide (its new-building notice once, its dungeon tip), the opening story and the story before the first battle.
public class GuideTests
{
	// A new player's main data: guide type (1 strong, 2 weak, 0 none), its stage, the country
	static string MainData(int type, int stage, int country = 1) =>
		"reply User.mainData {\"userId\":7,\"userRoleId\":1,\"userRoleName\":\"LiuBei\",\"level\":5,\"contryId\":" + country +
		",\"avataId\":\"1\",\"curSysTime\":1700000000,\"finishTaskTipsList\":[],\"worldBoss\":{\"worldBossState\":2}," +
		"\"newbidGuideData\":{\"isNewbie\":true,\"newbieGuideType\":" + type + ",\"newbieGuide" + (type == 1 ? "Strong" : "Weak") +
		"StageId\":" + stage + ",\"openBuilding\":{\"dungeons\":[\"Duplicate\"]}}}\nwait 1\n";

	/// <summary>
	/// This is the dungeon page's reply, given after the guide or a tap has entered the dungeon.
	/// </summary>
	const string Map = "reply Dungeons.getDungeonsPage {\"ration\":5,\"maxration\":100,\"canlevy\":true,\"remaintime\":0,\"dungeons\":[1]," +
		"\"status\":[2],\"curfight\":1,\"levyColdTips\":\"\",\"master\":[],\"haveHeroDungeons\":true,\"haveQuest\":true}\nwait 1\n";

	const string Task = "click UI Root/Main_UI/tool/tool_s/task\n";

	[Fact]
	public void BeginnerGuideChoosesTheCountryThenStartsTheStrongGuide()
	{
		// Country 0 means no country yet, so the beginner guide asks for one. After shu is chosen,
		// the main data is replied again with country 1.
		string o = HostRun.InGame(MainData(1, 1, 0) + "wait 7\nshow UI Root/GuideDES\n" + Task +
			"click UI Root/GuideDES/Steps0/next\nclick UI Root/GuideDES/Steps1/shu\nwait 1\nshow UI Root/GuideDES/Choose\n" +
			"click UI Root/GuideDES/Choose/OK\nwait 1\nreply User.setUserRoleContry {}\nwait 1\n" + MainData(1, 1) + "show UI Root/Main_UI/contry\n" +
			"click UI Root/GuideDES/Steps1/next\nclick UI Root/GuideDES/Steps2/start\nwait 2\nshow UI Root/StrongGuide\n" + Task +
			"click UI Root/StrongGuide/arrow_task/arrow\n");
		Assert.Contains("GuideDES/Steps0/Label: \"东汉末年，天下大乱，群雄并起。主公胸怀大志，欲在乱世中成就一番霸业！\"", o);
		Assert.Contains("GuideDES/Choose/Label: \"主公要与蜀国的武将并肩征战吗？\"", o);
		Assert.Contains("request: User.setUserRoleContry {\"contryId\":1}", o);
		Assert.Contains("Main_UI/contry: [shu]", o);
		Assert.Contains("StrongGuide/title/talking/Label: \"主公，先看看当前的任务吧！\"", o);
		Assert.Contains("StrongGuide/arrow_task/Label: \"点击任务\"", o);
		// the main screen's task button is ignored during the guides; the guide's arrow opens the task list
		Assert.True(o.IndexOf("request: Task.getTaskList") > o.IndexOf("> click UI Root/StrongGuide/arrow_task/arrow"));
	}

	// The server's stage 3 resumes the strong guide at the opened gate; each click on the arrow runs the screen's own step
	[Fact]
	public void StrongGuideResumesAtTheStageAndLeadsIntoTheDungeon()
	{
		// Stage 3 opens at the gate's new-building notice. The arrow then leads into the dungeon
		// and, after the map reply, into the stronghold.
		string o = HostRun.InGame(MainData(1, 3) + "wait 1\nshow UI Root/StrongGuide\nclick UI Root/StrongGuide/NewBuildingTitle/Button\n" +
			"wait 1\nshow UI Root/StrongGuide/arrow\n" + Task + "click UI Root/StrongGuide/arrow/arrow\nwait 1\n" + Map +
			"show UI Root/StrongGuide/arrow\nclick UI Root/StrongGuide/arrow/arrow\n");
		Assert.Contains("StrongGuide/NewBuildingTitle/Label: \"城门已开启，可以出征副本了！\"", o);
		Assert.Contains("StrongGuide/NewBuildingTitle/Texture: <chengmeng>", o);
		Assert.Contains("StrongGuide/arrow/Label: \"点击进入副本\"", o);
		Assert.Contains("StrongGuide/arrow/Label: \"点击进入城池\"", o);
		Assert.Contains("request: Dungeons.getStrongHoldPage {\"mainid\":1}", o);
		// The main screen's task button asks for nothing while the strong guide runs.
		Assert.DoesNotContain("Task.getTaskList", o);
	}

	// Stage 3: the hero hall's notice, once (PlayerPrefs); the main screen waits for its button. Stage 2: the dungeon's tip
	[Fact]
	public void WeakGuideShowsTheNewBuildingOnceAndTheDungeonTip()
	{
		string o = HostRun.InGame(MainData(2, 3) + "show UI Root/WeakGuide\n" + Task + "click UI Root/WeakGuide/newbuilding/Button\n" +
			"wait 1\nshow UI Root/WeakGuide\n" + Task + "wait 1\n" + MainData(2, 2) + "tap Scence/Building/dungeons/Duplicate\nwait 1\n" + Map +
			"show UI Root/WeakGuide\nclick UI Root/WeakGuide/WeakG_fbClear/jumptask\nwait 1\nshow UI Root/WeakGuide\n");
		Assert.Contains("WeakGuide/newbuilding/Label: \"点将台炼魂已开启，可以为武将炼魂了！\"", o);
		Assert.Contains("WeakGuide/newbuilding/Texture: <DJT_LH>", o);
		// Two parts mean the notice's label is printed exactly once, though the weak guide is
		// shown twice.
		Assert.Equal(2, o.Split("newbuilding/Label").Length);
		Assert.True(o.IndexOf("request: Task.getTaskList") > o.IndexOf("> click UI Root/WeakGuide/newbuilding/Button"));
		Assert.Contains("WeakGuide/WeakG_fbClear/tex: \"副本已通关，去看看新的任务吧！\"", o);
		// The fbClear tip's jumptask asks for the main data again.
		Assert.True(o.LastIndexOf("request: User.mainData") > o.IndexOf("> click UI Root/WeakGuide/WeakG_fbClear/jumptask"));
		// In the last show the dungeon tip is gone.
		Assert.DoesNotContain("WeakG_fbClear", o.Substring(o.LastIndexOf("> show")));
	}

	// A new account: the opening story's pictures and typed text (to role creation by itself after 23 s); after role
	// creation the story before the first battle types itself and asks for the story battle (its tip goes when it plays);
	// the battle's OK asks for the main data, and the beginner guide starts there
	[Fact]
	public void NewAccountSeesTheOpeningStoryAndTheStoryBattle()
	{
		string o = HostRun.Run(LoginTests.QuickGame + "click UI Root/ChooseServer/confirm\nwait 1\nshow UI Root/Plot\nwait 15\n" +
			"show UI Root/Plot\nwait 5\nshow UI Root/Plot/through\nwait 3\nclick UI Root/ChooseRole/Rang\nwait 1\nclick UI Root/ChooseRole/StartGo\n" +
			"reply User.createUserRole {}\nwait 7\nshow UI Root/Story\nwait 5\nshow UI Root/Loading_atk\n" +
			BattleTests.Battle(1, "{\"score\":3,\"exp\":10}", "Battle.show") + "wait 1.2\nshow UI Root/Loading_atk\nwait 5\n" +
			"click UI Root/BattleReward/OK\nwait 1\n" + MainData(1, 1, 0) + "show UI Root/GuideDES\n");
		Assert.Contains("UI Root/Plot/bg: <story2-1>", o);
		Assert.Contains("UI Root/Plot/through/Label: \"董卓乱政，诸侯并起，天下三分之势已现。乱世之中，英雄辈出，主公的征程就此开始！\"", o);
		// Three parts mean the start button is printed by both shows of the story, at 15 s and at
		// 20 s.
		Assert.Equal(3, o.Split("UI Root/Plot/through/Trough: [btn_start]").Length);
		Assert.Contains("request: User.createUserRole", o);
		Assert.Contains("UI Root/Story/take2/Label: \"公元184年，黄巾贼起，天下大乱。涿郡城外贼兵压境，主公率乡勇出城迎敌！\"", o);
		Assert.Contains("UI Root/Story/go_0: [btn_fight]", o);
		// The story battle is asked for only after the last look at the story, so the story runs
		// before the battle.
		Assert.True(o.IndexOf("request: Battle.show {}") > o.LastIndexOf("> show UI Root/Story"));
		Assert.Contains("UI Root/Loading_atk/Label:", o);
		Assert.Contains("no object at UI Root/Loading_atk", o);
		Assert.True(o.IndexOf("request: User.mainData") > o.IndexOf("> click UI Root/BattleReward/OK"));
		Assert.Contains("UI Root/GuideDES/Steps0/next: [btn_next]", o);
	}

	// A new player without a guide: the task list's main task 20001 puts the freshman arrow on its exit
	[Fact]
	public void FreshmanArrowPointsOutOfTheFirstTask()
	{
		// Type 0 with stage 0 is a player with no guide. Any type other than 1 writes the
		// weak-stage key.
		string o = HostRun.InGame(MainData(0, 0) + Task + "reply Task.getTaskList {\"canGetReward\":false,\"isExistsDailyTask\":false,\"list\":[" +
			"{\"taskId\":1,\"TaskSerialNum\":\"20001\",\"taskType\":2,\"taskName\":\"初入官邸\",\"taskState\":0,\"taskDesc\":\"\"," +
			"\"otherParam\":{\"target\":\"target_palace_main\"},\"finishCondition\":[],\"finishReward\":[]}]}\nwait 1\nshow UI Root/_Task/freshman_instrustion\n");
		Assert.Contains("_Task/freshman_instrustion/arrow/tx_bg/tx: \"点击退出\"", o);
		Assert.Contains("_Task/freshman_instrustion/arrow/arrow_bg: [arrow_bg]", o);
	}
}
