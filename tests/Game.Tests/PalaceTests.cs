/*
 * Drives the palace pages from a signed-in main screen, answering each Palace.* request with a
 * scripted reply. MainScreen sets the player's gold to 100, so ten levies (UseGold10 100) are
 * affordable but twenty (UseGold20 200) are not. MainScreen is public so MainTests can reuse it.
 * Palace adds the getPalacePage reply that opens the salary page. The promotion, hero and
 * formation tests start there and reach their pages through a button or tab.
 */
using Xunit;

// Palace (官邸): salary and levy, promotion, heroes and equipment, formation; from the main screen, the palace is
// opened by the reply of its opening command and its pages by their tabs.
public class PalaceTests
{
	// signed in, the main screen of a level 12 player with 100 gold
	public static readonly string MainScreen = CityTests.MainData().Replace("\"gold\":1234", "\"gold\":100");
	// the palace open on its salary page
	static readonly string Palace = MainScreen +
		"reply Palace.getPalacePage {\"Postion\":\"县令\",\"CurReputation\":50,\"CanGetSalary\":true,\"CanForce\":true,\"Coin\":3000," +
		"\"UseGold\":10,\"UseGold10\":100,\"UseGold20\":200,\"Event\":\"风调雨顺\",\"qiangzheng_money\":500}\nwait 1\n";
	/// <summary>
	/// This is the prefix of the salary and levy page's paths; it ends in a slash, so names are
	/// appended directly.
	/// </summary>
	const string Page = "UI Root/Ground/FengLu_UI/";
	/// <summary>
	/// This is the promotion page's root; sub-paths are added with a leading slash.
	/// </summary>
	const string Post = "UI Root/Ground/Shengguan_UI";

	[Fact]
	public void SalaryAndLevy()
	{
		// Claiming the salary sends getSalaryReply. Selecting ten and pressing levy opens the gold
		// confirm with UseGold10. Yes sends times 10, and the reply's CanForce false replaces the
		// cost label with the used-up text.
		string output = HostRun.InGame(Palace + "show UI Root/Ground\n" +
			"click " + Page + "Panel/Lingqu_btn\nreply Palace.getSalaryReply {}\nwait 1\n" +
			"click " + Page + "ten\nclick " + Page + "Panel/Qiangzheng_btn\nshow " + Page + "GoldUseTips\nclick " + Page + "GoldUseTips/Yes\n" +
			"reply Palace.getForceReplyBatch {\"UseGold\":12,\"UseGold10\":120,\"UseGold20\":240,\"CanForce\":false}\nwait 1\nshow " + Page + "Panel\n");
		Assert.Contains(Page + "Panel/zhiwei: \"县令\"", output);
		Assert.Contains(Page + "Panel/fenglu: \"3000\"", output);
		// Before a count is chosen, the levy cost label shows UseGold, 10.
		Assert.Contains(Page + "Panel/qiangzheng_yuanbao: \"10\"", output);
		Assert.Contains("request: Palace.getSalaryReply {}", output);
		Assert.Contains(Page + "GoldUseTips/Label2: \"你确定花费100元宝强征10次?\"", output);
		Assert.Contains("request: Palace.getForceReplyBatch {\"times\":10}", output);
		Assert.Contains(Page + "Panel/qiangzheng_yuanbao: \"当日强征次数已用完\"", output);
		// By the end, the salary button shows the grey background.
		Assert.Contains(Page + "Panel/Lingqu_btn/Background: [btn_grey]", output);
	}

	[Fact]
	public void LevyAboveTheGoldIsRefused()
	{
		// Twenty levies cost 200, more than the 100 gold held. Yes is refused with a toast, and no
		// batch request is sent.
		string output = HostRun.InGame(Palace +
			"click " + Page + "twenty\nclick " + Page + "Panel/Qiangzheng_btn\nclick " + Page + "GoldUseTips/Yes\nshow UI Root/warm_object\n");
		Assert.Contains("UI Root/warm_object/元宝不足/tx: \"元宝不足\"", output);
		Assert.DoesNotContain("request: Palace.getForceReplyBatch", output);
	}

	[Fact]
	public void Promotion()
	{
		// With Upgrade true, the page shows both the current and the next post, and the promote
		// button sends getUpgradeReply.
		string output = HostRun.InGame(Palace + "click " + Page + "Panel/Shengguan_UI\n" +
			"reply Palace.getPostionPage {\"CurPostion\":\"县令\",\"CurReputation\":30,\"CurCoin\":3000,\"CurMsg\":\"统帅+5\",\"NextPostion\":\"县丞\"," +
			"\"NextReputation\":20,\"NextCoin\":4000,\"NextMsg\":\"统帅+8\",\"Upgrade\":true}\nwait 1\nshow " + Post + "\n" +
			"click " + Post + "/Panel/Shengguan\nshow UI Root/warm_object\n");
		Assert.Contains("request: Palace.getPostionPage {}", output);
		Assert.Contains(Post + "/cur/guanzhi: \"县令\"", output);
		Assert.Contains(Post + "/next/guanzhi: \"县丞\"", output);
		Assert.Contains(Post + "/next/fenglu: \"4000\"", output);
		Assert.Contains("request: Palace.getUpgradeReply {}", output);
		Assert.Contains("warm_object/升官成功/tx: \"升官成功\"", output);
	}

	[Fact]
	public void TheTopPostHasNoPromotion()
	{
		// The reply has Upgrade false and no Next fields. The next panel shows the top-post text,
		// and the button only gives a toast.
		string output = HostRun.InGame(Palace + "click " + Page + "Panel/Shengguan_UI\n" +
			"reply Palace.getPostionPage {\"CurPostion\":\"丞相\",\"CurReputation\":900,\"CurCoin\":30000,\"CurMsg\":\"\",\"Upgrade\":false}\nwait 1\n" +
			"show " + Post + "/next\nclick " + Post + "/Panel/Shengguan\nshow UI Root/warm_object\n");
		Assert.Contains(Post + "/next/congratution_: \"恭喜您已达最高官职\"", output);
		Assert.Contains("warm_object/已达最高官职/tx: \"已达最高官职\"", output);
		Assert.DoesNotContain("request: Palace.getUpgradeReply", output);
	}

	[Fact]
	public void HeroStatsAndEquipment()
	{
		const string Wj = "UI Root/Ground/General_UI";
		// The page has one hero and one loose armour piece. The first click on the piece's head
		// opens its info window. The second click equips it through changeEquip, and the reply's
		// stats replace the shown ones.
		string output = HostRun.InGame(Palace + "click UI Root/Ground/Main_UI/Tab_wujiang\n" +
			"reply Palace.getHeroPage {\"HeroList\":[{\"heroId\":1,\"name\":\"关羽\",\"head\":\"guanyu\",\"level\":10,\"quality\":4,\"fosterPinJie\":2,\"skill\":1," +
			"\"weaponType\":1,\"hitPoint\":600,\"attack\":90,\"defense\":55,\"attack_add\":5,\"equipments\":{\"1\":{\"myToolId\":11," +
			"\"toolIndexName\":\"tiejian\",\"subType\":1,\"quality\":1}}}],\"toolList\":[{\"myToolId\":21,\"toolIndexName\":\"pijia\"," +
			"\"name\":\"皮甲\",\"subType\":8,\"quality\":1,\"defense\":15,\"fengmoValues\":{}}]}\nwait 1\nshow " + Wj + "\n" +
			"click " + Wj + "/BB_list/Panel/RoleHead_b\nshow UI Root/Ground/windows\nclick " + Wj + "/BB_list/Panel/RoleHead_b\n" +
			"reply Palace.changeEquip {\"hitPoint\":600,\"attack\":90,\"defense\":70,\"defense_add\":15}\nwait 1\nshow " + Wj + "\n");
		Assert.Contains("request: Palace.getHeroPage {}", output);
		// fosterPinJie 2 is added to the name as "(2品)".
		Assert.Contains(Wj + "/name: \"关羽(2品)\"", output);
		// The attack shows as attack, "+", attack_add, so 90 and 5 give "90+5".
		Assert.Contains(Wj + "/gneral_attribute/main_attribute/attack: \"90+5\"", output);
		// The reply gives only skill 1, so the skill name is resolved on the client.
		Assert.Contains(Wj + "/skill/skill_name: \"青龙斩\"", output);
		// The equipment under key "1" fills the weapon slot.
		Assert.Contains(Wj + "/weapon_bg/weapon: [tiejian]", output);
		Assert.Contains("UI Root/Ground/windows/area/shuxing: \"防御+15\"", output);
		// The request carries type 1, the hero's id and the loose tool's myToolId 21.
		Assert.Contains("request: Palace.changeEquip {\"type\":1,\"heroId\":1,\"myToolId\":21}", output);
		// The reply's defense 70 and defense_add 15 give "70+15".
		Assert.Contains(Wj + "/gneral_attribute/main_attribute/defense: \"70+15\"", output);
		Assert.Contains(Wj + "/fangju_bg/fangju: [pijia]", output);
	}

	[Fact]
	public void Formation()
	{
		const string Bz = "UI Root/Ground/BuZhen_UI";
		// Formation holds 9 slots, and -1 marks an empty one. Hero 1 at index 1 shows in pos2, so
		// the slot names count from 1. One hero placed with maxWarCount 3 gives "1/3". Dragging
		// hero 2 onto pos5 writes index 4, which is what Save sends.
		string output = HostRun.InGame(Palace + "click UI Root/Ground/Main_UI/Tab_buzhen\n" +
			"reply Palace.getFormationPage {\"HeroList\":[{\"heroId\":1,\"name\":\"关羽\",\"head\":\"guanyu\",\"level\":10,\"quality\":4}," +
			"{\"heroId\":2,\"name\":\"张辽\",\"head\":\"zhangliao\",\"level\":9,\"quality\":3}],\"Formation\":[-1,1,-1,-1,-1,-1,-1,-1,-1]," +
			"\"maxWarCount\":3}\nwait 1\nshow " + Bz + "\ndrag " + Bz + "/buzhen_generalList/2/head " + Bz + "/pos/pos5\nclick " + Bz + "/Save\n");
		Assert.Contains("request: Palace.getFormationPage {}", output);
		Assert.Contains(Bz + "/warCount: \"1/3\"", output);
		Assert.Contains(Bz + "/pos/pos2/head: [guanyu]", output);
		// A hero already placed is marked inwar in the list.
		Assert.Contains(Bz + "/buzhen_generalList/1/inwar: [inwar]", output);
		Assert.Contains(Bz + "/buzhen_generalList/2/name: \"张辽\"", output);
		Assert.Contains("request: Palace.saveFormation {\"Formation\":[-1,1,-1,-1,2,-1,-1,-1,-1]}", output);
		// The drag and save must raise no exception.
		Assert.DoesNotContain("exception:", output);
	}
}
