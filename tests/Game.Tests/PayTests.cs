using Xunit;

// Payment. The login scene's channel is selsaren (the game's own accounts) and this is no Android phone: a pay goes
// to SdkInit.CallAndroidSdkObjFun, which reaches the channel's billing only on Android, so no purchase is made here.
public class PayTests
{
	// the main data with the first pay still open (firstRecharge: the first-pay button) or done (the pay button)
	static string MainData(bool firstPayOpen) => CityTests.MainData("\"firstRecharge\":" + (firstPayOpen ? "true" : "false") + ",");

	/// <summary>
	/// Takes the output from the last echo of the command on. LastIndexOf gives -1 when the command
	/// is absent, and Substring then throws.
	/// </summary>
	static string After(string output, string command) => output.Substring(output.LastIndexOf("> " + command));

	// the first-pay button opens the offer; paying 1000 closes it, the gold stays and nothing is asked of the game
	// server; the server's answer to the first-pay check opens the offer while it is open
	[Fact]
	public void FirstPayOfferPaysNothingHere()
	{
		string o = HostRun.InGame(MainData(true) + "click UI Root/Main_UI/firstpay\nwait 1\nshow UI Root/FirstPay\n" +
			"click UI Root/FirstPay/right\nwait 1\nshow UI Root\n" +
			"reply ActivityOpen.checkFirstRecharge {\"firstRecharge\":true}\nwait 1\nshow UI Root/FirstPay\n");
		Assert.Contains("UI Root/FirstPay/right/Label: \"充值1000\"", o);
		string paid = After(o, "click UI Root/FirstPay/right");
		Assert.Contains("UI Root/Main_UI/money/gold: \"1,234\"", paid);
		// Split keeps just the show's output before the reply, when the offer must be closed.
		Assert.DoesNotContain("UI Root/FirstPay/", After(o, "show UI Root\n").Split("> reply")[0]);
		Assert.DoesNotContain("request:", paid);
		// After(o, "reply") starts at the last reply, so the reopened offer is checked after it.
		Assert.Contains("UI Root/FirstPay/left/Label: \"立即充值\"", After(o, "reply"));
	}

	// on this channel the pay button opens no recharge dialog (only the SDK channels have one) and sends nothing
	[Fact]
	public void PayButtonDoesNothingOnThisChannel()
	{
		string o = HostRun.InGame(MainData(false) + "click UI Root/Main_UI/pay\nwait 1\nshow UI Root\n");
		string shown = After(o, "show UI Root");
		Assert.Contains("UI Root/Main_UI/pay: [pay]", shown);
		Assert.DoesNotContain("UI Root/Pay", shown);
		Assert.DoesNotContain("request:", After(o, "click UI Root/Main_UI/pay"));
	}
}
