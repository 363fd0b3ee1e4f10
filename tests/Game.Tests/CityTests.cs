/*
 * Runs the city scene through HostRun.InGame: each test feeds a text script of server replies,
 * waits, taps, clicks and show commands, then searches the log for the requests the game sent
 * ("request: ...") and the dumped objects. MainData builds the User.mainData reply that the
 * scripts start with, and the dungeon and friend tests reuse it. Its more argument is spliced in
 * just before the worldBoss key, so it must end with a comma.
 */
using Xunit;

// City scene: the player's taps on the 3D city (`tap`: ScenceManager's raycast), its camera, its ambience, the
// lucky tree's drops and the world boss standing in the city.
public class CityTests
{
	// The main data's reply to the signed-in player (MainDataTests: on the main screen); the city loads every building
	// (not a new player). more adds keys.
	internal static string MainData(string more = "", string worldBoss = "{\"worldBossState\":2}") =>
		"reply User.mainData {\"userId\":7,\"userRoleId\":1,\"userRoleName\":\"LiuBei\",\"level\":12,\"gold\":1234,\"assets\":2500000," +
		"\"reputation\":30,\"jianghun\":5,\"curExperience\":40,\"maxExperience\":100,\"contryId\":1,\"avataId\":\"1\"," +
		"\"curSysTime\":1700000000,\"finishTaskTipsList\":[]," + more + "\"worldBoss\":" + worldBoss + "," +
		"\"newbidGuideData\":{\"isNewbie\":false,\"newbieGuideType\":0,\"openBuilding\":{}}}\nwait 1\n";

	[Fact]
	public void TappingABuildingAsksForItsScreen()
	{
		// The hero hall is tapped on its DJT mesh and the palace on its Ground mesh, and each tap
		// must produce that building's own page request.
		string output = HostRun.InGame(MainData() +
			"tap Scence/Building/hero/DJT\nwait 1\ntap Scence/Building/palace/Ground\nwait 1\n");
		Assert.Contains("request: Hero.getRecruitHeroList {}", output);
		Assert.Contains("request: Palace.getPalacePage {}", output);
	}

	[Fact]
	public void NewPlayersCityHasOnlyTheOpenedBuildings()
	{
		// The Replace must match MainData's newbie text exactly; if it does not, nothing changes
		// and the city keeps every building, so the blacksmith assert fails. With openBuilding
		// holding only hero, the blacksmith and its smoke are absent while the hero fire stays.
		string output = HostRun.InGame(MainData().Replace("\"isNewbie\":false,\"newbieGuideType\":0,\"openBuilding\":{}",
			"\"isNewbie\":true,\"newbieGuideType\":0,\"openBuilding\":{\"hero\":[]}") + "show Scence/Building/blacksmith\nshow Scence/Effect\n");
		Assert.Contains("no object at Scence/Building/blacksmith", output);
		Assert.Contains("Scence/Effect/hero_fire0: (mesh)", output);
		Assert.DoesNotContain("Scence/Effect/blacksmith_smoke", output);
	}

	[Fact]
	public void TapsInTheHudCornerAreIgnored()
	{
		// The same building is tapped, but at screen point 100,50, and no hero request may follow.
		string output = HostRun.InGame(MainData() + "tap Scence/Building/hero/DJT at 100,50\nwait 1\n");
		Assert.DoesNotContain("request: Hero.getRecruitHeroList", output);
	}

	[Fact]
	public void TapsWhileAScreenIsOpenAreIgnored()
	{
		string output = HostRun.InGame(LuckyTreeTests.Open(2) + "tap Scence/Building/hero/DJT\nwait 1\n");
		// This assert shows the lucky tree screen was really requested, so the missing hero
		// request comes from the open screen and not from a script that stopped early.
		Assert.Contains("request: LuckyTree.getLuckyTreeMainInfo {}", output);
		Assert.DoesNotContain("request: Hero.getRecruitHeroList", output);
	}

	[Fact]
	public void RotateTurnsTheCityCamera()
	{
		string output = HostRun.InGame(MainData() + "show Scence/Camera\nclick UI Root/Main_UI/rotate\nwait 5\nshow Scence/Camera\n");
		// 36.9° is atan(12/16): from 12 up and 16 back, the camera pitches down at the origin.
		// After the turn it sits 16 along x with yaw 270, still 16 out and facing the same point.
		Assert.Contains("Scence/Camera: camera at (0.0, 12.0, -16.0) facing (36.9, 0.0, 0.0)", output);
		Assert.Contains("Scence/Camera: camera at (16.0, 12.0, 0.0) facing (36.9, 270.0, 0.0)", output);
	}

	[Fact]
	public void CityShowsBuildingEffectsTipsAndWalkers()
	{
		// canGetSalary, passed through more, brings the palace's salary tip; no upgrade flag is
		// given, so the upgrade tip must stay hidden.
		string output = HostRun.InGame(MainData("\"canGetSalary\":true,") + "show Scence\n");
		Assert.Contains("Scence/Effect/hero_fire0: (mesh)", output);
		Assert.Contains("Scence/Effect/Tip/palace_salary: (mesh)", output);
		Assert.DoesNotContain("Scence/Effect/Tip/palace_upgrade", output);
		Assert.Contains("Scence/Path/road0/walker: (mesh)", output);
	}

	[Fact]
	public void LuckyTreeDropsArePickedUp()
	{
		string output = HostRun.InGame(MainData() +
			"reply LuckyTree.getLuckyTreeInfo {\"waterAble\":true,\"leftTime\":0,\"dropDownList\":[{\"count\":100,\"toolIndexName\":\"assets\"}," +
			"{\"count\":2,\"toolIndexName\":\"jingtie\"}],\"newDropDownList\":[]}\nwait 1\n" +
			"show UI Root/Main_UI/onekey_get\nshow Scence/LuckyTree\n" +
			"tap Scence/LuckyTree/DropDownList/item\nwait 1\n" +
			"reply LuckyTree.oneKeyPickUp {\"toolIndexName\":\"jingtie\",\"count\":2}\nwait 1\nshow Scence/LuckyTree\n");
		Assert.Contains("UI Root/Main_UI/onekey_get: [onekey_get]", output);
		Assert.Contains("Scence/LuckyTree/DropDownList/item: (mesh)", output);
		Assert.Contains("request: LuckyTree.getDropDownReward {\"toolIndexName\":\"assets\",\"count\":100}", output);
		// Only the log after the last LuckyTree dump is searched, because the first dump does show
		// the item.
		Assert.DoesNotContain("item", output.Substring(output.LastIndexOf("> show Scence/LuckyTree")));
	}

	[Fact]
	public void WorldBossInTheCityIsChallengedAndDropsItsRewards()
	{
		// worldBossInUserId 7 matches MainData's userId 7. The dead-reward list's id 3 is what the
		// pickup request sends as its index.
		string output = HostRun.InGame(MainData("", "{\"worldBossState\":1,\"worldBossInUserId\":7,\"worldBossInUserRoleId\":1}") +
			"reply WorldBoss.getWorldBossInfo {}\nwait 1\nshow Scence/Boss\ntap Scence/Boss\nwait 2\n" +
			"reply WorldBoss.getWorldBossDeadRewardInfo {\"list\":[{\"id\":3,\"toolIndexName\":\"jingtie\"}]}\nwait 1\n" +
			"show UI Root/WorldBossInfoUI\nwait 30\nshow Scence/LuckyTree\ntap Scence/LuckyTree/newDropDownList/bossItem\nwait 1\n");
		Assert.Contains("request: WorldBoss.getWorldBossInfo {}", output);
		Assert.Contains("Scence/Boss: (mesh)", output);
		Assert.Contains("request: WorldBoss.challageWorldBoss {}", output);
		Assert.Contains("UI Root/WorldBossInfoUI/bosswar_ui/coolTime: \"已成功击败Boss\"", output);
		Assert.Contains("Scence/LuckyTree/newDropDownList/bossItem: (mesh)", output);
		Assert.Contains("request: WorldBoss.pickupWorldBossDeadReward {\"index\":3}", output);
	}
}
