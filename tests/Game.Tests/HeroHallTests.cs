/*
 * Drives the hero hall through scripted runs of the host. Each fact signs in and replies the main
 * screen and the recruit list through Hall. It then clicks, feeds server replies and shows UI
 * paths, asserting on the printed requests and widget texts. The other pages open from a Main_UI
 * tab, whose click must be followed by the owned-hero reply from Owned. Each reply has to come
 * after the command that asks for it, and the waits let a reply land before the next show.
 */
using Xunit;

// Hero hall (点将台): recruiting, soul refining, passing growth on, fostering; the hall is opened by the reply of its
// opening command (the recruit list) and its other pages by their tabs, which ask for the owned heroes.
public class HeroHallTests
{
	// the player (level 12) in the hall, on the recruit page
	static string Hall(string recruitable)
	{
		// Wraps the given comma-joined hero objects in the recruit-list array. For example,
		// Hall(Zhangliao + "," + Ganning) makes a two-hero list.
		return PalaceTests.MainScreen + "reply Hero.getRecruitHeroList {\"getRecruitHeroListResult\":[" + recruitable + "]}\nwait 1\n";
	}
	/// <summary>
	/// Needs level 10, which the level-12 player has, and a requireJianghun of 3, which Recruit
	/// expects as buy_paypoint. LongerRecruitListGetsItsRows uses it as a template and swaps in
	/// each heroId and name.
	/// </summary>
	const string Zhangliao = "{\"heroId\":2,\"name\":\"张辽\",\"head\":\"zhangliao\",\"desc\":\"魏国名将\",\"quality\":3,\"skill\":2,\"requireLevel\":10,\"requireJianghun\":3}";
	/// <summary>
	/// Needs level 20, above the player's 12, and has no desc. RecruitingNeedsTheHerosLevel relies
	/// on it to get the level notice instead of a buy label.
	/// </summary>
	const string Ganning = "{\"heroId\":3,\"name\":\"甘宁\",\"head\":\"ganning\",\"quality\":3,\"skill\":3,\"requireLevel\":20}";
	// the owned heroes, after a tab's request
	static string Owned(int freeCount)
	{
		// Hero 1 carries the max values the refining page shows, for example maxPower 120. Hero 2
		// shares Zhangliao's id, so it can be the heir when growth is passed on. The freeCount
		// feeds the free-uses text: Owned(2) gives "今天免费2次".
		return "reply hero.getHeroList {\"freeCount\":" + freeCount + ",\"getHeroListResult\":[" +
			"{\"heroId\":1,\"name\":\"关羽\",\"head\":\"guanyu\",\"level\":10,\"quality\":4,\"skill\":1,\"type\":2,\"attack\":90,\"power\":88,\"maxPower\":120," +
			"\"command\":70,\"maxCommand\":100,\"intelligence\":50,\"maxIntelligence\":90}," +
			"{\"heroId\":2,\"name\":\"张辽\",\"head\":\"zhangliao\",\"level\":5,\"quality\":3,\"skill\":2,\"attack\":40}]}\nwait 1\n";
	}
	const string Choose = "UI Root/DJT/Choose_general_UI/Panel/buy";
	const string Lh = "UI Root/DJT/LianHun_UI/Panel";

	[Fact]
	public void Recruit()
	{
		// The first listed hero, 张辽, is the one bought; the recruitHero reply returns his heroId
		// 2.
		string output = HostRun.InGame(Hall(Zhangliao + "," + Ganning) + "show UI Root/DJT/Choose_general_UI\nclick " + Choose + "/buy_general\n" +
			"reply hero.recruitHero {\"recruitHeroResult\":{\"heroId\":2,\"name\":\"张辽\",\"level\":1,\"quality\":3}}\nwait 1\n" +
			"show UI Root/DJT/Choose_general_UI\n");
		Assert.Contains("UI Root/DJT/Choose_general_UI/Panel/general_info/introduce: \"魏国名将\"", output);
		Assert.Contains(Choose + "/buy_paypoint: \"3\"", output);
		Assert.Contains("request: hero.recruitHero {\"heroId\":2}", output);
		// The search starts at the reply's echo, because the earlier show did list 张辽; only what
		// was printed after recruiting must lack him.
		Assert.DoesNotContain("RoleHead/name: \"张辽\"", output.Substring(output.IndexOf("reply hero.recruitHero")));
		Assert.Contains("RoleHead/name: \"甘宁\"", output);
	}

	// the recruit list comes again, one hero longer than its seven: every hero gets a row
	[Fact]
	public void LongerRecruitListGetsItsRows()
	{
		string heroes = "";
		// Builds eight heroes, ids 2 to 9 named 将2 to 将9. Only the first has no leading comma.
		for (int id = 2; id < 10; id++)
			heroes += (id > 2 ? "," : "") + Zhangliao.Replace("\"heroId\":2,\"name\":\"张辽\"", "\"heroId\":" + id + ",\"name\":\"将" + id + "\"");
		// Cutting at the last ",{" drops the final hero, so the first list has seven. The second
		// reply then sends all eight.
		string output = HostRun.InGame(Hall(heroes.Substring(0, heroes.LastIndexOf(",{"))) +
			"reply Hero.getRecruitHeroList {\"getRecruitHeroListResult\":[" + heroes + "]}\nwait 1\nshow UI Root/DJT/Choose_general_UI/general_list\n");
		// Checking only the output of the last show proves that the eighth hero got a row of its
		// own.
		Assert.Contains("RoleHead/name: \"将9\"", output.Substring(output.LastIndexOf("> show")));
	}

	[Fact]
	public void RecruitingNeedsTheHerosLevel()
	{
		// Ganning is the only hero, so the page shows him without a click.
		string output = HostRun.InGame(Hall(Ganning) + "show " + Choose + "\n");
		Assert.Contains(Choose + "/buy_des: \"需要等级\"", output);
		Assert.Contains(Choose + "/buy_levelValue: \"20\"", output);
		// No label on the buy button is printed while the level is short.
		Assert.DoesNotContain(Choose + "/buy_general/Label", output);
	}

	[Fact]
	public void RefineASoul()
	{
		// After Tab_Equipment1, Owned(2) leaves free uses. The paid refining (pay_in_yuanbao)
		// therefore goes out without the gold question that RefiningWithGoldAsksFirst gets with
		// Owned(0). The reply's changeValues and freeCount update the page, and Tihuan_btn
		// confirms with action 0.
		string output = HostRun.InGame(Hall(Zhangliao) + "click UI Root/DJT/Main_UI/Tab_Equipment1\n" + Owned(2) + "show " + Lh + "\n" +
			"click " + Lh + "/pay/pay_in_yuanbao\nclick " + Lh + "/Button/LianHun_Btn\n" +
			"reply hero.lianHun {\"heroId\":1,\"freeCount\":1,\"changeValues\":{\"power\":3,\"command\":-2,\"intelligence\":1}}\nwait 1\n" +
			"show " + Lh + "\nclick " + Lh + "/Button/Tihuan_btn\n");
		Assert.Contains("request: hero.getHeroList {}", output);
		Assert.Contains(Lh + "/attribute/power/max: \"120\"", output);
		Assert.Contains(Lh + "/pay/free_cost: \"今天免费2次\"", output);
		Assert.Contains("request: hero.lianHun {\"heroId\":1,\"type\":2}", output);
		// A positive change gets a "+" sign added, while the -2 for command keeps its minus.
		Assert.Contains(Lh + "/attribute/power/chang: \"+3\"", output);
		Assert.Contains(Lh + "/attribute/command/chang: \"-2\"", output);
		Assert.Contains(Lh + "/pay/free_cost: \"今天免费1次\"", output);
		Assert.Contains("request: hero.conFirmLianHun {\"heroId\":1,\"action\":0}", output);
	}

	[Fact]
	public void RefiningWithGoldAsksFirst()
	{
		string output = HostRun.InGame(Hall(Zhangliao) + "click UI Root/DJT/Main_UI/Tab_Equipment1\n" + Owned(0) +
			"click " + Lh + "/pay/pay_in_yuanbao\nclick " + Lh + "/Button/LianHun_Btn\nshow UI Root/DJT/LianHun_UI/GoldUseTips\n" +
			"click UI Root/DJT/LianHun_UI/GoldUseTips/Yes\n");
		// Cuts the output at the Yes click's echo. Before that point the question must be printed
		// and no lianHun request sent; after it, the request appears.
		string asked = output.Substring(0, output.IndexOf("> click UI Root/DJT/LianHun_UI/GoldUseTips/Yes"));
		Assert.Contains("GoldUseTips/Label2: \"你确定花费10元宝进行高级炼魂\"", asked);
		Assert.DoesNotContain("request: hero.lianHun", asked);
		Assert.Contains("request: hero.lianHun {\"heroId\":1,\"type\":2}", output);
	}

	[Fact]
	public void PassGrowthOn()
	{
		const string Cc = "UI Root/DJT/Chuancheng_UI";
		const string Role = "UI Root/DJT/ChuanchengList/list/Panel/ChuanchengRole/head";
		// The same first-row path is clicked for both slots. The request shows 关羽 going to the
		// before slot and 张辽 to the after slot. The heritage reply previews level 10 and attack
		// 70, and kaishichancheng opens the warning clone whose yes confirms with the same ids.
		string output = HostRun.InGame(Hall(Zhangliao) + "click UI Root/DJT/Main_UI/Tab_Equipment2\n" + Owned(0) +
			"click " + Cc + "/Panel/before_info/before\nclick " + Role + "\nwait 1\nclick " + Cc + "/Panel/after_info/after\nclick " + Role + "\n" +
			"reply hero.heritage {\"heritageHeroId\":2,\"heritageResult\":{\"level\":10,\"attack\":70}}\nwait 1\nshow " + Cc + "/Panel/after_info\n" +
			"click " + Cc + "/Panel/kaishichancheng\nshow " + Cc + "/chuancheng_warm(Clone)\nclick " + Cc + "/chuancheng_warm(Clone)/yes\n");
		Assert.Contains("request: hero.heritage {\"heritagedHeroId\":1,\"heritageHeroId\":2,\"type\":1}", output);
		Assert.Contains(Cc + "/Panel/after_info/level_row/level_: \"Lv10\"", output);
		Assert.Contains(Cc + "/Panel/after_info/atk_row/atk_: \"70\"", output);
		Assert.Contains("chuancheng_warm(Clone)/warm: \"你确定将【关羽】普通传承给【张辽】?\"", output);
		Assert.Contains("request: hero.confirmHeritage {\"heritagedHeroId\":1,\"heritageHeroId\":2,\"type\":1}", output);
	}

	[Fact]
	public void FosterAHero()
	{
		const string Py = "UI Root/DJT/PeiYang_UI/Panel";
		// Tab_Equipment3 asks for hero 1's foster info. Its cost of 5000 and addExperience of 10
		// make the cost text. The fosterHero reply's newData raises the experience bar to 60, and
		// its addExperience of 20 shows in a floating tip.
		string output = HostRun.InGame(Hall(Zhangliao) + "click UI Root/DJT/Main_UI/Tab_Equipment3\n" + Owned(0) +
			"reply Hero.getHeroFosterInfo {\"currentPinjie\":2,\"currentStar\":3,\"currentExperience\":40,\"maxExperience\":100,\"cost\":5000,\"addExperience\":10,\"currentEffectValue\":{},\"nextEffectValue\":{}}\nwait 1\n" +
			"show " + Py + "\nclick " + Py + "/Peiyang_Btn\n" +
			"reply Hero.fosterHero {\"addExperience\":20,\"critType\":1,\"newData\":{\"currentPinjie\":2,\"currentStar\":3,\"currentExperience\":60,\"maxExperience\":100,\"currentEffectValue\":{},\"nextEffectValue\":{}}}\n" +
			"wait 1\nshow " + Py + "/zhenfa\nshow UI Root/warm_object\n");
		Assert.Contains("request: Hero.getHeroFosterInfo {\"heroId\":1}", output);
		Assert.Contains(Py + "/zhenfa/now_star: \"3星\"", output);
		Assert.Contains(Py + "/cost_exp: \"花费5000银两获得10培养经验\"", output);
		Assert.Contains("request: Hero.fosterHero {\"heroId\":1}", output);
		Assert.Contains(Py + "/zhenfa/exp_bar/now_exp: \"60\"", output);
		// The tip's node is named after its own text, so the path begins with "获得培养经验20".
		Assert.Contains("获得培养经验20/tx: \"获得培养经验20\"", output);
	}
}
