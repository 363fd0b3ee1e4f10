/*
 * Drives the dungeon map, strongholds, sweeping, the feast and the hero trial through scripts
 * built from shared pieces. Map taps the dungeon gate and replies with a one-city map. City
 * extends Map into city 1's stronghold page. Run puts CityTests.MainData, at a chosen level, in
 * front of the script. Each test chains clicks and replies in the order the screens ask for them,
 * then checks the logged requests and dumped labels.
 */
using Xunit;

// Dungeons and Hero trial: from the city's dungeon gate through the map, a city's strongholds, its master, the
// levy, the sweep, the hero dungeon and feast the army; the hero trial entered from the map, up to the attack requests.
public class DungeonTests
{
	/// <summary>
	/// One city (id 1, status 2) with CaoCao as its master; the map row shows the master's name in
	/// brackets, and clicking the row requests that city's stronghold page.
	/// </summary>
	const string Map = "tap Scence/Building/dungeons/Duplicate\nwait 1\nreply Dungeons.getDungeonsPage {\"ration\":5,\"maxration\":100," +
		"\"canlevy\":true,\"remaintime\":0,\"dungeons\":[1],\"status\":[2],\"curfight\":1,\"levyColdTips\":\"可征集\"," +
		"\"master\":[{\"id\":1,\"name\":\"CaoCao\"}],\"haveHeroDungeons\":true,\"haveQuest\":true}\nwait 1\n";

	// The map, then city 1's strongholds: all passed (8) with its master, or up to the third
	internal static string City(bool passed, string master = "") => Map + "click UI Root/Duplicate/duplicateBG/Panel/List/1\nwait 1\n" +
		"reply Dungeons.getStrongHoldPage {\"curfight\":" + (passed ? 8 : 3) + ",\"ration\":5,\"scores\":[3,2]," +
		"\"master\":\"" + master + "\",\"scoreReward\":{\"status\":0,\"asset\":500,\"gold\":10}}\nwait 1\n";

	/// <summary>
	/// The level is set by replacing the exact text "level":12 in MainData. The default of 12
	/// leaves it unchanged, and if MainData's level text ever differed, every override would
	/// silently do nothing.
	/// </summary>
	static string Run(string script, int level = 12, string more = "") =>
		HostRun.InGame(CityTests.MainData(more).Replace("\"level\":12", "\"level\":" + level) + script);

	[Fact]
	public void MapStrongholdAttackThreeStarRewardAndLevy()
	{
		// City(false) stops at stronghold 3. The scoreReward of asset 500 fills the full-reward
		// window, and the levy list's entry 2 (30 rations, 1800 s) is the one clicked.
		string output = Run(City(false) + "show UI Root/Duplicate\nclick UI Root/Duplicate/InnerCity/Enemy/2\n" +
			"click UI Root/Duplicate/InnerCity/Attack\nclick UI Root/Duplicate/InnerCity/full_reward\nwait 1\n" +
			"show UI Root/Duplicate/inner_full_reward\nclick UI Root/Duplicate/inner_full_reward/get_reward\nwait 1\n" +
			"reply Dungeons.getScoreReward {}\nclick UI Root/Duplicate/Info/zhengji\nwait 1\n" +
			"reply Dungeons.getLevyRequest {\"levylist\":[{\"id\":1,\"ration\":10,\"waittime\":600},{\"id\":2,\"ration\":30,\"waittime\":1800}," +
			"{\"id\":3,\"ration\":60,\"waittime\":3600},{\"id\":4,\"ration\":100,\"waittime\":7200}]}\nwait 1\n" +
			"show UI Root/Duplicate/ZhengjiUI/2\nclick UI Root/Duplicate/ZhengjiUI/2\nwait 1\n" +
			"reply Dungeons.putLevyRequest {\"ration\":35,\"remaintime\":1800}\nwait 1\nshow UI Root/Duplicate/Info\n");
		Assert.Contains("request: Dungeons.getDungeonsPage {}", output);
		Assert.Contains("UI Root/Duplicate/duplicateBG/Panel/List/1/Name: \"涿郡\"", output);
		Assert.Contains("UI Root/Duplicate/duplicateBG/Panel/List/1/master: \"【CaoCao】\"", output);
		Assert.Contains("request: Dungeons.getStrongHoldPage {\"mainid\":1}", output);
		Assert.Contains("UI Root/Duplicate/InnerCity/Enemy/1/score/2: [icon_star0]", output);
		Assert.Contains("UI Root/Duplicate/InnerCity/Enemy/2/score/3: [icon_star1]", output);
		Assert.Contains("UI Root/Duplicate/InnerCity/Name: \"程远志\"", output);
		Assert.Contains("request: Dungeons.attackStrongHold {\"mainid\":1,\"subid\":2}", output);
		Assert.Contains("UI Root/Duplicate/inner_full_reward/asset/Label: \"500\"", output);
		Assert.Contains("request: Dungeons.getScoreReward {\"id\":1}", output);
		// Splitting into three pieces means the stronghold page is requested exactly twice: one
		// later step fetches it again, and a third fetch would fail the test.
		Assert.Equal(3, output.Split("request: Dungeons.getStrongHoldPage {\"mainid\":1}").Length);
		Assert.Contains("UI Root/Duplicate/ZhengjiUI/2/Num: \"30\"", output);
		Assert.Contains("request: Dungeons.putLevyRequest {\"levyid\":2}", output);
		// cur shows the 35 from putLevyRequest's reply rather than 5 plus 30. The time 0:29:59 is
		// remaintime 1800 s less the one second waited: 1799 s.
		Assert.Contains("UI Root/Duplicate/Info/cur: \"35\"", output);
		Assert.Contains("UI Root/Duplicate/Info/time: \"0:29:59\"", output);
	}

	// A passed city with a master: its window, then the check whether the player holds another city (confirm first)
	[Fact]
	public void AttackingACityThatHasAMaster()
	{
		// City(true, "CaoCao") has every stronghold passed and a master. checkHaveOwnCity's flag 1
		// brings up the confirm box, and confirming sends attackMaster with giveupOwn true.
		string output = Run(City(true, "CaoCao") + "show UI Root/Duplicate/InnerCity/Master\nclick UI Root/Duplicate/InnerCity/Master\nwait 1\n" +
			"reply Dungeons.getMasterInfo {\"name\":\"CaoCao\",\"lastTime\":60,\"winTimes\":5,\"coin\":120,\"sex\":1,\"type\":1," +
			"\"heroList\":[{\"heroId\":0,\"head\":\"1\",\"level\":30,\"equipments\":{}}]}\nwait 1\nshow UI Root/Duplicate/InnerCity/MasterInfo\n" +
			"click UI Root/Duplicate/InnerCity/MasterInfo/battle\nwait 1\nreply Dungeons.checkHaveOwnCity {\"flag\":1}\nwait 1\n" +
			"show UI Root/Duplicate/InnerCity/MasterConfirmBox\nclick UI Root/Duplicate/InnerCity/MasterConfirmBox/confirm_ok\nwait 1\n");
		Assert.Contains("UI Root/Duplicate/InnerCity/Master/name: \"CaoCao\"", output);
		Assert.Contains("request: Dungeons.getMasterInfo {\"mainId\":1}", output);
		Assert.Contains("UI Root/Duplicate/InnerCity/MasterInfo/wins: \"5连胜\"", output);
		Assert.Contains("UI Root/Duplicate/InnerCity/MasterInfo/show_name: \"主公\"", output);
		Assert.Contains("request: Dungeons.checkHaveOwnCity {\"mainId\":1}", output);
		Assert.Contains("tips_1: \"你已镇守了其他城池，是否放弃原城池进行本次挑战？\"", output);
		Assert.Contains("request: Dungeons.attackMaster {\"mainId\":1,\"giveupOwn\":true}", output);
	}

	/// <summary>
	/// RATION is a placeholder that each use replaces: 3 for the clamp and 0 for the refusal.
	/// </summary>
	const string ClearPage = "reply Dungeons.getStrongHoldClearPage {\"perUseTime\":1,\"maxTime\":40,\"ration\":RATION,\"maxRation\":100," +
		"\"consume\":2,\"monsters\":[{\"name\":\"ZhangJiao\",\"count\":1}]}\nwait 1\n";
	/// <summary>
	/// One sweep's result: 100 assets, 20 exp and two tiejian.
	/// </summary>
	const string Reward = "{\"result\":1,\"reward\":{\"asset\":100,\"exp\":20,\"goodsindex\":[\"tiejian\"],\"goodscount\":[2]}}";

	// Sweeping: the count is clamped to the rations; one battle at a time, then the rest at once for gold; no rations
	[Fact]
	public void SweepClampedToRationsAndNotWithoutThem()
	{
		// Typing 30 with 3 rations left shows 3, and 00:03 matches three sweeps at perUseTime 1.
		// One sweep is sent alone, so the gold speed-up batches the remaining two, and their two
		// results of two tiejian each add up to x4. The second round closes the window, reloads
		// the city and replies with 0 rations, so the sweep gives only the ration tip. subId 7 is
		// one below curfight 8.
		string output = Run(City(true) + "click UI Root/Duplicate/InnerCity/con_atk\nwait 1\n" + ClearPage.Replace("RATION", "3") +
			"type UI Root/SaoDang/input 30\nshow UI Root/SaoDang\nclick UI Root/SaoDang/common_saodang\nwait 1.5\n" +
			"reply Dungeons.clearStrongHoldOnce " + Reward + "\nclick UI Root/SaoDang/speed_up\nclick UI Root/SaoDang/GoldUseTips/Yes\nwait 1\n" +
			"reply Dungeons.clearStrongHoldBatch {\"results\":[" + Reward + "," + Reward + "]}\nwait 1\nshow UI Root/SaoDang/list\n" +
			"click UI Root/SaoDang/close\nwait 1\n" + City(true) + "click UI Root/Duplicate/InnerCity/con_atk\nwait 1\n" + ClearPage.Replace("RATION", "0") + "click UI Root/SaoDang/common_saodang\nwait 0.5\nshow UI Root/warm_object\n");
		Assert.Contains("request: Dungeons.getStrongHoldClearPage {\"mainId\":1,\"subId\":7}", output);
		Assert.Contains("UI Root/SaoDang/input/Label: \"3\"", output);
		Assert.Contains("UI Root/SaoDang/time: \"00:03\"", output);
		Assert.Contains("request: Dungeons.clearStrongHoldOnce {\"mainId\":1,\"subId\":7}", output);
		Assert.Contains("UI Root/SaoDang/list/saodang_child/win/win_reward: \"经验+20  银两+100  \"", output);
		Assert.Contains("request: Dungeons.clearStrongHoldBatch {\"mainId\":1,\"subId\":7,\"count\":2}", output);
		Assert.Contains("saodang_child(Clone)/win/item_reward: \"铁剑x4  \"", output);
		Assert.Contains("tx: \"军粮不足\"", output);
	}

	// Feast the army from its activity icon on the main screen; the hero dungeon from the map
	[Fact]
	public void HeroDungeonAndFeastTheArmy()
	{
		// Level 16, plus currentActivities passed through more, puts activity 1 on the main
		// screen. The feast labels come from ration 50 and curRation/maxRation 5/100, and taking
		// the feast requests mainData straight after. Hero dungeon 101 has status 2 and shows as
		// killed; item_1 is dungeon 102, with drop pijia, and it is the one attacked.
		string output = Run("click UI Root/Main_UI/activity_list/1\nwait 1\n" +
			"reply Dungeons.showFeastArmyResult {\"ration\":50,\"curRation\":5,\"maxRation\":100}\nwait 1\n" +
			"show UI Root/FeastArmy_UI\nclick UI Root/FeastArmy_UI/btn_feastArmy_get\nwait 1\n" + Map +
			"click UI Root/Duplicate/Info/HeroDungeons\nwait 1\nreply Dungeons.getHeroDungeonsPage {\"list\":[{\"id\":101," +
			"\"model\":\"lvbu\",\"drop\":\"tiejian\",\"status\":2},{\"id\":102,\"model\":\"dongzhuo\",\"drop\":\"pijia\",\"status\":1}]}\n" +
			"wait 1\nclick UI Root/HeroDungeons/List/item_1\nshow UI Root/HeroDungeons\nclick UI Root/HeroDungeons/HeroAttack\nwait 1\n",
			16, "\"currentActivities\":[{\"id\":1,\"leftTime\":65}],");
		Assert.Contains("request: Dungeons.showFeastArmyResult {}", output);
		Assert.Contains("UI Root/FeastArmy_UI/reward: \"奖励军粮50\"", output);
		Assert.Contains("UI Root/FeastArmy_UI/mine: \"你当前的军粮:5 / 100\"", output);
		Assert.Contains("request: Dungeons.getFeastArmyResult {}\nrequest: User.mainData {}", output);
		Assert.Contains("request: Dungeons.getHeroDungeonsPage {}", output);
		Assert.Contains("UI Root/HeroDungeons/List/item_0/killed: [killed]", output);
		Assert.Contains("UI Root/HeroDungeons/List/item_1/DropText: \"掉落：皮甲\"", output);
		Assert.Contains("request: Dungeons.attackHeroDungeons {\"id\":102}", output);
	}

	/// <summary>
	/// Three trial opponents; the third's monsterCount of 8 is the number shown on Hero3.
	/// </summary>
	internal const string Heroes = "\"heroList\":{\"1\":{\"desc\":\"A\",\"reward\":1,\"monsterCount\":3,\"head\":\"h1\"},\"2\":{\"desc\":\"B\",\"reward\":2," +
		"\"monsterCount\":5,\"head\":\"h2\"},\"3\":{\"desc\":\"C\",\"reward\":3,\"monsterCount\":8,\"head\":\"h3\"}}";

	// The trial's entry opens once (level 20 and its title confirmed); a run's stage; fighting needs a chosen opponent
	[Fact]
	public void HeroTrialOpensAndFightsAStage()
	{
		// Level 25 passes the trial's level gate. The first fight click has no opponent chosen and
		// gives the tip; choosing Hero3 then sends type 3.
		string output = Run(Map + "show UI Root/Duplicate\nclick UI Root/Duplicate/NewBuildingTitle/Confirm_Btn\nwait 1\n" +
			"click UI Root/Duplicate/Info/Hero_Challenge\nwait 1\nreply HeroQuest.getMainData {\"desc\":\"Trial\",\"challgeneCount\":2," +
			"\"totalCount\":3,\"maxLevel\":12,\"maxStar\":30}\nwait 1\nshow UI Root/Hero_Challenge\nclick UI Root/Hero_Challenge/btn_go\nwait 1\n" +
			"reply HeroQuest.startNewChallenge {\"totalStar\":4,\"leftStar\":4,\"nextRewLevel\":1,\"nextBuffLevel\":3,\"currentLevel\":104," +
			Heroes + ",\"buffList\":{}}\nwait 1\nshow UI Root/Hero_ChallengeStage\nclick UI Root/Hero_ChallengeStage/fight\nwait 0.5\n" +
			"show UI Root/warm_object\nclick UI Root/Hero_ChallengeStage/hero/Hero3\nclick UI Root/Hero_ChallengeStage/fight\nwait 1\n", 25);
		Assert.Contains("UI Root/Duplicate/NewBuildingTitle/Label: \"英雄试炼", output);
		// Only the log before the first Confirm_Btn is searched: the trial entry must not be shown
		// until the title is confirmed.
		Assert.DoesNotContain("UI Root/Duplicate/Info/Hero_Challenge: [", output.Split("Confirm_Btn")[0]);
		Assert.Contains("request: HeroQuest.getMainData {}", output);
		Assert.Contains("UI Root/Hero_Challenge/times: \"可挑战次数:2/3\"", output);
		Assert.Contains("UI Root/Hero_Challenge/stage: \"闯关 12,将星 30\"", output);
		Assert.Contains("request: HeroQuest.startNewChallenge {}", output);
		Assert.Contains("UI Root/Hero_ChallengeStage/stage/num2: [num0]", output);
		Assert.Contains("UI Root/Hero_ChallengeStage/hero/Hero3/num: \"8\"", output);
		Assert.Contains("tx: \"请选择挑战对象\"", output);
		Assert.Contains("request: HeroQuest.challenge {\"type\":3}", output);
	}

	// The ranking, then a run's reward step (taken) and its buff step: a buff costing more stars than left
	[Fact]
	public void HeroTrialRankingRewardAndBuff()
	{
		// myRanking 0 shows as unranked. The reward count arrives as the string "5000" and shows
		// as x5000. After getReward, leftStar 2 is below the buff's cost of 3, so the tip appears
		// and no getBuff request is sent; buffValue 0.1 shows as +10%.
		string output = Run("reply HeroQuest.getMainData {\"desc\":\"Trial\"}\nwait 1\nclick UI Root/Hero_Challenge/rank\nwait 1\n" +
			"reply HeroQuest.getRanking {\"myRanking\":0,\"rankingList\":[{\"rank\":1,\"roleName\":\"CaoCao\",\"level\":33," +
			"\"legionName\":\"\",\"maxStar\":90,\"countryId\":2}]}\nwait 1\nshow UI Root/Hero_ChallengeRank\nclick UI Root/Hero_ChallengeRank/back\n" +
			"wait 1\nreply HeroQuest.getMainData {\"desc\":\"Five passed\",\"rewardList\":[{\"toolIndexName\":\"assets\",\"count\":\"5000\"}]}\n" +
			"wait 1\nshow UI Root/Hero_ChallengeReward\nclick UI Root/Hero_ChallengeReward/get_rewrd\nwait 1\nreply HeroQuest.getReward " +
			"{\"currentLevel\":6,\"totalStar\":12,\"leftStar\":2,\"chooseBuffList\":[{\"buffName\":\"attack\",\"buffValue\":0.1,\"cost\":3}]," +
			"\"buffList\":{}}\nwait 1\nshow UI Root/Hero_ChallengeBuff\nclick UI Root/Hero_ChallengeBuff/choose_buff/dum\nwait 0.5\n" +
			"show UI Root/warm_object\n", 25);
		Assert.Contains("request: HeroQuest.getRanking {\"type\":1}", output);
		Assert.Contains("UI Root/Hero_ChallengeRank/myranking: \"未上榜\"", output);
		Assert.Contains("UI Root/Hero_ChallengeRank/Panel/List/item/name: \"CaoCao\"", output);
		Assert.Contains("UI Root/Hero_ChallengeReward/reward/reward1/value: \"x5000\"", output);
		Assert.Contains("request: HeroQuest.getReward {}", output);
		Assert.Contains("UI Root/Hero_ChallengeBuff/pass: \"已闯过6关\"", output);
		Assert.Contains("UI Root/Hero_ChallengeBuff/choose_buff/dum/num: \"+10%\"", output);
		Assert.Contains("tx: \"剩余将星不足\"", output);
		Assert.DoesNotContain("request: HeroQuest.getBuff", output);
	}
}
