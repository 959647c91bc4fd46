/*
 * Each test starts a scene with Game.Male, drives it through the host's command strings, then
 * reads the look text, where each part appears as "part <name>: <state>". It checks that text
 * against DB's per-part state, the hierarchy grid's rows and the camera's TBDragOrbit. The helpers
 * find scene objects by name: Part cuts one part's state out of the look, and RowColor and RowIcon
 * read a hierarchy row's label colour and its button sprite. Within a test, each Do continues from
 * the state the previous one left, and wait steps let timed effects settle before anything is
 * read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Parts and camera through the host: selecting, hovering, the parts' looks, the hide tool and reset,
// region, isolate and the camera controls; then the rules they rest on.
public class PartsTests
{
	/// <summary>
	/// Bone is the look of a solid, unhighlighted skeletal part, so an exact match shows the part
	/// is fully back to its resting colour and not merely shown.
	/// </summary>
	const string Bone = "shown (0.93, 0.89, 0.80, 1.00)";
	/// <summary>
	/// Yellow is the look a part takes while hovered.
	/// </summary>
	const string Yellow = "shown (0.99, 1.00, 0.00, 1.00)";

	/// <summary>
	/// Splits the look into lines and trims a trailing carriage return so CRLF output matches. It
	/// returns what follows "part &lt;name&gt;: " on the first matching line, or null when the part
	/// is absent. For example, "part Cranium: shown (...)" with name "Cranium" yields "shown
	/// (...)". The prefix includes the colon, so "Femur" does not match the line for "Femur, L".
	/// </summary>
	static string Part(string look, string name)
	{
		string line = look.Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith("part " + name + ":"));
		return line == null ? null : line.Substring(("part " + name + ": ").Length);
	}

	static Vector3 Pos(string name)
	{
		return Game.Find(name).transform.position;
	}

	/// <summary>
	/// Looked up afresh on each access from the object named Main Camera.
	/// </summary>
	static TBDragOrbit Orbit { get { return Game.Find("Main Camera").GetComponent<TBDragOrbit>(); } }

	/// <summary>
	/// Grid rows are named "&lt;index&gt;$&lt;name&gt;", e.g. "4$Humerus, L"; the colour comes from
	/// the first UILabel in the row or its children.
	/// </summary>
	static Color RowColor(string row)
	{
		return Game.Find("ElementsGrid/" + row).GetComponentInChildren<UILabel>().color;
	}

	/// <summary>
	/// The state icon is the sprite under the row's HButton, one of SolidState, TransparentState or
	/// HiddenState in these tests.
	/// </summary>
	static string RowIcon(string row)
	{
		return Game.Find("ElementsGrid/" + row + "/HButton").GetComponentInChildren<UISprite>().spriteName;
	}

	static Transform T(string name)
	{
		return Game.Find(name).transform;
	}

	[Fact]
	public void J7_PickAndHierarchyClickSelectPulseFocusAndHighlightTheRow()
	{
		// pick2 followed by hover none leaves the humerus selected without the hover highlight;
		// half a second in, its look is not yet Bone.
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "pick2 Humerus, L", "hover none", "wait 0.5");
		string look = game.Look();
		Assert.Contains("selection: Humerus, L", look);
		Assert.Contains("label ObjectName: Humerus, L", look);
		Assert.NotEqual(Bone, Part(look, "Humerus, L"));

		// After two seconds in all, the camera target sits on the part within 0.001 and its
		// hierarchy row carries the highlight colour.
		game.Do("wait 1.5");
		Assert.True(Vector3.Distance(Pos("Camera Target"), Pos("Humerus, L")) < 0.001f);
		Assert.Equal(ColorSchemeControl.GetTextObjectHightlightColor(), RowColor("4$Humerus, L"));

		// Clicking the other humerus's row label moves the selection: the left one loses its mark,
		// returns exactly to Bone, and its row falls back to the hierarchy colour.
		look = game.Do("click ElementsGrid/5$Humerus, R/HLabel", "wait 2").Look();
		Assert.Contains("selection: Humerus, R", look);
		Assert.Contains("label ObjectName: Humerus, R", look);
		Assert.Equal(Bone, Part(look, "Humerus, L"));
		Assert.False(DB.IsObjectMarked(T("Humerus, L")));
		Assert.True(DB.IsObjectMarked(T("Humerus, R")));
		Assert.True(Vector3.Distance(Pos("Camera Target"), Pos("Humerus, R")) < 0.001f);
		Assert.Equal(ColorSchemeControl.GetTextObjectHightlightColor(), RowColor("5$Humerus, R"));
		Assert.Equal(ColorSchemeControl.GetTextObjectHierarchyColor(), RowColor("4$Humerus, L"));
	}

	[Fact]
	public void J8_HoverColoursAndNamesThePartAndMovingAwayRestoresIt()
	{
		Game game = Game.Male();
		// While hovered, the part is Yellow, its name fills the hover label and, wrapped in the
		// [fcff00]...[-] colour tag, the name label, and a Hovered tooltip is listed.
		string look = game.Do("hover Humerus, L").Look();
		Assert.Equal(Yellow, Part(look, "Humerus, L"));
		Assert.Contains("label ObjectHoverName: Humerus, L", look);
		Assert.Contains("label ObjectName: [fcff00]\\Humerus, L[-]", look);
		Assert.Contains("tooltip: Hovered", look);

		// Moving to another part restores the first one to Bone and highlights the second.
		look = game.Do("hover Radius, L").Look();
		Assert.Equal(Bone, Part(look, "Humerus, L"));
		Assert.Equal(Yellow, Part(look, "Radius, L"));
		Assert.Contains("label ObjectHoverName: Radius, L", look);

		look = game.Do("hover none").Look();
		Assert.Equal(Bone, Part(look, "Radius, L"));
		// With nothing hovered the hover label is empty: once carriage returns are removed, its
		// line ends right after the colon.
		Assert.Contains("label ObjectHoverName: \n", look.Replace("\r", ""));
		Assert.DoesNotContain("tooltip:", look);

		// A part of a system still loading is no part yet: the highlight does not become its colour.
		look = game.Do("hover Femur, L", "click GenderChangeButton", "click Female", "wait 3", "hover none").Look();
		Assert.Equal(Bone, Part(look, "Femur, L"));
	}

	[Fact]
	public void J9_StateButtonsCycleAPartsAndAGroupsLooks()
	{
		// Opens the hierarchy, then the skeletal system, then its Leg Bones group, so the grid
		// lists the group's parts, with Femur, L at index 4.
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "wait 1", "click _01$M_Skeletal System/HLabel", "wait 1", "click _6$Leg Bones/HLabel", "wait 1");
		// The three looks one state button cycles through, in order: transparent at alpha 0.30,
		// hidden, then solid again.
		string[] looks = { "transparent (0.93, 0.89, 0.80, 0.30)", "hidden", Bone };
		string[] icons = { "TransparentState", "HiddenState", "SolidState" };
		// The group icon reads TransparentState while the femur is transparent or hidden among
		// solid parts, because any mix counts as transparent; it returns to SolidState once the
		// femur is solid.
		string[] groupIcons = { "TransparentState", "TransparentState", "SolidState" };
		for (int i = 0; i < 3; i++) {
			string look = game.Do("click ElementsGrid/4$Femur, L/HButton").Look();
			Assert.StartsWith(looks[i], Part(look, "Femur, L"));
			// Only the clicked part changes; its twin stays Bone.
			Assert.Equal(Bone, Part(look, "Femur, R"));
			Assert.Equal(icons[i], RowIcon("4$Femur, L"));
			Assert.Equal(groupIcons[i], RowIcon("_3$Leg Bones"));
		}

		// The group's own button applies the same cycle to both femurs and both tibias at once,
		// while Cranium outside the group stays Bone and a member's row shows the same icon as the
		// group.
		for (int i = 0; i < 3; i++) {
			string look = game.Do("click ElementsGrid/_3$Leg Bones/HButton").Look();
			foreach (string part in new[] { "Femur, L", "Femur, R", "Tibia, L", "Tibia, R" }) {
				Assert.StartsWith(looks[i], Part(look, part));
			}
			Assert.Equal(Bone, Part(look, "Cranium"));
			Assert.Equal(icons[i], RowIcon("_3$Leg Bones"));
			Assert.Equal(icons[i], RowIcon("7$Tibia, R"));
		}
	}

	[Fact]
	public void J10_HideModeHidesAPickedPartAndResetBringsItBack()
	{
		// The hierarchy shows the system list meanwhile, whose rows are no scene objects.
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "wait 1", "click ToolsButton", "wait 1", "click HideObjectTool");
		string look = game.Do("pick Humerus, L", "hover none").Look();
		Assert.Contains("sprite HideObjectIcon: HideObject", look);
		Assert.StartsWith("hidden", Part(look, "Humerus, L"));
		Assert.Equal(OState.Hidden, DB.GetObjectState(T("Humerus, L")));
		Assert.Contains("selection: none", look);

		// Reset brings the hidden humerus back to Bone, switches the tool back to selecting, and
		// must not log any exception.
		look = game.Do("click ResetButton", "wait 2").Look();
		Assert.Equal(Bone, Part(look, "Humerus, L"));
		Assert.Contains("sprite HideObjectIcon: SelectObject", look);
		Assert.True(OSelection.selectObjectMode);
		Assert.DoesNotContain("Exception", game.Log);

		// The selection hidden meanwhile stays hidden when another part is selected.
		look = game.Do("pick Cranium", "click HideObjectTool", "pick Cranium", "click HideObjectTool", "pick Mandible", "wait 1").Look();
		Assert.StartsWith("hidden", Part(look, "Cranium"));
	}

	[Fact]
	public void J15_SliderAndButtonsShowTheSelectionAloneTheRadiusOrEverything()
	{
		// Started with arguments for an Android pro build, with Cranium selected and the tools
		// panel open.
		Game game = Game.Male("--build", "ANDROID_PRO", "--platform", "Android").Do("pick Cranium", "hover none", "click ToolsButton", "wait 1");
		// near holds the selection and the part next to it, far holds parts further away; check
		// requires Cranium shown every time, while Mandible and the far parts follow the two
		// flags.
		string[] near = { "Cranium", "Mandible" };
		string[] far = { "Cervical Vertebrae", "Humerus, L", "Tibia, R" };
		System.Action<string, bool, bool> check = (look, nearShown, farShown) => {
			Assert.StartsWith("shown", Part(look, "Cranium"));
			Assert.StartsWith(nearShown ? "shown" : "hidden", Part(look, "Mandible"));
			foreach (string part in far) {
				Assert.StartsWith(farShown ? "shown" : "hidden", Part(look, part));
			}
		};
		// Slider 0 shows the selection alone, 0.15 reaches the mandible but not the far parts, and
		// 1 shows everything.
		check(game.Do("slide RegionSlider = 0", "wait 0.1").Look(), false, false);
		check(game.Do("slide RegionSlider = 0.15", "wait 0.1").Look(), true, false);
		check(game.Do("slide RegionSlider = 1", "wait 0.1").Look(), true, true);

		// From 1 the buttons step by 0.1: 0.9 keeps the femur but not the tibia, 0 the selection.
		string look = game.Do("click RegionDecrease", "wait 0.1").Look();
		// Stepping with the buttons leaves the radius control enabled.
		Assert.True(RadiusControl.radiusControlEnabled);
		Assert.StartsWith("shown", Part(look, "Femur, L"));
		Assert.StartsWith("hidden", Part(look, "Tibia, L"));
		// Nine more steps take 0.9 down to 0, matching the slider at 0; ten steps up return to 1,
		// matching it at 1.
		game.Do(Enumerable.Repeat("click RegionDecrease", 9).ToArray());
		check(game.Do("wait 0.1").Look(), false, false);
		game.Do(Enumerable.Repeat("click RegionIncrease", 10).ToArray());
		check(game.Do("wait 0.1").Look(), true, true);
	}

	[Fact]
	public void J16_IsolateAndBackAndTheViewModeIconCycle()
	{
		Game game = Game.Male().Do("pick Cranium", "hover none", "click ToolsButton", "wait 1");
		// Isolate shows only the selection; a second click ends isolation and restores the other
		// parts exactly to Bone.
		string look = game.Do("click IsolateButton").Look();
		Assert.StartsWith("shown", Part(look, "Cranium"));
		Assert.StartsWith("hidden", Part(look, "Mandible"));
		Assert.StartsWith("hidden", Part(look, "Tibia, R"));
		look = game.Do("click IsolateButton").Look();
		Assert.Equal(Bone, Part(look, "Mandible"));
		Assert.Equal(Bone, Part(look, "Tibia, R"));
		// Reset ends isolation, so the next click isolates again.
		look = game.Do("click IsolateButton", "click ResetButton", "wait 2", "pick Cranium", "hover none", "click IsolateButton").Look();
		Assert.StartsWith("hidden", Part(look, "Mandible"));

		// Successive clicks on ViewModeButton show the icons in the order region, isolate, normal.
		foreach (string icon in new[] { "RegionState", "IsolateState", "NormalState" }) {
			Assert.Contains("sprite ViewModeIcon: " + icon, game.Do("click ViewModeButton").Look());
		}
	}

	[Fact]
	public void J17_ResetTurnsZoomAutorotateAndAssistedZoom()
	{
		Game game = Game.Male();
		TBDragOrbit orbit = Orbit;
		// Each rotate click moves the ideal yaw by 90 once its 1.1 s wait is over: one right gives
		// 90, then one more right and three lefts give 180 - 270 = -90.
		game.Do("click RotateRightButton", "wait 1.1");
		Assert.Equal(90f, orbit.IdealYaw);
		game.Do("click RotateRightButton", "wait 1.1", "click RotateLeftButton", "wait 1.1", "click RotateLeftButton", "wait 1.1", "click RotateLeftButton", "wait 1.1");
		Assert.Equal(-90f, orbit.IdealYaw);

		// Holding zoom in for a second brings the ideal distance into 7.5 to 8.5; holding zoom out
		// for half a second then settles it in 8.5 to 9.5.
		game.Do("press ZoomInButton", "wait 1", "release ZoomInButton");
		Assert.InRange(orbit.IdealDistance, 7.5f, 8.5f);
		game.Do("press ZoomOutButton", "wait 0.5", "release ZoomOutButton", "wait 1");
		Assert.InRange(orbit.IdealDistance, 8.5f, 9.5f);

		// While autorotate is on, the yaw keeps growing past -90; after it is turned off, one
		// right rotation brings the yaw to exactly 0.
		game.Do("click AutorotateButton", "wait 1");
		float yaw = orbit.IdealYaw;
		Assert.True(yaw > -90f);
		game.Do("wait 1");
		Assert.True(orbit.IdealYaw > yaw);
		game.Do("click AutorotateButton");
		yaw = orbit.IdealYaw;
		game.Do("wait 1", "click RotateRightButton", "wait 1.1");
		Assert.Equal(0f, orbit.IdealYaw);

		// Reset after focusing Cranium: half a second later the camera target has not yet reached
		// (0, 3.4, 0); a second after that it has, with distance 10 and yaw 0.
		game.Do("pick2 Cranium", "hover none", "wait 1.5", "click ResetButton", "wait 0.5");
		Assert.NotEqual(new Vector3(0f, 3.4f, 0f), Pos("Camera Target"));
		game.Do("wait 1");
		Assert.Equal(new Vector3(0f, 3.4f, 0f), Pos("Camera Target"));
		Assert.Equal(10f, orbit.IdealDistance);
		Assert.Equal(0f, orbit.IdealYaw);

		// The assisted zoom follows the part's size (clamped to 1); off, the distance stays.
		Assert.True(orbit.assistedZoom);
		// With assisted zoom unchecked in the settings, focusing Cranium leaves the distance at
		// 10; once it is checked again, focusing the tibia sets the distance to 1, to three
		// decimal places.
		game.Do("click Sidepanel$SETTINGS", "wait 1", "click AssistedZoomCheckbox");
		Assert.False(orbit.assistedZoom);
		game.Do("pick2 Cranium", "hover none", "wait 1.5");
		Assert.Equal(10f, orbit.IdealDistance);
		game.Do("click AssistedZoomCheckbox", "pick2 Tibia, R", "hover none", "wait 1.5");
		Assert.True(orbit.assistedZoom);
		Assert.Equal(1f, orbit.IdealDistance, 3);
	}

	[Fact]
	public void RemovableLooksHideSolidTransparentAndHighlight()
	{
		// Adds look components to the femur directly and calls Init on each, without host
		// commands, then reads the effect through the look and DB.
		Game game = Game.Male();
		GameObject femur = Game.Find("Femur, L");
		femur.AddComponent<Hide>().Init();
		Assert.StartsWith("hidden", Part(game.Look(), "Femur, L"));
		Assert.Equal(OState.Hidden, DB.GetObjectState(femur.transform));

		// Transparent then Solid returns the femur to Bone; a fresh Transparent alone gives alpha
		// 0.20, not the 0.30 the state button produced.
		femur.AddComponent<Transparent>().Init();
		femur.AddComponent<Solid>().Init();
		Assert.Equal(Bone, Part(game.Look(), "Femur, L"));
		femur.AddComponent<Transparent>().Init();
		Assert.Equal("transparent (0.93, 0.89, 0.80, 0.20)", Part(game.Look(), "Femur, L"));
		Assert.Equal(OState.Transparent, DB.GetObjectState(femur.transform));

		// Highlight moves the material colour away from the colour DB holds for the part; after
		// Remove and a short wait the two match again.
		Highlight highlight = femur.AddComponent<Highlight>();
		highlight.Init();
		Assert.NotEqual(DB.GetObjectColor(femur.transform), femur.renderer.material.color);
		highlight.Remove();
		game.Do("wait 0.1");
		Assert.Equal(DB.GetObjectColor(femur.transform), femur.renderer.material.color);
		// ToList gathers every component implementing IRemovable before any Remove runs; after a
		// short wait none is left on the femur.
		foreach (IRemovable look in femur.GetComponents<MonoBehaviour>().OfType<IRemovable>().ToList()) {
			look.Remove();
		}
		game.Do("wait 0.1");
		Assert.Empty(femur.GetComponents<MonoBehaviour>().OfType<IRemovable>());

		// A whole system, named as the loader names it.
		DB.MakeSystemTransparent("M_Skeletal System");
		Assert.StartsWith("transparent", Part(game.Look(), "Cranium"));
	}

	[Fact]
	public void GroupStateIsSolidOrHiddenOnlyWhenEveryPartIsAndTransparentForAnyMix()
	{
		Game.Male();
		// The FSM on GameManager changes single parts directly, so the group's state is derived
		// only from its parts.
		ObjectFSM fsm = Game.Find("GameManager").GetComponent<ObjectFSM>();
		GameObject legs = Game.Find("Leg Bones");
		Assert.Equal(OState.Solid, DB.GetGroupState(legs));
		// One hidden tibia among solid bones makes the group Transparent; with every renderer
		// hidden the group is Hidden; one transparent femur among hidden parts makes it
		// Transparent again.
		fsm.MakeHidden(Game.Find("Tibia, L"));
		Assert.Equal(OState.Transparent, DB.GetGroupState(legs));
		foreach (Renderer r in legs.GetComponentsInChildren<Renderer>()) {
			fsm.MakeHidden(r.gameObject);
		}
		Assert.Equal(OState.Hidden, DB.GetGroupState(legs));
		fsm.MakeTransparent(Game.Find("Femur, L"));
		Assert.Equal(OState.Transparent, DB.GetGroupState(legs));
		// The skeletal system reports Transparent as well, while the untouched Skull group and the
		// labels object stay Solid.
		Assert.Equal(OState.Transparent, DB.GetGroupState(Game.Find("Skeletal System")));
		Assert.Equal(OState.Solid, DB.GetGroupState(Game.Find("Skull")));
		Assert.Equal(OState.Solid, DB.GetGroupState(Game.Find("Skeletal System - Labels")));
	}

	[Fact]
	public void HighlightKeepsTransparencyInTheMetaStateAndLeavesTheMarkedPartAlone()
	{
		// Opens Arm Bones and clicks the state button of Radius, L once, which makes it
		// transparent.
		Game game = Game.Male().Do("click Sidepanel$HIERARCHY", "wait 1", "click _01$M_Skeletal System/HLabel", "wait 1", "click _5$Arm Bones/HLabel", "wait 1", "click ElementsGrid/6$Radius, L/HButton");
		// While hovered, the transparent radius shows Yellow and DB keeps Transparent as its meta
		// state; once hover ends, look and state are transparent again and the meta state is
		// cleared to None.
		Assert.Equal(Yellow, Part(game.Do("hover Radius, L").Look(), "Radius, L"));
		Assert.Equal(OState.Transparent, DB.GetObjectMetaState(T("Radius, L")));
		Assert.StartsWith("transparent", Part(game.Do("hover none").Look(), "Radius, L"));
		Assert.Equal(OState.Transparent, DB.GetObjectState(T("Radius, L")));
		Assert.Equal(OState.None, DB.GetObjectMetaState(T("Radius, L")));

		// Selecting the radius and then the left humerus marks the humerus; hovering the marked
		// part leaves its meta state None and its look not Yellow.
		game.Do("click ElementsGrid/6$Radius, L/HLabel", "wait 0.3", "click ElementsGrid/4$Humerus, L/HLabel", "wait 0.3", "hover Humerus, L", "wait 0.2");
		Assert.True(DB.IsObjectMarked(T("Humerus, L")));
		Assert.Equal(OState.None, DB.GetObjectMetaState(T("Humerus, L")));
		Assert.NotEqual(Yellow, Part(game.Look(), "Humerus, L"));

		// Selecting the right humerus unmarks the left one, which returns to Solid and Bone, while
		// the radius keeps its transparency.
		string look = game.Do("hover none", "click ElementsGrid/5$Humerus, R/HLabel", "wait 0.2").Look();
		Assert.False(DB.IsObjectMarked(T("Humerus, L")));
		Assert.Equal(OState.None, DB.GetObjectMetaState(T("Humerus, L")));
		Assert.Equal(OState.Solid, DB.GetObjectState(T("Humerus, L")));
		Assert.Equal(Bone, Part(look, "Humerus, L"));
		Assert.StartsWith("transparent", Part(look, "Radius, L"));
	}

	[Fact]
	public void HiddenPartsStayHiddenWhenTheRadiusGrowsOrIsolationEnds()
	{
		// Hide mode hides Mandible and is switched off again before Cranium is selected.
		Game game = Game.Male().Do("click ToolsButton", "wait 1", "click HideObjectTool", "pick Mandible", "click HideObjectTool", "pick Cranium", "hover none");
		Assert.Contains("selection: Cranium", game.Look());
		// Neither growing the region nor isolating and then ending isolation shows the hidden
		// mandible again; Cranium stays shown throughout, and a far part ends at Bone.
		foreach (string command in new[] { "slide RegionSlider = 0.15", "slide RegionSlider = 1", "click IsolateButton", "click IsolateButton" }) {
			string look = game.Do(command, "wait 0.1").Look();
			Assert.StartsWith("hidden", Part(look, "Mandible"));
			Assert.StartsWith("shown", Part(look, "Cranium"));
		}
		Assert.Equal(Bone, Part(game.Look(), "Tibia, R"));
	}
}
