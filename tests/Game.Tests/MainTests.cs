using Xunit;

// Main screen: the player signs in and the game server answers User.mainData; then the main screen's
// buttons, the reward toasts and level-up, the guide book and its jumps, as the player sees them.
public class MainTests
{
	// User.mainData for player LiuBei (CityTests) with the first pay open; newbie is the newbidGuideData part, more adds keys
	const string NotNew = "\"isNewbie\":false,\"newbieGuideType\":0,\"openBuilding\":{}";

	static string MainData(int level, int gold, string newbie = NotNew, string more = "")
	{
		// Level and gold are swapped by text replace, so CityTests.MainData must contain exactly
		// "\"level\":12,\"gold\":1234". If it doesn't, the replace matches nothing and 12 and 1234
		// stay. The extra keys are passed ahead of firstRecharge.
		return CityTests.MainData(more + "\"firstRecharge\":true,").Replace("\"level\":12,\"gold\":1234", "\"level\":" + level + ",\"gold\":" + gold)
			.Replace(NotNew, newbie);
	}

	[Fact]
	public void MoreGoldAndALevelFloatToastsAndTheLevelUpPopup()
	{
		// Gold rises from 1234 to 1334, so the toast reads 100, and level 12 to 13 opens the
		// level-up popup. The wait replace needs the main data script to contain "wait 1".
		string output = HostRun.InGame(MainData(12, 1234) + MainData(13, 1334).Replace("wait 1", "wait 0.5") +
			"show UI Root/warm_object\nshow UI Root/level_up\nshow UI Root/Main_UI/level\n");
		Assert.Contains("UI Root/warm_object/获得元宝 100/tx: \"获得元宝 100\"", output);
		Assert.Contains("UI Root/level_up/effect: [eff_", output);
		Assert.Contains("UI Root/Main_UI/level: \"13\"", output);
	}

	// the running activities' icons (an icon opens its activity); the first-pay button instead of the pay button once
	// the server says firstRecharge
	[Fact]
	public void HudShowsActivitiesAndFirstPay()
	{
		// A leftTime of 0 shows the activity as running (进行中) instead of a countdown.
		string output = HostRun.InGame(MainData(16, 1234, NotNew, "\"currentActivities\":[{\"id\":2,\"leftTime\":65},{\"id\":5,\"leftTime\":0}],") +
			"show UI Root/Main_UI\nclick UI Root/Main_UI/activity_list/2\n");
		Assert.Contains("UI Root/Main_UI/activity_list/2/icon: [world_boss_on]", output);
		Assert.Contains("UI Root/Main_UI/activity_list/5/tx: \"进行中\"", output);
		Assert.Contains("UI Root/Main_UI/activity_enter: [activity_enter]", output);
		Assert.Contains("request: WorldBoss.getWorldBossActivityIntro {}", output);
		Assert.Contains("UI Root/Main_UI/firstpay: [firstpay]", output);
		Assert.DoesNotContain("UI Root/Main_UI/pay: [pay]", output);
	}

	// new main data restarts an activity's countdown: only its new time counts down
	[Fact]
	public void ActivityCountdownRestartsWithNewMainData()
	{
		// About 2.7 s pass after the leftTime 50 data, so two whole seconds count down and it
		// reads 0:48. A countdown still running from 100 must not change it.
		string output = HostRun.InGame(MainData(16, 1234, NotNew, "\"currentActivities\":[{\"id\":2,\"leftTime\":100}],").Replace("wait 1", "wait 0.5") +
			MainData(16, 1234, NotNew, "\"currentActivities\":[{\"id\":2,\"leftTime\":50}],") + "wait 1.7\nshow UI Root/Main_UI/activity_list/2/tx\n");
		Assert.Contains("UI Root/Main_UI/activity_list/2/tx: \"0:48\"", output);
	}

	// heroes the player can recruit pop up one by one: close shows the next, go opens the hero hall's recruiting
	[Fact]
	public void NewHeroesPopUpInTurn()
	{
		string output = HostRun.InGame(MainData(12, 1234, NotNew, "\"recruitAbleHero\":[{\"heroId\":1,\"quality\":3,\"name\":\"关羽\"," +
			"\"desc\":\"\"},{\"heroId\":2,\"quality\":2,\"name\":\"张辽\",\"desc\":\"\"}],") +
			"show UI Root/New_hero\nclick UI Root/New_hero/bg/close\nshow UI Root/New_hero\nclick UI Root/New_hero/bg/go\n");
		Assert.Contains("UI Root/New_hero/bg/name: \"关羽\"", output);
		// The reply carries no skill, so the skill name comes from the hero's id.
		Assert.Contains("UI Root/New_hero/bg/skill_name: \"青龙斩\"", output);
		// Searching only after the close click shows the second hero appears after the first is
		// closed, in list order.
		Assert.Contains("UI Root/New_hero/bg/name: \"张辽\"", output.Substring(output.IndexOf("> click UI Root/New_hero/bg/close")));
		Assert.Contains("request: Hero.getRecruitHeroList {}", output);
	}

	// each button sends its command; a second click within 0.5 s does nothing; money opens the help overlay
	[Fact]
	public void MainScreenButtonsSendTheirCommands()
	{
		// The wait 1 keeps the friend click outside the 0.5 s window of the task clicks.
		string output = HostRun.InGame(MainData(12, 1234) +
			"click UI Root/Main_UI/tool/tool_s/task\nclick UI Root/Main_UI/tool/tool_s/task\nwait 1\n" +
			"click UI Root/Main_UI/tool/tool_h/friend\nclick UI Root/Main_UI/money\nshow UI Root/Main_UI/main_instruct\n");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "request: Task.getTaskList"));
		Assert.Contains("request: Friend.getFriendList {}", output);
		Assert.Contains("UI Root/Main_UI/main_instruct: [main_instruct]", output);
	}

	// during the strong guide the main screen's buttons do nothing (the button is there and active)
	[Fact]
	public void ClicksAreIgnoredDuringTheGuide()
	{
		// newbieGuideType 1 with a strong stage id is the strong guide that blocks the buttons.
		string output = HostRun.InGame(MainData(12, 1234, "\"isNewbie\":true,\"newbieGuideType\":1,\"newbieGuideStrongStageId\":3,\"openBuilding\":{}") +
			"click UI Root/Main_UI/tool/tool_s/task\nshow UI Root/Main_UI/tool/tool_s/task\n");
		// The task0 sprite shows the button is still drawn; only the click is dropped.
		Assert.Contains("UI Root/Main_UI/tool/tool_s/task: [task0]", output);
		Assert.DoesNotContain("request: Task.getTaskList", output);
	}

	// the guide book: tabs load their pages; a page's jump asks for its feature; close goes back to the main screen
	[Fact]
	public void GuideBookTabsJumpAndClose()
	{
		string output = HostRun.InGame(MainData(12, 1234) + "click UI Root/Main_UI/freshman_book\nwait 1\n" +
			"click UI Root/freshman_book_new/level\nshow UI Root/freshman_book_new/level\n" +
			"click UI Root/freshman_book_new/level_UI/to_task\nwait 1\nclick UI Root/freshman_book_new/close\n" + MainData(12, 1234) + "show UI Root\n");
		Assert.Contains("UI Root/freshman_book_new/level/string_sel: [level_sel]", output);
		Assert.Contains("request: Task.getTaskList {}", output);
		// Close asks the server for the main data again, and that request must come straight after
		// the close.
		Assert.Contains("> click UI Root/freshman_book_new/close\nrequest: User.mainData {}", output);
		// Only the final show's output counts, so the book must be gone once the second main data
		// has arrived.
		string after = output.Substring(output.LastIndexOf("> show"));
		Assert.DoesNotContain("freshman_book_new", after);
		Assert.Contains("UI Root/Main_UI/name: \"LiuBei\"", after);
	}

	// a new player's jumps to features not opened yet are greyed; the opened ones jump
	[Fact]
	public void JumpsToFeaturesNotOpenYetAreGreyed()
	{
		// openBuilding lists only dungeons, so FB_GGZJ is locked (the _U sprite and a warning)
		// while FB jumps.
		string output = HostRun.InGame(MainData(12, 1234, "\"isNewbie\":true,\"newbieGuideType\":0,\"openBuilding\":{\"dungeons\":[]}") +
			"click UI Root/Main_UI/freshman_book\nwait 1\nclick UI Root/freshman_book_new/level\n" +
			"show UI Root/freshman_book_new/level_UI\nclick UI Root/freshman_book_new/level_UI/FB\n");
		Assert.Contains("level_UI/FB_GGZJ/Background: [icon_fb_ggzj_U]", output);
		Assert.Contains("level_UI/FB_GGZJ/warnText(Clone): \"需要主线开启\"", output);
		Assert.Contains("level_UI/FB/Background: [icon_fb]", output);
		Assert.Contains("request: Dungeons.getDungeonsPage {}", output);
	}

	// a feature's "?" (here the lucky tree's) shows its help from the instruction table; black closes it
	[Fact]
	public void HelpShowsTheFeaturesInstruction()
	{
		string output = HostRun.InGame(LuckyTreeTests.Open(2) + "click UI Root/LuckyTreeUI/LuckyTreeHelp\nwait 1\n" +
			"show UI Root/LuckyTreeUI/instruction\nclick UI Root/LuckyTreeUI/instruction/black\nshow UI Root/LuckyTreeUI/instruction\n");
		Assert.Contains("UI Root/LuckyTreeUI/instruction/_instruction/des: \"1.每天可为自己和好友的许愿树浇水。", output);
		Assert.Contains("no object at UI Root/LuckyTreeUI/instruction", output);
	}

	// the mail's "?" shows its text from the instruction table; the palace's salary page's "?" its picture
	[Fact]
	public void EachScreensHelpButtonShowsItsHelp()
	{
		string output = HostRun.InGame(PalaceTests.MainScreen + "click UI Root/Main_UI/tool/tool_h/mail\nwait 1\nclick UI Root/Mail/Mail\nwait 1\n" +
			"show UI Root/Mail/instruction\nreply Palace.getPalacePage {\"Postion\":\"县令\",\"CanGetSalary\":true,\"Coin\":3000}\nwait 1\n" +
			"click UI Root/Ground/FengLu_UI/GD_FL\nwait 1\nshow UI Root/Ground/instruction\n");
		Assert.Contains("UI Root/Mail/instruction/_instruction/des: \"1.邮件保存7天。", output);
		Assert.Contains("UI Root/Ground/instruction/_instruction/tex: <GD_FL>", output);
	}

	// the gold confirm (here the palace's levy): with "don't ask again today" checked, the next levy asks no more
	[Fact]
	public void GoldConfirmRemembersDontAskAgainToday()
	{
		const string Page = "UI Root/Ground/FengLu_UI/";
		string levy = "click " + Page + "Panel/Qiangzheng_btn\nwait 0.2\nshow " + Page + "GoldUseTips\n";
		string output = HostRun.InGame(PalaceTests.MainScreen + "reply Palace.getPalacePage {\"Postion\":\"县令\",\"CanForce\":true,\"UseGold\":10," +
			"\"UseGold10\":100,\"UseGold20\":200}\nwait 1\nclick " + Page + "ten\n" + levy + "click " + Page + "GoldUseTips/Checkbox\n" +
			"click " + Page + "GoldUseTips/Yes\n" + levy);
		int second = output.LastIndexOf("> click " + Page + "Panel/Qiangzheng_btn");
		// 100 gold exactly pays UseGold10 of 100, so the confirm shows. Its text is checked only
		// before the second levy.
		Assert.Contains(Page + "GoldUseTips/Label2: \"你确定花费100元宝强征10次?\"", output.Substring(0, second));
		Assert.Contains("no object at " + Page + "GoldUseTips", output.Substring(second));
		// One request comes from Yes and one from the second levy, which skips the confirm.
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "request: Palace.getForceReplyBatch").Count);
	}
}
