/*
 * Opens the mail window from the main screen, answers each Email.* request with a scripted reply,
 * and checks the request bodies and the texts shown. Mail is the shared start. SystemMailRead
 * extends it with an inbox holding one unopened system mail (id 5) and that mail's readMail reply,
 * whose attachment is still unclaimed. Each test appends clicks, typed text and replies, then
 * searches the output for request lines and shown values.
 */
using Xunit;

// Mail: from the main screen's mail button through the Email.* replies to what the mail window shows.
public class MailTests
{
	// signed in (HostRun.InGame), the main data answered: the main screen is up
	static readonly string Mail = CityTests.MainData() + "click UI Root/Main_UI/tool/tool_h/mail\nwait 1\n";
	/// <summary>
	/// This is the shared prefix of every inbox path.
	/// </summary>
	const string Inbox = "UI Root/Mail/Inbox_UI";

	// the inbox holds a system mail with 100 gold and 2 经验丹 attached, and the player reads it
	static readonly string SystemMailRead = Mail +
		"reply Email.getMailListReceive {\"maxMailCount\":50,\"mailList\":[{\"senderName\":\"\",\"EmailTitle\":\"开服奖励\",\"EmailId\":5,\"EmailType\":1,\"IsOpen\":0}]}\nwait 0.5\n" +
		"click " + Inbox + "/Mails_List/Item_0\n" +
		"reply Email.readMail {\"type\":0,\"EmailId\":5,\"EmailContent\":\"恭喜主公\",\"time\":\"2024-01-01\",\"IsReceiveToolList\":0," +
		"\"toolList\":[{\"toolIndexName\":\"gold\",\"count\":100},{\"toolIndexName\":\"jingyandan\",\"count\":2}]}\nwait 0.5\n";

	[Fact]
	public void InboxMailIsReadItsAttachmentClaimedAndDeleted()
	{
		// The claim button sends getMailTool with the mail's id, and its label turns to the
		// claimed text. Confirming closes the message box. Delete then sends mailId 5, and the
		// list, now empty, shows the no-mail text in Cur_count.
		string output = HostRun.InGame(SystemMailRead +
			"show " + Inbox + "\n" +
			"click " + Inbox + "/Detail/Btn_ReplyGet\nreply Email.getMailTool {}\nwait 0.5\n" +
			"show " + Inbox + "/Detail/Btn_ReplyGet\nclick " + Inbox + "/MessageBox/Confirm_Btn\n" +
			"click " + Inbox + "/Delete\nreply Email.deleteMail {}\nwait 0.5\nshow " + Inbox + "/Cur_count\n");
		Assert.Contains("request: Email.getMailListReceive {}", output);
		// type 0 is the inbox kind; the outbox test reads with type 1.
		Assert.Contains("request: Email.readMail {\"type\":0,\"EmailId\":5}", output);
		Assert.Contains(Inbox + "/Mails_List/Item_0/title: \"开服奖励\"", output);
		Assert.Contains(Inbox + "/Detail/Content/Text: \"恭喜主公\"", output);
		// readMail's toolList has no names, so the 经验丹 label here comes from the client's own
		// lookup of toolIndexName. Items show as name, " *", count.
		Assert.Contains(Inbox + "/Detail/Content/Attach/Tools/Item_0/text: \"经验丹 *2\"", output);
		// Gold is kept out of the Tools list and goes to the Currency row as "+100".
		Assert.Contains(Inbox + "/Detail/Content/Attach/Currency/gold0/count: \"+100\"", output);
		Assert.Contains("request: Email.getMailTool {\"EmailId\":5}", output);
		Assert.Contains(Inbox + "/Detail/Btn_ReplyGet/Label: \"已 领 取\"", output);
		Assert.Contains("request: Email.deleteMail {\"mailId\":5}", output);
		Assert.Contains(Inbox + "/Cur_count: \"暂时没有邮件！\"", output);
	}

	[Fact]
	public void DeletingIsRefusedWhileTheAttachmentIsUnclaimed()
	{
		// IsReceiveToolList 0 with a non-empty toolList makes Delete refuse on the client, so no
		// deleteMail request is sent.
		string output = HostRun.InGame(SystemMailRead + "click " + Inbox + "/Delete\nwait 0.5\nshow " + Inbox + "/MessageBox\n");
		Assert.Contains(Inbox + "/MessageBox/Label: \"邮件附件未领取，不能进行删除操作！\"", output);
		Assert.DoesNotContain("request: Email.deleteMail", output);
	}

	[Fact]
	public void MailIsWrittenToAChosenFriendAndSent()
	{
		// Item_1 selects the second friend in the getFriendList reply. The sendMail body carries
		// that friend's name with the typed title and content. Confirming the success box then
		// asks for the sent list.
		string output = HostRun.InGame(Mail + "click UI Root/Mail/tab_write\nclick UI Root/Mail/Write_UI/Btn_select_friend\n" +
			"reply Email.getFriendList {\"friendList\":[{\"name\":\"ZhangFei\",\"head\":\"2\"},{\"name\":\"GuanYu\",\"head\":\"1\"}]}\nwait 0.5\n" +
			"click UI Root/Mail/Choose_Friend_UI/List/Item_1\n" +
			"type UI Root/Mail/Write_UI/Title 军情\ntype UI Root/Mail/Write_UI/Content 速来许昌\n" +
			"click UI Root/Mail/Write_UI/Btn_send\nreply Email.sendMail {}\nwait 0.5\nshow UI Root/Mail/MessageBox\n" +
			"click UI Root/Mail/MessageBox/Confirm_Btn\n");
		Assert.Contains("request: Email.getFriendList {}", output);
		Assert.Contains("request: Email.sendMail {\"roleName\":\"GuanYu\",\"content\":\"速来许昌\",\"title\":\"军情\"}", output);
		Assert.Contains("UI Root/Mail/MessageBox/Label: \"邮件发送成功！\"", output);
		Assert.Contains("request: Email.getMailListSend {}", output);
	}

	[Fact]
	public void EmptyNameTitleAndContentShowTheirTipsAndSendNothing()
	{
		// With name, title and content all empty, Send marks each field with a tip and sends
		// nothing.
		string output = HostRun.InGame(Mail + "click UI Root/Mail/tab_write\nclick UI Root/Mail/Write_UI/Btn_send\nwait 0.5\nshow UI Root/Mail/Write_UI\n");
		Assert.Contains("UI Root/Mail/Write_UI/Tips_name/icon: [tip]", output);
		Assert.Contains("UI Root/Mail/Write_UI/Tips_title/icon: [tip]", output);
		Assert.Contains("UI Root/Mail/Write_UI/Tips_content/icon: [tip]", output);
		Assert.DoesNotContain("request: Email.sendMail", output);
	}

	[Fact]
	public void OutboxMailIsReadAndDeleted()
	{
		// Cur_count comes from the list length and maxMailCount: 1 mail of 50 gives "1 / 50". An
		// outbox mail is read with type 1, and its Sender field shows receiverName.
		string output = HostRun.InGame(Mail + "click UI Root/Mail/tab_outbox\n" +
			"reply Email.getMailListSend {\"maxMailCount\":50,\"mailList\":[{\"receiverName\":\"GuanYu\",\"EmailTitle\":\"军情\",\"EmailId\":9,\"EmailType\":2}]}\nwait 0.5\n" +
			"click UI Root/Mail/Outbox_UI/Mails_List/Item_0\n" +
			"reply Email.readMail {\"type\":1,\"EmailId\":9,\"EmailContent\":\"速来许昌\",\"time\":\"2024-01-02\"}\nwait 0.5\nshow UI Root/Mail/Outbox_UI\n" +
			"click UI Root/Mail/Outbox_UI/Delete\nreply Email.deleteMail {}\nwait 0.5\nshow UI Root/Mail/Outbox_UI/Cur_count\n");
		Assert.Contains("UI Root/Mail/Outbox_UI/Cur_count: \"1 / 50\"", output);
		Assert.Contains("request: Email.readMail {\"type\":1,\"EmailId\":9}", output);
		Assert.Contains("UI Root/Mail/Outbox_UI/Content/Sender: \"GuanYu\"", output);
		Assert.Contains("UI Root/Mail/Outbox_UI/Content/Text: \"速来许昌\"", output);
		Assert.Contains("request: Email.deleteMail {\"mailId\":9}", output);
		Assert.Contains("UI Root/Mail/Outbox_UI/Cur_count: \"暂时没有邮件！\"", output);
	}

	[Fact]
	public void CustomerServiceMailIsSent()
	{
		// The customer service tab sends the same sendMail command, but without a roleName.
		string output = HostRun.InGame(Mail + "click UI Root/Mail/tab_service\n" +
			"type UI Root/Mail/ClientService_UI/Title 充值\ntype UI Root/Mail/ClientService_UI/Content 元宝未到\n" +
			"click UI Root/Mail/ClientService_UI/Btn_send\nreply Email.sendMail {}\nwait 0.5\nshow UI Root/Mail/MessageBox\n");
		Assert.Contains("request: Email.sendMail {\"content\":\"元宝未到\",\"title\":\"充值\"}", output);
		Assert.Contains("UI Root/Mail/MessageBox/Label: \"邮件发送成功！\"", output);
	}
}
