// Plays Unity's part for the scripts in src/: builds the three scenes and the prefabs as their
// scene files would (blank placeholder art), runs frames, and reads a player's input as commands.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// The first argument names the scene to open; without one the main menu opens, and each line
	/// read is then run as a command.
	/// </summary>
	static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "0_MainMenu");
		string line;
		// The loop ends when Engine.quit is set (Application.Quit sets it), even if input remains,
		// or when input runs out.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Registers the three scene builders by name so that Engine.LoadLevel, and
	/// Application.LoadLevel through the end of a frame, can build them. It clears quit so that a
	/// later start can run again, loads the scene, then runs a frame so every script has had Start
	/// before the first command.
	/// </summary>
	public static void Start(string scene) {
		Engine.scenes["0_MainMenu"] = MainMenuScene;
		Engine.scenes["1_LevelMenu"] = LevelMenuScene;
		Engine.scenes["2_Game"] = GameScene;
		Engine.quit = false;
		Engine.LoadLevel(scene);
		Run(1);
	}

	/// <summary>
	/// click NAME, key KEY, frame [N], send NAME METHOD [ARG], show NAME, pref KEY [VALUE].
	/// Input is taken within a frame, so click, key and send run one.
	/// </summary>
	public static void Command(string line) {
		// Splitting on single spaces and taking rest as all text after the first word keeps names
		// with spaces whole: "click More games" gives words[0] "click" and rest "More games".
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
			case "click":
				// Find sees only active objects, so a button on an inactive panel reports "no
				// active button". A found button that is not interactable does nothing, but a
				// frame still runs.
				GameObject go = GameObject.Find(rest);
				if (go && go.GetComponent<Button>() != null) {
					go.GetComponent<Button>().Click();
					Run(1);
				}
				else
					Console.WriteLine("no active button " + rest);
				break;
			case "key":
				// The key stays held for the next frame only. Frame moves keys into keysBefore and
				// clears it, so GetKeyDown is true in that one frame. A name that is not a KeyCode
				// makes Enum.Parse throw.
				Engine.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Run(1);
				break;
			case "frame":
				// With no count, one frame runs. "frame 200" runs 200 frames, about 6.7 seconds of
				// Engine.time at 1/30 each, and stops early on quit.
				Run(rest == "" ? 1 : int.Parse(rest));
				break;
			case "send":
				// The last word is tried first as a method with no argument, then the last two as
				// a method and one argument. For "send Canvas selectControl false", the first try
				// looks for an object named "Canvas selectControl" and finds none. The second
				// finds "Canvas", method selectControl, argument "false".
				if (Send(words, words.Length - 2) || Send(words, words.Length - 3))
					Run(1);
				else
					Console.WriteLine("no active object with " + rest);
				break;
			case "show":
				// Unlike Find, this matches every object of that exact name in the scene list,
				// active or not, and prints each one with its subtree.
				foreach (GameObject shown in Engine.objects.Where(o => o.name == rest).ToList())
					Show(shown, "");
				break;
			case "pref":
				// The value is everything after the key, so a string value may contain spaces.
				string key = words[1], value = line.Trim().Substring(line.Trim().IndexOf(key) + key.Length).Trim();
				int number;
				// A number is saved as an int unless the key already holds a string. A number too
				// large for int, such as a DateTime.ToBinary value, fails TryParse and is saved as
				// a string.
				if (value != "" && PlayerPrefs.GetString(key, null) == null && int.TryParse(value, out number))
					PlayerPrefs.SetInt(key, number);
				else if (value != "")
					PlayerPrefs.SetString(key, value);
				// With no value given, the command only reads. A string is printed if one is
				// stored, otherwise the int; a missing key prints "(none)".
				Console.WriteLine(key + " = " + (!PlayerPrefs.HasKey(key) ? "(none)" : PlayerPrefs.GetString(key, null) ?? PlayerPrefs.GetInt(key).ToString()));
				break;
			// A blank line splits into one empty word and does nothing.
			case "":
				break;
			default:
				Console.WriteLine("commands: click NAME, key Escape, frame [N], send NAME METHOD [ARG], show NAME, pref KEY [VALUE]");
				break;
		}
	}

	/// <summary>
	/// Frames; a frame that loads a level is followed by one more, so the new scene has started.
	/// </summary>
	static void Run(int frames) {
		// The frame after a load runs Start and Update on the new scene, so the next command sees
		// it started. That extra frame is not counted in frames.
		for (int i = 0; i < frames && !Engine.quit; i++)
			if (Engine.Frame())
				Engine.Frame();
	}

	/// <summary>
	/// A call from a script outside the project: the name is the words before the method.
	/// </summary>
	static bool Send(string[] words, int nameWords) {
		// A nameWords below one leaves no word for the name, as in "send X", where the second try
		// passes -1.
		GameObject go = nameWords < 1 ? null : GameObject.Find(string.Join(" ", words, 1, nameWords));
		string[] args = words.Skip(nameWords + 2).ToArray();
		foreach (Component c in go ? go.GetComponents<Component>() : new Component[0]) {
			// Components are tried in order. The first public method with this name and as many
			// parameters as argument words is invoked, and Convert.ChangeType turns "false" into a
			// bool.
			MethodInfo m = c.GetType().GetMethod(words[nameWords + 1]);
			if (m != null && m.GetParameters().Length == args.Length) {
				m.Invoke(c, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The object, its components' public fields as the inspector shows them, then its children.
	/// </summary>
	static void Show(GameObject go, string indent) {
		// Positions are world positions; each child level is indented two more spaces.
		Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + go.transform.position + " rotation " + go.transform.rotation);
		foreach (Component c in go.GetComponents<Component>()) {
			Console.WriteLine(indent + "  " + c.GetType().Name);
			// Only public fields not marked HideInInspector are listed, as the inspector lists
			// them.
			foreach (FieldInfo f in c.GetType().GetFields().Where(f => !f.IsDefined(typeof(HideInInspector))))
				Console.WriteLine(indent + "    " + f.Name + ": " + Value(f.GetValue(c)));
		}
		for (int i = 0; i < go.transform.childCount; i++)
			Show(go.transform.GetChild(i).gameObject, indent + "  ");
	}

	/// <summary>
	/// A destroyed Unity object converts to false and prints "Missing". A string is excluded from
	/// the collection case, which would otherwise split it into characters. Newlines are escaped so
	/// each field stays on one line.
	/// </summary>
	static string Value(object value) {
		if (value == null)
			return "None";
		if (value is UnityEngine.Object && !(UnityEngine.Object)value)
			return "Missing";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Value)) + "]";
		return value.ToString().Replace("\n", "\\n");
	}

	/// <summary>
	/// The new object adds itself to Engine.objects. While a scene is being built, SetActive(true)
	/// calls Wake, which returns at once, so no Awake runs until LoadLevel finishes.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive(active);
		return go;
	}

	static Text MakeText(string name, GameObject parent, string text) {
		Text t = Make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button MakeButton(string name, GameObject parent, Action onClick) {
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		// This replaces onClick; it does not add a listener.
		b.onClick = onClick;
		return b;
	}

	static void MainMenuScene() {
		AnimationClip[] clips = { new AnimationClip { name = "Camera_Menu", length = 3f }, new AnimationClip { name = "Camera_Body", length = 2f } };
		GameObject camera = Make("Main Camera_look");
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>().clips = clips;
		GameMenuScript cameraScript = camera.AddComponent<GameMenuScript>();
		cameraScript.anim = clips;
		// The dealer stands at z 5 and carries the changeBody component that the body panel's
		// buttons call.
		cameraScript.Defaultdealer = Make("SelteVan Dealer");
		cameraScript.Defaultdealer.transform.position = new Vector3(0f, 0f, 5f);
		changeBody body = cameraScript.Defaultdealer.AddComponent<changeBody>();

		GameObject canvas = Make("Canvas");
		canvas.AddComponent<StartAppAd>();
		selectControlPanel select = canvas.AddComponent<selectControlPanel>();
		MainMenu mainMenu = Make("MainMenu").AddComponent<MainMenu>();
		MakeText("Text_bodyColor", canvas, "");
		// BodyPanel starts inactive, so its buttons cannot be found or clicked until "Body"
		// switches the panels.
		GameObject menuPanel = Make("MenuPanel", canvas), bodyPanel = Make("BodyPanel", canvas, false);
		body.rootPanel = new[] { menuPanel, bodyPanel };
		MakeButton("Play", menuPanel, mainMenu.Play);
		MakeButton("Vote", menuPanel, mainMenu.btn_Vote);
		MakeButton("More games", menuPanel, mainMenu.btn_MoreGames);
		MakeButton("Body", menuPanel, () => { cameraScript.buttonChangeBody(); menuPanel.SetActive(false); bodyPanel.SetActive(true); });
		MakeButton("Left", bodyPanel, () => body.changeTexture(false));
		MakeButton("Right", bodyPanel, () => body.changeTexture(true));
		// Index 0 holds Select; index 1 holds Buy, the price text and the video button.
		body.panelBuySet = new[] { Make("OwnPanel", bodyPanel), Make("BuyPanel", bodyPanel) };
		MakeButton("Select", body.panelBuySet[0], body.setBodyButton);
		MakeButton("Buy", body.panelBuySet[1], body.buyBody);
		body.carBodyMoney = MakeText("Price", body.panelBuySet[1], "0");
		// MakeButton returns the Button, whose object becomes the parent of the againClick text.
		body.againClick = MakeText("againClick", MakeButton("Watch video", body.panelBuySet[1], body.whatchVideo).gameObject, "watch video");
		select.controlPanel = Make("ControlPanel", canvas, false);
		MakeButton("Steering", select.controlPanel, () => { select.selectControl(true); select.controlPanel.SetActive(false); });
		MakeButton("Arrows", select.controlPanel, () => { select.selectControl(false); select.controlPanel.SetActive(false); });

		// Prefab takes showcar out of the scene list so nothing finds or runs it;
		// Resources.Load("showcar") returns it. It carries five textures, Skin_1 to Skin_5.
		showCarPrefab showcar = Engine.Prefab(Make("showcar")).AddComponent<showCarPrefab>();
		showcar.bodyMat = new Material { name = "CarBody" };
		showcar.bodyTexture = Enumerable.Range(1, 5).Select(i => new Texture { name = "Skin_" + i }).ToArray();
		Engine.resources["showcar"] = showcar.gameObject;
	}

	static void LevelMenuScene() {
		Make("Main Camera").AddComponent<Camera>();
		Make("Ads").AddComponent<Ads>().DebugControl = true;
		LevelMenuSystem menu = Make("LevelMenu").AddComponent<LevelMenuSystem>();
		menu.audioClip = new AudioClip { name = "Click" };
		menu.LvlPanelBg = new Sprite { name = "PanelBg" };
		menu.LvlBtnActiveBg = new Sprite { name = "ButtonActive" };
		menu.LvlBtnPlayedBg = new Sprite { name = "ButtonPlayed" };
		menu.LvlBtnDisableBg = new Sprite { name = "ButtonDisabled" };
		menu.btnLeft = new Sprite { name = "ArrowLeft" };
		menu.btnRight = new Sprite { name = "ArrowRight" };
		menu.LevelPanel = Make("LevelPanel");
		menu.LevelPanel.AddComponent<Image>();
		menu.LevelButtons = new Button[10];
		for (int i = 0; i < 10; i++) {
			Button b = MakeButton("Button" + (i + 1), menu.LevelPanel, null);
			// b is declared inside the loop, so each closure passes its own button. It is wired
			// after MakeButton because b does not exist before that call.
			b.onClick = () => menu.GoToLevel(b);
			MakeText("Text", b.gameObject, (i + 1).ToString());
			menu.LevelButtons[i] = b;
		}
		menu.LeftButton = MakeButton("Left", menu.LevelPanel, menu.btn_Left);
		menu.RightButton = MakeButton("Right", menu.LevelPanel, menu.btn_Right);
	}

	/// <summary>
	/// Road set N serves levels 2N-1 and 2N: StartPoint_N, FinishPoint_N facing back, and Level_N
	/// with four markers between them.
	/// </summary>
	static void GameScene() {
		Make("Main Camera").AddComponent<Camera>();
		GameObject[] roads = new GameObject[20];
		for (int n = 1; n <= 20; n++) {
			// Every road set starts inactive, so Find sees none of its points until one is
			// switched on. For n 6, the start is at (600, 0, 0), the finish at (600, 0, 500) with
			// a half turn about y, and the markers are at z 100 to 400.
			roads[n - 1] = Make("Road_" + n, null, false);
			Make("StartPoint_" + n, roads[n - 1]).transform.position = new Vector3(n * 100f, 0f, 0f);
			GameObject finish = Make("FinishPoint_" + n, roads[n - 1]);
			finish.transform.position = new Vector3(n * 100f, 0f, 500f);
			finish.transform.rotation = new Quaternion(0f, 1f, 0f, 0f);
			GameObject level = Make("Level_" + n, roads[n - 1]);
			for (int k = 1; k <= 4; k++)
				Make("Marker_" + k, level).transform.position = new Vector3(n * 100f, 0f, k * 100f);
		}
		GameInit init = Make("GameInit").AddComponent<GameInit>();
		init.Roads = roads;
		// The finish, the two obstacles and the car are taken out of the scene, so only their
		// clones can be found.
		init.Finish = Engine.Prefab(Make("Finish"));
		init.EnemyObjects = new[] { Engine.Prefab(Make("Barrel")), Engine.Prefab(Make("Rock")) };
		Engine.resources["Car"] = Engine.Prefab(Make("Car"));

		GameObject controls = Make("ControlPanel");
		// Child 0 is the steering set and child 1 the arrows set.
		controls.AddComponent<CheckKontrolPanel>().controlPanelChild = new[] { Make("SteeringControls", controls), Make("ArrowControls", controls) };
		AudioClip[] coinClips = { new AudioClip { name = "Coin_1" }, new AudioClip { name = "Coin_2" } };
		for (int i = 1; i <= 3; i++) {
			GameObject coin = Make("Coin" + i);
			// The three coins are not under any road, so they stay active. They sit at x 100,
			// height 0.5, and z 50, 100 and 150, and share the two clips.
			coin.transform.position = new Vector3(100f, 0.5f, i * 50f);
			coin.AddComponent<CoinPrefab>().giveAudio = coinClips;
		}
	}
}
