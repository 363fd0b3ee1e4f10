using Xunit;

public class GameSceneTests
{
	// From the opening through the login (a quick game) and the update into the game scene: its scripts start with
	// the inspector values the scene gives them and run their frames without an exception.
	[Fact]
	public void GameSceneStartsAndRuns()
	{
		string output = HostRun.Run(LoginTests.QuickGame + "wait 1\nshow UI Root/ChooseServer/confirm\n");
		Assert.Contains("UI Root/ChooseServer/confirm: [enter_game]", output);
		Assert.DoesNotContain("exception:", output);
	}
}
