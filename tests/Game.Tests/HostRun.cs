// Runs the built start (dotnet Host.dll from the tests' output folder), feeds it a command script on stdin
// and returns what it printed.
using System;
using System.Diagnostics;
using Xunit;

static class HostRun
{
	public static string Run(string script)
	{
		var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "Host.dll")
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			UseShellExecute = false,
		};
		using (Process host = Process.Start(start))
		{
			var errors = host.StandardError.ReadToEndAsync();
			host.StandardInput.Write(script);
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			if (!host.WaitForExit(120000)) { host.Kill(true); throw new TimeoutException("the host did not end"); }
			Assert.True(host.ExitCode == 0, "the host ended with " + host.ExitCode + ": " + errors.Result);
			return output;
		}
	}
}
