using Xunit;

public class GameSceneTests
{
	// The game scene's scripts start with the inspector values the scene gives them (PublicElement.Start fills its
	// five quality colours) and run their frames without an exception.
	[Fact]
	public void GameSceneStartsAndRuns()
	{
		string output = HostRun.Run("wait 1\n");
		Assert.Contains("> wait 1", output);
		Assert.DoesNotContain("exception:", output);
	}
}
