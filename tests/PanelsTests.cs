/*
 * Plays the panels and their content through host commands, then reads component state directly:
 * the side panel and tab bar controls, the orbit camera, microlabel objects, colour scheme and the
 * translation service. Sidepanel and Position look objects up by name in the live scene, so they
 * hold only after the game has built it. Look writes a label's line breaks as backslash-n, which
 * is why expected texts carry "\\n" while a component's own text carries real newlines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Panels and content through the host: the data tab, data views, microlabels, the side panel and
// tab bar, the tools panel, colour scheme and language; then the rules they rest on.
public class PanelsTests
{
	/// <summary>
	/// The English femur text, shared by the data tab, tab bar and note checks.
	/// </summary>
	const string FemurText = "The femur is the thigh bone";

	static SidepanelButtonsControl Sidepanel()
	{
		return Game.Find("SidepanelControl").GetComponent<SidepanelButtonsControl>();
	}

	/// <summary>
	/// World position, so camera target and parts compare in one space.
	/// </summary>
	static Vector3 Position(string name)
	{
		return Game.Find(name).transform.position;
	}

	[Fact]
	public void J12_DataTabShowsThePartsTextNoDataOrAskForASelection()
	{
		Game game = Game.Male().Do("click Sidepanel$DATA", "wait 1");
		// With no selection the data tab asks for one; a part with no data says so.
		Assert.Contains("label DataLabel:  \\nSelect an object first!", game.Look());
		Assert.Contains("label DataLabel: \\nFemur, L\\n\\n" + FemurText, game.Do("pick Femur, L", "wait 1").Look());
		Assert.Contains("label DataLabel:  \\nNo data available yet!", game.Do("pick Mandible", "wait 1").Look());

		// Language changes follow the side panel's data tab.
		game.Do("pick Femur, L", "click Sidepanel$SETTINGS", "choose LanguageList = Serbian", "click Sidepanel$DATA", "wait 1");
		Assert.Contains("label DataLabel: \\nFemur, L\\n\\nButna kost je najduza", game.Look());
		// The tab bar's DataControl reads its own dataPath (English here).
		Assert.Contains("label DataControlLabel: \\nFemur, L\\n\\n" + FemurText, game.Do("click Tab$Data", "wait 1").Look());
	}

	[Fact]
	public void J13_ViewHidesAndShowsItsListsMovesTheTargetWarnsOnceAndExitResets()
	{
		Game game = Game.Male().Do("pick Femur, L", "wait 1", "click Sidepanel$DATA", "wait 1");
		// A group or part the scene does not hold is passed over.
		foreach (DataViewSystem system in Game.Find("ArmView(Clone)").GetComponent<DataViewControl>().dataViewSystem) {
			system.groupToUnhide = system.groupToUnhide.Concat(new[] { "Wing Bones" }).ToArray();
			system.objectsToHide = new[] { "Wing, L" }.Concat(system.objectsToHide).ToArray();
		}
		string look = game.Do("click ArmView(Clone)", "wait 2").Look();
		Assert.Contains("label DataViewWarningText:", look);
		Assert.Contains("part Humerus, R: shown", look);
		Assert.Contains("part Cranium: hidden", look);
		Assert.Contains("part Femur, L: hidden", look);
		// The camera target sits at the left humerus less the orbit's pan offset.
		Vector3 offset = Camera.main.GetComponent<TBDragOrbit>().IdealPanOffset;
		Assert.Equal(Position("Humerus, L") - offset, Position("Camera Target"));

		// After OK the second view gives no warning again and hides the arms instead.
		look = game.Do("click DataViewWarningOK", "click LegView(Clone)", "wait 2").Look();
		Assert.DoesNotContain("DataViewWarningText", look);
		Assert.Contains("part Lumbar Vertebrae: shown", look);
		Assert.Contains("part Tibia, R: shown", look);
		Assert.Contains("part Humerus, L: hidden", look);

		// Exit shows every part again and returns the target to its reset point.
		look = game.Do("click ResetViewButton(Clone)", "wait 3").Look();
		Assert.DoesNotContain(": hidden", look);
		Assert.Equal(Position("Camera Target Reset"), Position("Camera Target"));
	}

	[Fact]
	public void J14_LabelsAreDrawnMirroredOnTheRightTwinAndAClickOpensAndClosesTheNote()
	{
		Game game = Game.Male().Do("pick Femur, R", "wait 1");
		ML[] labels = Game.Find("Skeletal System - Labels").GetComponentsInChildren<ML>();
		// The right femur uses two labels, each set to the right orientation.
		Assert.Equal(2, labels.Length);
		foreach (ML label in labels) {
			Assert.Equal(orientation.right, label.o);
			// Each start point is the "start" child's world x negated, mirroring the label onto
			// the right twin.
			Assert.Equal(-label.transform.Find("start").position.x, label.GetStartPos().x);
		}
		// One line and one circle are drawn per label.
		Assert.Equal(2, Player.SceneObjects.Count(go => go.name == "Line"));
		Assert.Equal(2, Player.SceneObjects.Count(go => go.name == "Circle"));
		string look = game.Look();
		Assert.Equal(2, look.Split('\n').Count(l => l.EndsWith("MicrolabelHandle(Clone): microlabel_handle")));
		Assert.Contains("part Femur, R: transparent", look);

		// The note holds the label's title in highlight colour, then the part's name and data
		// text.
		look = game.Do("click MicrolabelHandle(Clone)").Look();
		Assert.Contains("label MicrolabelNoteText: [fcff00]Head of Femur[-]\\n\\nThe rounded top", look);
		Assert.Contains("\\nFemur, R\\n\\n" + FemurText, look);
		Assert.DoesNotContain("MicrolabelNoteText", game.Do("click MicrolabelHandle(Clone)").Look());

		// Close up the full labels replace the handles; the zoom stops at the orbit's nearest.
		look = game.Do("press ZoomInButton", "wait 8", "release ZoomInButton").Look();
		Assert.Equal(1f, Camera.main.GetComponent<TBDragOrbit>().IdealDistance);
		Assert.Contains("MicrolabelText: Greater Trochanter", look);
		Assert.DoesNotContain("MicrolabelHandle", look);

		// As 2D labels, each selection's list entries replace the last one's.
		Game.Component<MicrolabelsControl>().MicrolabelType = MicrolabelsControl.microlabeType.Type2D;
		// Two picks of labelled parts leave only the last one's two 2D labels.
		game.Do("pick Femur, L", "wait 1", "pick Femur, R", "wait 1");
		Assert.Equal(2, Player.SceneObjects.Count(go => go.name == "Microlabel2D(Clone)"));
	}

	[Fact]
	public void J18_SidepanelButtonsAndSwipesOpenAndCloseTabsAndTheTabBarShowsOnePanel()
	{
		// A side panel button opens the panel on its tab; the same button again closes it to Idle.
		Game game = Game.Male().Do("click Sidepanel$DATA", "wait 1");
		Assert.True(Sidepanel().SidepanelExpanded);
		Assert.Equal(SidepanelButtonsControl.TabState.Data, Sidepanel().tabState);
		string look = game.Do("click Sidepanel$HELP", "wait 1").Look();
		Assert.Contains("label HelpLabel:", look);
		Assert.DoesNotContain("DataLabel", look);
		Assert.DoesNotContain("label HelpLabel:", game.Do("click Sidepanel$HELP", "wait 1").Look());
		Assert.False(Sidepanel().SidepanelExpanded);
		Assert.Equal(SidepanelButtonsControl.TabState.Idle, Sidepanel().tabState);
		// Swipes on the handle open and close the panel without choosing a tab.
		game.Do("swipe left Handle", "wait 1");
		Assert.True(Sidepanel().SidepanelExpanded);
		game.Do("swipe right Handle", "wait 1");
		Assert.False(Sidepanel().SidepanelExpanded);

		Assert.DoesNotContain("DataControlLabel", game.Look());
		// The tab bar shows one panel at a time and records its first expansion.
		look = game.Do("click Tab$Data", "wait 1").Look();
		Assert.Contains("label DataControlLabel:", look);
		Assert.DoesNotContain("PanelInfoLabel", look);
		Assert.True(TabButtonsControl.PanelExpanded && Game.Find("TabBar").GetComponent<TabButtonsControl>().firstPanelExpandDone);
		look = game.Do("click Tab$Settings", "wait 1").Look();
		Assert.Contains("label SettingsPanelLabel: Settings", look);
		Assert.DoesNotContain("DataControlLabel", look);
		Assert.DoesNotContain("SettingsPanelLabel", game.Do("click Tab$Settings", "wait 1").Look());
		Assert.False(TabButtonsControl.PanelExpanded);
	}

	[Fact]
	public void J19_ToolsButtonAndSwipeSlideThePanelAndSwapTheIcon()
	{
		Game game = Game.Male();
		// Switched off and on again, the button still toggles once a click.
		GUIToolsControl tools = Game.Component<GUIToolsControl>();
		tools.enabled = false;
		tools.enabled = true;
		game.Do("click ToolsButton", "wait 1");
		// The trailing newline proves the sprite name is exactly test_slidein.
		Assert.Contains("sprite ToolsIcon: test_slidein\n", game.Look().Replace("\r", ""));
		Assert.Contains("label IsolateButton:", game.Look());
		string look = game.Do("click ToolsButton", "wait 1").Look();
		Assert.Contains("sprite ToolsIcon: test_slideout", look);
		Assert.DoesNotContain("IsolateButton", look);

		look = game.Do("swipe left ToolsHandle", "wait 1").Look();
		Assert.Contains("sprite ToolsIcon: test_slidein", look);
		Assert.Contains("label IsolateButton:", look);
		// The gender selector slides the tools in ("HideTools").
		look = game.Do("click GenderChangeButton", "wait 1").Look();
		Assert.Contains("sprite ToolsIcon: test_slideout", look);
		Assert.DoesNotContain("IsolateButton", look);
	}

	[Fact]
	public void J20_ColourSchemeSwapsAndEveryComponentRepaints()
	{
		Game game = Game.Male().Do("pick Femur, L", "wait 1", "click Sidepanel$SETTINGS", "wait 1", "click ColorSchemeButton", "wait 1");
		// One click switches to the light scheme and repaints already visible parts.
		ColorSchemeControl c = Game.Find("UI Root (2D)").GetComponent<ColorSchemeControl>();
		Assert.Equal(ColorSchemeControl.ColorScheme.light, c.colorScheme);
		Assert.Equal(c.backgroundColorLight, Game.Find("SidepanelBackground").GetComponent<UISprite>().color);
		Assert.Equal(c.buttonTextColorLight, Game.Find("Sidepanel$DATA").GetComponent<UILabel>().color);
		Assert.Equal(c.tweenTabColorLight, Game.Find("Tab$Data").GetComponent<UISprite>().color);
		Assert.Equal(c.tabTextColorLight, Game.Find("Tab$Data").GetComponent<UILabel>().color);

		// Panels opened after the switch come up in the light colours too.
		game.Do("click Sidepanel$ABOUT", "wait 1");
		Assert.Equal(c.textColorLight, Game.Find("AboutLabel").GetComponent<UILabel>().color);
		Assert.Equal(c.textColorLight, Game.Find("GoProTween").GetComponent<UILabel>().color);
		Assert.Equal(c.buttonColorLight, Game.Find("Sidepanel$SETTINGS").GetComponent<UISprite>().color);
		game.Do("click Sidepanel$DATA", "wait 1");
		Assert.Equal(c.buttonColorLight, Game.Find("ArmView(Clone)").GetComponent<UISprite>().color);
		Assert.Equal(c.textColorLight, Game.Find("DataLabel").GetComponent<UILabel>().color);
		// Hierarchy rows opened later take the light button text colour.
		game.Do("click Sidepanel$HIERARCHY", "wait 1", "click _1$Human Body/HLabel", "wait 1");
		Assert.Equal(c.buttonTextColorLight, Game.Find("_01$M_Skeletal System/HLabel").GetComponent<UILabel>().color);

		// A second click returns to the dark colours.
		game.Do("click Sidepanel$SETTINGS", "wait 1", "click ColorSchemeButton", "wait 1");
		Assert.Equal(c.backgroundColorDark, Game.Find("SidepanelBackground").GetComponent<UISprite>().color);
		Assert.Equal(c.tweenTabColorDark, Game.Find("Tab$Data").GetComponent<UISprite>().color);
	}

	[Fact]
	public void J21_SerbianNamesInThePanelHierarchyAndData()
	{
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "wait 1", "click Sidepanel$SETTINGS", "wait 1",
			"choose LanguageList = Serbian", "wait 1");
		// Choosing Serbian sets DB.Language and renames the side panel buttons.
		Assert.Equal(DB.gameLanguage.Serbian, DB.Language);
		Assert.Contains("label Sidepanel$HIERARCHY: HIJERARHIJA", game.Look());
		Assert.Contains("HLabel: Skeletni sistem", game.Do("click Sidepanel$HIERARCHY", "wait 1").Look());
		// Opening the Serbian hierarchy down to the femur selects the English-named part.
		string look = game.Do("click _01$M_Skeletal System/HLabel", "wait 1").Look();
		Assert.Contains("label _6$Leg Bones/HLabel: Kosti noge", look);
		look = game.Do("click _6$Leg Bones/HLabel", "wait 1").Look();
		Assert.Contains("HLabel: Butna kost, L", look);
		look = game.Do("click 4$Femur, L/HLabel", "wait 1", "click Sidepanel$DATA", "wait 1").Look();
		Assert.Equal("Femur, L", OSelection.currentSelection.name);
		Assert.Contains("Butna kost je najduza", look);

		// Back in English the buttons read in English again.
		look = game.Do("click Sidepanel$SETTINGS", "wait 1", "choose LanguageList = English", "wait 1").Look();
		Assert.Contains("label Sidepanel$DATA: DATA", look);

		// Translations ending in blank lines the English files lack still load.
		TranslationService service = new TranslationService();
		service.InitService(Text("Dictionaries/Serbian/Serbian"), Text("Dictionaries/Serbian/SerbianGUI"), Text("Dictionaries/Serbian/Systems"), "Serbian");
		Assert.Equal("Lobanja", service.Translate("Skull"));
		Assert.Equal("POMOC", service.TranslateInterface("HELP"));
		Assert.Equal("Misicni sistem", service.TranslateAnatomySystemName("Muscular System"));
	}

	static TextAsset Text(string path)
	{
		// Loads the text asset and appends two blank lines, so the service must cope with them.
		return new TextAsset(((TextAsset)Resources.Load(path, typeof(TextAsset))).text + "\n\n");
	}

	[Fact]
	public void TabBarIgnoresClicksWhileSlidingAndDataControlFollowsOnlyItsOpenDataTab()
	{
		// Settings, clicked while the Data panel is still sliding, is ignored, so Data stays the
		// current tab.
		Game game = Game.Male().Do("click Tab$Data", "click Tab$Settings", "wait 1");
		Assert.Equal(TabButtonsControl.tab.Data, TabButtonsControl.currentTab);
		UILabel data = Game.Find("DataControlLabel").GetComponent<UILabel>();
		Assert.Contains("Femur, L", game.Do("pick Femur, L", "wait 1").Look());
		Assert.StartsWith("\nFemur, L", data.text);
		// With the data tab closed, picking the tibia leaves the label on the femur; reopening it
		// reads the new selection.
		game.Do("click Tab$Data", "wait 1", "pick Tibia, L", "wait 1");
		Assert.StartsWith("\nFemur, L", data.text);
		game.Do("click Tab$Data", "wait 1");
		Assert.StartsWith("\nTibia, L", data.text);
	}

	[Fact]
	public void LabelsGoWithTheSelectionAndTheReset()
	{
		Game game = Game.Male().Do("pick Femur, L", "wait 1");
		Assert.Contains("MicrolabelHandle(Clone)", game.Look());
		// The humerus has no labels, so picking it removes the femur's.
		Assert.DoesNotContain("MicrolabelHandle(Clone)", game.Do("pick Humerus, L", "wait 1").Look());
		Assert.Contains("MicrolabelHandle(Clone)", game.Do("pick Femur, R", "wait 1").Look());
		// Reset takes the labels and their circles.
		Assert.DoesNotContain("MicrolabelHandle(Clone)", game.Do("click ResetButton", "wait 1").Look());
		Assert.Equal(0, Player.SceneObjects.Count(go => go.name == "Circle"));
		// A gender change takes the old body's labels; the new body's then draw.
		Assert.DoesNotContain("MicrolabelHandle(Clone)", game.Do("pick Femur, R", "wait 1", "click GenderChangeButton", "wait 1").Look());
		// Picking on the female body must log no exception.
		game.Do("click Female", "wait 3", "pick Femur, R", "wait 1");
		Assert.DoesNotContain("Exception", game.Log);
	}
}
