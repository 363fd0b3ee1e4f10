/*
 * Drives the friend window and visits through scripts. Open starts from CityTests.MainData, opens
 * the friend list and replies with the given rows. Visit builds on Open by visiting CaoCao from
 * his option box. CaoCao and LvBu are row payloads whose ids, online flags and countries show up
 * in the asserted labels and request bodies. Box is the path prefix of the list's option boxes,
 * and the clone name after it tells which box opened. Several asserts check two log lines
 * together, tying a reply to the refresh request it sets off.
 */
using Xunit;

// Friends: the friend window (lists, requests, invite), the option boxes, visiting a friend's city, comparing heroes.
public class FriendTests
{
	/// <summary>
	/// CaoCao is online with countryId 2, which shows as the wei icon on a visit. LvBu is offline
	/// with countryId 1, which shows as shu, and his name gets an offline suffix.
	/// </summary>
	const string CaoCao = "{\"roleId\":3,\"userId\":12,\"head\":\"2\",\"type\":1,\"sex\":1,\"name\":\"CaoCao\",\"level\":20,\"countryId\":2,\"isonlined\":true}";
	const string LvBu = "{\"roleId\":5,\"userId\":14,\"head\":\"1\",\"type\":2,\"sex\":2,\"name\":\"LvBu\",\"level\":30,\"countryId\":1,\"isonlined\":false}";
	/// <summary>
	/// The clone name follows this prefix: Friend(Clone) for a friend's row, Request(Clone) for a
	/// player who is not yet a friend.
	/// </summary>
	const string Box = "UI Root/Friend/List_UI/Option_Box_";

	// Main screen `friend`, the friend list's reply
	static string Open(string friends) => CityTests.MainData() + "click UI Root/Main_UI/tool/tool_h/friend\nwait 1\n" +
		"reply Friend.getFriendList {\"max\":30,\"friendCount\":1,\"requestCount\":2,\"list\":[" + friends + "]}\nwait 1\n";

	// A friend's row: its option box: visit, and the reply of the visit
	static string Visit() => Open(CaoCao) + "click UI Root/Friend/List_UI/List/Item_0\nclick " + Box + "Friend(Clone)/Btn_Visit_Friend\nwait 1\n" +
		"reply Friend.visitFriend {\"roleId\":3,\"userId\":12,\"name\":\"CaoCao\",\"level\":20,\"contryId\":2,\"head\":\"2\",\"ranking\":0,\"curExperience\":30," +
		"\"maxExperience\":120,\"sex\":1,\"type\":1,\"worldBossIsOpen\":false,\"heroList\":[{\"heroId\":0,\"head\":\"2\",\"quality\":3,\"equipments\":{}}," +
		"{\"heroId\":2,\"name\":\"ZhangLiao\",\"head\":\"zhangliao\",\"quality\":4,\"equipments\":{}}]}\nwait 1\n";

	[Fact]
	public void FriendListsShowTheirRows()
	{
		// Two rows are sent but friendCount is 1, so Count shows 1/30 from friendCount and max,
		// not from the list length; Request_Count comes from requestCount.
		string output = HostRun.InGame(Open(CaoCao + "," + LvBu) + "show UI Root/Friend\nclick UI Root/Friend/Main_UI/Switch_Btn_Request\nwait 1\n" +
			"reply Friend.getRequestList {\"list\":[" + CaoCao + "]}\nwait 1\nshow UI Root/Friend/Main_UI\n");
		Assert.Contains("request: Friend.getFriendList {}", output);
		Assert.Contains("UI Root/Friend/Main_UI/Count: \"1/30\"\nUI Root/Friend/Main_UI/Request_Count: \"2\"", output);
		Assert.Contains("UI Root/Friend/List_UI/List/Item_0/Name: \"CaoCao\"\nUI Root/Friend/List_UI/List/Item_0/Level: \"20\"", output);
		Assert.Contains("UI Root/Friend/List_UI/List/Item_1/Name: \"LvBu(离线)\"", output);
		Assert.Contains("UI Root/Friend/List_UI/List/Item_1/Country: [shu]", output);
		Assert.Contains("request: Friend.getRequestList {}", output);
		Assert.Contains("UI Root/Friend/Main_UI/ClearRequest: [ClearRequest]", output);
	}

	[Fact]
	public void NoFriendsLeadsToRecommendedPlayersWhoAreAdded()
	{
		// An empty list shows the no-friend tip, and clicking it loads recommendations. The
		// sendAddRequest reply is followed by a fresh getRecommendList. After clearRequest, the
		// last dump of List_UI must hold no rows.
		string output = HostRun.InGame(Open("") + "show UI Root/Friend/List_UI\nclick UI Root/Friend/List_UI/NoFrindTips\nwait 1\n" +
			"reply Friend.getRecommendList {\"list\":[" + LvBu + "]}\nwait 1\nclick UI Root/Friend/List_UI/List/Item_0\n" +
			"show " + Box + "Request(Clone)\nclick " + Box + "Request(Clone)/Btn_Add_Friend\nreply Friend.sendAddRequest {}\nwait 1\n" +
			"click UI Root/Friend/Main_UI/SendRequestBatch\nclick UI Root/Friend/Main_UI/Switch_Btn_Request\nwait 1\n" +
			"reply Friend.getRequestList {\"list\":[" + CaoCao + "]}\nwait 1\nclick UI Root/Friend/Main_UI/ApplyRequestBatch\nwait 1\n" +
			"click UI Root/Friend/Main_UI/ClearRequest\nreply Friend.clearRequest {}\nwait 1\nshow UI Root/Friend/List_UI\n" +
			"click UI Root/Friend/Main_UI/Switch_Btn_Invite\ntype UI Root/Friend/Invite_UI/Input ZhangFei\nclick UI Root/Friend/Invite_UI/Btn_Confirm\n");
		Assert.Contains("UI Root/Friend/List_UI/NoFrindTips: [NoFrindTips]", output);
		Assert.Contains(Box + "Request(Clone)/Title: \"【LvBu】还不是你的好友!\"", output);
		Assert.Contains("request: Friend.sendAddRequest {\"userId\":14,\"roleId\":5}\n> reply Friend.sendAddRequest {}\nrequest: Friend.getRecommendList {}", output);
		Assert.Contains("request: Friend.sendRequestBatch {\"list\":[{\"roleId\":5,\"userId\":14}]}", output);
		Assert.Contains("request: Friend.applyRequestBatch {}", output);
		Assert.Contains("request: Friend.clearRequest {}", output);
		Assert.DoesNotContain("List_UI/List/Item_0", output.Substring(output.LastIndexOf("> show UI Root/Friend/List_UI")));
		// Typing a name in the invite input sends sendAddRequest by name instead of by ids.
		Assert.Contains("request: Friend.sendAddRequest {\"name\":\"ZhangFei\"}", output);
	}

	[Fact]
	public void FriendsOptionBoxDeletesAndChats()
	{
		// A friend's box offers delete and chat. Deleting sends roleId 3 and, once replied,
		// refetches the friend list. Chat sends userId 12 and opens the chat with CaoCao's name.
		string output = HostRun.InGame(Open(CaoCao) + "click UI Root/Friend/List_UI/List/Item_0\nshow " + Box + "Friend(Clone)\n" +
			"click " + Box + "Friend(Clone)/Btn_Del_Friend\nreply Friend.deleteFriend {}\nwait 1\nclick UI Root/Friend/List_UI/List/Item_0\n" +
			"click " + Box + "Friend(Clone)/Btn_Chat_Friend\nreply Friend.chatToUser {\"pos\":0,\"userAccount\":\"caocao\"}\nwait 1\nshow UI Root/_Chat/send_name\n");
		Assert.Contains(Box + "Friend(Clone)/Title: \"【CaoCao】已经是你的好友!\"", output);
		// Searched over the whole log: no add button appears anywhere in this run, since only a
		// friend's box is opened.
		Assert.DoesNotContain("Btn_Add_Friend", output);
		Assert.Contains("request: Friend.deleteFriend {\"roleId\":3}\n> reply Friend.deleteFriend {}\nrequest: Friend.getFriendList {}", output);
		Assert.Contains("request: Friend.chatToUser {\"pos\":0,\"userId\":12}", output);
		Assert.Contains("UI Root/_Chat/send_name: \"你对【CaoCao】:\"", output);
	}

	[Fact]
	public void FriendsCityIsVisited()
	{
		// The visit asks for the friend's lucky tree with his userId 12, while going back asks for
		// the player's own main data and tree without a userId. Ranking 0 shows as unranked, and
		// the exp shows as 30/120.
		string output = HostRun.InGame(Visit() + "reply LuckyTree.getLuckyTreeInfo {\"waterAble\":true,\"leftTime\":0," +
			"\"dropDownList\":[{\"count\":100,\"toolIndexName\":\"assets\"}],\"newDropDownList\":[]}\nwait 1\n" +
			"click UI Root/Visit_UI/heros/Panel/List/item_1\nshow UI Root/Visit_UI\nclick UI Root/Visit_UI/back\nwait 1\n");
		Assert.Contains("request: Friend.visitFriend {\"friendRoleId\":3,\"friendUserId\":12}\nrequest: LuckyTree.getLuckyTreeInfo {\"userId\":12}", output);
		Assert.Contains("UI Root/Visit_UI/head/name: \"CaoCao\"\nUI Root/Visit_UI/head/contry: [wei]\nUI Root/Visit_UI/head/exp: \"30/120\"", output);
		Assert.Contains("UI Root/Visit_UI/head/rank: \"未上榜\"", output);
		Assert.Contains("UI Root/Visit_UI/heros/Panel/List/item_1/choosed: [choosed]\nUI Root/Visit_UI/heros/Panel/ShowName: \"ZhangLiao\"", output);
		Assert.Contains("UI Root/Visit_UI/onekey_get: [onekey_get]", output);
		Assert.Contains("request: User.mainData {}\nrequest: LuckyTree.getLuckyTreeInfo {}", output);
	}

	[Fact]
	public void OptionBoxOffersAddOrDeleteAsThePlayerIsAFriendOrNot()
	{
		// getOptionInfo decides the box: isFriend false gives add and chat, while true gives
		// delete, chat and a visit button. Adding sends the visited player's ids, and chat asks
		// for getPrivateChatInfo.
		string output = HostRun.InGame(Visit() + "click UI Root/Visit_UI/friend\nreply Friend.getOptionInfo {\"isFriend\":false}\nwait 1\n" +
			"show UI Root/OptionBox\nclick UI Root/OptionBox/Btn_Add_Friend\nwait 1\n" +
			"click UI Root/Visit_UI/friend\nreply Friend.getOptionInfo {\"isFriend\":true}\nwait 1\nshow UI Root/OptionBox\n" +
			"click UI Root/OptionBox/Btn_Chat_Friend\nreply Chat.getPrivateChatInfo {\"userAccount\":\"caocao\",\"userId\":12,\"roleId\":3,\"name\":\"CaoCao\"}\n" +
			"wait 1\nshow UI Root/_Chat/send_name\n");
		Assert.Contains("request: Friend.getOptionInfo {\"userId\":12,\"roleId\":3}", output);
		Assert.Contains("UI Root/OptionBox/Title: \"【CaoCao】还不是你的好友！\"\nUI Root/OptionBox/Btn_Add_Friend/Icon: [btn_bg]\n" +
			"UI Root/OptionBox/Btn_Add_Friend/Text: [add_friend]\nUI Root/OptionBox/Btn_Chat_Friend: [chat_friend]", output);
		Assert.Contains("request: Friend.sendAddRequest {\"userId\":12,\"roleId\":3}", output);
		Assert.Contains("UI Root/OptionBox/Title: \"【CaoCao】已经是你的好友！\"\nUI Root/OptionBox/Btn_Del_Friend/Icon: [btn_bg]\n" +
			"UI Root/OptionBox/Btn_Del_Friend/Text: [del_friend]\nUI Root/OptionBox/Btn_Chat_Friend: [chat_friend]\nUI Root/OptionBox/Btn_Visit_Friend/Bg: [visit_un]", output);
		Assert.Contains("request: Chat.getPrivateChatInfo {\"userId\":12,\"roleId\":3}", output);
		Assert.Contains("UI Root/_Chat/send_name: \"你对【CaoCao】:\"", output);
	}

	[Fact]
	public void HeroesAreComparedWithTheFriends()
	{
		// Stats shared by both heroes. Replace("12", "20") turns them into the friend's level 20,
		// which works because level is the only 12 in the text. fosterPinJie 1 shows as (1品) in
		// both names.
		const string Hero = "\"level\":12,\"quality\":2,\"hitPoint\":500,\"attack\":60,\"defense\":40,\"power\":30,\"command\":20,\"intelligence\":10,\"type\":2,\"fosterPinJie\":1";
		string output = HostRun.InGame(Visit() + "click UI Root/Visit_UI/ShowModel\nwait 1\n" +
			"reply Friend.compareHero {\"friendRoleId\":3,\"friendUserId\":12,\"myHeroList\":[{\"heroId\":0,\"name\":\"LiuBei\",\"head\":\"1\"," + Hero +
			",\"inWar\":true,\"equipments\":{\"1\":{\"toolIndexName\":\"tiejian\",\"name\":\"铁剑\",\"tooDesc\":\"普通的铁剑\",\"quality\":1,\"subType\":1," +
			"\"attack\":12,\"holeCount\":2,\"holes\":[{\"name\":\"攻击玉石\",\"tooDesc\":\"攻击+10\"},{\"name\":\"2级攻击玉石\",\"tooDesc\":\"攻击+20\"}]}}}]," +
			"\"friendHeroList\":[{\"heroId\":2,\"name\":\"ZhangLiao\",\"head\":\"zhangliao\"," + Hero.Replace("12", "20") + ",\"equipments\":{}}]}\nwait 1\n" +
			"show UI Root/Visit_Compare_UI\nclick UI Root/Visit_Compare_UI/Me/Equipments/Weapon\nshow UI Root/EquipShow\nwait 3\nshow UI Root/EquipShow\n" +
			"click UI Root/Visit_Compare_UI/Close\n");
		Assert.Contains("request: Friend.compareHero {\"friendRoleId\":3,\"friendUserId\":12}", output);
		Assert.Contains("UI Root/Visit_Compare_UI/Me/Attribute/Name: \"LiuBei(1品)\"\nUI Root/Visit_Compare_UI/Me/Attribute/Level: \"12\"", output);
		Assert.Contains("UI Root/Visit_Compare_UI/Me/Equipments/Weapon/Icon: [tiejian]", output);
		Assert.Contains("UI Root/Visit_Compare_UI/Him/Attribute/Name: \"ZhangLiao(1品)\"\nUI Root/Visit_Compare_UI/Him/Attribute/Level: \"20\"", output);
		// The weapon's attack of 12 is shown, then each hole's tooDesc with its name in brackets;
		// holes are joined by a newline, which the log shows escaped.
		Assert.Contains("UI Root/EquipShow/shuxing: \"攻击+12\"\nUI Root/EquipShow/shitou: \"攻击+10(攻击玉石)\\n攻击+20(2级攻击玉石)\"", output);
		// By the second show, after wait 3 with no click, the equipment window is gone.
		Assert.Contains("no object at UI Root/EquipShow", output);
		// Closing the comparison visits the friend again; the request is searched for only after
		// the Close click.
		Assert.Contains("request: Friend.visitFriend {\"friendRoleId\":3,\"friendUserId\":12}", output.Substring(output.LastIndexOf("> click UI Root/Visit_Compare_UI/Close")));
	}
}
