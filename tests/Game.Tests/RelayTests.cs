/*
 * Covers the relay station, the smart-earn market and the treasure hunt. Each is opened from the
 * city or the main screen, and its Relay.* or XunBao.* requests are answered with scripted
 * replies. Station, Market and Hunt are the shared starts, each ending with the page's first
 * reply. The tests add clicks, further replies and waits, then count request lines and look for
 * the texts shown. Some replies are sent with no request before them, such as the market's price
 * update and its end.
 */
using Xunit;

// Relay (驿站) and Treasure hunt (寻宝): the station opens from the city (tap YZ: its first tab asks for the
// caravans again), the hunt from the main screen's treasure button; each reply goes through the router to the page.
public class RelayTests
{
	/// <summary>
	/// sendTime 0 opens the caravan select page rather than the sending page. freeCount 1 makes the
	/// first recruit free.
	/// </summary>
	const string Station = "tap Scence/Building/relay/YZ\nwait 1\nreply Relay.showCaravan {\"sendTime\":0,\"caravanType\":1,\"freeCount\":1," +
		"\"failAdd\":0.1,\"caravanList\":[{\"name\":\"驼队\",\"profit\":\"1000\",\"lastTime\":\"2\",\"type\":1},{\"name\":\"马队\",\"profit\":\"2000\"," +
		"\"lastTime\":\"4\",\"type\":2,\"reward\":[{\"toolName\":\"精铁\",\"count\":2}]},{\"name\":\"车队\",\"profit\":\"3000\",\"type\":3}," +
		"{\"name\":\"船队\",\"profit\":\"5000\",\"type\":4}]}\nwait 1\n";
	/// <summary>
	/// This is the prefix of the select page's paths; it ends in a slash.
	/// </summary>
	const string Sel = "UI Root/YZ/Shangdui_UI/Select_UI/";

	// one free recruit today, then the gold confirm; the caravan is sent, comes back and its rewards are taken
	[Fact]
	public void RecruitFreeThenWithGoldSendAndCollect()
	{
		// The first recruit goes out at once. The second opens the gold confirm, and Yes sends it,
		// so there are two recruitCaravan requests. Sending triggers a new showCaravan request;
		// its reply with sendTime 1 switches to the sending page. After the 2 seconds left,
		// Get_btn asks for the rewards.
		string o = HostRun.InGame(CityTests.MainData() + Station + "show UI Root/YZ/Shangdui_UI\nclick " + Sel + "Recruit_btn\nwait 0.5\n" +
			"reply Relay.recruitCaravan {\"freeCount\":0,\"randomResult\":true,\"name\":\"马队\",\"type\":2}\nwait 0.2\nshow UI Root/warm_object\n" +
			"click " + Sel + "Recruit_btn\nwait 0.5\nshow " + Sel + "GoldUseTips/Gold\nclick " + Sel + "GoldUseTips/Yes\nwait 0.5\n" +
			"click " + Sel + "Send_btn\nreply Relay.sendCaravan {}\nwait 0.5\nreply Relay.showCaravan {\"sendTime\":1,\"caravanType\":2,\"leftTime\":2," +
			"\"profit\":2000,\"increaseEach\":100,\"caravanName\":\"马队\",\"receiveList\":[{\"userName\":\"张飞\",\"userHead\":\"2\"}],\"rewards\":[]}\n" +
			"wait 0.5\nshow UI Root/YZ/Shangdui_UI\nwait 2\nclick UI Root/YZ/Shangdui_UI/Sending_UI/Get_btn\n" +
			"reply Relay.getRewards {\"profit\":2100,\"rewards\":[{\"name\":\"精铁\",\"count\":2}]}\nwait 0.5\nshow UI Root/YZ/Shangdui_UI/Sending_UI/MessageBox\n");
		// the tap, the first tab, and again once the caravan is sent
		Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(o, "request: Relay.showCaravan").Count);
		// Reward items are formatted as toolName, "x", count.
		Assert.Contains("Caravan_2/Reward: \"精铁x2\"", o);
		Assert.Contains("Caravan_2/ProfitAdd: \"+200\"", o);
		Assert.Contains("Select_UI/free_cost: \"今天免费1次\"", o);
		// The recruit reply's name goes into the success toast.
		Assert.Contains("/tx: \"成功招募【马队】\"", o);
		Assert.Contains("GoldUseTips/Gold: \"2\"", o);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(o, "request: Relay.recruitCaravan").Count);
		Assert.Contains("request: Relay.sendCaravan {}", o);
		Assert.Contains("Sending_UI/Caravan_name: \"马队\"", o);
		// The 2 seconds left have counted down to 1 by this show and are shown as h:mm:ss.
		Assert.Contains("Sending_UI/Time: \"0:00:01\"", o);
		Assert.Contains("Sending_UI/Friend_1/Name: \"张飞\"", o);
		Assert.Contains("request: Relay.getRewards {}", o);
		// The reward message joins the profit as silver (2100) with each reward line, separated by
		// newlines.
		Assert.Contains("MessageBox/Label: \"恭喜您获得商队奖励！\\n银两 +2100\\n精铁x2\"", o);
	}

	// the caravans' info again while one is on its way: its time still falls a second a second
	[Fact]
	public void SendingTimeFallsOnceASecondAfterARefresh()
	{
		// This reply has a caravan on its way with 10 seconds left, and it is sent twice, 0.5 s
		// apart.
		string sending = "reply Relay.showCaravan {\"sendTime\":1,\"caravanType\":2,\"leftTime\":10,\"profit\":2000,\"increaseEach\":100," +
			"\"caravanName\":\"马队\",\"receiveList\":[],\"rewards\":[]}\nwait 0.5\n";
		string o = HostRun.InGame(CityTests.MainData() + "tap Scence/Building/relay/YZ\nwait 1\n" + sending + sending +
			"wait 2\nshow UI Root/YZ/Shangdui_UI/Sending_UI/Time\n");
		// About 2.5 s after the second reply, the time shows 7. A countdown kept from the first
		// reply, running alongside the new one, would bring the time down faster than that.
		Assert.Contains("Sending_UI/Time: \"0:00:07\"", o);
	}

	[Fact]
	public void ReceiveAFriendsCaravan()
	{
		// The receive tab's list has one friend caravan. Its Recv button sends that caravan's
		// userRoleId as friendId.
		string o = HostRun.InGame(CityTests.MainData() + Station + "click UI Root/YZ/Main_UI/Tab_jiedai\nwait 0.5\n" +
			"reply Relay.showReceiveFriend {\"usedCount\":1,\"maxCount\":4,\"caravanList\":[{\"caravanType\":3,\"caravanName\":\"车队\",\"userRoleId\":9," +
			"\"myProfit\":150,\"profit\":3000,\"userRoleName\":\"关羽\",\"userHead\":\"3\",\"isReceived\":false,\"increaseEach\":100}]}\nwait 0.5\n" +
			"show UI Root/YZ/Jiedai_UI\nclick UI Root/YZ/Jiedai_UI/List/item0/Recv_Btn\nreply Relay.receiveFriend {}\nwait 0.5\nshow UI Root/YZ/Jiedai_UI/MessageBox\n");
		Assert.Contains("request: Relay.showReceiveFriend {}", o);
		// usedCount and maxCount give "1/4".
		Assert.Contains("Jiedai_UI/Recv_Times: \"1/4\"", o);
		Assert.Contains("item0/Friend_Name: \"关羽\"", o);
		Assert.Contains("item0/can_get: \"您可获\"", o);
		Assert.Contains("request: Relay.receiveFriend {\"friendId\":9}", o);
		// The message shows increaseEach (100) as the friend's profit gain and myProfit (150) as
		// the player's reward.
		Assert.Contains("MessageBox/Label: \"谢谢您的接待！\\n好友商队利润 +100\\n接待奖励+150\"", o);
	}

	/// <summary>
	/// This is the prefix of the running market's paths; it ends in a slash.
	/// </summary>
	const string Ing = "UI Root/YZ/EasyEarn_UI/EasyEarnIng_UI/";
	// from the main screen's smart-earn icon (activity 3): the running market: silk (none in store), tea (store full);
	// iron at auction for 1000, +10% a bid
	static readonly string Market = CityTests.MainData("\"currentActivities\":[{\"id\":3,\"leftTime\":0}],") +
		"click UI Root/Main_UI/activity_list/3\nwait 1\nreply Relay.getSmartEarnPage {\"running\":true,\"myRoleId\":1," +
		"\"auctionInfo\":{\"auctionId\":5,\"toolIndex\":\"jingtie\",\"count\":10,\"price\":1000,\"upValue\":0.1,\"leaveTime\":90},\"marketInfo\":" +
		"{\"cdTime\":0,\"refreshTime\":120,\"list\":[{\"id\":1,\"name\":\"丝绸\",\"count\":0,\"price\":300,\"maxStroage\":5,\"leaveCount\":10}," +
		"{\"id\":2,\"name\":\"茶叶\",\"count\":5,\"price\":200,\"avgPrice\":150,\"maxStroage\":5,\"leaveCount\":3}]}}\nwait 0.5\n";

	[Fact]
	public void SmartEarnBuysBidsAndFollowsThePushes()
	{
		// Buying silk sends its id. The reply's count 1 over maxStroage 5 gives "1/5", and its
		// time of 30 is then counting down. A bid sends price 1000 raised by upValue 0.1, which is
		// 1100. The price update for id 2 reaches item_1, and smartEarnEnd shows the ending tip.
		string o = HostRun.InGame(Market + "show UI Root/YZ/EasyEarn_UI\nclick " + Ing + "Market/List/item_0/in\n" +
			"reply Relay.smartEarnBuy {\"errCode\":0,\"id\":1,\"leaveCount\":9,\"count\":1,\"avgPrice\":300,\"time\":30}\nwait 0.5\n" +
			"click " + Ing + "Auction/Btn_Bid\nreply Relay.smartEarnBid {\"price\":1100,\"msg\":\"您是当前最高出价者\"}\nwait 0.5\n" +
			"reply Relay.smartEarnUpdateMarketPrice {\"updateId\":[2],\"updatePrice\":[260],\"updateCount\":[2],\"refreshTime\":100}\n" +
			"reply Relay.smartEarnEnd {}\nwait 0.5\nshow UI Root/YZ/EasyEarn_UI\n");
		Assert.Contains("request: Relay.getSmartEarnPage {}", o);
		// Tea's count 5 equals its maxStroage 5, so its store is full.
		Assert.Contains("item_1/stroage: \"5/5\"", o);
		Assert.Contains("Auction/Name: \"精铁 x10\"", o);
		Assert.Contains("request: Relay.smartEarnBuy {\"id\":1}", o);
		Assert.Contains("item_0/stroage: \"1/5\"", o);
		// The 30-second trade cooldown from the buy reply has fallen to 28 by this show.
		Assert.Contains("item_0/time: \"00:28\"", o);
		Assert.Contains("request: Relay.smartEarnBid {\"auctionId\":5,\"price\":1100}", o);
		Assert.Contains("Auction/TipsText: \"您是当前最高出价者\"", o);
		Assert.Contains("item_1/price: \"260\"", o);
		Assert.Contains("EndingTips/Label: \"本次赚银子时间已结束\"", o);
	}

	// a full store cannot buy, an empty one cannot sell; after a trade or a bid, the cooldowns refuse
	[Fact]
	public void SmartEarnRefusesFullEmptyAndCoolingDown()
	{
		// Buying full tea and selling empty silk are both refused before any request. A successful
		// buy starts the trade cooldown that refuses the next buy, and a bid starts the cooldown
		// that refuses the next bid.
		string o = HostRun.InGame(Market + "click " + Ing + "Market/List/item_1/in\nshow UI Root/warm_object\n" +
			"click " + Ing + "Market/List/item_0/out\nshow UI Root/warm_object\nclick " + Ing + "Market/List/item_0/in\n" +
			"reply Relay.smartEarnBuy {\"errCode\":0,\"id\":1,\"leaveCount\":9,\"count\":1,\"time\":30}\nwait 0.5\n" +
			"click " + Ing + "Market/List/item_0/in\nshow UI Root/warm_object\nclick " + Ing + "Auction/Btn_Bid\n" +
			"reply Relay.smartEarnBid {\"price\":1100}\nwait 0.5\nclick " + Ing + "Auction/Btn_Bid\nshow UI Root/warm_object\n");
		Assert.Contains("/tx: \"仓库已满\"", o);
		Assert.Contains("/tx: \"仓库为空\"", o);
		Assert.Contains("/tx: \"贸易操作冷却中\"", o);
		Assert.Contains("/tx: \"操作冷却中\"", o);
		// Only the first buy and the first bid reach the server, and no sell does.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "request: Relay.smartEarnBuy"));
		Assert.Empty(System.Text.RegularExpressions.Regex.Matches(o, "request: Relay.smartEarnSell"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "request: Relay.smartEarnBid"));
	}

	/// <summary>
	/// freeCount 1 makes the first hunt free. xunbaoType gives the cost of hunt types 1, 2 and 3.
	/// finalReward is the jackpot shown as digit sprites.
	/// </summary>
	const string Hunt = "click UI Root/Main_UI/tool/tool_h/treasure\nwait 0.5\nreply XunBao.showXunbao {\"finalReward\":12345,\"freeCount\":1," +
		"\"rewardList\":[{\"toolIndexName\":\"jingtie\",\"toolName\":\"精铁\"}],\"xunbaoType\":{\"1\":{\"cost\":10},\"2\":{\"cost\":100},\"3\":{\"cost\":400}}}\nwait 0.5\n";

	// today's free hunt goes at once; then a hunt asks the gold confirm with the server's cost
	[Fact]
	public void HuntFreeThenWithGold()
	{
		// The free hunt sends type 1 at once. The reply's freeCount 0 switches find_1 to its gold
		// cost of 10. The second find_1 opens the confirm, and Yes sends another type 1, so there
		// are two such requests.
		string o = HostRun.InGame(CityTests.MainData() + Hunt + "show UI Root/XB_UI\nclick UI Root/XB_UI/find_1\nwait 0.5\n" +
			"reply XunBao.xunbao {\"finalReward\":12400,\"freeCount\":0,\"xunbaoType\":\"寻宝1次\",\"rewardList\":[{\"level\":1,\"toolName\":\"精铁\",\"toolCount\":2}]}\n" +
			"wait 0.5\nshow UI Root/XB_UI\nclick UI Root/XB_UI/find_1\nwait 0.5\nshow UI Root/XB_UI/GoldUseTips/Label2\nclick UI Root/XB_UI/GoldUseTips/Yes\n");
		Assert.Contains("request: XunBao.showXunbao {}", o);
		Assert.Contains("reward_1/name: \"精铁\"", o);
		// This is the free label while freeCount is 1.
		Assert.Contains("find_1/cost: \"今天免费1次\"", o);
		// find_50 shows the cost of type 3, 400.
		Assert.Contains("find_50/cost: \"【400元宝】\"", o);
		// Digit sprites count from the right: in 12345, num5 holds the leading 1.
		Assert.Contains("final_rewarl/num5: [num_1]", o);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(o, "request: XunBao.xunbao \\{\"type\":1\\}").Count);
		Assert.Contains("find_1/cost: \"【10元宝】\"", o);
		// The info text is xunbaoType, then ":", then a line per reward as toolName, "X",
		// toolCount.
		Assert.Contains("xunbao_info: \"寻宝1次:\\n精铁X2\\n\"", o);
		Assert.Contains("GoldUseTips/Label2: \"你确定花费10元宝寻宝1次\"", o);
	}

	[Fact]
	public void JackpotIsAskedEveryFiveSeconds()
	{
		// With no input for 5 seconds, the page asks for the jackpot again by itself.
		string o = HostRun.InGame(CityTests.MainData() + Hunt + "wait 5\nreply XunBao.getFinalReward {\"finalReward\":9}\nwait 0.5\nshow UI Root/XB_UI/final_rewarl\n");
		Assert.Contains("request: XunBao.getFinalReward {}", o);
		// A jackpot of 9 fills only num1, the rightmost digit.
		Assert.Contains("UI Root/XB_UI/final_rewarl/num1: [num_9]", o.Substring(o.LastIndexOf("> show")));
		// The earlier five-digit display must not be left behind in the last show.
		Assert.DoesNotContain("num5", o.Substring(o.LastIndexOf("> show")));
	}
}
