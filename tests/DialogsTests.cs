/*
 * Plays the dialogs, links, settings and menu through Game's host commands, then checks what Look
 * shows, the host's Output (opened URLs, quit) and, where preferences matter, the prefs file a
 * test names through NewPrefs. Game.Main and Game.Male already spend a few seconds of game time
 * loading, so later waits add to that. The feedback test also counts FeedbackSite.Received under
 * its lock and points HttpClient.DefaultProxy elsewhere to make a send fail, then succeed.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The dialogs, links, settings and the menu, played through the host (J22-J29), then the rules
// they rest on. Each game starts with no stored preferences.
public class DialogsTests
{
	/// <summary>
	/// Returns a unique temp path with no file behind it: GetTempFileName creates an empty file to
	/// reserve the name and it is deleted at once, so the game starts with no stored preferences
	/// and any file found later was written by the game.
	/// </summary>
	private static string NewPrefs()
	{
		string file = Path.GetTempFileName();
		File.Delete(file);
		return file;
	}

	/// <summary>
	/// A male skeleton with the side panel's settings tab open, after a second for the panel to
	/// slide.
	/// </summary>
	private static Game Settings()
	{
		return Game.Male().Do("click Sidepanel$SETTINGS", "wait 1");
	}

	[Fact]
	public void J22_HelpShowsAfterTheFirstLoadOnlyWhileShowOnStartIsOn()
	{
		string prefs = NewPrefs();
		Game game = Game.Male("--prefs", prefs);
		Assert.Contains("label GroupHelpLabel: Mouse Controls", game.Look());

		// Unticking show-on-start and closing writes the choice at once as a tab-separated line,
		// and closing leaves the region question in view.
		game.Do("click InfoShowOnStart", "click InfoCloseButton", "wait 1");
		Assert.Contains("ShowControlsOnStart\t0", File.ReadAllText(prefs));
		string look = game.Look();
		Assert.DoesNotContain("GroupHelpLabel", look);
		Assert.Contains("label RegionControlQuestion:", look);

		// A second game on the same file reads the 0 and skips the help window.
		Assert.DoesNotContain("GroupHelpLabel", Game.Male("--prefs", prefs).Look());
	}

	[Fact]
	public void J23_ExitYesQuitsAndSavesPrefsRateOpensTheUrl()
	{
		string prefs = NewPrefs();
		Game game = Game.Main("--prefs", prefs).Do("click ExitButton");
		Assert.Contains("label ExitQuestion: Do you want to quit?", game.Look());
		// The file is removed before YES, so finding it afterwards proves that quitting saved the
		// prefs, with show-on-start at its default of 1.
		File.Delete(prefs);
		game.Do("click ExitYes");
		Assert.True(game.Host.Quit);
		Assert.Contains("ShowControlsOnStart\t1", File.ReadAllText(prefs));

		game = Game.Main().Do("click ExitButton", "click ExitRate");
		// Rate opens the rate URL and quits right after; carriage returns are dropped so the two
		// lines match whatever line ending the writer uses.
		Assert.Contains("OpenURL " + GAME.GetBuildType().GetRateURL() + "\nquit", game.Output.Replace("\r", ""));
	}

	[Fact]
	public void J24_LinksOpenTheirUrls()
	{
		Game game = Game.Male("--build", "iOSFree").Do("click Sidepanel$ABOUT", "wait 1");
		game.Do("click FollowFacebook", "click FollowTwitter", "click FollowYoutube", "click FollowWebsite",
			"click RateButton", "click iOSFreeBanner");
		// Substring(8) drops the "OpenURL " prefix; the URLs must come out in the order of the
		// clicks.
		string[] urls = game.Output.Split('\n').Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8).Trim()).ToArray();
		Assert.Equal(new[] {
			"https://www.facebook.com/pages/ExampleVendor/000000000000000", "https://twitter.com/#!/ExampleVendor",
			"http://www.youtube.com/ExampleVendor", "http://www.examplevendor.example/buy.html",
			GAME.GetBuildType().GetRateURL(), "https://apps.example/app/full-version/id000000000" }, urls);
	}

	[Fact]
	public void J25_SupportDialogAppearsAt120SecondsNotBeforeOnFreeBuildsOnly()
	{
		Assert.DoesNotContain("SupportFreeAppText", Game.Main().Do("wait 120").Look());
		// Main's own 3 seconds plus 116 make 119, just short of the dialog; four more make 123,
		// past it.
		Game game = Game.Main("--build", "windowsFree").Do("wait 116");
		Assert.DoesNotContain("SupportFreeAppText", game.Look());
		game.Do("wait 4");
		Assert.Contains("label SupportFreeAppText:", game.Look());

		game.Do("click SupportFreeAppDialog/YES");
		Assert.Contains("OpenURL " + GAME.GetBuildType().GetProURL(), game.Output);
		Assert.DoesNotContain("SupportFreeAppText", game.Look());
	}

	[Fact]
	public void J26_FeedbackReachesTheSiteWithHyphens()
	{
		Game game = Settings();
		int before;
		// The count before the send lets Skip(before).Single() below demand exactly one new
		// message, with the typed space sent as a hyphen.
		lock (FeedbackSite.Received) {
			before = FeedbackSite.Received.Count;
		}
		game.Do("type FeedbackInput = my arm", "click SendFeedbackButton", "wait 0.5");
		Assert.Contains("input FeedbackInput: Feedback sent!", game.Look());
		lock (FeedbackSite.Received) {
			Assert.EndsWith("&message=my-arm", FeedbackSite.Received.Skip(before).Single());
		}
		game.Do("wait 4");
		Assert.Contains("input FeedbackInput: Type here...", game.Look());

		// The placeholder, then an empty field, are not sent.
		game.Do("click SendFeedbackButton");
		Assert.Contains("input FeedbackInput: Please type something...", game.Look());
		// Typing nothing leaves the field empty, shown as nothing after the colon.
		Assert.Contains("input FeedbackInput: \n", game.Do("type FeedbackInput = ").Look().Replace("\r", ""));
		Assert.Contains("input FeedbackInput: Please type something...", game.Do("click SendFeedbackButton").Look());
		lock (FeedbackSite.Received) {
			// Neither refused attempt reached the site: only the one message above was added.
			Assert.Equal(before + 1, FeedbackSite.Received.Count);
		}

		// With the site out of reach the text is not reported sent; it stays, to be sent again.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://" + closed.LocalEndpoint);
		Assert.Contains("input FeedbackInput: my arm", game.Do("type FeedbackInput = my arm", "click SendFeedbackButton", "wait 0.5").Look());
		// With the proxy on the feedback site's port, the text still in the field goes through on
		// the next click.
		HttpClient.DefaultProxy = new WebProxy("http://" + new IPEndPoint(IPAddress.Loopback, FeedbackSite.Port));
		Assert.Contains("input FeedbackInput: Feedback sent!", game.Do("click SendFeedbackButton", "wait 0.5").Look());
	}

	[Fact]
	public void J27_FullscreenAndItsExitButtonEveryRound()
	{
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "wait 1");
		UIPanel hierarchy = Game.Find("HierarchyPanel").GetComponent<UIPanel>();
		Assert.Equal(668f, hierarchy.clipRange.w);
		game.Do("click Sidepanel$SETTINGS", "wait 1");
		// Two rounds show both buttons still work after a full switch back and forth; fullscreen
		// gives an 800-pixel-wide screen.
		for (int round = 0; round < 2; round++) {
			game.Do("click FullscreenButton", "wait 1");
			Assert.True(Screen.fullScreen);
			Assert.Equal(800, Screen.width);
			Assert.Contains("label ExitFullscreenButton: Exit fullscreen", game.Look());
			game.Do("click ExitFullscreenButton", "wait 1");
			Assert.False(Screen.fullScreen);
			Assert.DoesNotContain("ExitFullscreenButton", game.Look());
		}
		// The hierarchy panel, off during the switches, fits the 600 pixels of the first resolution
		// when shown; the exit button works from its tab.
		game.Do("click FullscreenButton", "click Sidepanel$HIERARCHY", "wait 1");
		Assert.Equal(500f, hierarchy.clipRange.w);
		game.Do("click ExitFullscreenButton", "wait 1");
		Assert.False(Screen.fullScreen);
	}

	[Fact]
	public void J28_FpsLabels()
	{
		Game game = Settings().Do("click FPSCheckbox", "wait 1");
		string look = game.Look();
		// Ticking the checkbox turns its text to Hide FPS and shows the counter, both at 50.00.
		Assert.Contains("label FPSCheckbox: Hide FPS [50.00]", look);
		Assert.Contains("label FPSCounter: FPS [50.00]", look);
		Assert.Contains("gui: 50", look);
		// Past the counters' reset at 2 s.
		Assert.DoesNotContain("NaN", game.Do(Enumerable.Repeat("look", 60).ToArray()).Output);
	}

	[Fact]
	public void J29_MenuChoicesStoredAndReadBackNewNameStoredAndMessaged()
	{
		string prefs = NewPrefs();
		// The Menu level starts directly, on its own prefs file so the second game can read the
		// choices back.
		Game game = new Game("--level", "Menu", "--prefs", prefs);
		string look = game.Do("click Options", "wait 1").Look();
		Assert.Contains("popup Graphics: Good", look);
		Assert.DoesNotContain("Start/Label", look);
		game.Do("choose Graphics = Fast", "choose Difficulty = Hard", "click Sounds", "click Back", "wait 1");
		Assert.Contains("label Start/Label: Start", game.Look());
		// The end of the input closes the window: the game quits and keeps its choices.
		game.Host.Close();
		// A new game on the same file opens with the choices made before Close.
		game = new Game("--level", "Menu", "--prefs", prefs).Do("click Options", "wait 1");
		look = game.Look();
		Assert.Contains("popup Graphics: Fast", look);
		Assert.Contains("popup Difficulty: Hard", look);
		Assert.Contains("checkbox Sounds: off", look);

		game.Do("type Player Name = Ann", "submit Player Name", "wait 1");
		// Submitting stores the name in PlayerPrefs and shows a message naming it, which OK
		// dismisses.
		Assert.Equal("Ann", PlayerPrefs.GetString("Player Name"));
		Assert.Contains("label Message: Name change to: Ann", game.Look());
		game.Do("click OK", "wait 1");
		Assert.DoesNotContain("Name change", game.Look());
	}

	// The show-on-start checkboxes of the help window and the help tab keep each other in step,
	// and a stored "0" turns the tab's checkbox off at start.
	[Fact]
	public void ShowOnStartCheckboxesKeepInStep()
	{
		string prefs = NewPrefs();
		// Unticking the help tab's checkbox stores 0 and unticks the help window's box too.
		Game game = Game.Male("--prefs", prefs).Do("click Sidepanel$HELP", "wait 1", "click ShowOnStartCheckbox");
		Assert.Equal("0", PlayerPrefs.GetString("ShowControlsOnStart"));
		Assert.Contains("checkbox InfoShowOnStart: off", game.Look());

		game = Game.Male("--prefs", prefs).Do("click Sidepanel$HELP", "wait 1");
		Assert.Contains("checkbox ShowOnStartCheckbox: off", game.Look());
	}

	// Dialogs park off screen and come back: the exit dialog after NO; the support dialog's NO
	// hides it without opening anything.
	[Fact]
	public void DialogsHideAndShowAgain()
	{
		Game game = Game.Main("--build", "windowsFree").Do("click ExitButton", "click ExitNo");
		Assert.DoesNotContain("ExitQuestion", game.Look());
		game.Do("click ExitButton");
		Assert.Contains("label ExitQuestion:", game.Look());

		// After 120 more seconds the support dialog is up; its NO hides it, opening no URL and not
		// quitting.
		game.Do("click ExitNo", "wait 120", "click SupportFreeAppDialog/NO");
		Assert.DoesNotContain("SupportFreeAppText", game.Look());
		Assert.DoesNotContain("OpenURL", game.Output);
		Assert.False(game.Host.Quit);
	}
}
