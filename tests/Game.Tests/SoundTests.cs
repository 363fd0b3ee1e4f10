using Xunit;

// F27a Music: Music_Manager loads its clips from the update package's Music bundles and plays each screen's music
// (the Game scene's story music, the main screen's) on the UI camera's listener; the settings switch it.
public class SoundTests
{
	[Fact]
	public void MusicPlaysOnTheUICamera()
	{
		string o = HostRun.InGame(CityTests.MainData() + "click UI Root/Main_UI/up_tool/Seting\nwait 1\n" +
			"click UI Root/Set/Music/MusicClose\nclick UI Root/Set/Music/MusicOpen\nshow UI Root/Set/Music\n");
		Assert.Contains("Set/Music/MusicOpen/Checkmark: [music_open]", o);
		Assert.DoesNotContain("exception:", o);
	}
}
