using Xunit;

// Legion boss and legion war, World boss: opened from the main screen's activity icons (9 legion boss, 7 legion
// war, 2 world boss) or the world boss standing in the city; each reply goes through NetWorld's router to the screen.
public class BossTests
{
	/// <summary>
	/// Root paths of the legion boss pop-up, fight screen, summon screen and world boss screen. The
	/// asserted output paths are built from them.
	/// </summary>
	const string Ok = "UI Root/PopUps(Clone)/OK", Info = "UI Root/ArmyBossInfo", Call = "UI Root/ArmyBoss", Wb = "UI Root/WorldBossInfoUI";

	// the main data (CityTests) of a player with 1 jianghun and these running activities, the world boss elsewhere
	// unless given; firstRecharge: the first pay is still open (auto-challenge is its privilege)
	static string MainData(string activities, bool firstPayOpen = false, string worldBoss = "{\"worldBossState\":2}")
	{
		// Dropping jianghun from 5 to 1 leaves the player below the 3 jianghun an inspire costs,
		// so every inspire in these tests asks for gold instead.
		return CityTests.MainData("\"currentActivities\":[" + activities + "],\"firstRecharge\":" + (firstPayOpen ? "true" : "false") + ",", worldBoss)
			.Replace("\"jianghun\":5", "\"jianghun\":1");
	}

	/// <summary>
	/// The boss's user 7 and role 1 are the player's own userId and userRoleId from
	/// CityTests.MainData, so the boss stands in the player's own city and its info is asked at
	/// once.
	/// </summary>
	internal const string BossHere = "{\"worldBossState\":1,\"worldBossInUserId\":7,\"worldBossInUserRoleId\":1}";

	// the legion boss's fight screen: its cooldown 65 s, inspired once of 5 for 3 jianghun
	internal const string LegionBossInfo = "reply LegionBoss.getLegionBossInfo {\"bossName\":\"张角\",\"state\":1,\"hitPoint\":7000,\"baseHitPoint\":10000," +
		"\"bossLevel\":3,\"hurtRankList\":[{\"rankId\":1,\"damage\":2000,\"userRoleName\":\"关羽\"}],\"additional\":{\"costGold\":20,\"maxUseCount\":5," +
		"\"costJianghun\":3,\"useCount\":1,\"effectTips\":\"伤害+5%\"},\"myDamage\":1000,\"challageCooldownLeaveTime\":65,\"battleTotalExperience\":300," +
		"\"activityLeaveTime\":600,\"battleTotalReputation\":50,\"challageCooldownCostGold\":1,\"autoChallageCostGold\":5}\nwait 1\n";

	// the world boss in the city, inspired at 3 jianghun (up to twice)
	internal const string WorldBossInfo = "reply WorldBoss.getWorldBossInfo {\"bossName\":\"董卓\",\"state\":1,\"hitPoint\":600,\"baseHitPoint\":1000,\"myDamage\":100," +
		"\"challageCooldownLeaveTime\":0,\"additional\":{\"costGold\":10,\"costJianghun\":3,\"effectTips\":\"伤害+10%\",\"maxUseCount\":2,\"useCount\":1}," +
		"\"hurtRankList\":[{\"rankId\":1,\"damage\":200,\"userRoleName\":\"曹操\"}]}\nwait 1\n";

	/// <summary>
	/// Checks each part on its own, so the order of the parts in the output is not tested.
	/// </summary>
	static void Has(string output, params string[] parts)
	{
		foreach (string p in parts) Assert.Contains(p, output);
	}

	// the open pop-up leads to the summon screen; the call needs the full contribution, which gold fills
	[Fact]
	public void LegionBossIsSummonedOnceTheContributionIsFull()
	{
		// Contribution starts at 80/100. Calling early gives "军团贡献不足". Adding below full asks for
		// gold. At 100, adding only tips "已满" and the call goes through. The 3 s wait covers the
		// countdown, by whose end the fight info has been asked.
		string o = HostRun.InGame(MainData("{\"id\":9,\"leftTime\":0}") + "click UI Root/Main_UI/activity_list/9\n" +
			"reply LegionBoss.getLegionBossState {\"state\":1}\nwait 1\nshow UI Root/PopUps(Clone)\nclick " + Ok + "\n" +
			"reply LegionBoss.callLegionBossInfo {\"legionBossState\":0,\"nowLegionContribution\":80,\"maxLegionContribution\":100,\"legionBossLevel\":3," +
			"\"legionBossName\":\"张角\",\"legionBossIntro\":\"黄巾军首领\"}\nwait 1\nshow " + Call + "\n" +
			"click " + Call + "/ClickCall\nclick " + Call + "/AddContribution\nclick " + Call + "/GoldUseTips/Yes\n" +
			"reply LegionBoss.supplyLegionBossContribution {\"isSuccess\":true,\"nowLegionBossContribution\":100,\"maxLegionBossContribution\":100}\n" +
			"click " + Call + "/AddContribution\nshow UI Root/warm_object\nclick " + Call + "/ClickCall\n" +
			"reply LegionBoss.callLegionBoss {\"isSuccess\":true,\"legionBossLevel\":3,\"legionBossLeaveStartTime\":3}\nwait 1\nshow " + Call + "\nwait 3\n");
		// "Lv.3 张角" joins legionBossLevel and legionBossName from the info reply.
		Has(o, "request: LegionBoss.getLegionBossState {}", "PopUps(Clone)/strEx: \"军团Boss活动已开启，是否前往？\"",
			"request: LegionBoss.callLegionBossInfo {}", Call + "/strName: \"Lv.3 张角\"", Call + "/num: \"80/100\"",
			"tx: \"军团贡献不足\"", "request: LegionBoss.supplyLegionBossContribution {}", "tx: \"军团贡献已满\"",
			"request: LegionBoss.callLegionBoss {}", Call + "/CallTime: \"0:1后Boss出现\"", "request: LegionBoss.getLegionBossInfo {}");
		// Only the output after the last "> show" is searched. This is the summon screen once the
		// boss is called, and it no longer shows the add-contribution button.
		Assert.DoesNotContain(Call + "/AddContribution/Background", o.Substring(o.LastIndexOf("> show")));
	}

	// the fight screen; no fight in the cooldown, which gold clears; the inspire asks for gold when jianghun
	// is short, up to its limit; auto-challenge repeats after its cooldown; the end pop-up
	[Fact]
	public void LegionBossFightInspireAndAutoChallenge()
	{
		// Battle during the cooldown only tips. CoolTime plus Yes pays gold to clear it, and the
		// next Battle is sent. The inspire reply brings useCount to 5 of 5, so the second Support
		// stops locally. The last info with state 3 ends the activity.
		string o = HostRun.InGame(MainData("{\"id\":9,\"leftTime\":0}") + "click UI Root/Main_UI/activity_list/9\n" +
			"reply LegionBoss.getLegionBossState {\"state\":2}\n" + LegionBossInfo + "show " + Info + "\n" +
			"click " + Info + "/Battle\nshow UI Root/warm_object\nclick " + Info + "/CoolTime\nclick " + Info + "/GoldUseTips/Yes\n" +
			"reply LegionBoss.accelerateLegionBossChallageCooldownTime {\"isSuccess\":true}\nwait 1\nclick " + Info + "/Battle\n" +
			"click " + Info + "/Support\nshow " + Info + "/GoldUseTips/Label\nclick " + Info + "/GoldUseTips/Yes\n" +
			"reply LegionBoss.useMyLegionBossAdditional {\"isSuccess\":true,\"maxUseCount\":5,\"costJianghun\":3,\"useCount\":5,\"effectTips\":\"伤害+25%\"}\n" +
			"click " + Info + "/Support\nshow UI Root/warm_object\nshow " + Info + "/effectEx\n" +
			"click " + Info + "/yes\nreply LegionBoss.autoChallageLegionBoss {\"isSuccess\":true,\"challageCooldownLeaveTime\":2}\nwait 3\n" +
			"reply LegionBoss.autoChallageLegionBoss {\"isSuccess\":true,\"challageCooldownLeaveTime\":2}\nwait 3\n" +
			LegionBossInfo.Replace("\"state\":1", "\"state\":3") + "show UI Root/PopUps(Clone)\nclick " + Info + "/Close\n");
		// 7000 of 10000 hit points gives "(70.00%)". The 65 s cooldown, one second later, reads
		// "1:4".
		Has(o, "request: LegionBoss.getLegionBossInfo {}", Info + "/percentage: \"(70.00%)\"", Info + "/DamgeRank/0/name: \"1.关羽\"",
			Info + "/coolTime: \"冷却时间  1:4\"", "tx: \"挑战冷却中\"", "request: LegionBoss.accelerateLegionBossChallageCooldownTime {}",
			"request: LegionBoss.challageLegionBoss {}", "GoldUseTips/Label: \"将魂不足，是否花费元宝助威？\"",
			"request: LegionBoss.useMyLegionBossAdditional {}", "tx: \"助威次数已满\"", "effectEx: \"效果(5/5):\\n伤害+25%\"",
			"PopUps(Clone)/strEx: \"军团Boss活动已结束\"", "request: Legion.isInLegion {}");
		// The end pop-up carries no Chance button.
		Assert.DoesNotContain("PopUps(Clone)/Chance", o);
		// Split yields one more piece than matches. Three requests means the click on yes plus one
		// repeat after each 2 s cooldown, within the two 3 s waits.
		Assert.Equal(3, o.Split("request: LegionBoss.autoChallageLegionBoss {}").Length - 1);
	}

	// while the first pay is open (not yet paid) auto-challenge only offers the first pay
	[Fact]
	public void AutoChallengeIsAFirstPayPrivilege()
	{
		// With the first pay open, yes on both the world boss and the legion boss shows the
		// first-pay tip and sends no auto-challenge.
		string o = HostRun.InGame(MainData("{\"id\":9,\"leftTime\":0}", true, BossHere) + WorldBossInfo +
			"click " + Wb + "/bosswar_ui/yes\nshow UI Root/autoboss_warm\nclick UI Root/autoboss_warm/GameObject/Chance\n" +
			"click UI Root/Main_UI/activity_list/9\nreply LegionBoss.getLegionBossState {\"state\":2}\n" + LegionBossInfo +
			"click " + Info + "/yes\nshow UI Root\n");
		Has(o, "UI Root/autoboss_warm/GameObject/tx: \"自动挑战为首充特权，是否前往首充？\"", Info + "/BossName");
		// The last show follows the legion boss's yes, so the tip is up again there too, not just
		// left over from the world boss.
		Assert.Contains("UI Root/autoboss_warm/GameObject/tx", o.Substring(o.LastIndexOf("> show")));
		Assert.DoesNotContain("request: LegionBoss.autoChallage", o);
		Assert.DoesNotContain("request: WorldBoss.autoChallage", o);
	}

	// the legion war's sign-up, who has signed up, and the rival legions while it is on
	[Fact]
	public void LegionWarSignUpAndRivals()
	{
		// Sign-up turns the button grey. ViewType lists who signed up out of legionMemberCount.
		// State 1 then lists rival legions, and the chosen one gets btn_choose1.
		string w = "UI Root/Armywar";
		string o = HostRun.InGame(MainData("{\"id\":7,\"leftTime\":0}") + "click UI Root/Main_UI/activity_list/7\n" +
			"reply LegionWar.getLegionWarState {\"state\":0,\"isEnroll\":false}\nwait 1\nshow " + w + "\nclick " + w + "/Btn_Signup\n" +
			"reply LegionWar.applyLegionWarEnroll {\"isSuccess\":true}\nwait 1\nshow " + w + "/Btn_Signup\nshow UI Root/warm_object\nclick " + w + "/ViewType\n" +
			"reply LegionWar.getLegionWarEnrollInfo {\"enroll\":[\"LiuBei\",\"关羽\"],\"unEnroll\":[\"张飞\"],\"legionMemberCount\":3}\nwait 1\n" +
			"show " + w + "/HelpUI\nclick " + w + "/HelpUI/Close\n" +
			"reply LegionWar.getLegionWarState {\"state\":1,\"list\":[{\"legionId\":11,\"legionName\":\"魏武\"},{\"legionId\":12,\"legionName\":\"江东\"}]}\n" +
			"wait 1\nclick " + w + "/Waring_UI/list/12\nshow " + w + "/Waring_UI\nclick " + w + "/Close\n");
		// "（2/3)" counts the 2 enrolled names against legionMemberCount 3, and the names are
		// joined with "，". Closing the screen asks Legion.isInLegion.
		Has(o, "request: LegionWar.getLegionWarState {}", w + "/state: \"报名中\"", w + "/Btn_Signup: [btn_signup]",
			"request: LegionWar.applyLegionWarEnroll {}", "tx: \"报名成功\"", w + "/Btn_Signup: [btn_grey]",
			"request: LegionWar.getLegionWarEnrollInfo {}", "HelpUI/tip: \"已报名   （2/3)\\nLiuBei，关羽\\n未报名   (1/3)\\n张飞\"",
			"list/11/kuang: [btn_choose0]", "list/12/legionName: \"江东\"", "list/12/kuang: [btn_choose1]", "request: Legion.isInLegion {}");
	}

	// the intro from the activity icon; "go" asks the boss's state: not open, or visit the city holding it
	[Fact]
	public void WorldBossIntroAndGoToTheBoss()
	{
		// The main data holds state 0 with the boss at user 9, role 3. The "go" button trusts only
		// the fresh getWorldBossState: 0 gives a tip, 1 visits that user.
		string t = "UI Root/WorldBossTip";
		string o = HostRun.InGame(MainData("{\"id\":2,\"leftTime\":0}", false, "{\"worldBossState\":0,\"worldBossInUserId\":9,\"worldBossInUserRoleId\":3}") +
			"click UI Root/Main_UI/activity_list/2\n" +
			"reply WorldBoss.getWorldBossActivityIntro {\"worldBossName\":\"董卓\",\"worldBossIntro\":\"乱世魔王\",\"tipsAppearTime\":\"每日12:00\"}\n" +
			"wait 1\nshow " + t + "\nclick " + t + "/btn_go\nreply WorldBoss.getWorldBossState {\"state\":0}\nwait 1\nshow UI Root/warm_object\n" +
			"click " + t + "/btn_go\nreply WorldBoss.getWorldBossState {\"state\":1}\n");
		// visitFriend takes friendUserId 9 and friendRoleId 3 from the main data's
		// worldBossInUserId and worldBossInUserRoleId.
		Has(o, "request: WorldBoss.getWorldBossActivityIntro {}", t + "/WorldBossName: \"董卓\"", t + "/ShowTime: \"每日12:00\"",
			"request: WorldBoss.getWorldBossState {}", "tx: \"活动还没开启！\"", "request: Friend.visitFriend {\"friendRoleId\":3,\"friendUserId\":9}");
	}

	// the boss in the city: ranking and inspire (gold asked when jianghun is short, up to its limit);
	// auto-challenge repeats after its cooldown
	[Fact]
	public void WorldBossRankingInspireAndAutoChallenge()
	{
		// One inspire for gold lifts useCount to 2 of maxUseCount 2. The second Support plus Yes
		// then only tips. Auto-challenge is clicked once and repeats once after its 2 s cooldown
		// within the 3 s wait.
		string o = HostRun.InGame(MainData("", false, BossHere) + WorldBossInfo + "show " + Wb + "\nclick " + Wb + "/bosswar_ui/Support\n" +
			"show " + Wb + "/GoldUseTips/Label\nclick " + Wb + "/GoldUseTips/Yes\n" +
			"reply WorldBoss.useMyWorldBossAdditional {\"isSuccess\":true,\"costGold\":10,\"costJianghun\":3,\"effectTips\":\"伤害+20%\",\"maxUseCount\":2,\"useCount\":2}\n" +
			"click " + Wb + "/bosswar_ui/Support\nclick " + Wb + "/GoldUseTips/Yes\nshow UI Root/warm_object\nshow " + Wb + "/bosswar_ui/effect\n" +
			"click " + Wb + "/bosswar_ui/yes\nreply WorldBoss.autoChallageWorldBoss {\"isSuccess\":true,\"challageCooldownLeaveTime\":2}\nwait 3\n");
		// 600/1000 hit points gives "60.0%". The top damage of 200 shows as 20.0% of baseHitPoint
		// 1000. The gold tip quotes costGold 10.
		Has(o, Wb + "/bosswar_ui/lifeVale: \"60.0%\"", "DamageList/0: \"1.曹操\"", "DamageNameList/0: \"200(20.0%)\"",
			"effect: \"(1/2):伤害+10%\"", "GoldUseTips/Label: \"你的将魂不足\\n是否消耗10元宝进行本次鼓舞？\"",
			"request: WorldBoss.useMyWorldBossAdditional {}", "tx: \"鼓舞效果已满\"", "effect: \"(2/2):伤害+20%\"");
		// The Yes after the cap sends no second inspire.
		Assert.Equal(1, o.Split("request: WorldBoss.useMyWorldBossAdditional").Length - 1);
		// The click on yes, plus one repeat after the 2 s cooldown.
		Assert.Equal(2, o.Split("request: WorldBoss.autoChallageWorldBoss {}").Length - 1);
	}
}
