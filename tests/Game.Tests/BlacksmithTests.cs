/*
 * Drives the blacksmith screen through HostRun.InGame with a script of replies, waits, clicks and
 * shows, then searches the printed log for request lines and shown widget texts. Every test starts
 * from Open: the main data, then a getHeroList reply in which hero 0 wears the sword (id 11,
 * strengthen level 5) and the bag holds an armour (id 21). Each reply is placed after the click
 * that sends its request, so the order of the script matters. The tests check both what is asked
 * of the server and what each page shows from the replies.
 */
using Xunit;

// Blacksmith (神兵坊): the reply of its opening command opens SBF on the strengthening page; the tabs put the
// recast, seal and compound pages; each reply goes through the router to the page.
public class BlacksmithTests
{
	/// <summary>
	/// Shared sword record that tests vary with Replace, so ":5," must stay unique to
	/// strengthenLevel (5 becomes 6), and "铁剑" appears only in the name while toolIndexName stays
	/// "tiejian".
	/// </summary>
	internal const string Sword = "{\"myToolId\":11,\"toolIndexName\":\"tiejian\",\"name\":\"铁剑\",\"quality\":1,\"subType\":1," +
		"\"strengthenLevel\":5,\"attack\":30,\"fengmoValues\":{}}";
	// the lord wears what lordEquipments gives; a leather armour lies in the bag
	static readonly string Open = CityTests.MainData() + "reply Blacksmith.getHeroList {\"heroList\":[{\"heroId\":0,\"level\":12,\"quality\":2,\"equipments\":{\"1\":" + Sword +
		"}}],\"toolList\":[{\"myToolId\":21,\"toolIndexName\":\"pijia\",\"name\":\"皮甲\",\"quality\":1,\"subType\":8,\"defense\":12,\"fengmoValues\":{}}]}\nwait 1\n";

	[Fact]
	public void StrengthenTheSwordThenPickTheArmourFromTheBag()
	{
		// Opening asks strengthen for the worn sword with no click; the reply fills the preview,
		// up_grade confirms, and the BB_UI tab then picks the armour from the bag, which asks
		// strengthen again, this time for id 21.
		string o = HostRun.InGame(Open +
			"reply Blacksmith.strengthen {\"aftStrength\":{\"attack\":33},\"success\":80,\"cost\":1000,\"friendInfo\":\"张飞\",\"friendEffect\":\"+5%\"}\nwait 0.5\n" +
			"show UI Root/SBF/QH_UI\nclick UI Root/SBF/QH_UI/up_grade\n" +
			"reply Blacksmith.confirmStrengthen {\"newEquipment\":" + Sword.Replace(":5,", ":6,") + "}\nwait 0.5\nshow UI Root/SBF/QH_UI/qianghuadengji\n" +
			"click UI Root/SBF/QH_UI/BB_UI\nwait 0.5\nclick UI Root/SBF/BB_UI/BB_list/Panel/RoleHead_b\nwait 0.2\nshow UI Root/SBF/QH_UI/yuanshishuxing\n");
		Assert.Contains("request: Blacksmith.strengthen {\"myToolId\":11}", o);
		// Lv5 is the sword's strengthenLevel, and new_level shows one above it before any confirm.
		Assert.Contains("QH_UI/qianghuadengji: \"Lv5\"", o);
		Assert.Contains("QH_UI/new_level: \"Lv6\"", o);
		// Attack 33 comes from aftStrength, and success 80 is shown as a percent.
		Assert.Contains("QH_UI/qianghuaxiaoguo: \"攻击+33\"", o);
		Assert.Contains("QH_UI/qianghuafeiyong: \"1000银两\"", o);
		Assert.Contains("QH_UI/chenggongjilv: \"80%\"", o);
		// The confirm adds heroId 0, the hero wearing the sword.
		Assert.Contains("request: Blacksmith.confirmStrengthen {\"heroId\":0,\"myToolId\":11}", o);
		// Lv6 shows only after the confirm reply, whose record was raised from 5 to 6.
		Assert.Contains("QH_UI/qianghuadengji: \"Lv6\"", o);
		Assert.Contains("request: Blacksmith.strengthen {\"myToolId\":21}", o);
		// Base stat of the picked armour, taken from its defense 12 in toolList.
		Assert.Contains("QH_UI/yuanshishuxing: \"防御+12\"", o);
	}

	[Fact]
	public void RecastTheSwordPayingGoldForTheMissingIron()
	{
		// The DZ_UI button is shown before castMetal answers and clicked after it, which opens the
		// gold prompt with the reply's cost 30.
		string o = HostRun.InGame(Open + "click UI Root/SBF/Main_UI/ZZ_UI\nwait 0.2\nshow UI Root/SBF/ZZ_UI/DZ_UI\n" +
			"reply Blacksmith.castMetal {\"aftEquipment\":{\"toolIndexName\":\"tiejian\",\"name\":\"精铁剑\",\"quality\":2,\"attack\":50}," +
			"\"materialInfo\":[{\"name\":\"精铁\",\"requireCount\":5,\"count\":2}],\"cost\":30,\"info\":\"\"}\nwait 0.5\n" +
			"show UI Root/SBF/ZZ_UI\nclick UI Root/SBF/ZZ_UI/DZ_UI\nwait 0.2\nshow UI Root/SBF/DZ_UI/cost\nclick UI Root/SBF/DZ_UI/btns/yes_dz\n" +
			"reply Blacksmith.confirmCastMetal {\"newEquipment\":" + Sword.Replace("铁剑", "精铁剑") + "}\nwait 0.5\nshow UI Root/SBF/ZZ_UI/b_name\n");
		Assert.Contains("request: Blacksmith.castMetal {\"myToolId\":11,\"heroId\":0}", o);
		// Only the log before the castMetal reply is searched, because until then the button shows
		// the grey sprite.
		Assert.Contains("ZZ_UI/DZ_UI/Background: [btn_grey0]", o.Substring(0, o.IndexOf("> reply Blacksmith.castMetal")));
		Assert.Contains("ZZ_UI/a_name: \"精铁剑\"", o);
		// count 2 of requireCount 5 gives "(2/5)".
		Assert.Contains("ZZ_UI/cailiao1/num: \"(2/5)\"", o);
		Assert.Contains("DZ_UI/cost: \"是否花费30元宝直接打造?\"", o);
		Assert.Contains("request: Blacksmith.confirmCastMetal {\"myToolId\":11,\"heroId\":0}", o);
		Assert.Contains("ZZ_UI/b_name: \"精铁剑\"", o);
	}

	// no sealing stone: the gold confirm; then the lord takes the sword off: nothing to seal
	[Fact]
	public void SealTheSwordWithGoldForTheStoneButNothingWhenNothingIsWorn()
	{
		// stoneCount 0 makes btn_fm open the gold prompt instead of sending at once; the second
		// getHeroList reply has no equipments, so the later btn_fm click only warns.
		string o = HostRun.InGame(Open + "click UI Root/SBF/Main_UI/FM_UI\nwait 0.3\n" +
			"reply Blacksmith.getEquipmentFengmoStatus {\"currentLevel\":1,\"currentAdd\":{\"attack\":{\"number\":10}},\"blessAdd\":{}," +
			"\"preFengmoValue\":[],\"stoneCount\":0,\"stoneName\":\"封魔石\",\"costGold\":20,\"assestCost\":500,\"currentPerc\":0.5,\"currentBless\":0.25}\nwait 0.5\n" +
			"show UI Root/SBF/FM_UI\nclick UI Root/SBF/FM_UI/btn_fm\nwait 0.2\nshow UI Root/SBF/FM_UI/GoldUseTips/Label2\nclick UI Root/SBF/FM_UI/GoldUseTips/Yes\n" +
			"reply Blacksmith.confirmFengmo {\"currentAdd\":{\"attack\":{\"number\":14}},\"blessAdd\":{},\"currentPerc\":0.75,\"currentBless\":0.25," +
			"\"fengmoResult\":true,\"stoneCount\":0,\"stoneName\":\"封魔石\",\"costGold\":20}\nwait 0.3\nshow UI Root/SBF/FM_UI/value\nshow UI Root/warm_object\n" +
			"reply Blacksmith.getHeroList {\"heroList\":[{\"heroId\":0,\"level\":12,\"quality\":2}]}\nwait 0.5\nclick UI Root/SBF/FM_UI/btn_fm\nwait 0.2\nshow UI Root/warm_object\n");
		Assert.Contains("request: Blacksmith.getEquipmentFengmoStatus {\"myToolId\":11}", o);
		Assert.Contains("FM_UI/level: \"1阶\"", o);
		Assert.Contains("FM_UI/value: \"攻击+10\"", o);
		// currentPerc 0.5 shows as 50%.
		Assert.Contains("FM_UI/percent_bar/percent: \"完美度50%\"", o);
		Assert.Contains("FM_UI/gold_cost/gold: \"20购买封魔石\"", o);
		// With no stone, the 20 is the reply's costGold.
		Assert.Contains("GoldUseTips/Label2: \"你确定花费20元宝，代替1个封魔石?\"", o);
		Assert.Contains("request: Blacksmith.confirmFengmo {\"myToolId\":11}", o);
		Assert.Contains("FM_UI/value: \"攻击+14\"", o);
		// fengmoResult true; the "/tx" suffix matches the message text under any parent.
		Assert.Contains("/tx: \"封魔成功\"", o);
		Assert.Contains("/tx: \"请穿上装备后再进行封魔\"", o);
		// One confirm only: the click after the sword was taken off sends nothing.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "request: Blacksmith.confirmFengmo"));
		// nor is the taken-off sword's seal asked for again
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "request: Blacksmith.getEquipmentFengmoStatus"));
	}

	// two gems: they show, but not lit for compounding (four are needed)
	[Fact]
	public void CompoundJadesButTwoAreNotLit()
	{
		// toolType 4 lists one jade stack of count 2; clicking its row asks compoundJade for id
		// 31, and hecheng asks the confirm for the same id.
		string o = HostRun.InGame(Open + "click UI Root/SBF/Main_UI/HC_UI\nwait 0.3\n" +
			"reply Blacksmith.getToolList {\"toolType\":4,\"toolList\":[{\"myToolId\":31,\"toolIndexName\":\"gongjiyushi\",\"name\":\"攻击玉石\",\"count\":2}]}\nwait 0.5\n" +
			"click UI Root/SBF/HC_UI/baoshi_list/Panel/Baoshi_role\n" +
			"reply Blacksmith.compoundJade {\"newJade\":{\"toolIndexName\":\"gongjiyushi2\",\"name\":\"2级攻击玉石\",\"tooDesc\":\"攻击+20\"},\"compoundCost\":100}\n" +
			"wait 0.3\nshow UI Root/SBF/HC_UI\nclick UI Root/SBF/HC_UI/hecheng\nreply Blacksmith.confirmCompoundJade {\"newJadeList\":" +
			"[{\"myToolId\":33,\"toolIndexName\":\"gongjiyushi2\",\"name\":\"2级攻击玉石\",\"count\":1}]}\nwait 0.5\nshow UI Root/SBF/HC_UI/baoshi_list\n");
		Assert.Contains("request: Blacksmith.compoundJade {\"myToolId\":31}", o);
		Assert.Contains("HC_UI/baoshi2: [gongjiyushi]", o);
		// With a count of 2, no third slot appears in the log.
		Assert.DoesNotContain("HC_UI/baoshi3", o);
		Assert.DoesNotContain("HC_UI/back_light", o);
		Assert.Contains("HC_UI/name: \"2级攻击玉石\"", o);
		Assert.Contains("HC_UI/cost_p/cost: \"100\"", o);
		Assert.Contains("request: Blacksmith.confirmCompoundJade {\"myToolId\":31}", o);
		// The row now carries the name from newJadeList.
		Assert.Contains("Baoshi_role/name: \"2级攻击玉石\"", o);
	}
}
