// The host: it plays the Unity player's part for the scripts. It builds the levels, runs the
// frames and delivers the player's clicks, typing and pointing, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host {

	/// <summary>
	/// True once the game has quit (the quit command or Application.Quit).
	/// </summary>
	public bool Quit { get; private set; }

	private readonly TextWriter output;
	private readonly GAME.gameBuild build = GAME.gameBuild.windowsPro;

	/// <summary>
	/// The builds (GAME.Awake gives each a build type).
	/// </summary>
	private static readonly GAME.gameBuild[] Builds = (GAME.gameBuild[])Enum.GetValues(typeof(GAME.gameBuild));

	/// <summary>
	/// Options: --build NAME (GAME.gameBuild, default windowsPro), --screen WIDTHxHEIGHT (default
	/// 1024x768), --platform NAME (RuntimePlatform, default WindowsPlayer), --prefs FILE (default
	/// anatomy-prefs.txt in the temp folder), --level NAME (the first level, default Intro),
	/// --gender-selector on|off (the Main scene with the gender selector, or without it and with
	/// Autoload; default on). A wrong option is answered with a line and left at its default.
	/// Starts a new game: the scene, the clock and the game's statics are reset, the first level is
	/// loaded and its first frame run.
	/// </summary>
	public Host(string[] options, TextWriter output) {
		this.output = output;
		int width = 1024, height = 768;
		RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		string prefs = Path.Combine(Path.GetTempPath(), "anatomy-prefs.txt");
		string level = "Intro";
		bool genderSelector = true;

		for (int i = 0; i < options.Length; i += 2) {
			if (i + 1 == options.Length) {
				output.WriteLine("no value for option " + options[i]);
				break;
			}
			string value = options[i + 1];
			switch (options[i]) {
			case "--build":
				if (!Enum.TryParse(value, out build) || Array.IndexOf(Builds, build) < 0) {
					build = GAME.gameBuild.windowsPro;
					output.WriteLine("usage: --build NAME (" + string.Join(", ", Builds) + ")");
				}
				break;
			case "--screen":
				string[] size = value.Split('x');
				if (size.Length != 2 || !int.TryParse(size[0], NumberStyles.None, CultureInfo.InvariantCulture, out width)
					|| !int.TryParse(size[1], NumberStyles.None, CultureInfo.InvariantCulture, out height) || width == 0 || height == 0) {
					width = 1024;
					height = 768;
					output.WriteLine("usage: --screen WIDTHxHEIGHT");
				}
				break;
			case "--platform":
				if (!Enum.TryParse(value, out platform) || !Enum.IsDefined(typeof(RuntimePlatform), platform)) {
					platform = RuntimePlatform.WindowsPlayer;
					output.WriteLine("usage: --platform NAME (a RuntimePlatform name)");
				}
				break;
			case "--prefs":
				prefs = value;
				break;
			case "--level":
				level = value;
				break;
			case "--gender-selector":
				if (value != "on" && value != "off") {
					output.WriteLine("usage: --gender-selector on|off");
				}
				genderSelector = value != "off";
				break;
			default:
				output.WriteLine("unknown option " + options[i]);
				break;
			}
		}

		// Opened URLs (Application.OpenURL) are printed among the host's own lines.
		if (output != Console.Out) {
			Console.SetOut(output);
		}

		Player.Reset();
		ResetGameStatics();
		UITooltip.shownText = "";
		Screen.SetSize(width, height);
		Application.platform = platform;
		Application.isEditor = false;
		PlayerPrefs.file = prefs;

		GAME.gameBuild chosen = build;
		Player.RegisterLevel("Intro", Levels.Intro);
		Player.RegisterLevel("Main", delegate { MainLevel.Build(chosen, genderSelector); });
		Player.RegisterLevel("Menu", Levels.Menu);
		foreach (string gender in new string[] { "Male", "Female" }) {
			Player.RegisterLevel("Systems/" + gender + "/Skeletal System", Levels.SkeletalSystem);
			Player.RegisterLevel("Systems/" + gender + "/Muscular System", Levels.MuscularSystem);
		}

		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FeedbackSite.Start());

		if (!Application.CanStreamedLevelBeLoaded(level)) {
			output.WriteLine("no level " + level);
			level = "Intro";
		}
		Player.LoadLevel(level);
		Player.Frame();
	}

	/// <summary>
	/// Echoes the command ("> line"), carries it out, then runs one frame. The player's input
	/// (click, press, release, type, submit, choose, slide, swipe, send) is delivered inside that
	/// frame, before Update, as the player's input is, so what it destroys is gone by the next
	/// frame. Does nothing once the game has quit.
	/// </summary>
	public void Run(string line) {
		if (Quit) {
			return;
		}
		output.WriteLine("> " + line);
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();

		if (Array.IndexOf(InputCommands, command) >= 0) {
			Player.Frame(delegate { Execute(command, rest); });
			CheckQuit();
		} else {
			Execute(command, rest);
			if (!CheckQuit()) {
				Player.Frame();
				CheckQuit();
			}
		}
	}

	/// <summary>
	/// The end of the player's input is the window closing: the game quits as it does then.
	/// </summary>
	public void Close() {
		if (!Quit) {
			Application.Quit();
			CheckQuit();
		}
	}

	private static readonly string[] InputCommands = { "click", "press", "release", "type", "submit", "choose", "slide", "swipe", "send" };

	private void Execute(string command, string rest) {
		switch (command) {
		case "":
			break;
		case "click":
			Send(rest, "OnClick", null);
			break;
		case "press":
			Send(rest, "OnPress", true);
			break;
		case "release":
			Send(rest, "OnPress", false);
			break;
		case "type":
			Type(rest);
			break;
		case "submit":
			Submit(rest);
			break;
		case "choose":
			Choose(rest);
			break;
		case "slide":
			Slide(rest);
			break;
		case "pick":
			Pick(rest, 1);
			break;
		case "pick2":
			Pick(rest, 2);
			break;
		case "hover":
			Hover(rest);
			break;
		case "swipe":
			Swipe(rest);
			break;
		case "send":
			int last = rest.LastIndexOf(' ');
			if (last < 0) {
				output.WriteLine("usage: send PATH MESSAGE");
			} else {
				Send(rest.Substring(0, last), rest.Substring(last + 1), null);
			}
			break;
		case "level":
			if (Application.CanStreamedLevelBeLoaded(rest)) {
				Application.LoadLevel(rest);
			} else {
				output.WriteLine("no level " + rest);
			}
			break;
		case "wait":
			float seconds;
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Player.Wait(seconds);
			} else {
				output.WriteLine("usage: wait SECONDS");
			}
			break;
		case "look":
			output.Write(Look());
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			output.WriteLine("unknown command " + command);
			break;
		}
	}

	/// <summary>
	/// What the player sees, one item a line: on-screen UI ("label NAME: TEXT", "sprite NAME:
	/// SPRITE", "input NAME: TEXT", "checkbox NAME: on|off", "slider NAME: 0.50", "popup NAME:
	/// SELECTION"), "tooltip: TEXT", "gui: TEXT", then each body part ("part NAME: shown|transparent|hidden
	/// (r, g, b, a)"; hidden: renderer off or layer 2, transparent: a transparent shader and alpha
	/// below 1) and "selection: NAME|none". Left out: inactive objects, objects under an inactive or
	/// parked (x <= -1000) parent, disabled and faded-out (alpha 0) widgets. Line breaks in texts show
	/// as \n.
	/// </summary>
	public string Look() {
		StringBuilder look = new StringBuilder();
		List<GameObject> scene = Player.SceneObjects.ToList();

		List<GameObject> active = scene.Where(Active).ToList();
		foreach (GameObject go in scene) {
			if (!OnScreen(go)) {
				continue;
			}
			UIInput input = go.GetComponent<UIInput>();
			UICheckbox checkbox = go.GetComponent<UICheckbox>();
			UISlider slider = go.GetComponent<UISlider>();
			UIPopupList popup = go.GetComponent<UIPopupList>();
			UIWidget[] widgets = go.GetComponents<UIWidget>();
			if (widgets.Length == 0 && input == null && checkbox == null && slider == null && popup == null) {
				continue;
			}
			string name = PathOf(go, active);
			foreach (UIWidget widget in widgets) {
				if (!widget.enabled || widget.color.a <= 0f) {
					continue;
				}
				if (widget is UILabel) {
					look.AppendLine("label " + name + ": " + Flat(((UILabel)widget).text));
				} else if (widget is UISprite) {
					look.AppendLine("sprite " + name + ": " + ((UISprite)widget).spriteName);
				}
			}
			if (input != null) {
				look.AppendLine("input " + name + ": " + Flat(input.text));
			}
			if (checkbox != null) {
				look.AppendLine("checkbox " + name + ": " + (checkbox.isChecked ? "on" : "off"));
			}
			if (slider != null) {
				look.AppendLine("slider " + name + ": " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
			}
			if (popup != null) {
				look.AppendLine("popup " + name + ": " + popup.selection);
			}
		}

		if (!string.IsNullOrEmpty(UITooltip.shownText)) {
			look.AppendLine("tooltip: " + Flat(UITooltip.shownText));
		}
		foreach (string text in GUI.labels) {
			look.AppendLine("gui: " + Flat(text));
		}

		DB db = GameObject.Find("Database") != null ? GameObject.Find("Database").GetComponent<DB>() : null;
		if (db != null) {
			// Object tags are the system names without the gender prefix.
			HashSet<string> tags = new HashSet<string>();
			foreach (AnatomySystems system in db.aSystems) {
				tags.Add(system.name.Substring(system.name.IndexOf('_') + 1));
			}
			foreach (GameObject go in scene) {
				Renderer renderer = go.renderer;
				if (renderer == null || !tags.Contains(go.tag) || !Active(go)) {
					continue;
				}
				// sharedMaterial is what the renderer draws; reading material would give the
				// renderer a copy of its own.
				Material material = renderer.sharedMaterial;
				Color color = material != null ? material.color : Color.white;
				// Alpha shows only through a transparent shader; with Diffuse the part is drawn solid.
				bool seeThrough = material != null && material.shader != null && material.shader.name.StartsWith("Transparent") && color.a < 1f;
				string state = !renderer.enabled || go.layer == 2 ? "hidden" : seeThrough ? "transparent" : "shown";
				look.AppendLine("part " + go.name + ": " + state + " " + Format(color));
			}
			look.AppendLine("selection: " + (OSelection.currentSelection != null ? OSelection.currentSelection.name : "none"));
		}
		return look.ToString();
	}

	private GameObject Find(string path) {
		GameObject go = GameObject.Find(path);
		if (go == null) {
			output.WriteLine("no object " + path);
		}
		return go;
	}

	private void Send(string path, string message, object argument) {
		GameObject go = Find(path);
		if (go != null) {
			if (argument == null) {
				go.SendMessage(message);
			} else {
				go.SendMessage(message, argument);
			}
		}
	}

	/// <summary>
	/// "PATH = VALUE" split at the first " = ".
	/// </summary>
	private bool Split(string rest, out string path, out string value) {
		// The line comes trimmed, so an empty value leaves "PATH =".
		if (rest.EndsWith(" =", StringComparison.Ordinal)) {
			rest += " ";
		}
		int at = rest.IndexOf(" = ", StringComparison.Ordinal);
		if (at < 0) {
			path = rest;
			value = null;
			output.WriteLine("usage: PATH = VALUE");
			return false;
		}
		path = rest.Substring(0, at);
		value = rest.Substring(at + 3);
		return true;
	}

	private UIInput InputOf(GameObject go) {
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) {
			input = go.GetComponentInChildren<UIInput>();
		}
		if (input == null) {
			output.WriteLine("no input " + go.name);
		}
		return input;
	}

	private void Type(string rest) {
		string path, text;
		if (!Split(rest, out path, out text)) {
			return;
		}
		GameObject go = Find(path);
		UIInput input = go != null ? InputOf(go) : null;
		if (input != null) {
			input.text = text;
			input.gameObject.SendMessage("OnInputChanged", input);
		}
	}

	private void Submit(string path) {
		GameObject go = Find(path);
		UIInput input = go != null ? InputOf(go) : null;
		if (input != null) {
			input.gameObject.SendMessage("OnSubmit", input.text);
		}
	}

	/// <summary>
	/// Picks a popup list's entry: the list is selected, its selection set, and it loses the
	/// selection as it closes.
	/// </summary>
	private void Choose(string rest) {
		string path, value;
		if (!Split(rest, out path, out value)) {
			return;
		}
		GameObject go = Find(path);
		if (go == null) {
			return;
		}
		UIPopupList popup = go.GetComponent<UIPopupList>();
		if (popup == null) {
			output.WriteLine("no popup list " + path);
			return;
		}
		go.SendMessage("OnSelect", true);
		popup.selection = value;
		go.SendMessage("OnSelect", false);
	}

	private void Slide(string rest) {
		string path, value;
		if (!Split(rest, out path, out value)) {
			return;
		}
		GameObject go = Find(path);
		if (go == null) {
			return;
		}
		UISlider slider = go.GetComponent<UISlider>();
		if (slider == null) {
			output.WriteLine("no slider " + path);
			return;
		}
		float number;
		if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			slider.sliderValue = number;
		} else {
			output.WriteLine("usage: slide PATH = VALUE");
		}
	}

	/// <summary>
	/// One or two left clicks at the part's point on screen: button down for a frame, then up; two
	/// clicks are a few frames apart, well within a double click.
	/// </summary>
	private void Pick(string path, int clicks) {
		GameObject go = Find(path);
		if (go == null || NoMainCamera()) {
			return;
		}
		Vector3 point = Camera.main.WorldToScreenPoint(Center(go));
		for (int i = 0; i < clicks; i++) {
			if (i > 0) {
				Player.Frame();
			}
			Input.SetMouse(point, true, true);
			Player.Frame();
			Input.SetMouse(point, false, false);
		}
	}

	private bool NoMainCamera() {
		if (Camera.main == null) {
			output.WriteLine("no main camera in this level");
		}
		return Camera.main == null;
	}

	private GameObject hovered;

	/// <summary>
	/// Points at the part without a button; "hover none" moves the pointer off the screen. As the
	/// UI's hover does, the part pointed at gets OnTooltip true and the last one OnTooltip false.
	/// </summary>
	private void Hover(string path) {
		GameObject go = path == "none" ? null : Find(path);
		if (go != null && NoMainCamera()) {
			return;
		}
		if (hovered != null) {
			hovered.SendMessage("OnTooltip", false);
		}
		hovered = go;
		if (go == null) {
			Input.SetMouse(new Vector3(-100, -100, 0), false, false);
			return;
		}
		Input.SetMouse(Camera.main.WorldToScreenPoint(Center(go)), false, false);
		go.SendMessage("OnTooltip", true);
	}

	/// <summary>
	/// A swipe starting at the object's point on screen, given in screen coordinates (y up from
	/// the bottom), as FingerGestures gives it.
	/// </summary>
	private void Swipe(string rest) {
		int space = rest.IndexOf(' ');
		string direction = space < 0 ? rest : rest.Substring(0, space);
		string path = space < 0 ? "" : rest.Substring(space + 1).Trim();
		if (direction != "left" && direction != "right") {
			output.WriteLine("usage: swipe left|right PATH");
			return;
		}
		GameObject go = Find(path);
		if (go == null) {
			return;
		}
		Camera camera = CameraOf(go);
		if (camera == null) {
			output.WriteLine("no camera sees " + path);
			return;
		}
		Vector3 point = camera.WorldToScreenPoint(Center(go));
		FingerGestures.RaiseSwipe(new Vector2(point.x, point.y),
			direction == "left" ? FingerGestures.SwipeDirection.Left : FingerGestures.SwipeDirection.Right, 1000f);
	}

	/// <summary>
	/// The UI camera (tag NGUICamera) for objects under a UI root, the main camera for the rest.
	/// </summary>
	private static Camera CameraOf(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (t.GetComponent<UIRoot>() != null) {
				GameObject ui = GameObject.FindWithTag("NGUICamera");
				if (ui != null && ui.GetComponent<Camera>() != null) {
					return ui.GetComponent<Camera>();
				}
			}
		}
		return Camera.main;
	}

	private static Vector3 Center(GameObject go) {
		Collider collider = go.collider;
		return collider != null ? collider.bounds.center : go.transform.position;
	}

	/// <summary>
	/// Active, and neither it nor a parent parked off screen (x <= -1000).
	/// </summary>
	private static bool OnScreen(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (!t.gameObject.active || t.position.x <= -1000f) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The object's name, or as many of its parents' names before it ("Row/HLabel") as it takes for
	/// GameObject.Find to find only this one.
	/// </summary>
	private static string PathOf(GameObject go, List<GameObject> active) {
		List<string> names = new List<string> { go.name };
		for (Transform t = go.transform.parent; t != null && active.Count(o => Ends(o, names)) > 1; t = t.parent) {
			names.Insert(0, t.name);
		}
		return string.Join("/", names);
	}

	private static bool Ends(GameObject go, List<string> names) {
		Transform t = go.transform;
		for (int i = names.Count - 1; i >= 0; i--, t = t.parent) {
			if (t == null || t.name != names[i]) {
				return false;
			}
		}
		return true;
	}

	private static bool Active(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (!t.gameObject.active) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// After Application.Quit: the scripts get OnApplicationQuit, "quit" is printed and the host
	/// stops.
	/// </summary>
	private bool CheckQuit() {
		if (Application.isQuitting && !Quit) {
			Player.CallAll("OnApplicationQuit");
			output.WriteLine("quit");
			Quit = true;
		}
		return Quit;
	}

	private static string Flat(string text) {
		return text == null ? "" : text.Replace("\r", "").Replace("\n", "\\n");
	}

	private static string Format(Color c) {
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", c.r, c.g, c.b, c.a);
	}

	#region New run
	private static Dictionary<FieldInfo, object> startValues;

	/// <summary>
	/// A new game is a new run of the player: the scripts' static fields (counters, cached
	/// singletons, the selection, event subscribers) go back to the values they started with.
	/// Fields that start out holding an object (tables) are left alone.
	/// </summary>
	private static void ResetGameStatics() {
		if (startValues == null) {
			startValues = new Dictionary<FieldInfo, object>();
			foreach (System.Type type in typeof(DB).Assembly.GetTypes()) {
				if (type.IsGenericTypeDefinition) {
					continue;
				}
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.IsLiteral || field.IsInitOnly) {
						continue;
					}
					object value = field.GetValue(null);
					if (value == null || field.FieldType.IsValueType || field.FieldType == typeof(string)) {
						startValues[field] = value;
					}
				}
			}
		} else {
			foreach (KeyValuePair<FieldInfo, object> start in startValues) {
				start.Key.SetValue(null, start.Value);
			}
		}
	}
	#endregion
}
