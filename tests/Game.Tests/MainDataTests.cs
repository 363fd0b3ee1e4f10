using Xunit;

// User.mainData: the game server's answer goes through NetWorld's router into GameDate, and the main screen that the
// router opens shows the player's data from there.
public class MainDataTests
{
	[Fact]
	public void MainDataReplyReachesGameDateAndTheMainScreen()
	{
		// LiuBei, level 12, 40/100 exp, 1234 gold, 2500000 silver, country 1
		string output = HostRun.InGame(CityTests.MainData() + "show UI Root/Main_UI\n");
		Assert.Contains("request: User.mainData {}", output);
		Assert.Contains("UI Root/Main_UI/name: \"LiuBei\"", output);
		Assert.Contains("UI Root/Main_UI/level: \"12\"", output);
		Assert.Contains("UI Root/Main_UI/exp: \"40/100\"", output);
		// Gold and silver show with thousands separators: 1234 becomes "1,234" and 2500000 becomes
		// "2,500,000".
		Assert.Contains("UI Root/Main_UI/money/gold: \"1,234\"", output);
		Assert.Contains("UI Root/Main_UI/money/silver: \"2,500,000\"", output);
		// The path keeps the object's spelling "contry"; country 1 shows the shu sprite.
		Assert.Contains("UI Root/Main_UI/contry: [shu]", output);
	}
}
