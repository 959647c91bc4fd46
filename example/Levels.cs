// The host's level builders (besides Main, in MainLevel.cs): the Intro, the Menu and the body
// system levels with placeholder parts instead of the art.
using UnityEngine;

public static class Levels {

	/// <summary>
	/// The loading screen: IntroControl fills its slider and then loads the Main level.
	/// </summary>
	public static void Intro() {
		GameObject intro = new GameObject("Intro");
		Label(intro, "Title", new Vector3(0, 100, 0), "Loading...");
		GameObject bar = Child(intro, "Progress Bar", new Vector3(0, -100, 0));
		UISlider slider = bar.AddComponent<UISlider>();

		IntroControl control = intro.AddComponent<IntroControl>();
		control.LevelToLoad = "Main";
		control.progress = slider;
	}

	/// <summary>
	/// The main menu: four rotating panels (main, options, scores, help), the player name input and
	/// the info message.
	/// </summary>
	public static void Menu() {
		// Saves the menu's choices when the player quits.
		new GameObject("GameController").AddComponent<GameController>();
		GameObject root = new GameObject("UI Root (2D)");
		root.AddComponent<UIRoot>();

		GameObject mainPanel = Panel(root, "Main Menu", "MainPanel");
		GameObject startButton = Button(mainPanel, "Start", new Vector3(0, 150, 0), "Start");
		GameObject optionsButton = Button(mainPanel, "Options", new Vector3(0, 50, 0), "Options");
		GameObject scoresButton = Button(mainPanel, "Scores", new Vector3(0, -50, 0), "Scores");
		GameObject helpButton = Button(mainPanel, "Help", new Vector3(0, -150, 0), "Help");

		GameObject optionsPanel = Panel(root, "Options Menu", "OptionsPanel");
		GameObject graphics = Child(optionsPanel, "Graphics", new Vector3(0, 150, 0));
		UIPopupList graphicsList = graphics.AddComponent<UIPopupList>();
		graphicsList.items.AddRange(new string[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" });
		graphicsList.selection = "Good";
		GameObject difficulty = Child(optionsPanel, "Difficulty", new Vector3(0, 50, 0));
		UIPopupList difficultyList = difficulty.AddComponent<UIPopupList>();
		difficultyList.items.AddRange(new string[] { "Easy", "Normal", "Hard" });
		difficultyList.selection = "Normal";
		GameObject sounds = Child(optionsPanel, "Sounds", new Vector3(0, -50, 0));
		UICheckbox soundsCheckbox = sounds.AddComponent<UICheckbox>();
		soundsCheckbox.startsChecked = true;
		soundsCheckbox.isChecked = true;
		Label(sounds, "Label", Vector3.zero, "Sounds");
		GameObject optionsBack = Button(optionsPanel, "Back", new Vector3(0, -150, 0), "Back");

		GameObject scoresPanel = Panel(root, "Scores Menu", "ScoresPanel");
		Label(scoresPanel, "Scores", new Vector3(0, 150, 0), "No scores yet");
		GameObject scoresBack = Button(scoresPanel, "Back", new Vector3(0, -150, 0), "Back");

		GameObject helpPanel = Panel(root, "Help Menu", "HelpPanel");
		Label(helpPanel, "Help", new Vector3(0, 150, 0), "Choose Options to set the game up");
		GameObject helpBack = Button(helpPanel, "Back", new Vector3(0, -150, 0), "Back");

		GameObject name = Child(root, "Player Name", new Vector3(0, -300, 0));
		UIInput input = name.AddComponent<UIInput>();
		input.label = Label(name, "Label", Vector3.zero, "Player");
		name.AddComponent<InputControl>().InputField = name;

		// Kept off screen (where MessageControl.Hide puts it) until a message shows.
		GameObject message = Child(root, "Info Message", new Vector3(-600, 300, 0));
		UILabel messageLabel = Label(message, "Message", Vector3.zero, "Message");
		GameObject messageButton = Button(message, "OK", new Vector3(0, -50, 0), "OK");
		MessageControl messageControl = message.AddComponent<MessageControl>();
		messageControl.Message = messageLabel;

		GUIControl gui = root.AddComponent<GUIControl>();
		gui.MainPanel = mainPanel;
		gui.StartButton = startButton;
		gui.OptionsButton = optionsButton;
		gui.ScoresButton = scoresButton;
		gui.HelpButton = helpButton;
		gui.OptionsPanel = optionsPanel;
		gui.GraphicsPopUpList = graphics;
		gui.DifficultyPopUpList = difficulty;
		gui.SoundsCheckbox = sounds;
		gui.OptionsBackButton = optionsBack;
		gui.ScoresPanel = scoresPanel;
		gui.ScoresBackButton = scoresBack;
		gui.HelpPanel = helpPanel;
		gui.HelpBackButton = helpBack;
		gui.InputControl = name;
		gui.InfoMessageButton = messageButton;
		gui.InfoMessageControl = messageControl;
	}

	/// <summary>
	/// The skeletal system level (the same for both genders).
	/// </summary>
	public static void SkeletalSystem() {
		SystemLevel system = new SystemLevel("Skeletal System", new Color(0.93f, 0.89f, 0.80f, 1f));

		GameObject skull = system.Group("Skull");
		system.Part(skull, "Cranium", new Vector3(0f, 0.75f, 0f), new Vector3(0.18f, 0.15f, 0.2f));
		system.Part(skull, "Mandible", new Vector3(0f, 0.62f, 0f), new Vector3(0.1f, 0.05f, 0.1f));

		GameObject spine = system.Group("Spine");
		system.Part(spine, "Cervical Vertebrae", new Vector3(0f, 0.5f, 0.05f), new Vector3(0.05f, 0.1f, 0.05f));
		system.Part(spine, "Thoracic Vertebrae", new Vector3(0f, 0.3f, 0.05f), new Vector3(0.05f, 0.25f, 0.05f));
		system.Part(spine, "Lumbar Vertebrae", new Vector3(0f, 0.05f, 0.05f), new Vector3(0.05f, 0.15f, 0.05f));

		GameObject arm = system.Group("Arm Bones");
		system.Pair(arm, "Humerus", new Vector3(0.25f, 0.35f, 0f), new Vector3(0.06f, 0.28f, 0.06f));
		system.Pair(arm, "Radius", new Vector3(0.3f, 0.05f, 0f), new Vector3(0.05f, 0.25f, 0.05f));

		GameObject leg = system.Group("Leg Bones");
		system.Pair(leg, "Femur", new Vector3(0.1f, -0.3f, 0f), new Vector3(0.07f, 0.4f, 0.07f));
		system.Pair(leg, "Tibia", new Vector3(0.1f, -0.72f, 0f), new Vector3(0.06f, 0.36f, 0.06f));

		GameObject femur = system.LabelsFor("Femur");
		system.Microlabel(femur, "Head of Femur", "The rounded top of the femur that sits in the hip socket.",
			new Vector3(0.13f, -0.12f, -0.03f), new Vector3(0.1f, -0.12f, 0f));
		system.Microlabel(femur, "Greater Trochanter", "The bony knob at the top of the femur where hip muscles attach.",
			new Vector3(0.14f, -0.17f, -0.02f), new Vector3(0.1f, -0.17f, 0f));
	}

	/// <summary>
	/// The muscular system level (the same for both genders); no muscle covers a bone's centre on
	/// screen, so both systems can be picked when both are loaded.
	/// </summary>
	public static void MuscularSystem() {
		SystemLevel system = new SystemLevel("Muscular System", new Color(0.75f, 0.25f, 0.22f, 1f));

		GameObject head = system.Group("Head Muscles");
		system.Part(head, "Frontalis", new Vector3(0f, 0.86f, -0.12f), new Vector3(0.14f, 0.05f, 0.02f));
		system.Pair(head, "Masseter", new Vector3(0.08f, 0.62f, -0.05f), new Vector3(0.04f, 0.06f, 0.02f));

		GameObject trunk = system.Group("Trunk Muscles");
		system.Pair(trunk, "Pectoralis Major", new Vector3(0.12f, 0.3f, -0.1f), new Vector3(0.1f, 0.1f, 0.03f));
		system.Part(trunk, "Rectus Abdominis", new Vector3(0f, -0.12f, -0.1f), new Vector3(0.1f, 0.12f, 0.03f));

		GameObject arm = system.Group("Arm Muscles");
		system.Pair(arm, "Biceps", new Vector3(0.34f, 0.35f, -0.05f), new Vector3(0.05f, 0.2f, 0.05f));
		system.Pair(arm, "Triceps", new Vector3(0.18f, 0.48f, 0.05f), new Vector3(0.04f, 0.1f, 0.04f));

		GameObject leg = system.Group("Leg Muscles");
		system.Pair(leg, "Quadriceps", new Vector3(0.2f, -0.3f, -0.05f), new Vector3(0.06f, 0.3f, 0.04f));
		system.Pair(leg, "Gastrocnemius", new Vector3(0.2f, -0.72f, 0.05f), new Vector3(0.05f, 0.25f, 0.05f));

		GameObject biceps = system.LabelsFor("Biceps");
		system.Microlabel(biceps, "Long Head", "The outer head of the biceps; it starts above the shoulder joint.",
			new Vector3(0.37f, 0.4f, -0.08f), new Vector3(0.34f, 0.4f, -0.05f));
		system.Microlabel(biceps, "Short Head", "The inner head of the biceps; it starts at the shoulder blade.",
			new Vector3(0.31f, 0.3f, -0.08f), new Vector3(0.34f, 0.3f, -0.05f));
	}

	/// <summary>
	/// Builds one system's scene: the root named like the system, groups tagged "<system> Group",
	/// parts tagged with the system's name, and the "<system> - Labels" group.
	/// </summary>
	private class SystemLevel {

		private readonly string system;
		private readonly Color color;
		private readonly GameObject root;
		private GameObject labels;

		public SystemLevel(string system, Color color) {
			this.system = system;
			this.color = color;
			root = new GameObject(system);
			root.tag = system + " Group";
		}

		public GameObject Group(string name) {
			GameObject group = Child(root, name, Vector3.zero);
			group.tag = system + " Group";
			return group;
		}

		public GameObject Part(GameObject group, string name, Vector3 position, Vector3 size) {
			GameObject part = Child(group, name, position);
			part.tag = system;
			Material material = new Material(Shader.Find("Diffuse"));
			material.color = color;
			part.AddComponent<MeshRenderer>().sharedMaterial = material;
			BoxCollider box = part.AddComponent<BoxCollider>();
			box.center = Vector3.zero;
			box.size = size;
			part.AddComponent<Tooltip>();
			return part;
		}

		/// <summary>
		/// "name, L" on the body's left (+x, the body faces the camera) and "name, R" mirrored.
		/// </summary>
		public void Pair(GameObject group, string name, Vector3 left, Vector3 size) {
			Part(group, name + ", L", left, size);
			Part(group, name + ", R", new Vector3(-left.x, left.y, left.z), size);
		}

		/// <summary>
		/// The holder of a part's labels, named like the part before its comma; the labels are
		/// placed for the left part and mirrored for the right one.
		/// </summary>
		public GameObject LabelsFor(string part) {
			if (labels == null) {
				labels = Child(root, system + " - Labels", Vector3.zero);
				labels.tag = "microlabelGroup";
			}
			return Child(labels, part, Vector3.zero);
		}

		public void Microlabel(GameObject holder, string name, string note, Vector3 start, Vector3 origin) {
			GameObject label = Child(holder, name, Vector3.zero);
			label.AddComponent<ML>().label = note;
			Child(label, "start", start);
			Child(label, "end", start);
			Child(label, "origin", origin);
		}
	}

	private static GameObject Child(GameObject parent, string name, Vector3 localPosition) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	private static UILabel Label(GameObject parent, string name, Vector3 localPosition, string text) {
		UILabel label = Child(parent, name, localPosition).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	private static GameObject Button(GameObject parent, string name, Vector3 localPosition, string text) {
		GameObject button = Child(parent, name, localPosition);
		Label(button, "Label", Vector3.zero, text);
		return button;
	}

	/// <summary>
	/// A menu panel under its own rotator, the object whose animation turns it in and out: shown in
	/// front, hidden parked off screen, where all but the main panel start.
	/// </summary>
	private static GameObject Panel(GameObject root, string rotatorName, string panelName) {
		Vector3 parked = new Vector3(-1000f, 0f, 0f);
		GameObject rotator = Child(root, rotatorName, panelName == "MainPanel" ? Vector3.zero : parked);
		Animation rotate = rotator.AddComponent<Animation>();
		rotate.clipEnds["MenuRotateShow"] = Vector3.zero;
		rotate.clipEnds["MenuRotateHide"] = parked;
		GameObject panel = Child(rotator, panelName, Vector3.zero);
		panel.AddComponent<UIPanel>();
		return panel;
	}
}
