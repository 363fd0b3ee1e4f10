/*
 * Opens the chat window from the main data, then scripts typing, clicks and Chat.chat replies,
 * which serve both as the answer to a send and as pushed lines. The log is searched for requests
 * and row texts.
 */
using Xunit;

// Chat and announcements: from the main screen's chat button through Chat.* requests and pushes to the chat window.
public class ChatTests
{
	/// <summary>
	/// Shared start: the main screen, then the chat window after a 1 s wait.
	/// </summary>
	static readonly string Chat = CityTests.MainData() + "click UI Root/Main_UI/chat\nwait 1\n";

	/// <summary>
	/// Builds one pushed line; the account is "a" plus userId and the role id is userId+1, so
	/// userId 8 gives account "a8" and roleId 9.
	/// </summary>
	static string Line(int channel, string content, int userId, string name)
	{
		return "reply Chat.chat {\"area\":[1],\"channel\":" + channel + ",\"content\":\"" + content + "\",\"sender\":{\"userId\":" + userId +
			",\"userAccount\":\"a" + userId + "\",\"userRoleId\":" + (userId + 1) + ",\"userRoleName\":\"" + name +
			"\",\"contryName\":\"蜀\",\"legionName\":\"桃园\",\"gender\":1}}\n";
	}

	[Fact]
	public void WorldLineIsSentAndLinesShowByChannel()
	{
		// The empty reply answers the send; then lines on channels 2 and 3 are pushed.
		string output = HostRun.InGame(Chat + "type UI Root/_Chat/Input 大家好\nclick UI Root/_Chat/Send\nreply Chat.chat {}\n" +
			Line(2, "同好", 8, "ZhangFei") + Line(3, "集合", 9, "GuanYu") + "wait 0.5\nshow UI Root/_Chat\n");
		// With no tab clicked, the send goes out on channel 2.
		Assert.Contains("request: Chat.chat {\"channel\":2,\"content\":\"大家好\"}", output);
		// The input is cleared after sending.
		Assert.Contains("UI Root/_Chat/Input/Label: \"\"", output);
		// Row form: channel tag, country·name, ♂ for gender 1, legion in angle brackets, a
		// newline, then the content.
		Assert.Contains("UI Root/_Chat/List/row(Clone)/tex: \"【世界】蜀·ZhangFei♂<桃园>\\n同好\"", output);
		// The channel 3 line stays out of this list but raises the legion_warm count to 1.
		Assert.DoesNotContain("集合", output.Substring(output.LastIndexOf("> show")));
		Assert.Contains("UI Root/_Chat/legion_warm/Label: \"1\"", output);
	}

	[Fact]
	public void EmptyTextSendsNothing()
	{
		string output = HostRun.InGame(Chat + "click UI Root/_Chat/Send\nwait 0.5\n");
		Assert.DoesNotContain("request: Chat.chat", output);
	}

	[Fact]
	public void PrivateMessageWithoutTargetShowsCantChat()
	{
		// Private tab with no target: cant_chat shows and nothing is sent.
		string output = HostRun.InGame(Chat + "click UI Root/_Chat/private\nwait 0.5\n" +
			"type UI Root/_Chat/Input 在吗\nclick UI Root/_Chat/Send\nwait 0.5\nshow UI Root/cant_chat\n");
		Assert.Contains("UI Root/cant_chat/box/Label:", output);
		Assert.DoesNotContain("request: Chat.chat", output);
	}

	[Fact]
	public void PrivateTargetIsChosenFromTheFriendList()
	{
		string output = HostRun.InGame(Chat + "click UI Root/_Chat/private\nwait 0.5\nclick UI Root/_Chat/choose_friend\n" +
			"reply Chat.getChatFriendList {\"list\":[{\"head\":\"2\",\"name\":\"GuanYu\",\"userAccount\":\"a9\",\"userId\":9,\"roleId\":3," +
			"\"legionName\":\"桃园\",\"contryName\":\"蜀\",\"sex\":1}]}\nwait 0.5\n" +
			"click UI Root/_Chat/ChooseList/head_list/choose_head\ntype UI Root/_Chat/Input 在吗\nwait 0.5\nclick UI Root/_Chat/Send\n" +
			Line(4, "在吗", 7, "LiuBei") + "wait 0.5\nshow UI Root/_Chat\n");
		Assert.Contains("request: Chat.getChatFriendList {}", output);
		Assert.Contains("UI Root/_Chat/send_name: \"你对【GuanYu】:\"", output);
		// The reader is built from the chosen friend: userId 9, account a9, and roleId 3 as
		// userRoleId.
		Assert.Contains("request: Chat.chat {\"reader\":{\"userId\":9,\"userAccount\":\"a9\",\"userRoleId\":3},\"channel\":4,\"content\":\"在吗\"}", output);
		// The row names the chosen friend, not LiuBei, the sender of the echoed line.
		Assert.Contains("UI Root/_Chat/List/row(Clone)/tex: \"你对【蜀·GuanYu♂<桃园>】\\n在吗\"", output);
	}

	[Fact]
	public void NameInALineOffersFriendRequestAndPrivateChat()
	{
		// The same click is repeated before the second choice.
		string link = "click UI Root/_Chat/List/row(Clone)/world_name\nwait 0.5\n";
		string output = HostRun.InGame(Chat + Line(2, "同好", 8, "ZhangFei") + "wait 0.5\n" + link + "show UI Root/make_friend\n" +
			"click UI Root/make_friend/_make_friend/jhy\n" + link + "click UI Root/make_friend/_make_friend/sl\nwait 0.5\nshow UI Root/_Chat\n");
		Assert.Contains("UI Root/make_friend/_make_friend/name: \"ZhangFei\"", output);
		// roleId 9 is Line's userId 8 plus one.
		Assert.Contains("request: Friend.sendAddRequest {\"name\":\"ZhangFei\",\"userId\":8,\"roleId\":9}", output);
		// sl makes the clicked name the private target.
		Assert.Contains("UI Root/_Chat/send_name: \"你对【ZhangFei】:\"", output);
	}

	[Fact]
	public void AnnouncementsScrollAndBubble()
	{
		// Two announcements on channel 1, with area [2] and area [1,3].
		string output = HostRun.InGame(CityTests.MainData() +
			"reply Chat.chat {\"area\":[2],\"channel\":1,\"content\":\"今晚维护\"}\nreply Chat.chat {\"area\":[1,3],\"channel\":1,\"content\":\"欢迎\"}\n" +
			"wait 0.5\nshow UI Root/Announcement\nwait 3\nshow UI Root/Announcement\nclick UI Root/Main_UI/chat\nwait 1\nshow UI Root/_Chat/List\n");
		// Splits the log at the show taken after the 3 s wait.
		int later = output.LastIndexOf("> show UI Root/Announcement");
		Assert.Contains("UI Root/Announcement/announcement1/Label: \"今晚维护\"", output.Substring(later));
		Assert.Contains("UI Root/Announcement/announcement2/Label: \"欢迎\"", output.Substring(0, later));
		// announcement2's text is gone after the wait, while announcement1 still shows.
		Assert.DoesNotContain("announcement2", output.Substring(later));
		// The line whose area includes 1 also lands in the chat list as a system row.
		Assert.Contains("UI Root/_Chat/List/row(Clone)/tex: \"【系统】\\n欢迎\"", output);
	}
}
