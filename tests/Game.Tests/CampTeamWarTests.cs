using Xunit;

// Camp team war (群雄逐鹿): the main screen's activity icon 16 asks CampTeamWar.getCampTeamWarInfo; NetWorld's router
// opens the screen of the stage the reply names (campTeamWarState / campTeamWarNowStage) and fills it.
public class CampTeamWarTests
{
	/// <summary>
	/// Root paths of the sign-up, audition, audition-over and final screens.
	/// </summary>
	const string J = "UI Root/QXZL_Join", A = "UI Root/QXZL_Audition", O = "UI Root/QXZL_Audition_Over", F = "UI Root/QXZL_Final";

	// from the main screen (camp war running) to the stage of this reply
	static string Open(string info)
	{
		// Activity 16 must be running for its icon to exist on the main screen.
		return CityTests.MainData("\"currentActivities\":[{\"id\":16,\"leftTime\":0}],") + "click UI Root/Main_UI/activity_list/16\n" +
			"reply CampTeamWar.getCampTeamWarInfo {" + info + "}\nwait 1\n";
	}

	/// <summary>
	/// Checks each part on its own, so order is not tested.
	/// </summary>
	static void Has(string output, params string[] parts)
	{
		foreach (string p in parts) Assert.Contains(p, output);
	}

	// a team member; warState 0 not fought yet (head shown), 1 won, 2 lost, 3 bye
	static string Member(string name, int state)
	{
		// avataId "2" shows as [head2]. userRoleLevel 30 shows as "Lv30". winCount and warExploit
		// stay fixed for every member.
		return "{\"userRoleName\":\"" + name + "\",\"warState\":" + state + ",\"avataId\":\"2\",\"winCount\":2,\"warExploit\":20,\"userRoleLevel\":30}";
	}

	// the last winners (a box shows its reward), the winners' buff time; join signs up, then Update renews the data
	[Fact]
	public void SignUpAndTheLastResult()
	{
		// winnerContryId 2 shows as [wei]. rewardLastLeaveTime 3700 s is 1:01:40, and one second
		// later it reads "01:01:39". toolReward is split at its space into lines.
		string o = HostRun.InGame(Open("\"campTeamWarState\":0,\"msg\":\"每周一报名\",\"winnerContryId\":2,\"winnerUserList\":[{\"userRoleName\":\"曹操\"," +
			"\"title\":\"公爵\",\"toolReward\":\"银两x1000 元宝x10\"}],\"rewardTips\":\"魏国举国同庆\",\"rewardLastLeaveTime\":3700,\"isInEnroll\":false") +
			"show " + J + "\nclick " + J + "/last/boxes/1\nshow " + J + "/Reward_box\nclick " + J + "/join\n" +
			"reply CampTeamWar.applyCampTeamWarEnroll {}\nwait 1\nshow " + J + "\nclick " + J + "/Update\nclick " + J + "/close\n");
		Has(o, "request: CampTeamWar.getCampTeamWarInfo {}", J + "/info: \"每周一报名\"", J + "/last/win_country: [wei]",
			J + "/last/boxes/1/name: \"公爵\\n曹操\"", J + "/time: \"01:01:39\"", "Reward_box/item: \"银两x1000\\n元宝x10\"",
			"request: CampTeamWar.applyCampTeamWarEnroll {}", "request: CampTeamWar.updateMyCampTeamWarUserRoleData {}", "request: User.mainData {}");
		// After sign-up, the last shown sign-up screen offers Update in place of join.
		string after = o.Substring(o.LastIndexOf("> show"));
		Assert.Contains(J + "/Update: [btn_update]", after);
		Assert.DoesNotContain(J + "/join", after);
	}

	// the audition (stage one) as a member of the passive team that lost this round; the round's countdown ends in "准备开战"
	[Fact]
	public void AuditionShowsRecordRankingAndTeams()
	{
		// isInActiveTeam false puts the player's side as the passive team: LiuBei, lost, shows
		// [icon_fail]. The active team's unfought member shows its head. The 2 s round countdown
		// ends in "准备开战".
		string o = HostRun.InGame(Open("\"campTeamWarState\":1,\"campTeamWarNowStage\":1,\"stageOneLeaveTime\":3600,\"nextRoundLeaveTime\":2," +
			"\"myWinCount\":3,\"myTotalExperience\":300,\"myTotalAssets\":5000,\"nowRound\":4,\"teamWinReward\":\"银两x200\",\"contryId\":1," +
			"\"isInActiveTeam\":false,\"teamWarState\":1,\"rankInfo\":[{\"userRoleName\":\"关羽\",\"winCount\":5,\"warExploit\":60}]," +
			"\"activeTeam\":[" + Member("张辽", 0) + "],\"passiveTeam\":[" + Member("LiuBei", 2) + "]") +
			"show " + A + "\nwait 2\nshow " + A + "/round_time\n");
		Has(o, A + "/my_point: \"我的战绩:3胜\\n获得总经验:300\\n获得总银两:5000\"", A + "/Round: \"海选第4轮\"", A + "/country: [shu]",
			A + "/rank/1/wins: \"5胜\"", A + "/team2_win: [icon_victory]", A + "/my_team/1/head: [icon_fail]", A + "/my_team/1/name1: \"LiuBei\"",
			A + "/enemy_team/1/head: [head2]", A + "/enemy_team/1/level: \"Lv30\"", A + "/round_time: \"准备开战\"");
		// teamWinReward is sent, but no team-win reward is shown for this lost round.
		Assert.DoesNotContain("win_rewards/reward", o);
	}

	/// <summary>
	/// stageTwoLeaveTime 7200 reads "01:59:59" a second later. supportMaxCount 3 is the likes cap
	/// shown as "给赞:n/3".
	/// </summary>
	const string Over = "\"campTeamWarState\":2,\"campTeamWarNowStage\":1,\"supportMaxCount\":3,\"stageTwoLeaveTime\":7200,\"isCanUpdateData\":false," +
		"\"list\":[{\"teamName\":[\"蜀一队\",\"蜀二队\"],\"team\":[[{\"userRoleName\":\"关羽\",\"userRoleLevel\":40,\"supportCount\":9,\"campTeamWarInfoId\":101}]," +
		"[{\"userRoleName\":\"张飞\",\"userRoleLevel\":38,\"supportCount\":4,\"campTeamWarInfoId\":102}]]}]";

	// the final teams after the audition; a like goes to the server, which is asked again for the counts
	[Fact]
	public void AuditionOverLikesAPlayer()
	{
		// Liking con_1/2 sends 张飞's campTeamWarInfoId 102. The info is asked again and its reply
		// raises that player's count from 4 to 5 and the player's likes to 2/3.
		string o = HostRun.InGame(Open("\"supportCount\":1," + Over) + "show " + O + "\nclick " + O + "/con_1/2/zan\n" +
			"reply CampTeamWar.supportCampTeamWarStageOnePlayer {}\n" +
			"reply CampTeamWar.getCampTeamWarInfo {\"supportCount\":2," + Over.Replace("\"supportCount\":4", "\"supportCount\":5") + "}\nwait 1\nshow " + O + "\n");
		Has(o, O + "/bingo: \"给赞:1/3\"", O + "/time: \"01:59:59\"", O + "/con_1/1/team_name: \"蜀一队\"", O + "/con_1/2/name1: \"张飞(Lv38)\"",
			"request: CampTeamWar.supportCampTeamWarStageOnePlayer {\"campTeamWarInfoId\":102}", O + "/bingo: \"给赞:2/3\"", O + "/con_1/2/num1: \"5\"");
		// One info request on opening, one after the like.
		Assert.Equal(2, o.Split("request: CampTeamWar.getCampTeamWarInfo {}").Length - 1);
	}

	// at 3 likes no more is sent
	[Fact]
	public void LikesAreCappedAtThree()
	{
		// supportCount 3 equals supportMaxCount 3, so the like stops locally with a tip.
		string o = HostRun.InGame(Open("\"supportCount\":3," + Over) + "click " + O + "/con_1/1/zan\nshow UI Root/warm_object\n");
		Assert.Contains("tx: \"给赞已达上限\"", o);
		Assert.DoesNotContain("request: CampTeamWar.supportCampTeamWarStageOnePlayer", o);
	}

	// the final: countries' points and weakness buff, both teams; a flower to the other team updates both counts
	[Fact]
	public void FinalAndFlowers()
	{
		// Both teams share this member list and counts; only teamId and teamName differ.
		string team = "\"flowerCount\":3,\"criticalAdditional\":0.05,\"list\":[" + Member("曹操", 0) + "]";
		// nextBattleLeaveTime 90 reads "01:29" a second later. buffLevel 2 shows "X2" and
		// isLeading shows [icon_first]. The flower reply's passive counts, 4 and 0.2, replace the
		// enemy team's 3 and 0.05.
		string o = HostRun.InGame(Open("\"campTeamWarState\":1,\"campTeamWarNowStage\":2,\"nowRound\":2,\"isGaveFlower\":false,\"teamWarState\":0," +
			"\"isCanUpdateData\":false,\"nextBattleLeaveTime\":90,\"rankInfo\":[{\"totalWarExploit\":120,\"isLeading\":true,\"list\":[{\"userRoleName\":\"关羽\"}]," +
			"\"weakBuff\":{\"buffLevel\":2,\"name\":\"哀兵\",\"effect\":\"攻击+10%\",\"desc\":\"落后时获得\"}}]," +
			"\"activeTeam\":{\"teamId\":11,\"teamName\":\"蜀一队\"," + team + "},\"passiveTeam\":{\"teamId\":21,\"teamName\":\"魏一队\"," + team + "}") +
			"show " + F + "\nclick " + F + "/rank/1/buff\nshow " + F + "/buff_tip\nclick " + F + "/enemy_team/give_flower\n" +
			"reply CampTeamWar.giveFlowerCampTeamWarStageTwo {\"activeFlowerCount\":3,\"activeCriticalAdditional\":0.05,\"passiveFlowerCount\":4," +
			"\"passiveCriticalAdditional\":0.2}\nwait 1\nshow " + F + "/enemy_team\n");
		// The flower goes to the enemy team's teamId 21. A passiveCriticalAdditional of 0.2 shows
		// as "全队暴击+20%".
		Has(o, F + "/round: \"决战第2轮\"", F + "/round_time: \"01:29\"", F + "/rank/1/point: \"总积分:120\"", F + "/rank/1/first: [icon_first]",
			F + "/rank/1/buff_num: \"X2\"", F + "/my_team/teamname: \"蜀一队\"", F + "/enemy_team/1/name1: \"曹操\"", F + "/enemy_team/flowers: \"献花:3\"",
			"buff_tip/name: \"哀兵\"", "request: CampTeamWar.giveFlowerCampTeamWarStageTwo {\"teamId\":21}",
			F + "/enemy_team/flowers: \"献花:4\"", F + "/enemy_team/effect: \"全队暴击+20%\"");
	}
}
