/*
 * Each test opens the bag with Open, drives one action through its Tool.* request and reply, and
 * checks the texts of the bag and its dialogs. Sell and Compound are dialog paths inside the bag.
 * Count tells how often a request went out. Whether a dialog closed is judged only on the output
 * after the last show of the bag.
 */
using Xunit;

// Bag: from the main screen's bag button through the Tool.* replies to what the bag and its dialogs show.
public class BagTests
{
	const string Bag = "UI Root/Bag", Sell = Bag + "/SellComfirmDlg", Compound = Bag + "/CompoundConfirmDlg";

	// the bag open on a tab, the reply's one item selected
	static string Open(string tab, string item)
	{
		// The Tool.getList reply follows the tab click, so it answers that tab's request. Item_0
		// is clicked only after the half-second wait, which selects the reply's one item.
		return CityTests.MainData() + "click UI Root/Main_UI/tool/tool_h/bag\nwait 1\nclick " + Bag + "/Tabs/" + tab + "\n" +
			"reply Tool.getList {\"toolList\":[" + item + "]}\nwait 0.5\nclick " + Bag + "/Grid/Item_0\n";
	}

	/// <summary>
	/// Five armour pieces: the sell tests' highest valid count is 5, and the full stack is worth
	/// 500.
	/// </summary>
	const string Armour = "{\"myToolId\":12,\"toolIndexName\":\"pijia\",\"count\":5}";
	/// <summary>
	/// Seven level-1 jades; at 3 per make, 7 / 3 allows 2 compounds.
	/// </summary>
	const string Jade = "{\"myToolId\":21,\"toolIndexName\":\"gongjiyushi\",\"count\":7}";

	/// <summary>
	/// Splitting on text gives one piece more than its occurrences, so two matches give three
	/// pieces and a count of 2. Matches do not overlap.
	/// </summary>
	static int Count(string output, string text) { return output.Split(text).Length - 1; }

	/// <summary>
	/// Opening the bag sends type 0 and the tool tab sends type 1. The tab is clicked a second time
	/// after the use, yet only one type 1 request may go out. The detail text is the item name and
	/// its description joined by a newline.
	/// </summary>
	[Fact]
	public void TabsAskForTheirKindAndAnItemIsShownAndUsed()
	{
		string output = HostRun.InGame(Open("Switch_Btn_Tool", "{\"myToolId\":31,\"toolIndexName\":\"jingyandan\",\"count\":2}") +
			"show " + Bag + "\nclick " + Bag + "/Use\nreply Tool.useTool {}\nwait 0.6\nclick " + Bag + "/Tabs/Switch_Btn_Tool\n" +
			"show " + Bag + "/Grid\n");
		Assert.Contains("request: Tool.getList {\"type\":0}", output);
		Assert.Equal(1, Count(output, "request: Tool.getList {\"type\":1}"));
		Assert.Contains(Bag + "/Grid/Item_0/Icon: [jingyandan]", output);
		Assert.Contains(Bag + "/Grid/Item_0/Count: \"2\"", output);
		Assert.Contains(Bag + "/Detail/Des: \"经验丹\\n使用后武将获得经验\"", output);
		Assert.Contains("request: Tool.useTool {\"myToolId\":31}", output);
		Assert.Contains(Bag + "/Grid/Item_0/Count: \"\"", output);
	}

	[Fact]
	public void SoldCountLeavesTheCell()
	{
		// Coin is the price times the count: 500 for all 5 pieces and 200 after typing 2, so 100
		// each. After the sell reply the cell shows 3 left, and the dialog is gone from the last
		// show.
		string output = HostRun.InGame(Open("Switch_Btn_Equip", Armour) + "click " + Bag + "/Sell\nshow " + Sell + "\n" +
			"type " + Sell + "/Panel/Count 2\nshow " + Sell + "/Panel/Coin\nclick " + Sell + "/Panel/Yes\nreply Tool.sell {}\nwait 0.5\n" +
			"show " + Bag + "\n");
		Assert.Contains(Sell + "/Panel/Tips: \"你确定要出售 皮甲 吗？\"", output);
		Assert.Contains(Sell + "/Panel/Coin: \"500\"", output);
		Assert.Contains(Sell + "/Panel/Coin: \"200\"", output);
		Assert.Contains("request: Tool.sell {\"myToolId\":12,\"count\":2}", output);
		Assert.Contains(Bag + "/Grid/Item_0/Count: \"3\"", output);
		Assert.DoesNotContain(Sell, output.Substring(output.LastIndexOf("> show " + Bag)));
	}

	[Fact]
	public void SellCountOutsideOneToOwnedIsRefused()
	{
		// typed and entered: only 1-9999 up to the owned 5 is taken, else the last count comes back
		string output = HostRun.InGame(Open("Switch_Btn_Equip", Armour) + "click " + Bag + "/Sell\n" +
			"type " + Sell + "/Panel/Count 0\ntype " + Sell + "/Panel/Count 6\ntype " + Sell + "/Panel/Count 12345\nshow " + Sell + "/Panel\n" +
			// typed without the enter key, then Yes
			"write " + Sell + "/Panel/Count 0\nclick " + Sell + "/Panel/Yes\nshow " + Sell + "/MessageBox\n");
		// 0, 6 and 12345 each fall back to 5, the count before them, so Coin stays 500. Yes on the
		// unentered 0 shows the invalid-count message and sends nothing.
		Assert.Contains(Sell + "/Panel/Count/Label: \"5\"", output);
		Assert.Contains(Sell + "/Panel/Coin: \"500\"", output);
		Assert.Contains(Sell + "/MessageBox/Label: \"数量无效！\"", output);
		Assert.DoesNotContain("request: Tool.sell", output);
	}

	/// <summary>
	/// With 7 owned and 3 needed per make, at most 2 can be made, so typing 3 is held to 2 and
	/// TargetCount shows 2. Minus lowers it to 1, which compoundTool sends. The jewel tab's list
	/// (type 3) is asked for again after compounding, hence two requests.
	/// </summary>
	[Fact]
	public void CompoundMakesUpToWhatTheSourceAllows()
	{
		string output = HostRun.InGame(Open("Switch_Btn_Jewl", Jade) + "click " + Bag + "/Compound\n" +
			"reply Tool.getCompoundInfo {\"targetToolIndexName\":\"gongjiyushi2\",\"myToolIndexName\":\"gongjiyushi\",\"myCount\":7,\"perCompoundNeed\":3}\n" +
			"wait 0.5\ntype " + Compound + "/Panel/Count 3\nshow " + Compound + "\nclick " + Compound + "/Panel/Minus\n" +
			"click " + Compound + "/Panel/Compound\nreply Tool.compoundTool {}\nwait 0.5\nshow " + Bag + "\n");
		Assert.Contains("request: Tool.getCompoundInfo {\"myToolId\":21}", output);
		Assert.Contains(Compound + "/Panel/Target: \"2级攻击玉石\"", output);
		Assert.Contains(Compound + "/Panel/Source: \"攻击玉石 x3\"", output);
		Assert.Contains(Compound + "/Panel/TargetCount: \"2个\"", output);
		Assert.Contains(Compound + "/Panel/Count/Label: \"2\"", output);
		Assert.Contains("request: Tool.compoundTool {\"myToolId\":21,\"count\":1}", output);
		Assert.Equal(2, Count(output, "request: Tool.getList {\"type\":3}"));
		Assert.DoesNotContain(Compound, output.Substring(output.LastIndexOf("> show " + Bag)));
	}

	[Fact]
	public void CompoundIsGreyWhenNoneCanBeMade()
	{
		// Owning 2 against 3 needed gives 0 makeable, so TargetCount shows 0 and the compound
		// button shows btn_gray.
		string output = HostRun.InGame(Open("Switch_Btn_Jewl", Jade) + "click " + Bag + "/Compound\n" +
			"reply Tool.getCompoundInfo {\"targetToolIndexName\":\"gongjiyushi2\",\"myToolIndexName\":\"gongjiyushi\",\"myCount\":2,\"perCompoundNeed\":3}\n" +
			"wait 0.5\nshow " + Compound + "\n");
		Assert.Contains(Compound + "/Panel/TargetCount: \"0个\"", output);
		Assert.Contains(Compound + "/Panel/Compound: [btn_gray]", output);
	}
}
