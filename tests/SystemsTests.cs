/*
 * Tests how body systems load and unload: through the gender selector, the hierarchy's system list
 * and direct LoadSystem messages. It also covers browsing and searching the hierarchy, and DB's
 * helpers for gender prefixes, availability and search. Commands drive the host; the assertions
 * read the look text alongside DB's static state, such as systemsLoaded and each system's
 * registered object data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Body systems through the host: choosing a gender, loading and unloading systems (the loader in
// DB), the hierarchy's browsing and its search; then the rules they rest on.
public class SystemsTests
{
	/// <summary>
	/// Row path prefix of the muscular system in the system list; appending HLabel or HButton
	/// addresses the row's label or state button.
	/// </summary>
	const string Muscular = "_03$M_Muscular System/";

	// The side panel, with the hierarchy tab, slides out.
	static readonly string[] OpenHierarchy = { "click Sidepanel$HIERARCHY", "wait 1" };

	/// <summary>
	/// Counts the object data registered for a system, found through DB's name index: 13 for a
	/// loaded skeleton, 0 once a system is unloaded.
	/// </summary>
	static int Registered(string system)
	{
		return DB.I.aSystems[DB.I.index[system]].systemObjectData.Count;
	}

	[Fact]
	public void J3_ChoosingMaleLoadsItsSkeletonWithProgress()
	{
		// Right after Male is clicked, the progress label names the system being loaded.
		Game game = Game.Main().Do("click Male");
		string loading = game.Look();
		Assert.Contains("label ProgressLabel: Loading Skeletal System", loading);

		// Three seconds later the skeleton is loaded, visible and processed, parented under Human
		// Body, and the selector and progress labels are gone.
		string look = game.Do("wait 3").Look();
		Assert.Equal(DB.gender.Male, DB.Gender);
		Assert.True(DB.IsSystemLoaded("M_Skeletal System") && DB.IsSystemVisible("M_Skeletal System") && DB.IsSystemProcessed("M_Skeletal System"));
		Assert.Equal(13, Registered("M_Skeletal System"));
		Assert.Equal(1, DB.systemsLoaded);
		Assert.Equal("Human Body", Game.Find("Skeletal System").transform.parent.name);
		Assert.Contains("part Cranium: shown", look);
		Assert.DoesNotContain("label Male: MALE", look);
		Assert.DoesNotContain("ProgressLabel", look);
		Assert.Contains("sprite Handle: handle", look);
		Assert.Contains("label Sidepanel$HIERARCHY: HIERARCHY", look);
	}

	[Fact]
	public void J4_SystemListLoadsAndUnloadsWarnsPastTheCountAndKeepsProLocked()
	{
		// With the count at 1 the second system is past it, as a fourth is with the default 3.
		Game game = Game.Male().Do(OpenHierarchy);
		DB.systemsLoadCountWarning = 1;
		// Loading the muscles with the count lowered to 1 shows the warning dialog, and its OK
		// button closes it.
		string look = game.Do("click " + Muscular + "HLabel", "wait 3").Look();
		Assert.True(DB.IsSystemLoaded("M_Muscular System"));
		Assert.Equal(2, DB.systemsLoaded);
		Assert.Contains("part Frontalis: shown", look);
		Assert.Contains("sprite " + Muscular + "HButton: SolidState", look);
		Assert.Contains("LoadCountWarningText", look);
		Assert.DoesNotContain("LoadCountWarningText", game.Do("click LoadCountWarningOK").Look());

		// The state button of a loaded system unloads it: its objects are unregistered, the count
		// drops to 1 and the icon shows HiddenState.
		look = game.Do("click " + Muscular + "HButton", "wait 1").Look();
		Assert.False(DB.IsSystemLoaded("M_Muscular System"));
		Assert.Equal(0, Registered("M_Muscular System"));
		Assert.Equal(1, DB.systemsLoaded);
		Assert.DoesNotContain("part Frontalis", look);
		Assert.Contains("sprite " + Muscular + "HButton: HiddenState", look);

		// In a free Windows build the muscular row is marked [PRO]; clicking it offers the pro
		// version instead of loading, and YES writes an OpenURL line to the output.
		game = Game.Male("--build", "windowsFree").Do(OpenHierarchy);
		look = game.Do("click " + Muscular + "HLabel", "wait 3").Look();
		Assert.Contains("HLabel: [PRO] Muscular System", look);
		Assert.Contains("label GoProYes: YES", look);
		Assert.False(DB.IsSystemLoaded("M_Muscular System") || DB.IsSystemLoading("M_Muscular System"));
		Assert.Contains("OpenURL ", game.Do("click GoProYes").Output);
	}

	[Fact]
	public void AutoloadRequestsTheSkeletonAndTheSystemListFollows()
	{
		// The scene without the gender selector starts Autoload.
		Game.Main("--gender-selector", "off");
		Assert.True(DB.IsSystemLoaded("M_Skeletal System"));
		// The system list mirrors DB: the loaded skeleton's row shows SolidState and the unloaded
		// muscles show HiddenState.
		Transform rows = Game.Component<SystemsControl>().availableSystemsGrid.transform;
		Assert.Equal("SolidState", rows.Find("_1$M_Skeletal System").GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal("HiddenState", rows.Find("_3$M_Muscular System").GetComponentInChildren<UISprite>().spriteName);
	}

	[Fact]
	public void J5_SwitchingGenderUnloadsAllAndBringsTheSelectorBack()
	{
		// The Change Gender row unloads every system, leaves no part in the look and shows the
		// selector again.
		string look = Game.Male().Do(OpenHierarchy).Do("click _9999$ChangeGenderButton/HLabel", "wait 1").Look();
		Assert.Contains("label Male: MALE", look);
		Assert.DoesNotContain("part ", look);
		Assert.Equal(0, DB.systemsLoaded);
		Assert.True(Enumerable.Range(0, DB.GetSystemCount()).All(i => !DB.IsSystemLoaded(i)));

		// A load in progress ends too: nothing of the male muscles stays.
		look = Game.Male().Do(OpenHierarchy).Do("click _03$M_Muscular System/HLabel", "click GenderChangeButton", "wait 3", "click Female", "wait 3").Look();
		Assert.DoesNotContain("part Frontalis", look);
	}

	[Fact]
	public void J6_HierarchyBrowsesSystemGroupPartAndBack()
	{
		Game game = Game.Male().Do("click ToolsButton", "wait 1", "click HideObjectTool", "pick Cranium").Do(OpenHierarchy);
		// Cranium was hidden in hide mode, so Skull shows TransparentState for its mix while Spine
		// stays SolidState.
		string look = game.Do("click _01$M_Skeletal System/HLabel", "wait 1").Look();
		Assert.Contains("sprite _3$Skull/HButton: TransparentState", look);
		Assert.Contains("sprite _4$Spine/HButton: SolidState", look);

		// Inside Skull, the Cranium row is HiddenState, and the Spine row is no longer listed.
		look = game.Do("click _3$Skull/HLabel", "wait 1").Look();
		Assert.Contains("$Cranium/HButton: HiddenState", look);
		Assert.Contains("$Mandible/HButton: SolidState", look);
		Assert.DoesNotContain("Spine/HLabel", look);

		// The Human Body row goes back to the top level, which lists the gender switch instead of
		// the skeleton's groups.
		look = game.Do("click _1$Human Body/HLabel", "wait 1").Look();
		Assert.Contains("HLabel: Switch to FEMALE", look);
		Assert.DoesNotContain("Skull/HLabel", look);
	}

	[Fact]
	public void J11_SearchListsMatchesAndSelectsOne()
	{
		Game game = Game.Male().Do(OpenHierarchy).Do("click _01$M_Skeletal System/HLabel", "wait 1");
		// The hierarchy search ignores case: FEM lists both femurs and no Cranium, and clicking a
		// result selects that part.
		string look = game.Do("type HierarchySearchInput = FEM", "wait 1").Look();
		Assert.Contains("HLabel: Femur, L", look);
		Assert.Contains("HLabel: Femur, R", look);
		Assert.DoesNotContain("HLabel: Cranium", look);

		game.Do("click 1$Femur, L/HLabel", "wait 1");
		Assert.Equal("Femur, L", OSelection.currentSelection.name);
		// SearchControl's field, its query changed on consecutive frames, lists each match once.
		look = game.Do("click Tab$Hierarchy", "wait 1", "type SearchInput = fem", "type SearchInput = femu", "wait 1").Look();
		Assert.Single(look.Split('\n'), l => l.Contains("ResultsGrid/1$Femur, L/HLabel:"));
	}

	[Fact]
	public void SearchFieldsResetOnResetObjects()
	{
		Game game = Game.Male().Do(OpenHierarchy).Do("click _01$M_Skeletal System/HLabel", "wait 1", "click Tab$Hierarchy", "wait 1",
			"type HierarchySearchInput = fem", "type SearchInput = fem", "wait 1");
		UIInput[] inputs = { Game.Find("HierarchySearchInput").GetComponent<UIInput>(), Game.Find("SearchInput").GetComponent<UIInput>() };
		// Reset puts both search fields back to their placeholder texts.
		game.Do("click ResetButton");
		Assert.Equal("Search...", inputs[0].text);
		Assert.Equal("Type here...", inputs[1].text);
	}

	[Fact]
	public void LoaderAddsGenderAndIgnoresASystemLoadedOrLoading()
	{
		Game game = Game.Main();
		// With Female set, the untagged name gets the F_ prefix, so both broadcasts ask for
		// F_Skeletal System. The request made while it loads and the one made once it is loaded
		// add nothing: one system is loaded, with 13 objects, and no male skeleton.
		DB.Gender = DB.gender.Female;
		Messenger<string>.Broadcast("LoadSystem", "Skeletal System");
		Messenger<string>.Broadcast("LoadSystem", "F_Skeletal System");
		game.Do("wait 3");
		Messenger<string>.Broadcast("LoadSystem", "Skeletal System");
		game.Do("wait 3");
		Assert.True(DB.IsSystemLoaded("F_Skeletal System"));
		Assert.False(DB.IsSystemLoaded("M_Skeletal System"));
		Assert.Equal(1, DB.systemsLoaded);
		Assert.Equal(13, Registered("F_Skeletal System"));
	}

	[Fact]
	public void GenderPrefixTagAndAvailabilityPerGender()
	{
		Game.Main();
		// AddGender leaves a name that already carries a prefix unchanged, and GetSystemTag gives
		// the name without it. Availability follows DB.Gender: here male systems are available for
		// Male and female ones for Female.
		Assert.Equal("F_Muscular System", DB.AddGender("F_Muscular System"));
		Assert.Equal("Muscular System", DB.GetSystemTag(DB.I.index["F_Muscular System"]));
		Assert.True(DB.IsSystemAvailable("M_Muscular System"));
		Assert.False(DB.IsSystemAvailable("F_Skeletal System"));
		DB.Gender = DB.gender.Female;
		Assert.Equal("F_Skeletal System", DB.AddGender("Skeletal System"));
		Assert.True(DB.IsSystemAvailable("F_Skeletal System"));
		Assert.False(DB.IsSystemAvailable("M_Skeletal System"));
	}

	[Fact]
	public void SearchIsCaseInsensitiveObjectsThenGroupsOfLoadedSystems()
	{
		Game.Male();
		// Parts with renderers come first, then groups without one, such as Femur and Head of
		// Femur. Frontalis finds nothing because the muscular system is not loaded.
		var found = DB.GetObjectsFromSearchQuery("FEMUR");
		Assert.Equal(new[] { "Femur, L", "Femur, R", "Femur", "Head of Femur" }, found.Select(t => t.name));
		Assert.True(found[0].renderer && found[1].renderer && !found[2].renderer);
		Assert.Empty(DB.GetObjectsFromSearchQuery("Frontalis"));
	}
}
