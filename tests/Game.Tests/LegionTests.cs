/*
 * Exercises the legion hall: joining or creating when outside a legion, and the leader's and
 * members' pages when inside. Hall supplies the sign-in, the legion button and the membership
 * replies. Each test then clicks, confirms dialogs with Ok and feeds the matching Legion reply.
 * Has checks many fragments at once, and Last limits absence checks to what the final show
 * printed.
 */
using Xunit;

// Legion: the main screen's legion button opens the hall; each reply goes through NetWorld's router to ArmyGroup
// and the hall's panels.
public class LegionTests
{
	/// <summary>
	/// No and My are the two hall roots, for outside and inside a legion. Ok confirms any
	/// two-button TipTwo question.
	/// </summary>
	const string No = "UI Root/ArmyGroup/NoArmyGroup", My = "UI Root/ArmyGroup/MyArmyGroup", Ok = "click UI Root/TipTwo/GameObject/OK\n";

	// Signed in, the main screen of a player of 蜀 (country 1), the legion button, and the server's answer whether they are in a
	// legion (and as what: 1 member, 3 leader).
	static string Hall(bool inLegion, int memberLevel = 3)
	{
		// When the player is in a legion, the info reply shows 3/20 members and 30/100 experience.
		// Its memberLevel defaults to 3, which shows Transfer and Dismiss, while the money-tree
		// test passes 1.
		string s = CityTests.MainData() + "click UI Root/Main_UI/tool/tool_h/legion\nreply Legion.isInLegion {\"isInLegion\":" + (inLegion ? "true" : "false") + "}\n";
		if (inLegion)
			s += "reply Legion.getMyLegionInfo {\"legionName\":\"桃园\",\"legionNotice\":\"同心\",\"ownMemberCount\":3,\"maxMemberCount\":20," +
				"\"experience\":30,\"maxExperience\":100,\"memberLevel\":" + memberLevel + ",\"legionExitCooldownHour\":24,\"upgradeTips\":[]}\n";
		return s;
	}

	/// <summary>
	/// Asserts every fragment in turn, so the first missing one fails the test.
	/// </summary>
	static void Has(string output, params string[] parts)
	{
		foreach (string p in parts) Assert.Contains(p, output);
	}

	// what the last `show` printed
	static string Last(string output)
	{
		// Slices from the last show's echo. If the script has no show, LastIndexOf gives -1 and
		// Substring throws.
		return output.Substring(output.LastIndexOf("> show"));
	}

	[Fact]
	public void BrowseOnlyOwnCountryApplyAndCancel()
	{
		// Row 11 is picked and applied to; the success reply shows a tip and greys the button, and
		// a second click sends nothing. HasApplied asks for the player's own applications, and
		// cancelling 501 removes its row. A leaveTime of 3600 shows as 1:0:0.
		string o = HostRun.InGame(Hall(false) +
			"reply Legion.getLegionInfoList {\"createRequireAssets\":100000,\"userApplyLegionId\":[],\"list\":[" +
			"{\"legionId\":11,\"legionName\":\"蜀汉\",\"contryName\":\"蜀国\"},{\"legionId\":12,\"legionName\":\"魏武\",\"contryName\":\"魏国\"}]}\n" +
			"show " + No + "\nclick " + No + "/Join/list/11\nclick " + No + "/Join/ApplyJoin\n" +
			"reply Legion.sendLegionApply {\"isSuccess\":true,\"paramLegionId\":11}\nshow UI Root/warm_object\nshow " + No + "/Join/ApplyJoin\n" +
			"click " + No + "/Join/ApplyJoin\nclick " + No + "/HasApplied\nreply Legion.getMyLegionApplyList {\"list\":[{\"legionApplyId\":501,\"legionName\":\"蜀汉\",\"leaveTime\":3600}]}\n" +
			"show " + No + "\nclick " + No + "/HasAppliedUI/list/501\nclick " + No + "/HasAppliedUI/CancelApply\n" +
			"reply Legion.cancelLegionApply {\"isSuccess\":true,\"paramLegionApplyId\":501}\nshow " + No + "\n");
		Has(o, "request: Legion.isInLegion {}", "request: Legion.getLegionInfoList {}", "Join/list/11/legionName: \"蜀汉\"",
			"request: Legion.sendLegionApply {\"legionId\":11}", "tx: \"申请加入成功\"", "ApplyJoin/Background: [btn_grey]",
			"HasAppliedUI/list/501/leaveTime: \"1:0:0\"", "request: Legion.cancelLegionApply {\"legionApplyId\":501}");
		// Legion 12 belongs to another country, so it never gets a row.
		Assert.DoesNotContain("Join/list/12", o);
		// After the cancel reply, row 501 is gone from the final show.
		Assert.DoesNotContain("/501/", Last(o));
		// the greyed button refuses a second apply
		Assert.Equal(2, o.Split("request: Legion.sendLegionApply").Length);
	}

	// a player who has applied nowhere yet: the reply has no applied list, and the legions still show
	[Fact]
	public void ListShowsBeforeAnyApply()
	{
		// The reply has no userApplyLegionId field at all, yet the row must still be printed.
		string o = HostRun.InGame(Hall(false) + "reply Legion.getLegionInfoList {\"createRequireAssets\":100000,\"list\":[" +
			"{\"legionId\":11,\"legionName\":\"蜀汉\",\"contryName\":\"蜀国\"}]}\nshow " + No + "/Join\n");
		Assert.Contains("Join/list/11/legionName: \"蜀汉\"", o);
	}

	[Fact]
	public void CreateWithANameOnly()
	{
		string bg = No + "/CreateArmyBG";
		// The first Create click has an empty name. The carriage returns are removed so the
		// "\n"-joined expected echoes match the output.
		string o = HostRun.InGame(Hall(false) + "reply Legion.getLegionInfoList {\"createRequireAssets\":100000,\"userApplyLegionId\":[],\"list\":[]}\n" +
			"click " + No + "/CreateArmyGroup\nclick " + bg + "/Create\nshow " + bg + "\n" +
			"type " + bg + "/Input 桃园\nclick " + bg + "/Create\nreply Legion.createLegion {\"isSuccess\":true}\n").Replace("\r", "");
		// an empty name sends nothing and leaves the window open
		Has(o, "> click " + bg + "/Create\n> show " + bg + "\n" + bg + "/cost: \"100000\"",
			"request: Legion.createLegion {\"legionName\":\"桃园\"}\n> reply Legion.createLegion {\"isSuccess\":true}\nrequest: Legion.getMyLegionInfo {}");
	}

	[Fact]
	public void HallPageNoticeTransferAndDismiss()
	{
		string a = My + "/ActivitieUI";
		// As leader (level 3), the player sets the notice, transfers leadership to member 72 after
		// a confirmation, and dismisses the legion. The dismiss reply is followed by a new
		// User.mainData request.
		string o = HostRun.InGame(Hall(true) + "show " + a + "\n" +
			"type " + a + "/notice 明日攻城\nclick " + a + "/Notice\nreply Legion.modifyLegionNotice {\"isSuccess\":true,\"paramNotice\":\"明日攻城\"}\n" +
			"click " + a + "/Transfer\nreply Legion.getLegionMemberList {\"list\":[{\"legionMemberId\":72,\"userRoleName\":\"ZhangFei\"}]}\n" +
			"click " + a + "/TransferUI/list/72\nclick " + a + "/TransferUI/TransferOK\nshow UI Root/TipTwo\n" + Ok +
			"reply Legion.transferLegionLeader {\"isSuccess\":true}\nshow UI Root/warm_object\n" +
			"click " + a + "/Dismiss\n" + Ok + "reply Legion.dismissLegion {\"isSuccess\":true}\n");
		Has(o, a + "/member: \"3/20\"", a + "/experience: \"30/100\"", a + "/notice/Label: \"同心\"", a + "/Dismiss: [btn_dismiss]",
			"request: Legion.modifyLegionNotice {\"notice\":\"明日攻城\"}", "Des: \"你确定要将军团长移交给ZhangFei吗?\"",
			"request: Legion.transferLegionLeader {\"legionMemberId\":72}", "tx: \"修改公告成功\"", "tx: \"移交军团长成功\"",
			"request: Legion.dismissLegion {}\n> reply Legion.dismissLegion {\"isSuccess\":true}\nrequest: User.mainData {}");
		// A leader's page offers no Exit button.
		Assert.DoesNotContain(a + "/Exit:", o);
	}

	[Fact]
	public void MembersPromoteDemoteKick()
	{
		string m = My + "/MembersUI", b = m + "/ArmyImplicit/";
		// The leader promotes member 72, whose position then reads 副军团长, demotes him and kicks
		// him, confirming each step with Ok. Each reply carries the member id back.
		string o = HostRun.InGame(Hall(true) + "click " + My + "/Members\nreply Legion.getLegionMemberList {\"curUserRoleLegionMemberLevel\":3," +
			"\"list\":[{\"legionMemberId\":72,\"userRoleName\":\"ZhangFei\",\"jobName\":\"成员\",\"legionMemberLevel\":1,\"contribution\":300}]}\n" +
			"show " + m + "\nclick " + m + "/list/72\nclick " + b + "Ascension\n" + Ok +
			"reply Legion.riseMemberToDeputy {\"isSuccess\":true,\"paramLegionMemberId\":72}\nshow " + m + "\n" +
			"click " + b + "down\n" + Ok + "reply Legion.demotionDeputyToMember {\"isSuccess\":true,\"paramLegionMemberId\":72}\n" +
			"click " + b + "delete\n" + Ok + "reply Legion.kickoutLegionMember {\"isSuccess\":true,\"paramLegionMemberId\":72}\nshow " + m + "\n");
		Has(o, "request: Legion.getLegionMemberList {}", m + "/list/72/contribution: \"300\"", "request: Legion.riseMemberToDeputy {\"legionMemberId\":72}",
			m + "/list/72/position: \"副军团长\"", "request: Legion.demotionDeputyToMember {\"legionMemberId\":72}",
			"request: Legion.kickoutLegionMember {\"legionMemberId\":72}");
		// After the kick, row 72 is absent from the final show.
		Assert.DoesNotContain("list/72", Last(o));
	}

	[Fact]
	public void LogAndAuditApplications()
	{
		string a = My + "/AuditUI";
		// The log reply fills the log page. The audit list's two applications are approved and
		// refused in turn, and each reply removes its row.
		string o = HostRun.InGame(Hall(true) + "click " + My + "/log\n" +
			"reply Legion.getLegionLogList {\"list\":[{\"content\":\"张飞加入军团\",\"showTime\":\"10:00\"}]}\nshow " + My + "/LogUI\n" +
			"click " + My + "/Audit\nreply Legion.getLegionApplyList {\"curUserRoleLegionMemberLevel\":3,\"list\":[" +
			"{\"legionApplyId\":801,\"userRoleName\":\"ZhaoYun\"},{\"legionApplyId\":802,\"userRoleName\":\"MaChao\"}]}\nshow " + a + "\n" +
			"click " + a + "/list/801/Approve\nreply Legion.approveLegionMemberApply {\"isSuccess\":true,\"paramLegionApplyId\":801}\n" +
			"click " + a + "/list/802/Refuse\nreply Legion.refuseLegionMemberApply {\"isSuccess\":true,\"paramLegionApplyId\":802}\nshow " + a + "\n");
		Has(o, "request: Legion.getLegionLogList {}", "/des: \"张飞加入军团\"", "request: Legion.getLegionApplyList {}",
			a + "/list/801/name: \"ZhaoYun\"", a + "/list/801/Approve: [btn_approve]",
			"request: Legion.approveLegionMemberApply {\"legionApplyId\":801}", "request: Legion.refuseLegionMemberApply {\"legionApplyId\":802}");
		// Both handled applications are gone, so the final show prints no list rows.
		Assert.DoesNotContain("/list/", Last(o));
	}

	[Fact]
	public void AltarOfferingAndWarGod()
	{
		string g = My + "/OfferingGod";
		// The three offering levels carry reputations 10, 60 and 200; altar2 shows the third.
		// altar1's burner asks about 50 yuanbao and sends type 2. Its reply sets the used count to
		// 1 and a cooldown of 60, which shows as 1:0. Calling the war god shows the reward of 100
		// and then asks for the altar info again.
		string o = HostRun.InGame(Hall(true) + "click " + My + "/ActivitieUI/OfferingGod\n" +
			"reply Legion.getLegionOfferingGodInfo {\"list\":[{\"reputation\":10},{\"reputation\":60},{\"reputation\":200}]," +
			"\"offeringGodUseMaxCount\":3,\"callWarlordUseMaxCount\":1,\"callWarlordTipsContent\":\"\",\"callWarlordRewardReputation\":100}\n" +
			"show " + g + "\nclick " + g + "/altar1/burner1\nshow UI Root/TipTwo\n" + Ok +
			"reply Legion.offeringGod {\"isSuccess\":true,\"offeringGodUsedCount\":1,\"offeringGodCooldownLeaveTime\":60,\"offeringGodLastUsedType\":2}\n" +
			"wait 1.5\nshow " + g + "\nclick " + g + "/God\nshow UI Root/TipTwo\n" + Ok + "reply Legion.callWarlord {\"isSuccess\":true}\n");
		Has(o, "request: Legion.getLegionOfferingGodInfo {}", g + "/Maxgod: \"/3\"", g + "/altar2/reputation: \"200\"", "Des: \"你确定花费50元宝\"",
			"request: Legion.offeringGod {\"type\":2}", g + "/Curgod: \"1\"", g + "/time: \"1:0\"", "召唤者可获奖励100声望",
			"request: Legion.callWarlord {}\n> reply Legion.callWarlord {\"isSuccess\":true}\nrequest: Legion.getLegionOfferingGodInfo {}");
		// cooling down, the burners cannot be clicked
		Assert.DoesNotContain(g + "/altar1/burner1:", o.Substring(o.IndexOf(g + "/time:")));
	}

	[Fact]
	public void MoneyTreeJoinsOnceAndWaitsForItsCooldown()
	{
		string w = My + "/WaveMoney";
		// A plain member (level 1) joins at seat0, and the reply fills that seat and the count.
		// Clicking seat1 again only shows a tip. Once the info reply brings a cooldown of 5400,
		// seat1 warns of the cooldown instead. Paying 20 yuanbao to cut it short lets the last
		// click join again.
		string o = HostRun.InGame(Hall(true, 1) + "click " + My + "/ActivitieUI/WaveMoney\n" +
			"reply Legion.getLegionMoneyTreeInfo {\"list\":[],\"joinMoneyTreeMaxCount\":5}\nclick " + w + "/seat0\n" +
			"reply Legion.joinMoneyTree {\"isSuccess\":true,\"legionMoneyTreeDataList\":{\"list\":[{\"userRoleId\":1,\"avataId\":\"1\"," +
			"\"userRoleName\":\"LiuBei\"}],\"joinMoneyTreeCount\":1,\"joinMoneyTreeMaxCount\":5}}\nshow " + w + "\n" +
			"click " + w + "/seat1\nshow UI Root/warm_object\n" +
			"reply Legion.getLegionMoneyTreeInfo {\"list\":[],\"joinMoneyTreeMaxCount\":5,\"cooldownLeaveTime\":5400}\n" +
			"click " + w + "/seat1\nshow UI Root/warm_object\nclick " + w + "/coolTime/button\nshow UI Root/TipTwo\n" + Ok +
			"reply Legion.accelerateLegionMoneyTreeCooldownTime {\"isSuccess\":true}\nclick " + w + "/seat1\n");
		Has(o, "request: Legion.getLegionMoneyTreeInfo {}", w + "/seat0/name: \"LiuBei\"", w + "/cur: \"1\"",
			"tx: \"你已参与了本次摇钱\"", "tx: \"军团摇钱冷却中\"", "Des: \"你确定花费20元宝来取消冷却\"");
		// joined once before the checks, once after paying off the cooldown
		string[] joins = o.Split("request: Legion.joinMoneyTree {}");
		// Three pieces mean exactly two join requests, with the cooldown purchase between them in
		// the middle piece.
		Assert.Equal(3, joins.Length);
		Assert.Contains("request: Legion.accelerateLegionMoneyTreeCooldownTime {}", joins[1]);
	}
}
