// Runs the built start (dotnet Host.dll from the tests' output folder) with its settings, feeds it a command script
// on stdin and returns what it printed.
using System;
using System.Diagnostics;
using Xunit;

static class HostRun
{
	// An existing player's account (the sign-in service has it, and its player has a role).
	public const string Player = "--account=liubei:123456";

	// From the opening into the game as that player: the account login, the update, the server list; the game has
	// then asked for User.mainData (reply it to see the main screen).
	public const string SignIn =
		"wait 2\n" +
		"type UI Root/SdkInit/Login/LoginUI/account liubei\n" +
		"type UI Root/SdkInit/Login/LoginUI/passworld 123456\n" +
		"click UI Root/SdkInit/Login/LoginUI/NoAccount/start\n" +
		"wait 1\n" +
		"click UI Root/Update/NeedDownTips/ConfirmBtn\n" +
		"wait 4\n" +
		"click UI Root/ChooseServer/confirm\n" +
		"wait 3\n";

	// Signs in as the player (SignIn), then runs the script.
	public static string InGame(string script) { return Run(SignIn + script, Player); }

	public static string Run(string script, params string[] settings)
	{
		// dotnet test sets DOTNET_HOST_PATH to the dotnet it runs under, so the host starts with
		// the same runtime as the tests. Outside that it falls back to the "dotnet" on PATH.
		var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			UseShellExecute = false,
		};
		start.ArgumentList.Add("Host.dll");
		foreach (string s in settings) start.ArgumentList.Add(s);
		using (Process host = Process.Start(start))
		{
			// Stderr is drained in the background before stdin is written and stdout is read.
			// Otherwise a full stderr pipe could block the host while the test waits on stdout.
			var errors = host.StandardError.ReadToEndAsync();
			host.StandardInput.Write(script);
			// Closing stdin is the script's end; the host sees no more commands.
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			// 120000 ms is two minutes. Kill(true) also ends the host's child processes.
			if (!host.WaitForExit(120000)) { host.Kill(true); throw new TimeoutException("the host did not end"); }
			Assert.True(host.ExitCode == 0, "the host ended with " + host.ExitCode + ": " + errors.Result);
			return output;
		}
	}
}
