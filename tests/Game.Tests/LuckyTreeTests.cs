/*
 * Drives the lucky tree screen through HostRun.InGame scripts and checks the output for the
 * requests sent and the UI values shown. Open is the shared start: the main data, a tap on the
 * city's tree, and a scripted LuckyTree.getLuckyTreeMainInfo reply from OwnTree with a chosen
 * number of waterings left. Open is internal so that MainTests can reuse it. Each test then adds
 * clicks and scripted replies and looks for substrings of the output.
 */
using Xunit;

// Lucky tree: the screen the city's tree opens (LuckyTreeManager): watering, the lucky fruit, the record, friends' trees.
public class LuckyTreeTests
{
	// LuckyTree.getLuckyTreeMainInfo's reply: one lucky fruit, one record line, the player (row 0) and one friend
	static string OwnTree(int waterTime) =>
		"{\"waterReward\":500,\"waterTime\":" + waterTime + ",\"experience\":40,\"maxExperience\":100,\"level\":3,\"roleName\":\"LiuBei\"," +
		"\"ruyiguoCount\":1,\"ruyiguo\":[{\"count\":2,\"toolName\":\"精铁\",\"toolIndexName\":\"jingtie\"}],\"waterRecord\":[\"关羽给你浇了水\"]," +
		"\"friendList\":[{},{\"country\":2,\"level\":20,\"name\":\"CaoCao\",\"userId\":12,\"userRoleId\":3,\"waterAble\":true,\"avataId\":\"2\",\"pickAble\":false}]}";

	// the main screen, then the city's tree tapped and its reply: the own tree's screen
	internal static string Open(int waterTime) => CityTests.MainData() + "tap Scence/Building/luckyTree/LuckyTreeUI\nwait 1\n" +
		"reply LuckyTree.getLuckyTreeMainInfo " + OwnTree(waterTime) + "\nwait 1\n";

	/// <summary>
	/// The reply command is left open here, so each test appends the JSON body of
	/// LuckyTree.waterTree's reply right after it.
	/// </summary>
	const string Water = "click UI Root/LuckyTreeUI/Ground\nreply LuckyTree.waterTree ";

	[Fact]
	public void OwnTreeIsWateredAndItsFruitPicked()
	{
		// The trace runs as follows: waterTime 2 shows "x2", one successful watering leaves "x1",
		// and the reply's experience of 60 over maxExperience 100 shows "60/100". The fruit's
		// reward window lists the ruyiguo entry, and the getRuyiguo reply with ruyiguoCount 0 sets
		// the fruit to "x0".
		string output = HostRun.InGame(Open(2) + "show UI Root/LuckyTreeUI\n" +
			Water + "{\"waterResult\":true,\"waterUserId\":0,\"level\":3,\"experience\":60}\nwait 1\nshow UI Root/LuckyTreeUI\n" +
			"click UI Root/LuckyTreeUI/wenzi_jintianjiaoshui\nclick UI Root/LuckyTreeUI/LuckyFruit\nwait 1\nshow UI Root/LuckyTreeUI\n" +
			"click UI Root/LuckyTreeUI/LuckyTreeReward/btn\nwait 1\n" +
			"reply LuckyTree.getRuyiguo {\"ruyiguoCount\":0,\"ruyiguoNext\":[]}\nwait 1\nshow UI Root/LuckyTreeUI/LuckyFruit\n");
		Assert.Contains("request: LuckyTree.getLuckyTreeMainInfo {}", output);
		Assert.Contains("UI Root/LuckyTreeUI/name: \"LiuBei\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/experience: \"40/100\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/Ground/num: \"x2\"", output);
		// Row 0 of friendList is the player and gets no entry. Friend rows are named by their
		// userId, here 12.
		Assert.Contains("UI Root/LuckyTreeUI/friendList/12/name: \"CaoCao\"", output);
		Assert.Contains("request: LuckyTree.waterTree {}", output);
		Assert.Contains("UI Root/LuckyTreeUI/experience: \"60/100\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/Ground/num: \"x1\"", output);
		// The record line only shows once the record opener wenzi_jintianjiaoshui has been
		// clicked.
		Assert.Contains("UI Root/LuckyTreeUI/LuckyTreeRecord/list/0: \"关羽给你浇了水\"", output);
		// The reward entry is named by toolIndexName and shows toolName, then " x", then count.
		Assert.Contains("UI Root/LuckyTreeUI/LuckyTreeReward/jingtie: \"精铁 x2\"", output);
		Assert.Contains("request: LuckyTree.getRuyiguo {}", output);
		Assert.Contains("UI Root/LuckyTreeUI/LuckyFruit/num: \"x0\"", output);
	}

	[Fact]
	public void NoWaterLeftDisablesTheGourd()
	{
		// Open(1) leaves a single watering. After one successful watering the gourd has none left.
		string output = HostRun.InGame(Open(1) + "show UI Root/LuckyTreeUI/Ground\n" +
			Water + "{\"waterResult\":true,\"waterUserId\":0,\"level\":3,\"experience\":60}\nwait 1\nshow UI Root/LuckyTreeUI/Ground\n");
		// Before watering, the Ground's sprite is Gourd_0.
		Assert.Contains("UI Root/LuckyTreeUI/Ground: [Gourd_0]", output);
		// After the last watering the sprite switches to Gourd_1 and the count to "x0". Both lines
		// must appear next to each other in the show output.
		Assert.Contains("UI Root/LuckyTreeUI/Ground: [Gourd_1]\nUI Root/LuckyTreeUI/Ground/num: \"x0\"", output);
	}

	[Fact]
	public void FalseWaterResultChangesNothing()
	{
		// The request still goes out, but a reply with waterResult false must leave the
		// experience, the count and the effect as they were.
		string output = HostRun.InGame(Open(2) + Water + "{\"waterResult\":false,\"waterUserId\":0,\"level\":3,\"experience\":60}\nwait 1\n" +
			"show UI Root/LuckyTreeUI\n");
		Assert.Contains("request: LuckyTree.waterTree {}", output);
		Assert.Contains("UI Root/LuckyTreeUI/experience: \"40/100\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/Ground/num: \"x2\"", output);
		// No eff object may appear anywhere in the output.
		Assert.DoesNotContain("UI Root/LuckyTreeUI/eff:", output);
	}

	[Fact]
	public void FriendsTreeIsWatered()
	{
		// Clicking friend row 12 requests that friend's tree. On the friend's tree, watering sends
		// the friend's userId and uses the other-watering counters.
		string output = HostRun.InGame(Open(2) + "click UI Root/LuckyTreeUI/friendList/12\nwait 1\n" +
			"reply LuckyTree.getLuckyTreeMainInfoOther {\"waterReward\":300,\"waterTime\":1,\"experience\":10,\"maxExperience\":200,\"level\":5," +
			"\"roleName\":\"CaoCao\",\"waterTimeOther\":1,\"waterTimeOtherMax\":5,\"UserId\":12,\"friendList\":[{},{\"country\":2,\"level\":20," +
			"\"name\":\"CaoCao\",\"userId\":12,\"userRoleId\":3,\"waterAble\":true,\"avataId\":\"2\",\"pickAble\":false}]}\nwait 1\n" +
			"show UI Root/LuckyTreeUI\n" + Water + "{\"waterResult\":true,\"waterUserId\":12,\"addMoney\":false,\"level\":5,\"experience\":15}\n" +
			"wait 1\nshow UI Root\n");
		Assert.Contains("request: LuckyTree.getLuckyTreeMainInfoOther {\"userId\":12}", output);
		Assert.Contains("UI Root/LuckyTreeUI/name: \"CaoCao\"", output);
		// waterTimeOther 1 and waterTimeOtherMax 5 give "1/5".
		Assert.Contains("UI Root/LuckyTreeUI/jiaoshui_num: \"1/5\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/friendList/12/shui: [shui]", output);
		Assert.Contains("request: LuckyTree.waterTree {\"userId\":12}", output);
		// The +5 in the toast is the reply's experience of 15 minus the friend's 10 shown before
		// watering.
		Assert.Contains("\"谢谢好心人，好友招财树经验+5\"", output);
		Assert.Contains("UI Root/LuckyTreeUI/jiaoshui_num: \"2/5\"", output);
		// The earlier show of the friend's tree still has the water marker. So only the output
		// after the last "> show UI Root" is checked, and it must no longer show the marker on row
		// 12.
		Assert.DoesNotContain("shui: [shui]", output.Substring(output.LastIndexOf("> show UI Root")));
	}
}
