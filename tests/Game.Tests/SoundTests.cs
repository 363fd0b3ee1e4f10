using Xunit;

// Music: Music_Manager loads its clips from the update package's Music bundles and plays each screen's music
// (the Game scene's story music, the main screen's) on the UI camera's listener; the settings switch it (Set_click sets
// that listener's volume, so a switch throws if nothing plays there) and keep the switch (music_volue) for next time.
public class SoundTests
{
	[Fact]
	public void MusicPlaysOnTheUICameraAndItsSwitchIsKept()
	{
		// Opens the settings on the main screen and prints the music switch. Each run of the main
		// data below starts the main screen over, so the second run shows the kept switch.
		string open = "click UI Root/Main_UI/up_tool/Seting\nwait 1\nshow UI Root/Set/Music\n";
		string o = HostRun.InGame(CityTests.MainData() + open + "click UI Root/Set/Music/MusicClose\nclick UI Root/Set/close_set\n" +
			CityTests.MainData() + open + "click UI Root/Set/Music/MusicOpen\nshow UI Root/Set/Music\n");
		// shown[0] is the output before the first show; shown[1] to shown[3] hold each show's
		// output in turn: default, kept off, switched back on.
		string[] shown = o.Split("> show UI Root/Set/Music\n");
		Assert.Contains("Set/Music/MusicOpen/Checkmark: [music_open]", shown[1]);
		Assert.Contains("Set/Music/MusicClose/Checkmark: [music_close]", shown[2]);
		Assert.DoesNotContain("MusicOpen/Checkmark", shown[2]);
		Assert.Contains("Set/Music/MusicOpen/Checkmark: [music_open]", shown[3]);
		// Set_click sets the UI camera listener's volume, so a missing music player would show up
		// here as an exception.
		Assert.DoesNotContain("exception:", o);
	}
}
