/*
 * Each test builds one script, runs it through HostRun.InGame and searches the text that comes
 * back. The shared List prefix loads the main data, clicks the activity button and answers the
 * list request with five rows built by Row. Each test then appends its own clicks, server replies
 * and show commands. In the output, "request: cmd {json}" lines are requests the game sent and
 * "path: value" lines are what a shown object displays; "> " starts an echoed script command,
 * which tests use to cut the output at a point.
 */
using Xunit;

// Activities: the activity list from the main screen, a row opening its activity, and the open-server activities'
// windows (recharge tiers, level-up rewards, the recruit-hero reward, the gift code) filled by their ActivityOpen replies.
public class ActivityTests
{
	/// <summary>
	/// Builds one activity row as JSON. start and rewardAble become JSON booleans, and rewards is
	/// spliced raw into the array, so callers pass names already quoted, as in
	/// "\"gold\",\"reputation\"". An empty string gives "rewards":[], as for rows 13, 11 and 14.
	/// </summary>
	static string Row(int id, string name, bool start, bool rewardAble, string rewards) =>
		"{\"id\":" + id + ",\"name\":\"" + name + "\",\"startTime\":\"全天\",\"require\":\"20级\",\"start\":" + (start ? "true" : "false") +
		",\"rewardAble\":" + (rewardAble ? "true" : "false") + ",\"rewards\":[" + rewards + "]}";

	// the activity button shows from level 15
	static readonly string List = CityTests.MainData().Replace("\"level\":12", "\"level\":16") + "click UI Root/Main_UI/activity_enter\nreply Activities.getActivitiesList {\"activitiesList\":[" +
		Row(2, "世界Boss", true, false, "\"gold\",\"reputation\"") + "," + Row(10, "充值奖励", false, true, "\"assets\"") + "," +
		Row(13, "冲级奖励", true, true, "") + "," + Row(11, "招募武将", true, false, "") + "," + Row(14, "礼包码", true, false, "") + "]}\nwait 1\n";

	// the tiers' reply: tier 1 claimed, tier 2 to claim, tier 3 not reached
	static string Tiers(string name) => "{\"activityName\":\"" + name + "\",\"totalRechargeGold\":600,\"firstRechargeGold\":100," +
		"\"firstRechargeAssetsMultiple\":50,\"rewardList\":[{\"numId\":1,\"libaoName\":\"一重礼包\",\"state\":2,\"toolList\":[" +
		"{\"toolIndexName\":\"gold\",\"toolName\":\"元宝\",\"toolCount\":100},{\"toolIndexName\":\"assets\",\"toolName\":\"银两\",\"toolCount\":5000}," +
		"{\"toolIndexName\":\"jingtie\",\"toolName\":\"精铁\",\"toolCount\":5}]},{\"numId\":2,\"libaoName\":\"二重礼包\",\"state\":1,\"toolList\":" +
		"[{\"toolIndexName\":\"jingtie\",\"toolName\":\"精铁\",\"toolCount\":10}]},{\"numId\":3,\"libaoName\":\"三重礼包\",\"state\":0,\"toolList\":[]}]}";

	/// <summary>
	/// Row 2 was sent with start true and rewardAble false, and is expected to show its start
	/// action text and one rward icon per reward name, in order. Row 10 was sent with start false
	/// and rewardAble true, and shows the view action with the present and hot badges instead.
	/// </summary>
	[Fact]
	public void ActivityListShowsRowsThatOpenTheirActivity()
	{
		string output = HostRun.InGame(List + "show UI Root/Activity_UI\nclick UI Root/Activity_UI/list/2\nwait 1\nclick UI Root/Activity_UI/close\n");
		// The list request carries type 1, and the row paths list/2 and list/10 are the activity
		// ids given to Row, not positions in the reply.
		Assert.Contains("request: Activities.getActivitiesList {\"type\":1}", output);
		Assert.Contains("UI Root/Activity_UI/list/2/name: \"世界Boss\"\nUI Root/Activity_UI/list/2/condition: \"20级\"\n" +
			"UI Root/Activity_UI/list/2/time: \"全天\"\nUI Root/Activity_UI/list/2/action: \"马上开始\"\n" +
			"UI Root/Activity_UI/list/2/rward/0: [icon_gold]\nUI Root/Activity_UI/list/2/rward/1: [icon_reputation]", output);
		Assert.Contains("UI Root/Activity_UI/list/10/action: \"点击查看\"\nUI Root/Activity_UI/list/10/present: [present]\nUI Root/Activity_UI/list/10/hot: [hot]", output);
		Assert.Contains("request: WorldBoss.getWorldBossActivityIntro {}", output);
		// The User.mainData request must follow the echoed close click directly, so closing the
		// list is what asks for the main data again.
		Assert.Contains("> click UI Root/Activity_UI/close\nrequest: User.mainData {}", output);
	}

	// a claimed tier and one not reached are grey; claiming one greys it at once
	[Fact]
	public void RechargeTiersShowTheirStateAndAClaimGreysTheButton()
	{
		// Tiers sends states 2, 1 and 0 for tiers 1 to 3. State 2 must show the get mark, a grey
		// button and the claimed label. State 1 gets the yellow button, and state 0 gets a grey
		// one. Clicking list/3/3 selects tier 3, which lights its bg_light.
		string output = HostRun.InGame(List + "click UI Root/Activity_UI/list/10\nwait 1\nreply ActivityOpen.getActivityOpenRechargeInfo " +
			Tiers("充值送好礼") + "\nwait 1\nshow UI Root/Recharge_present\nclick UI Root/Recharge_present/list/3/3\nshow UI Root/Recharge_present/list/3\n" +
			"click UI Root/Recharge_present/list/2/btn_get\nwait 1\nshow UI Root/Recharge_present\n");
		Assert.Contains("request: ActivityOpen.getActivityOpenRechargeInfo {}", output);
		// recharge_money is totalRechargeGold, here 600, followed by the gold unit text.
		Assert.Contains("UI Root/Recharge_present/recharge_money: \"600元宝\"", output);
		Assert.Contains("UI Root/Recharge_present/list/1/get: [get]\nUI Root/Recharge_present/list/1/btn_get/Background: [btn_grey]\n" +
			"UI Root/Recharge_present/list/1/btn_get/label: \"已领\"", output);
		Assert.Contains("UI Root/Recharge_present/list/2/btn_get/Background: [btn_yellow0]", output);
		Assert.Contains("UI Root/Recharge_present/list/3/btn_get/Background: [btn_grey]", output);
		Assert.Contains("UI Root/Recharge_present/items/item(Clone)/name: \"免费boss挂机\"", output);
		Assert.Contains("UI Root/Recharge_present/list/3/bg_light: [bg_light]", output);
		// The claim sends the tier's numId, here 2. No reply to it is scripted, so the claimed
		// look asserted next comes from the click alone.
		Assert.Contains("request: ActivityOpen.getActivityOpenRechargeReward {\"numId\":2}", output);
		Assert.Contains("UI Root/Recharge_present/list/2/get: [get]\nUI Root/Recharge_present/list/2/btn_get/Background: [btn_grey]\n" +
			"UI Root/Recharge_present/list/2/btn_get/label: \"已领\"", output);
		// After tier 2's button is clicked, the items list shows tier 2's one tool, jingtie with
		// toolCount 10, as its name and "x10".
		Assert.Contains("UI Root/Recharge_present/items/item/name: \"精铁x10\"", output);
	}

	/// <summary>
	/// Uses the same Tiers reply under the level-up command. Each row's day label carries the tier
	/// number from numId 1. Clicking list/2/2 selects tier 2, whose only tool shows as jingtie x10.
	/// Back must close Upgrade_present and leave the activity list on screen.
	/// </summary>
	[Fact]
	public void LevelUpRewardIsClaimed()
	{
		string output = HostRun.InGame(List + "click UI Root/Activity_UI/list/13\nwait 1\nreply ActivityOpen.getActivityOpenUpgradeLevelInfo " +
			Tiers("冲级送礼") + "\nwait 1\nshow UI Root/Upgrade_present/list/1\nclick UI Root/Upgrade_present/list/2/2\nshow UI Root/Upgrade_present\n" +
			"click UI Root/Upgrade_present/list/2/btn_get\n" +
			"click UI Root/Upgrade_present/back\nwait 1\nshow UI Root\n");
		Assert.Contains("request: ActivityOpen.getActivityOpenUpgradeLevelInfo {}", output);
		Assert.Contains("UI Root/Upgrade_present/list/1/day: \"第1重\"\nUI Root/Upgrade_present/list/1/name: \"一重礼包\"", output);
		Assert.Contains("UI Root/Upgrade_present/list/2/bg_light: [bg_light]", output);
		Assert.Contains("UI Root/Upgrade_present/items/item/name: \"精铁x10\"", output);
		Assert.Contains("request: ActivityOpen.getActivityOpenUpgradeLevelReward {\"numId\":2}", output);
		// Upgrade_present appears earlier in the output, so only the text after the last echoed
		// show is checked for it.
		string after = output.Substring(output.LastIndexOf("> show"));
		Assert.DoesNotContain("Upgrade_present", after);
		Assert.Contains("UI Root/Activity_UI/list/13/name: \"冲级奖励\"", after);
	}

	/// <summary>
	/// The time label joins startTime and endTime with "~" after its prefix. heroId 1 is expected
	/// to show the guanyu head. The get click sends the reward request with an empty body and greys
	/// the button, with no reply scripted.
	/// </summary>
	[Fact]
	public void RecruitHeroRewardIsClaimed()
	{
		string output = HostRun.InGame(List + "click UI Root/Activity_UI/list/11\nwait 1\nreply ActivityOpen.getActivityOpenRecruitHeroInfo " +
			"{\"activityName\":\"招募送礼\",\"startTime\":\"11-01\",\"endTime\":\"11-07\",\"heroList\":[{\"heroId\":1},{\"heroId\":2}],\"state\":1}\n" +
			"wait 1\nshow UI Root/General_present\nclick UI Root/General_present/get\nshow UI Root/General_present/get\n");
		Assert.Contains("request: ActivityOpen.getActivityOpenRecruitHeroInfo {}", output);
		Assert.Contains("UI Root/General_present/time: \"活动时间:11-01~11-07\"", output);
		Assert.Contains("UI Root/General_present/heads/0/head: [guanyu]\nUI Root/General_present/heads/0/name: \"关羽\"", output);
		Assert.Contains("request: ActivityOpen.getActivityOpenRecruitHeroReward {}", output);
		Assert.Contains("UI Root/General_present/get/Background: [btn_grey]\nUI Root/General_present/get/Label: \"已 领\"", output);
	}

	// an empty code sends nothing
	[Fact]
	public void GiftCodeIsSentOnlyWhenTyped()
	{
		// The first get_present click comes while Input is still empty and must only raise the
		// warm_object prompt. The second click comes after type fills ABCD1234 and sends it as
		// cdkey. The reply's goodsindex and goodscount arrays pair by index, so jingtie with 3
		// shows as one green message.
		string output = HostRun.InGame(List + "click UI Root/Activity_UI/list/14\nwait 1\nclick UI Root/Get_Present/get_present\nwait 0.5\n" +
			"show UI Root/warm_object\ntype UI Root/Get_Present/Input ABCD1234\nclick UI Root/Get_Present/get_present\n" +
			"reply ActivityOpen.getActivityOpenCdKeyReward {\"goodsindex\":[\"jingtie\"],\"goodscount\":[3]}\nwait 1\nshow UI Root/warm_object\n");
		Assert.Contains("UI Root/warm_object/[ff2222]请输入礼包码/tx: \"请输入礼包码\"", output);
		// Exactly one request across both clicks proves that the empty click sent none.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "request: ActivityOpen.getActivityOpenCdKeyReward"));
		Assert.Contains("request: ActivityOpen.getActivityOpenCdKeyReward {\"cdkey\":\"ABCD1234\"}", output);
		Assert.Contains("UI Root/warm_object/[00CC00]精铁x3/tx: \"精铁x3\"", output);
	}
}
