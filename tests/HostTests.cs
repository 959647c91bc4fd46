/*
 * Checks the host's own work: the intro's timing, the scene each build type, platform and screen
 * size gets, the skills XML log and the editor helpers. Each check starts a new Game with options
 * and then inspects the scene through Game.Find and Game.Component, the build type through GAME,
 * or the player log.
 */
using UnityEngine;
using Xunit;

// The jobs of the host itself: the start, the build types, the screen fixes, the skills XML and
// the editor helpers (J1, J2, J30, J31, J33).
public class HostTests
{
	[Fact]
	public void IntroFillsItsSliderThenLoadsMainWithTheGenderSelector()
	{
		// Two seconds in, the intro is still up with its bar part filled and no GAME object yet;
		// one more second loads Main.
		Game game = new Game().Do("wait 2");
		Assert.NotNull(Game.Find("Intro"));
		Assert.Null(Game.Find("GAME"));
		Assert.InRange(Game.Find("Intro/Progress Bar").GetComponent<UISlider>().sliderValue, 0.3f, 0.99f);

		game.Do("wait 1");
		Assert.Null(Game.Find("Intro"));
		string look = game.Look();
		Assert.Contains("label Male: MALE", look);
		Assert.Contains("label Female: FEMALE", look);
		Assert.DoesNotContain("sprite Handle:", look);
		Assert.DoesNotContain("Sidepanel$HIERARCHY", look);
	}

	[Fact]
	public void TheSceneFollowsTheBuildType()
	{
		// A desktop free build keeps the exit button, lacks the mobile region buttons, and uses
		// mouse icons and its normal scroll factor.
		Game.Male("--build", "windowsFree").Do("click Sidepanel$HIERARCHY", "wait 1");
		Assert.Equal("WindowsFree", GAME.GetBuildType().GetBuildName());
		Assert.NotNull(Game.Find("ExitButton"));
		Assert.Null(Game.Find("RegionIncrease"));
		Assert.Equal(70f, Game.Find("ObjectName").transform.localPosition.x);
		Assert.Equal("mouse_icons", Game.Component<controlIcons>().GetComponent<UISprite>().spriteName);
		Assert.NotEqual(-0.02f, Game.Component<DragPanelScrollFix>().GetComponent<UIDraggablePanel>().scrollWheelFactor);

		// An Android build is mobile, gets the region buttons and a lowered tools background.
		Game.Main("--build", "ANDROID_FREE", "--platform", "Android").Do("click ToolsButton", "wait 1");
		Assert.True(GAME.GetBuildType().IsMobile());
		Assert.NotNull(Game.Find("RegionIncrease"));
		Assert.Equal(-360f, Game.Find("ToolsBackground").transform.localPosition.y);

		Game.Male("--build", "chromeFree").Do("click Sidepanel$HIERARCHY", "wait 1");
		Assert.Null(Game.Find("ExitButton"));
		Assert.Equal(-0.02f, Game.Component<DragPanelScrollFix>().GetComponent<UIDraggablePanel>().scrollWheelFactor);

		// A build with no build type of its own takes its platform's.
		Assert.Contains("part Femur, L: shown", Game.Male("--build", "macOSPro").Look());
		Assert.Equal("WindowsPro", GAME.GetBuildType().GetBuildName());

		// At 960x640 the iOS build caps the UI root at 540 pixels and has no rate button.
		Game.Main("--build", "iOSProSkeletal", "--screen", "960x640");
		Assert.Equal(540, Game.Find("UI Root (2D)").GetComponent<UIRoot>().maximumHeight);
		Assert.Null(Game.Find("RateButton"));
	}

	[Fact]
	public void SmallScreensDropTheBlackBackgroundFadeTheSidepanelAndCentreTheTop()
	{
		// A screen only 601 pixels high drops the black background, half-fades the tools
		// background and sets the top panel at 300.
		Game.Main("--screen", "800x601").Do("click ToolsButton", "wait 1");
		Assert.Null(Game.Find("BlackBackground"));
		Assert.Equal(0.5f, Game.Component<ToolsBackgroundFix>().GetComponent<UISprite>().color.a);
		Assert.Equal(300f, Game.Find("TopPanel").transform.localPosition.y);

		Game.Main("--screen", "1280x800").Do("click ToolsButton", "wait 1");
		Assert.NotNull(Game.Find("BlackBackground"));
		Assert.NotEqual(0.5f, Game.Component<ToolsBackgroundFix>().GetComponent<UISprite>().color.a);
	}

	[Fact]
	public void ReadXmlLogsEachSkill()
	{
		Game game = Game.Main();
		DB.readXML();
		Assert.Matches(@"Skill: \w+: ", game.Log);
		int skills = System.Text.RegularExpressions.Regex.Matches(game.Log, "Skill: ").Count;
		// The count of opening tags other than closing tags and the Skills root must equal the
		// logged skills; in "<Skills><Run></Run></Skills>" only Run counts, as the pattern skips
		// tags with attributes.
		Assert.Equal(System.Text.RegularExpressions.Regex.Matches(DB.I.xmlTest.text, "<(?!/|Skills)[A-Za-z]+>").Count, skills);
	}

	[Fact]
	public void EditorHelpersActOnTheModelWhenSelected()
	{
		// Sending the gizmo call logs the part, then takes its mesh collider and turns its
		// renderer off.
		Game game = Game.Main().Do("send EditorHelpers OnDrawGizmosSelected");
		Assert.Contains("EditorPart A", game.Log);
		GameObject part = Game.Find("EditorModel/EditorPart A");
		Assert.Null(part.GetComponent<MeshCollider>());
		Assert.False(part.renderer.enabled);
	}
}
