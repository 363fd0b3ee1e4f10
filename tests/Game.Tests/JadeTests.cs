/*
 * Exercises the jade workshop's punching, inlay and compound pages against scripted server
 * replies. Open signs in, gives the main data and replies one hero, id 0, wearing the sword in
 * slot "1" with a single empty hole. The XQ_UI and HC_UI tabs each ask for the tool list, answered
 * with toolType 4 and the Gem object at the count the test needs. Each test asserts on the
 * requests printed and on the widgets shown after each reply.
 */
using Xunit;

// Jade workshop (玉石台): the reply of its opening command opens YST on the punching page; the tabs put the inlay
// and compound pages; each reply goes through the router to the page.
public class JadeTests
{
	// a blue (quality 3: at most 4 holes) sword with holes as given
	static string Sword(int holeCount, string holes) => "{\"myToolId\":11,\"toolIndexName\":\"tiejian\",\"name\":\"铁剑\",\"quality\":3," +
		"\"subType\":1,\"attack\":30,\"fengmoValues\":{},\"holeCount\":" + holeCount + ",\"holes\":[" + holes + "]}";
	/// <summary>
	/// Hero id 0 is the heroId sent in the makeHole and mountJade requests. The mountCostParam of
	/// 100 reappears as the cost of an inlaid hole.
	/// </summary>
	static readonly string Open = CityTests.MainData() + "reply Jade.getHeroList {\"heroList\":[{\"heroId\":0,\"level\":12,\"quality\":2," +
		"\"equipments\":{\"1\":" + Sword(1, "null") + "}}],\"toolList\":[],\"mountCostParam\":100}\nwait 1\n";
	/// <summary>
	/// Left open after "count": so callers append a number and the closing brace. For example, Gem
	/// + "2}" is two attack jades with tool id 31.
	/// </summary>
	const string Gem = "{\"myToolId\":31,\"toolIndexName\":\"gongjiyushi\",\"name\":\"攻击玉石\",\"subType\":1,\"tooDesc\":\"攻击+10\",\"count\":";
	/// <summary>
	/// With no drill stone owned, each punch asks for gold, and the costGold of 10 shows in the
	/// drill info and the question. It is replied again after a punch so the page refreshes.
	/// </summary>
	const string NoStone = "reply Jade.getMakeHoleInfo {\"toolIndexName\":\"dakongzuan\",\"randomType\":2,\"ownStoneCount\":0,\"costAssets\":300,\"costGold\":10}\nwait 0.3\n";

	// no drill stone: each punch asks to pay gold; the holes stop at the quality's maximum
	[Fact]
	public void PunchOnceThenToTheTopPayingGold()
	{
		// Clicking the weapon shows its tooltip window and asks for the hole info. one_time then
		// asks first and, after Yes, sends makeHole; the reply has 2 holes. max_time with Yes
		// sends oneKeyMakeHole with useGold, and the reply brings the sword to 4 holes, the top
		// for quality 3.
		string o = HostRun.InGame(Open + "show UI Root/YST/DK_UI/holes\nclick UI Root/YST/DK_UI/weapon/weapon\nwait 0.2\nshow UI Root/YST/windows\n" + NoStone + "show UI Root/YST/DK_UI/drill_info\n" +
			"click UI Root/YST/DK_UI/one_time\nwait 0.2\nshow UI Root/YST/DK_UI/GoldUseTips/Label2\nclick UI Root/YST/DK_UI/GoldUseTips/Yes\n" +
			"reply Jade.makeHole {\"hole\":1,\"newEquipment\":" + Sword(2, "null,null") + "}\nwait 0.3\n" + NoStone +
			"click UI Root/YST/DK_UI/max_time\nwait 0.2\nclick UI Root/YST/DK_UI/GoldUseTips/Yes\n" +
			"reply Jade.oneKeyMakeHole {\"newEquipment\":" + Sword(4, "null,null,null,null") + "}\nwait 0.3\nshow UI Root/YST/DK_UI\n");
		Assert.Contains("request: Jade.getMakeHoleInfo {\"myToolId\":11}", o);
		// With holeCount 1, hole 2 is still locked, and hole 5 is beyond what quality 3 allows.
		Assert.Contains("holes/hole2/lock_on: [lock_on]", o);
		Assert.Contains("holes/hole5/nonactivated: [nonactivated]", o);
		Assert.Contains("drill_info/gold: \"10元宝购买打孔钻\"", o);
		Assert.Contains("GoldUseTips/Label2: \"你确定使用10元宝 购买\\n打孔钻进行打孔?\"", o);
		Assert.Contains("request: Jade.makeHole {\"myToolId\":11,\"heroId\":0}", o);
		Assert.Contains("request: Jade.oneKeyMakeHole {\"myToolId\":11,\"heroId\":0,\"useGold\":true}", o);
		// At 4 holes, hole 4 is unlocked and hole 6 stays unactivated, with the warning naming
		// holes 5 and 6.
		Assert.Contains("holes/hole4/lock_off: [lock_off]", o);
		Assert.Contains("holes/hole6/nonactivated: [nonactivated]", o);
		Assert.Contains("DK_UI/warm_tx: \"需要史诗品质装备\\n开启孔5，孔6\"", o);
		// the sword's tooltip (its reply has no tooDesc)
		Assert.Contains("YST/windows/area/shuxing: \"攻击+30\"", o);
	}

	[Fact]
	public void InlayAJadeByDraggingItThenDragItOut()
	{
		// Dragging jade row 1 onto hole1 sends mountJade. The reply puts the jade in the hole and
		// leaves one in the row. Dragging the jade back to the jade box sends a removal, and the
		// reply leaves the hole empty and the count back at 2.
		string o = HostRun.InGame(Open + "click UI Root/YST/Main_UI/XQ_UI\nwait 0.3\n" +
			"reply Jade.getToolList {\"toolType\":4,\"toolList\":[" + Gem + "2}]}\nwait 0.3\nshow UI Root/YST/XQ_UI\n" +
			"drag UI Root/YST/XQ_UI/yushi1 UI Root/YST/XQ_UI/holes/hole1/baoshi\n" +
			"reply Jade.mountJade {\"holeId\":0,\"newEquipment\":" + Sword(1, Gem + "1}") + ",\"newJadeList\":[" + Gem + "1}]}\nwait 0.3\n" +
			"show UI Root/YST/XQ_UI/holes/hole1\nshow UI Root/YST/XQ_UI/yushi1\nshow UI Root/warm_object\n" +
			"drag UI Root/YST/XQ_UI/holes/hole1/baoshi UI Root/YST/XQ_UI/yushikuang\n" +
			"reply Jade.mountJade {\"holeId\":0,\"newEquipment\":" + Sword(1, "null") + ",\"newJadeList\":[" + Gem + "2}]}\nwait 0.3\nshow UI Root/warm_object\n");
		Assert.Contains("holes/hole1/no_jade: \"未镶嵌\"", o);
		Assert.Contains("XQ_UI/yushi1/Panel/num: \"2\"", o);
		// The page's hole1 is sent as holeId 0.
		Assert.Contains("request: Jade.mountJade {\"myToolId_jade\":31,\"myToolId_equipment\":11,\"holeId\":0,\"heroId\":0}", o);
		Assert.Contains("holes/hole1/baoshi/tx: [gongjiyushi]", o);
		Assert.Contains("holes/hole1/effect: \"攻击+10\"", o);
		Assert.Contains("holes/hole1/cost/hecheng_cost: \"100\"", o);
		Assert.Contains("XQ_UI/yushi1/Panel/num: \"1\"", o);
		Assert.Contains("/tx: \"镶嵌成功\"", o);
		// A jade id of -1 asks to take the jade out of the hole.
		Assert.Contains("request: Jade.mountJade {\"myToolId_jade\":-1,\"myToolId_equipment\":11,\"holeId\":0,\"heroId\":0}", o);
		Assert.Contains("/tx: \"摘除成功\"", o);
	}

	// four gems: lit for compounding; the page picks the first jade by itself
	[Fact]
	public void CompoundFourJades()
	{
		// With four jades the page picks jade 31 itself and sends compoundJade without a click;
		// the reply previews the next level's 攻击+20. hecheng confirms, and the newJadeList reply
		// refreshes the jade list.
		string o = HostRun.InGame(Open + "click UI Root/YST/Main_UI/HC_UI\nwait 0.3\n" +
			"reply Jade.getToolList {\"toolType\":4,\"toolList\":[" + Gem + "4}]}\nwait 0.5\n" +
			"reply Jade.compoundJade {\"newJade\":{\"toolIndexName\":\"gongjiyushi2\",\"name\":\"2级攻击玉石\",\"tooDesc\":\"攻击+20\"},\"compoundCost\":100}\n" +
			"wait 0.3\nshow UI Root/YST/HC_UI\nclick UI Root/YST/HC_UI/hecheng\nreply Jade.confirmCompoundJade {\"newJadeList\":" +
			"[{\"myToolId\":33,\"toolIndexName\":\"gongjiyushi2\",\"name\":\"2级攻击玉石\",\"count\":1}]}\nwait 0.5\nshow UI Root/YST/HC_UI/baoshi_list\n");
		Assert.Contains("request: Jade.compoundJade {\"myToolId\":31}", o);
		// A count of 4 fills every slot up to the fourth, which is why the back light is lit.
		Assert.Contains("HC_UI/baoshi4: [gongjiyushi]", o);
		Assert.Contains("HC_UI/back_light: [back_light]", o);
		Assert.Contains("HC_UI/xiaoguo: \"攻击+20\"", o);
		Assert.Contains("request: Jade.confirmCompoundJade {\"myToolId\":31}", o);
		Assert.Contains("Baoshi_role/name: \"2级攻击玉石\"", o);
	}
}
