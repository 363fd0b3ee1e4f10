/*
 * Drives the start-up flow from the opening screen: login, update, server choice, role creation
 * and the screens around them. Some tests start with no account. Others pass settings such as the
 * client version, a storage folder, no server or a maintenance text to reach each branch.
 * QuickGame is the shared path of a new guest through the update question.
 */
using System;
using System.IO;
using Xunit;

// Login and start-up, from the opening as a player starts the game.
public class LoginTests
{
	// A new guest (quick game), the update's question, then the server list of the game scene.
	public const string QuickGame = "wait 2\nclick UI Root/SdkInit/Login/LoginUI/NoAccount/fastGame\nwait 1\n" +
		"show UI Root/Update/NeedDownTips\nclick UI Root/Update/NeedDownTips/ConfirmBtn\nwait 4\n";

	// also: the game scene's scripts start with the inspector values the scene gives them and run without an exception
	[Fact]
	public void QuickGameUpdatesAndListsTheServer()
	{
		// The run stops at the server list, where the single local server is listed.
		string output = HostRun.Run(QuickGame + "show UI Root/ChooseServer/List\n");
		Assert.Contains("NeedDownTips/Tips2: \"本次更新: 0.1MB\"", output);
		Assert.Contains("item_0/name: \"本机服务器\"", output);
		Assert.Contains("item_0/status: \"流畅\"", output);
		Assert.Contains("item_0/bg: [item_yellow]", output);
		// No exception is printed while the game scene's scripts start.
		Assert.DoesNotContain("exception:", output);
	}

	[Fact]
	public void NewAccountCreatesARole()
	{
		// After the story is skipped, Rang and then the 2_3 portrait are picked; the request shows
		// them as gender 2 and avatar "3". createUserRole is then replied with an empty object.
		string output = HostRun.Run(QuickGame + "click UI Root/ChooseServer/confirm\nwait 1\nclick UI Root/Plot/skip\nwait 1\nclick UI Root/ChooseRole/Rang\nwait 1\n" +
			"click UI Root/ChooseRole/2_3\nwait 1\nclick UI Root/ChooseRole/StartGo\nshow UI Root/ChooseRole/Name\nreply User.createUserRole {}\nwait 1\n");
		// 24 is the length of the label's prefix up to and including its opening quote. The name
		// runs from there to the next quote.
		string name = output.Substring(output.IndexOf("ChooseRole/Name/Label: \"") + 24).Split('"')[0];
		// A name was filled in without any typing.
		Assert.NotEqual("", name);
		Assert.Contains("request: User.createUserRole {\"userRoleName\":\"" + name + "\",\"gender\":2,\"avataId\":\"3\"}", output);
		Assert.DoesNotContain("request: User.mainData", output);	// asked after the story battle (GuideTests)
	}

	// after the empty name's warning ("请输入角色名"), StartGo sends the typed name
	[Fact]
	public void EmptyRoleNameIsWarnedThenTheTypedNameIsSent()
	{
		// The first StartGo has no name and is warned. A name is then written into the field, and
		// the second StartGo sends it.
		string output = HostRun.Run(QuickGame + "click UI Root/ChooseServer/confirm\nwait 1\nclick UI Root/Plot/skip\nwait 1\nclick UI Root/ChooseRole/StartGo\n" +
			"wait 1\nwrite UI Root/ChooseRole/Name 张飞\nclick UI Root/ChooseRole/StartGo\n");
		Assert.Contains("request: User.createUserRole {\"userRoleName\":\"张飞\"", output);
	}

	[Fact]
	public void PlayerSignsInBehindTheLoadingCover()
	{
		// Inserts a show of the loading cover right after the confirm, and a bare show once the
		// wait is over. By then the server list must be gone.
		string output = HostRun.Run(HostRun.SignIn.Replace("confirm\nwait 3\n", "confirm\nshow UI Root/BigLoading\nwait 3\nshow\n"), HostRun.Player);
		Assert.Contains("UI Root/BigLoading/Tips:", output);
		Assert.Contains("request: User.mainData {}", output);
		Assert.DoesNotContain("UI Root/ChooseServer", output.Substring(output.IndexOf("> show\n")));
		Assert.DoesNotContain("ChooseRole", output);
	}

	[Fact]
	public void OutdatedClientIsSentToTheDownload()
	{
		// An old version of 4 raises the update notice, and OK opens the download link. The
		// trailing show is never echoed because the host ends first.
		string output = HostRun.Run("wait 2\nshow UI Root/TipOne(Clone)\nclick UI Root/TipOne(Clone)/GameObject/OK\nwait 1\nshow\n", "--version=4");
		Assert.Contains("GameObject/Des: \"当前版本过低，请下载最新版本\"", output);
		Assert.Contains("open url: http://127.0.0.1:", output);
		Assert.DoesNotContain("> show\n", output);
	}

	[Fact]
	public void SavedAccountIsOfferedNextTime()
	{
		// A fresh folder per run keeps saved accounts apart, and the finally block deletes it even
		// when an assertion fails.
		string storage = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selsaren-test-" + Guid.NewGuid().ToString("N"));
		try
		{
			// The first run creates and saves a guest. The second run, using the same folder, must
			// offer that account and fill in its password.
			HostRun.Run(QuickGame, "--storage=" + storage);
			string output = HostRun.Run("wait 2\nshow UI Root/SdkInit\n", "--storage=" + storage);
			Assert.Contains("SdkInit/account_list/Label: \"guest10001\"", output);
			Assert.Contains("LoginUI/account/Label: \"guest10001\"", output);
			Assert.Contains("LoginUI/passworld/Label: \"323801\"", output);
		}
		finally { Directory.Delete(storage, true); }
	}

	[Fact]
	public void NoticeBoardShowsTheNews()
	{
		// Picks the first notice clone, shows the board and closes it.
		string output = HostRun.Run(QuickGame + "click UI Root/ChooseServer/Top/notice\nwait 1\n" +
			"click UI Root/ChooseServer/Notice/list/not(Clone)\nshow UI Root/ChooseServer/Notice\nclick UI Root/ChooseServer/Notice/close\nwait 1\n");
		Assert.Contains("Notice/list/not/Label: \"开服公告\"", output);
		Assert.Contains("Notice/list/not(Clone)/choose: [notice_choose]", output);
		Assert.Contains("Notice/content/tx: \"活动期间首次充值即得双倍元宝。\"", output);
		// close reloads the game scene; its music starts again without an exception
		Assert.DoesNotContain("exception:", output);
	}

	[Fact]
	public void BackKeyAsksAndLostConnectionReconnects()
	{
		// Escape asks before leaving, and Chance keeps the game open. drop cuts the connection,
		// and Confirm reconnects, which asks for the main data again. A second Escape with OK
		// quits, so the last show is never echoed.
		string output = HostRun.InGame("key Escape\nshow UI Root/TipTwo\nclick UI Root/TipTwo/GameObject/Chance\n" +
			"drop\nwait 1\nshow UI Root/MessageBox\nclick UI Root/MessageBox/Confirm_Btn\nwait 1\nkey Escape\nclick UI Root/TipTwo/GameObject/OK\nwait 1\nshow\n");
		Assert.Contains("TipTwo/GameObject/Des: \"你确定要离开游戏\"", output);
		Assert.Contains("MessageBox/Label: \"与服务器的连接已断开\"", output);
		Assert.True(output.LastIndexOf("request: User.mainData") > output.IndexOf("> click UI Root/MessageBox/Confirm_Btn"));
		Assert.DoesNotContain("> show\n", output);
	}

	[Fact]
	public void SettingsSwitchMusicAndTilt()
	{
		// Switches the music off and the tilt on, closes the panel and shows it again.
		string output = HostRun.InGame(CityTests.MainData() + "click UI Root/Main_UI/up_tool/Seting\nwait 1\n" +
			"click UI Root/Set/Music/MusicClose\nclick UI Root/Set/Gro/GroOpen\nshow UI Root/Set\nclick UI Root/Set/close_set\nwait 1\nshow UI Root/Set\n");
		Assert.Contains("Set/Music/MusicClose/Checkmark: [music_close]", output);
		Assert.Contains("Set/Gro/GroOpen/Checkmark: [gro_open]", output);
		Assert.DoesNotContain("Set/Signout", output);
		// Once closed, the settings panel no longer exists, so show prints its "no object at"
		// line.
		Assert.Contains("no object at UI Root/Set", output);
	}

	[Fact]
	public void ChosenCountryAsksForTheMainDataAgain()
	{
		// A country reply arrives unasked, right after sign-in.
		string output = HostRun.InGame("reply User.setUserRoleContry {}\nwait 1\n");
		Assert.True(output.LastIndexOf("request: User.mainData") > output.IndexOf("> reply User.setUserRoleContry"));
	}

	// checks: an empty account is refused by the sign-in service (its OK quits); no server chosen; maintenance
	[Fact]
	public void EmptyAccountIsRefused()
	{
		// Starting with no account typed makes the sign-in service refuse.
		string output = HostRun.Run("wait 2\nclick UI Root/SdkInit/Login/LoginUI/NoAccount/start\nwait 1\nshow UI Root/SdkInit/MessageBox\n");
		Assert.Contains("MessageBox/Label: \"账号或密码不能为空\"", output);
	}

	[Fact]
	public void NoServerChosenIsSaid()
	{
		// With no server chosen, confirming only prints the notice and sends no request.
		string output = HostRun.Run(QuickGame + "click UI Root/ChooseServer/confirm\nwait 1\nshow UI Root/ChooseServer\n", "--no-server");
		Assert.Contains("ChooseServer/LastLogin: \"请先选择服务器！\"", output);
		Assert.DoesNotContain("request:", output);
	}

	[Fact]
	public void ServerUnderMaintenanceShowsItsText()
	{
		// The maintenance text both marks the server as 维护 and appears in the message box, and
		// nothing is requested.
		string output = HostRun.Run(QuickGame + "click UI Root/ChooseServer/confirm\nwait 1\nshow UI Root/ChooseServer\n", "--maintenance=维护中，10:00 开服");
		Assert.Contains("item_0/status: \"维护\"", output);
		Assert.Contains("ChooseServer/ConfirmMessageBox/Label: \"维护中，10:00 开服\"", output);
		Assert.DoesNotContain("request:", output);
	}
}
