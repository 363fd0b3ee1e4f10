using Xunit;

// Battle: a battle reply (here the arena's Challenge.challenge) opens the battle screen, places both sides and plays
// the rounds back (damage, morale, a tapped role's pop-up) to the result screen; Close skips, Playback replays, OK leaves.
public class BattleTests
{
	// LiuBei (the player's role in armour, slot 0) and Guan Yu (hero 1, slot 1) against CaoCao (in armour, skill 47; slot 9);
	// two rounds. (Or, by cmd, a PvE battle: defender type 2 and a monster's id.)
	internal static string Battle(int result, string reward, string cmd = "Challenge.challenge", int type = 1, int id = 0) =>
		"reply " + cmd + " {\"attacker\":{\"type\":1,\"roleInfo\":{\"name\":\"LiuBei\",\"sex\":1,\"type\":1,\"level\":12,\"speed\":120,\"armor\":\"pijia\"}," +
		"\"heros\":[{\"id\":0,\"htes\":100,\"maxhies\":100,\"fight\":50,\"quality\":2,\"pos\":0,\"level\":12},{\"id\":1,\"htes\":80,\"maxhies\":80,\"fight\":50,\"quality\":3,\"pos\":1,\"level\":10}]}," +
		"\"defender\":{\"type\":" + type + ",\"roleInfo\":{\"name\":\"CaoCao\",\"sex\":2,\"type\":2,\"level\":11,\"speed\":100,\"armor\":\"yulinjia\",\"skill\":47},\"heros\":[{\"id\":" + id + ",\"htes\":90,\"maxhies\":90,\"fight\":50,\"quality\":2,\"pos\":0,\"level\":11}]}," +
		"\"actions\":[{\"round\":1,\"pos\":0,\"fight\":75,\"hits\":[{\"pos\":9,\"hurt\":-30,\"fight\":60}]},{\"round\":1,\"pos\":9,\"fight\":75,\"hits\":[{\"pos\":1,\"hurt\":-20}]}," +
		"{\"round\":2,\"pos\":1,\"skill\":1,\"fight\":0,\"hits\":[{\"pos\":9,\"hurt\":-60}]}],\"result\":" + result + ",\"reward\":" + reward + "}\n";

	/// <summary>
	/// Round 1 starts by 1.2 s. Round 2 and the result screen each follow about 1.5 s later.
	/// </summary>
	[Fact]
	public void BattleIsPlayedBackToItsResult()
	{
		// Round 1's hit of -30 on slot 9 leaves CaoCao at 60 of 90, which the tapped pop-up shows.
		string output = HostRun.InGame(CityTests.MainData() + Battle(1, "{\"score\":2,\"exp\":20,\"asset\":500,\"goodsindex\":[\"jingyandan\"],\"goodscount\":[2]}") +
			"wait 1.2\nshow UI Root/BattlerUI\ntap BattlerManager/Enemy/0/Role\nshow UI Root/CombatWindow\n" +
			"wait 1.5\nshow UI Root/BattlerUI/Battleinfo(Clone)/round\nwait 1.5\nshow UI Root/BattleReward\n" +
			"click UI Root/BattleReward/Playback\nwait 0.5\nshow UI Root/BattleReward\nwait 3.5\nshow UI Root/BattleReward/result\n");
		Assert.Contains("UI Root/BattlerUI/Battleinfo(Clone)/Name01: \"LiuBei\"", output);
		Assert.Contains("UI Root/BattlerUI/Battleinfo(Clone)/Name02: \"CaoCao\"", output);
		Assert.Contains("UI Root/BattlerUI/Battleinfo(Clone)/round: \"第1回合\"", output);
		Assert.Contains("UI Root/CombatWindow/t_blood: \"60/90\"", output);
		Assert.Contains("UI Root/CombatWindow/skillName: \"火计\"", output);
		Assert.Contains("UI Root/BattlerUI/Battleinfo(Clone)/round: \"第2回合\"", output);
		Assert.Contains("UI Root/BattleReward/result: [Win]", output);
		Assert.Contains("UI Root/BattleReward/stars/star2: [icon_star0]", output);
		Assert.Contains("UI Root/BattleReward/stars/star3: [icon_star1]", output);
		// Only exp and asset are listed, each followed by a space.
		Assert.Contains("UI Root/BattleReward/des: \"经验+20 银两+500 \"", output);
		Assert.Contains("UI Root/BattleReward/ItemReward/list/RewardItem(Clone)/Label: \"经验丹x2\"", output);
		// Playback hides the result screen. It comes back once the replay ends, as the output's
		// last line.
		Assert.Contains("no object at UI Root/BattleReward\n", output.Replace("\r", ""));
		Assert.EndsWith("UI Root/BattleReward/result: [Win]\n", output.Replace("\r", ""));
		Assert.DoesNotContain("exception:", output);
		Assert.DoesNotContain("error:", output);
	}

	[Fact]
	public void LostBattleShowsLoseAndCloseSkipsToIt()
	{
		// Close skips the rest of the playback straight to the result.
		string output = HostRun.InGame(CityTests.MainData() + Battle(0, "{\"score\":0,\"exp\":5}") +
			"wait 1\nclick UI Root/BattlerUI/Battleinfo(Clone)/Close\nwait 0.5\nshow UI Root/BattleReward\n");
		Assert.Contains("UI Root/BattleReward/result: [Lose]", output);
		Assert.Contains("UI Root/BattleReward/stars/star1: [icon_star1]", output);
		// With only exp in the reward, only exp is listed.
		Assert.Contains("UI Root/BattleReward/des: \"经验+5 \"", output);
	}

	// From the arena (jump_ui "ranking"): OK after the battle asks for the arena page again, which replaces the battle screen.
	[Fact]
	public void LeavingTheBattleReturnsToTheArena()
	{
		// A smaller arena page, enough to choose its single rival.
		string ranking = "reply Challenge.getChallengeRanking {\"myRank\":120,\"challengeTimes\":3,\"challengeColdDown\":0,\"maxKeepWin\":20," +
			"\"myReward\":{},\"ranking\":{\"1\":{\"userId\":11,\"userHead\":\"2\",\"userLevel\":30,\"userName\":\"CaoCao\",\"rankId\":2,\"reward\":{}}}}\nwait 1\n";
		string output = HostRun.InGame(CityTests.MainData() + "tap Scence/Building/challenge/_Ranking\nwait 1\n" + ranking +
			"click UI Root/_Ranking/list/top1\nclick UI Root/_Ranking/attack\nwait 1\n" + Battle(1, "{\"score\":3}") +
			"wait 4\nclick UI Root/BattleReward/OK\nwait 1\n" + ranking + "show UI Root\n");
		// The only rival sits under key "1", so post is 1.
		Assert.Contains("request: Challenge.challenge {\"post\":1}", output);
		string after = output.Substring(output.IndexOf("> click UI Root/BattleReward/OK"));
		Assert.Contains("request: Challenge.getChallengeRanking {}", after);
		Assert.Contains("UI Root/_Ranking/my/ranking: \"120\"", after);
		Assert.DoesNotContain("UI Root/BattlerUI", after);
	}

	// A dungeon battle (PvE: a monster of the table, the city's battle ground) from a stronghold's Attack button; OK goes
	// back to the dungeon (jump_ui "fuben"): the map and the city's strongholds are asked for again.
	[Fact]
	public void DungeonBattleReturnsToTheDungeon()
	{
		// PvE battle against monster 101 (defender type 2) from stronghold 2 of dungeon 1.
		string output = HostRun.InGame(CityTests.MainData() + DungeonTests.City(false) + "click UI Root/Duplicate/InnerCity/Enemy/2\n" +
			"click UI Root/Duplicate/InnerCity/Attack\nwait 1\n" + Battle(1, "{\"score\":3,\"exp\":20}", "Dungeons.attackStrongHold", 2, 101) +
			"wait 1.2\nshow UI Root/BattlerUI\nwait 4\nshow UI Root/BattleReward\nclick UI Root/BattleReward/OK\nwait 1\n" +
			DungeonTests.City(false).Replace("tap Scence/Building/dungeons/Duplicate\n", "").Replace("click UI Root/Duplicate/duplicateBG/Panel/List/1\n", "") +
			"show UI Root\n");
		Assert.Contains("request: Dungeons.attackStrongHold {\"mainid\":1,\"subid\":2}", output);
		// The defender's level shown is Lv1, not the roleInfo's 11.
		Assert.Contains("UI Root/BattlerUI/Battleinfo(Clone)/Level02: \"Lv1\"", output);
		Assert.Contains("UI Root/BattleReward/result: [Win]", output);
		string after = output.Substring(output.IndexOf("> click UI Root/BattleReward/OK"));
		// The dungeon page is asked for first, then the strongholds of dungeon 1.
		Assert.Contains("request: Dungeons.getDungeonsPage {}\nrequest: Dungeons.getStrongHoldPage {\"mainid\":1}", after.Replace("\r", ""));
		Assert.Contains("UI Root/Duplicate/InnerCity/ChengName: \"涿郡\"", after);
		Assert.DoesNotContain("UI Root/BattlerUI", after);
		Assert.DoesNotContain("exception:", output);
		Assert.DoesNotContain("error:", output);
	}

	// The boss, trial and legion war battles, each started where a player starts it (the legion war's is pushed): the boss
	// models load, and OK asks for the screen the battle came from (the jump_ui case its start sets)
	[Fact]
	public void BossTrialAndLegionWarBattlesLeaveToWhereTheyCameFrom()
	{
		// Starts one battle kind. Six seconds is waited so the whole playback reaches the result
		// before OK. Then the requests after OK are checked.
		void Run(string start, string cmd, int type, int id, string back, string more = "", string boss = "{\"worldBossState\":2}")
		{
			string o = HostRun.InGame(CityTests.MainData(more, boss) + start + "wait 1\n" + Battle(1, "{\"score\":-1}", cmd, type, id) +
				"wait 6\nshow UI Root/BattleReward\nclick UI Root/BattleReward/OK\nwait 1\n");
			Assert.Contains("UI Root/BattleReward/result: [Win]", o);
			Assert.Contains(back, o.Substring(o.IndexOf("> click UI Root/BattleReward/OK")).Replace("\r", ""));
			Assert.DoesNotContain("error:", o);
		}
		// World boss, defender type 3.
		Run(BossTests.WorldBossInfo + "tap Scence/Boss\nwait 2\n", "WorldBoss.challageWorldBoss", 3, 1,
			"request: User.mainData {}\nrequest: WorldBoss.getWorldBossInfo {}", "", BossTests.BossHere);
		// Legion boss, defender type 4, with the LeaveTime shown set from 65 to 0.
		Run("click UI Root/Main_UI/activity_list/9\nreply LegionBoss.getLegionBossState {\"state\":2}\n" + BossTests.LegionBossInfo.Replace(
			"LeaveTime\":65", "LeaveTime\":0") + "click UI Root/ArmyBossInfo/Battle\n", "LegionBoss.challageLegionBoss", 4, 1,
			"request: LegionBoss.getLegionBossInfo {}", "\"currentActivities\":[{\"id\":9,\"leftTime\":0}],");
		// Hero trial, defender type 6, monster 101.
		Run("reply HeroQuest.getMainData {}\nwait 1\nclick UI Root/Hero_Challenge/btn_go\nwait 1\nreply HeroQuest.startNewChallenge {" +
			DungeonTests.Heroes + "}\nwait 1\nclick UI Root/Hero_ChallengeStage/hero/Hero3\nclick UI Root/Hero_ChallengeStage/fight\n",
			"HeroQuest.challenge", 6, 101, "request: HeroQuest.getMainData {}");
		// Legion war, defender type 5. Its battle reply comes unasked after the state reply.
		Run("click UI Root/Main_UI/activity_list/7\nreply LegionWar.getLegionWarState {\"state\":1}\n", "LegionWar.getLegionWarFightingData", 5, 0,
			"request: LegionWar.getLegionWarState {}", "\"currentActivities\":[{\"id\":7,\"leftTime\":0}],");
	}
}
