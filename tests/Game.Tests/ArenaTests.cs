/*
 * Most tests start from Page, which loads the main data, taps the arena building and answers with
 * Ranking(3, 0, 12, both rivals). The page therefore has three challenges, no cooldown, a 12-win
 * streak and two rivals before a test's own commands run. Ranking returns a whole reply line plus
 * a one-second wait, so it can be appended again mid-script to stand for a refreshed page. Tests
 * check which output paths appear, and they judge what has gone away by cutting the output at the
 * last echoed show.
 */
using System.Text.RegularExpressions;
using Xunit;

// Arena (Challenge) and leaderboards: the arena building's page, its buys, rewards, hero ranking and records, the
// chest activity's intro and the main screen's leaderboards, each through NetWorld's router.
public class ArenaTests
{
	/// <summary>
	/// Tapping the arena building's _Ranking object opens the arena page and sends the ranking
	/// request. Every arena script starts with this before any Ranking reply.
	/// </summary>
	const string Tap = "tap Scence/Building/challenge/_Ranking\nwait 1\n";
	/// <summary>
	/// A rival under key "1", at rank 2 with a 3-win streak. The map key, not rankId, picks the
	/// list slot, so this rival fills top1.
	/// </summary>
	const string CaoCao = "\"1\":{\"userId\":11,\"userHead\":\"2\",\"keepWin\":3,\"userLevel\":30,\"userName\":\"CaoCao\",\"rankId\":2,\"reward\":{\"reputation\":200,\"jianghun\":40}}";
	/// <summary>
	/// A rival under key "2", at rank 57 with no streak, filling top2.
	/// StreakBadgeLeavesWithTheRival rekeys it to "1" to put it in CaoCao's slot.
	/// </summary>
	const string SunQuan = "\"2\":{\"userId\":12,\"userHead\":\"1\",\"keepWin\":0,\"userLevel\":28,\"userName\":\"SunQuan\",\"rankId\":57,\"reward\":{\"reputation\":90,\"jianghun\":20}}";

	// The arena page's data: challenges left, cooldown (s), win streak and the rivals.
	static string Ranking(int times, int coolDown, int keepWin, string rivals) =>
		"reply Challenge.getChallengeRanking {\"myRank\":120,\"challengeTimes\":" + times + ",\"leftAddCount\":2,\"challengeColdDown\":" + coolDown +
		",\"currentKeepWin\":" + keepWin + ",\"maxKeepWin\":20,\"keepWinRewardCount\":1,\"challengeChestActTime\":0," +
		"\"myReward\":{\"reputation\":50,\"jianghun\":10},\"dailyReward\":true,\"leftTime\":0,\"ranking\":{" + rivals + "}}\nwait 1\n";

	/// <summary>
	/// more runs after the arena page is filled, so its clicks and replies act on a page that
	/// already has both rivals.
	/// </summary>
	static string Page(string more) =>
		HostRun.InGame(CityTests.MainData() + Tap + Ranking(3, 0, 12, CaoCao + "," + SunQuan) + more);

	/// <summary>
	/// The pushed challengeRefreshId must make the page ask for the ranking again, which is why two
	/// ranking requests are expected. The second reply lowers the streak from 12 to 3. Selecting
	/// top2 and attacking sends post 2, the rival's key in the ranking map.
	/// </summary>
	[Fact]
	public void ArenaShowsRivalsRefreshesAndChallenges()
	{
		string output = Page("show UI Root/_Ranking\nreply challengeRefreshId {\"challengeRefreshId\":[30,12]}\nwait 1\n" +
			Ranking(3, 0, 3, CaoCao + "," + SunQuan) + "show UI Root/_Ranking/conwin\n" +
			"click UI Root/_Ranking/list/top2\nclick UI Root/_Ranking/attack\nwait 1\n");
		Assert.Equal(2, Regex.Matches(output, "request: Challenge.getChallengeRanking \\{\\}").Count);
		Assert.Contains("UI Root/_Ranking/my/ranking: \"120\"", output);
		Assert.Contains("UI Root/_Ranking/plus_num: \"3\"", output);
		// The rival at rankId 2 in slot top1 shows the top2 image.
		Assert.Contains("UI Root/_Ranking/list/top1/top: [top2]", output);
		// Names are cut to six characters, so SunQuan shows as SunQua. His rank 57 puts num5 on
		// rank/num3.
		Assert.Contains("UI Root/_Ranking/list/top2/name: \"SunQua\"", output);
		Assert.Contains("UI Root/_Ranking/list/top2/rank/num3: [num5]", output);
		Assert.Contains("UI Root/_Ranking/target/name: \"CaoCao\"", output);
		// With a 12-win streak, the shi digit shows n1.
		Assert.Contains("UI Root/_Ranking/conwin/shi: [n1]", output);
		// the streak fell from 12 to 3: the tens digit is gone
		string after = output.Substring(output.LastIndexOf("> show UI Root/_Ranking/conwin"));
		Assert.Contains("UI Root/_Ranking/conwin/ge: [n3]", after);
		Assert.DoesNotContain("conwin/shi", after);
		Assert.Contains("request: Challenge.challenge {\"post\":2}", output);
	}

	// a rival's win streak goes with him when another takes his place
	[Fact]
	public void StreakBadgeLeavesWithTheRival()
	{
		string output = Page("show UI Root/_Ranking/list/top1/conwin\n" + Ranking(3, 0, 12, SunQuan.Replace("\"2\":", "\"1\":")) +
			"show UI Root/_Ranking/list/top1/conwin\n");
		// Before the swap, top1 holds CaoCao, whose keepWin of 3 gives the badge label.
		Assert.Contains("UI Root/_Ranking/list/top1/conwin/Label: \"连胜3\"", output);
		string after = output.Substring(output.LastIndexOf("> show"));
		Assert.DoesNotContain("conwin/Label", after);
	}

	/// <summary>
	/// Gold is cut from 1234 to 10, and every reply carries a 300-second cooldown. The first attack
	/// has no rivals and gets the choose-a-rival warning. The second has 0 challenges left and gets
	/// the used-up warning. The third has a rival selected and challenges left, so it asks to spend
	/// 20 gold on the cooldown, and Yes with only 10 gold warns of too little gold. No challenge
	/// request goes out in any of the three.
	/// </summary>
	[Fact]
	public void AttackChecksRivalChallengesAndGold()
	{
		string output = HostRun.InGame(CityTests.MainData().Replace("\"gold\":1234", "\"gold\":10") + Tap +
			Ranking(3, 300, 0, "") + "click UI Root/_Ranking/attack\nshow UI Root/warm_object\n" +
			Ranking(0, 300, 0, CaoCao) + "click UI Root/_Ranking/attack\nshow UI Root/warm_object\n" +
			Ranking(3, 300, 0, CaoCao) + "click UI Root/_Ranking/list/top1\nclick UI Root/_Ranking/attack\n" +
			"show UI Root/_Ranking/GoldUseTips/Label2\nclick UI Root/_Ranking/GoldUseTips/Yes\nshow UI Root/warm_object\n");
		Assert.Contains("warm_object/请选择对手/tx: \"请选择对手\"", output);
		Assert.Contains("warm_object/挑战次数已用完/tx: \"挑战次数已用完\"", output);
		Assert.Contains("GoldUseTips/Label2: \"你确定花费20元宝，取消挑战冷却?\"", output);
		Assert.Contains("warm_object/元宝不足/tx: \"元宝不足\"", output);
		Assert.DoesNotContain("request: Challenge.challenge", output);
	}

	/// <summary>
	/// The plus button first asks for the cost. The queren dialog shows the 20 from
	/// getAddChangeCost and times 2 from leftAddCount. After the empty addChallengeCount reply,
	/// plus_num rises from 3 to 4 and the dialog is gone, which the "no object at" line shows.
	/// </summary>
	[Fact]
	public void BuyingAChallenge()
	{
		string output = Page("click UI Root/_Ranking/plus\nwait 1\nreply Challenge.getAddChangeCost {\"cost\":20}\nwait 1\nshow UI Root/queren\n" +
			"click UI Root/queren/bg/yes\nwait 1\nreply Challenge.addChallengeCount {}\nwait 1\nshow UI Root/_Ranking/plus_num\nshow UI Root/queren\n");
		Assert.Contains("request: Challenge.getAddChangeCost {}", output);
		Assert.Contains("UI Root/queren/bg/yuanbao: \"20\"", output);
		Assert.Contains("UI Root/queren/bg/times: \"2\"", output);
		Assert.Contains("request: Challenge.addChallengeCount {}", output);
		Assert.Contains("UI Root/_Ranking/plus_num: \"4\"", output);
		Assert.Contains("no object at UI Root/queren", output);
	}

	/// <summary>
	/// dailyReward true shows icon_gift0, and the first gift click sends getDailyReward. Its
	/// leftTime of 86400 puts the reward on cooldown, so the second click sends nothing and warns
	/// instead.
	/// </summary>
	[Fact]
	public void DailyAndStreakRewards()
	{
		string output = Page("show UI Root/_Ranking/daily\nclick UI Root/_Ranking/daily/gift\nreply Challenge.getDailyReward {\"leftTime\":86400}\n" +
			"click UI Root/_Ranking/daily/gift\nshow UI Root/warm_object\n" +
			"click UI Root/_Ranking/conwin/conwin_reward\nreply Challenge.getKeepWinRewards {\"keepWinRewardCount\":0}\nwait 1\n" +
			"show UI Root/_Ranking/daily\nshow UI Root/_Ranking/conwin/conwin_reward\n");
		Assert.Contains("UI Root/_Ranking/daily/gift: [icon_gift0]", output);
		Assert.Single(Regex.Matches(output, "request: Challenge.getDailyReward \\{\\}"));
		Assert.Contains("warm_object/奖励冷却中/tx: \"奖励冷却中\"", output);
		Assert.Contains("request: Challenge.getKeepWinRewards {}", output);
		// After the replies the gift shows icon_gift1, and 86400 seconds has counted down to
		// 23:59:59. The daily can marker is gone. keepWinRewardCount 0 empties the streak reward's
		// count label.
		string after = output.Substring(output.LastIndexOf("> show UI Root/_Ranking/daily"));
		Assert.Contains("UI Root/_Ranking/daily/gift: [icon_gift1]", after);
		Assert.Contains("UI Root/_Ranking/daily/time: \"23:59:59\"", after);
		Assert.DoesNotContain("daily/can", after);
		Assert.Contains("UI Root/_Ranking/conwin/conwin_reward: [icon_gift1]", after);
		Assert.Contains("UI Root/_Ranking/conwin/conwin_reward/count: \"\"", after);
	}

	/// <summary>
	/// The top tab asks for the hero ranking. officeType shows in jx, and rank 15 puts num5 on
	/// rank/num4. In the record tab, record_N follows list order from 1, success true shows
	/// icon_win, and Check on record_2 sends that record's recordId, 502, for the replay.
	/// </summary>
	[Fact]
	public void HeroRankingRecordsAndReplay()
	{
		string output = Page("click UI Root/_Ranking/tabs/top\nwait 1\n" +
			"reply Challenge.getHeroRanking {\"heroRanking\":{\"1\":{\"userHead\":\"3\",\"userName\":\"CaoCao\",\"userLevel\":40,\"officeType\":\"大将军\",\"rankId\":1}," +
			"\"2\":{\"userHead\":\"1\",\"userName\":\"SunQuan\",\"userLevel\":38,\"officeType\":\"将军\",\"rankId\":15}}}\nwait 1\nshow UI Root/_Ranking/Top_UI\n" +
			"click UI Root/_Ranking/tabs/record\nwait 1\nreply Challenge.getChallengeRecord {\"recordList\":[{\"resultString\":\"你挑战了曹操，胜利\",\"success\":true," +
			"\"recordId\":501},{\"resultString\":\"孙权挑战了你\",\"success\":false,\"recordId\":502}]}\nwait 1\nshow UI Root/_Ranking/recordscense\n" +
			"click UI Root/_Ranking/recordscense/list/record_2/Check\n");
		Assert.Contains("request: Challenge.getHeroRanking {}", output);
		Assert.Contains("UI Root/_Ranking/Top_UI/list/top1/jx: \"大将军\"", output);
		Assert.Contains("UI Root/_Ranking/Top_UI/list/top2/name: \"SunQuan\"", output);
		Assert.Contains("UI Root/_Ranking/Top_UI/list/top2/rank/num4: [num5]", output);
		Assert.Contains("request: Challenge.getChallengeRecord {}", output);
		Assert.Contains("UI Root/_Ranking/recordscense/list/record_1/win_lose: [icon_win]", output);
		Assert.Contains("UI Root/_Ranking/recordscense/list/record_2/Label: \"孙权挑战了你\"", output);
		Assert.Contains("request: Challenge.getFightReplay {\"recordId\":502}", output);
	}

	/// <summary>
	/// myRanking 0 shows the unranked text. Rank 1 uses the rank_1 image, and rank 12 shows red
	/// digits, with num_red_2 on rank/1. An empty legionName shows "-", and countryId 3 shows wu.
	/// The first entry fills the row template and later ones fill row(Clone). The legion tab sends
	/// type 2 and shows members as 20/30.
	/// </summary>
	[Fact]
	public void LeaderboardsShowRowsTabsAndUnranked()
	{
		string output = HostRun.InGame(CityTests.MainData() + "click UI Root/Main_UI/up_tool/Commom_Rank\nwait 1\n" +
			"reply Ranking.getRanking {\"type\":1,\"myRanking\":0,\"rankingList\":[{\"rank\":1,\"roleName\":\"CaoCao\",\"level\":60,\"legionName\":\"魏武\"," +
			"\"reputation\":9000,\"countryId\":2},{\"rank\":12,\"roleName\":\"SunQuan\",\"level\":55,\"legionName\":\"\",\"reputation\":7000,\"countryId\":3}]}\n" +
			"wait 1\nshow UI Root/Common_rank\nclick UI Root/Common_rank/btn_list/Legion_Rank\nwait 1\n" +
			"reply Ranking.getRanking {\"type\":2,\"myRanking\":3,\"rankingList\":[{\"rank\":1,\"legionUserRoleName\":\"CaoCao\",\"level\":5,\"legionName\":\"魏武\"," +
			"\"legionMemberCount\":20,\"maxMemberCount\":30,\"countryId\":2}]}\nwait 1\nshow UI Root/Common_rank/Legion_Rank\n");
		Assert.Contains("request: Ranking.getRanking {\"type\":1}", output);
		Assert.Contains("UI Root/Common_rank/my/ranking: \"未上榜\"", output);
		Assert.Contains("UI Root/Common_rank/Level_Rank/list/row/rank/1: [rank_1]", output);
		Assert.Contains("UI Root/Common_rank/Level_Rank/list/row(Clone)/rank/1: [num_red_2]", output);
		Assert.Contains("UI Root/Common_rank/Level_Rank/list/row(Clone)/legion: \"-\"", output);
		Assert.Contains("UI Root/Common_rank/Level_Rank/list/row(Clone)/country: [wu]", output);
		Assert.Contains("request: Ranking.getRanking {\"type\":2}", output);
		Assert.Contains("UI Root/Common_rank/Legion_Rank/list/row/mans: \"20/30\"", output);
	}

	[Fact]
	public void ActivityIntroEntersTheArenaOnlyWhileItRuns()
	{
		// The rule reply is left open at isActOn, so each use appends "false}" or "true}".
		string rule = "reply Challenge.challengeActRule {\"rule\":\"挑战夺宝箱\",\"time\":\"19:00\",\"lastTime\":\"1小时\",\"isActOn\":";
		// Activity 5 in currentActivities puts a button in activity_list. While isActOn is false,
		// btn_go only warns. After a second rule reply with true, btn_go opens the arena, which
		// shows as a getChallengeRanking request.
		string output = HostRun.InGame(CityTests.MainData("\"currentActivities\":[{\"id\":5,\"leftTime\":0}],").Replace("\"level\":12", "\"level\":16") +
			"click UI Root/Main_UI/activity_list/5\nwait 1\n" + rule + "false}\nwait 1\nshow UI Root/Rank_activity_UI\n" +
			"click UI Root/Rank_activity_UI/btn_go\nshow UI Root/warm_object\n" + rule + "true}\nwait 1\nclick UI Root/Rank_activity_UI/btn_go\n");
		Assert.Contains("request: Challenge.challengeActRule {}", output);
		Assert.Contains("UI Root/Rank_activity_UI/start_time: \"19:00\"", output);
		Assert.Contains("UI Root/Rank_activity_UI/rule: \"挑战夺宝箱\"", output);
		Assert.Contains("warm_object/活动未开始，敬请期待/tx: \"活动未开始，敬请期待\"", output);
		Assert.Contains("request: Challenge.getChallengeRanking {}", output);
	}
}
