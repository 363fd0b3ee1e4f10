using Xunit;

// User.mainData: the game server's answer goes through NetWorld's router into GameDate, and the main screen that the
// router opens shows the player's data from there.
public class MainDataTests
{
	[Fact]
	public void MainDataReplyReachesGameDateAndTheMainScreen()
	{
		string output = HostRun.InGame(
			"reply User.mainData {\"userId\":7,\"userRoleId\":1,\"userRoleName\":\"LiuBei\",\"level\":12,\"gold\":1234,\"assets\":2500000," +
			"\"reputation\":30,\"jianghun\":5,\"curExperience\":40,\"maxExperience\":100,\"contryId\":1,\"avataId\":\"1\"," +
			"\"curSysTime\":1700000000,\"finishTaskTipsList\":[],\"worldBoss\":{\"worldBossState\":2}," +
			"\"newbidGuideData\":{\"isNewbie\":false,\"newbieGuideType\":0,\"openBuilding\":{}}}\n" +
			"wait 1\n" +
			"show UI Root/Main_UI\n");
		Assert.Contains("request: User.mainData {}", output);
		Assert.Contains("UI Root/Main_UI/name: \"LiuBei\"", output);
		Assert.Contains("UI Root/Main_UI/level: \"12\"", output);
		Assert.Contains("UI Root/Main_UI/exp: \"40/100\"", output);
		Assert.Contains("UI Root/Main_UI/money/gold: \"1,234\"", output);
		Assert.Contains("UI Root/Main_UI/money/silver: \"2,500,000\"", output);
		Assert.Contains("UI Root/Main_UI/contry: [shu]", output);
	}
}
