// The start: plays the engine's host for a briefing scene (builds it in code, runs frames, presses the pointer).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Takes a location and a level, builds the objects a briefing scene holds (set up inactive, then
/// activated as a scene load does), and presses NEXT_LEVEL through Input and InputManager until
/// BriefingCamera asks for the level. It prints what the scene shows; the game's classes decide it.
/// </summary>
static class Program
{
	static readonly List<GameObject> roots = new List<GameObject>();
	static InterfaceAPvDZ ui;
	static BriefingCamera briefingCamera;
	static IF_ButtonColor1x1 next, closeSecret;

	static int Main(string[] args)
	{
		int location, level;
		if (args.Length != 2 || !int.TryParse(args[0], out location) || !int.TryParse(args[1], out level)
			|| location < 0 || location >= AllBriefing.list.GetLength(0) || level < 0 || level >= AllBriefing.list.GetLength(1) - 1
			|| location + level == 0)
		{
			Console.WriteLine("usage: dotnet run --project example -- LOCATION LEVEL   (0-2, 0-14; level 0 from location 1)");
			return 1;
		}
		GameLogic.curentLocationNumber = location;
		GameLogic.curentLevelNumber = level;
		Screen.SetResolution(1024, 768, false);
		Console.WriteLine("location " + location + ", level " + level + ", screen " + Screen.width + "x" + Screen.height);

		BuildScene();
		foreach (GameObject go in roots) go.active = true;
		Engine.Frame();
		Watch(1f);
		for (int taps = 0; taps < 50 && Application.loadingLevel == null; taps++)
		{
			IF_Menu popup = IF_Menu.activePopup;
			if (popup != null && popup.id == IF_MENU_ID.SECRET)
			{
				Console.WriteLine("> press the secret offer's close button");
				Tap(closeSecret);
			}
			else
			{
				Console.WriteLine("> press NEXT_LEVEL");
				Tap(next);
			}
			Watch(1f);
		}
		Console.WriteLine("level asked to load: " + (Application.loadingLevel ?? "none"));
		return Application.loadingLevel == null ? 1 : 0;
	}

	/// <summary>
	/// The briefing scene: input router, interface (BRIEFING, GREY, SECRET), the room's figures and
	/// desk objects, and the camera with BriefingCamera and AllLevels.
	/// </summary>
	static void BuildScene()
	{
		Root("InputManager").AddComponent<InputManager>();

		GameObject root = Root("Interface");
		ui = root.AddComponent<InterfaceAPvDZ>();
		ui.clickSource = root.AddComponent<AudioSource>();
		ui.clickSound = new AudioClip[] { new AudioClip { name = "click" } };
		IF_Interface.menuID = IF_MENU_ID.BRIEFING;

		IF_Menu briefing = Menu(IF_MENU_ID.BRIEFING);
		ui.briefingMenu = briefing;
		ui.caption = Element<IF_Text>("caption", briefing, IF_ANCHOR.UpperCenter, 0, 40, 900, 60, "font");
		ui.caption.isBig = true;
		ui.text = Element<IF_Text>("text", briefing, IF_ANCHOR.MiddleCenter, 0, 0, 900, 300, "font");
		next = Button("NEXT_LEVEL", briefing, IF_ANCHOR.LowerRight, -20, -20, IF_ACTION.NEXT_LEVEL, 0);
		Button("SHOP", briefing, IF_ANCHOR.LowerLeft, 20, -20, IF_ACTION.SHOP, 0);
		// Value 0 of ANIMATION loads the stage at once.
		ui.skipButton = Button("skip", briefing, IF_ANCHOR.UpperRight, -20, 20, IF_ACTION.ANIMATION, 0);

		Menu(IF_MENU_ID.GREY);

		IF_Menu secret = Menu(IF_MENU_ID.SECRET);
		ui.secretTop = new GameObject[] {
			Element<IF_Image1x1>("top buy", secret, IF_ANCHOR.MiddleCenter, 0, -150, 400, 100, "interface").gameObject,
			Element<IF_Image1x1>("top play", secret, IF_ANCHOR.MiddleCenter, 0, -150, 400, 100, "interface").gameObject,
		};
		// ShowSecret sets its value: 0 plays the secret level, 1 buys it.
		ui.secretButton = Button("secret", secret, IF_ANCHOR.MiddleCenter, 0, 40, IF_ACTION.ANIMATION, 0);
		ui.secretButtonText = Element<IF_Text>("secret text", ui.secretButton, IF_ANCHOR.MiddleCenter, 0, 0, 200, 80, "font");
		closeSecret = Button("close", secret, IF_ANCHOR.MiddleCenter, 0, 180, IF_ACTION.ANIMATION, 2);

		int environments = 0;
		foreach (Briefing b in AllBriefing.list) if (b != null) environments = Math.Max(environments, b.environmentID + 1);
		string[] rooms = new string[environments];
		for (int i = 0; i < environments; i++) rooms[i] = "environment " + i;

		// The room comes before the camera, whose Awake hides what the scene holds.
		GameObject[] environment = Stage(rooms), lecturer = Stage(Names<LECTURER>());
		GameObject[] listener_1 = Stage(Names<LISTENER_1>()), listener_2 = Stage(Names<LISTENER_2>());
		GameObject[] deskObject = Stage(Names<DESK_OBJECT>());
		GameObject cam = Root("Camera");
		cam.AddComponent<Camera>();
		briefingCamera = cam.AddComponent<BriefingCamera>();
		briefingCamera.environment = environment;
		briefingCamera.lecturer = lecturer;
		briefingCamera.listener_1 = listener_1;
		briefingCamera.listener_2 = listener_2;
		briefingCamera.deskObject = deskObject;
		briefingCamera.allLevels = cam.AddComponent<AllLevels>();
	}

	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		roots.Add(go);
		return go;
	}

	static IF_Menu Menu(IF_MENU_ID id)
	{
		IF_Menu menu = Child<IF_Menu>(id.ToString(), ui);
		menu.id = id;
		menu.mat = Blank("interface");
		return menu;
	}

	static T Child<T>(string name, Component parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// An element laid out by IF_Interface.Init: position and size in interface pixels (y down).
	/// </summary>
	static T Element<T>(string name, Component parent, IF_ANCHOR anchor, float x, float y, float width, float height, string texture) where T : IF_ElementVisible
	{
		T e = Child<T>(name, parent);
		e.anchor = anchor;
		e.position = new Vector2(x, y);
		e.size = new Vector2(width, height);
		e.material = Blank(texture);
		return e;
	}

	static IF_ButtonColor1x1 Button(string name, IF_Menu menu, IF_ANCHOR anchor, float x, float y, IF_ACTION action, int value)
	{
		IF_ButtonColor1x1 b = Element<IF_ButtonColor1x1>(name, menu, anchor, x, y, 200, 80, "interface");
		b.action = action;
		b.value = value;
		return b;
	}

	/// <summary>
	/// A placeholder material: no art ships, so Resources.Load gives a blank texture.
	/// </summary>
	static Material Blank(string texture)
	{
		return new Material(new Shader()) { mainTexture = (Texture)Resources.Load(texture) };
	}

	static GameObject[] Stage(string[] names)
	{
		GameObject[] list = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) list[i] = Root(names[i]);
		return list;
	}

	/// <summary>
	/// An enum's names in index order, without NO and TOTAL.
	/// </summary>
	static string[] Names<T>() where T : struct, Enum
	{
		return Array.FindAll(Enum.GetNames(typeof(T)), n => n != "NO" && n != "TOTAL");
	}

	/// <summary>
	/// Presses the pointer on an element's centre (screen pixels) for a frame, then releases it.
	/// </summary>
	static void Tap(IF_ElementSized e)
	{
		Vector2 point = new Vector2(e.transform.position.x + e.GetCenter().x, e.transform.position.y - e.GetCenter().y);
		Vector2 pixels = new Vector2(point.x / InputManager.pixelSize + Screen.width * 0.5f, point.y / InputManager.pixelSize + Screen.height * 0.5f);
		Input.SetPointer(pixels, true);
		Engine.Frame();
		Input.SetPointer(pixels, false);
		Engine.Frame();
	}

	/// <summary>
	/// Runs frames for a reader's pause, and on while the briefing menu is covered (the fade),
	/// then prints what changed on screen.
	/// </summary>
	static void Watch(float seconds)
	{
		float dark = 0f;
		for (float t = 0f; t < seconds || Covered(); t += Time.deltaTime)
		{
			Engine.Frame();
			if (Covered()) dark += Time.deltaTime;
		}
		if (dark > 0f) Console.WriteLine("  (the screen fades through black for " + dark.ToString("0.0") + " s)");
		Show();
	}

	static bool Covered()
	{
		MeshFilter overlay = ui.briefingMenu.GetComponent<MeshFilter>();
		Color[] colors = overlay.mesh.colors;
		return colors.Length > 0 && colors[0].a > 0f;
	}

	static string shownMenu, shownStage;
	static Lecture shownLecture;

	// IF_Text draws a string without keeping it, and BriefingCamera keeps the briefing and lecture
	// it passed to caption.SetText / text.SetText in private fields: the example reads those.
	static readonly FieldInfo briefingField = typeof(BriefingCamera).GetField("_briefing", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly FieldInfo phaseField = typeof(BriefingCamera).GetField("_phase", BindingFlags.Instance | BindingFlags.NonPublic);

	/// <summary>
	/// Prints the menu (and popup), the figures on stage and the lecture when they change.
	/// </summary>
	static void Show()
	{
		string menu = (IF_Menu.active != null ? IF_Menu.active.id.ToString() : "none")
			+ (IF_Menu.activePopup != null ? ", popup " + IF_Menu.activePopup.id : "");
		if (menu != shownMenu) Console.WriteLine("menu: " + (shownMenu = menu));
		if (IF_Menu.activePopup != null && IF_Menu.activePopup.id == IF_MENU_ID.SECRET)
			Console.WriteLine("  secret offer: " + briefingCamera.allLevels.secret[GameLogic.curentLocationNumber][GameLogic.curentLevelNumber]
				+ ", bought " + AllLevels.WasBoughtSecret() + ", its button's value " + ui.secretButton.value);

		List<string> stage = new List<string>();
		foreach (GameObject[] group in new GameObject[][] { briefingCamera.environment, briefingCamera.lecturer, briefingCamera.listener_1, briefingCamera.listener_2, briefingCamera.deskObject })
			foreach (GameObject go in group) if (go.active) stage.Add(go.name);
		string shown = string.Join(", ", stage);
		if (shown != shownStage) Console.WriteLine("stage: " + (shownStage = shown));

		Briefing briefing = (Briefing)briefingField.GetValue(briefingCamera);
		int phase = (int)phaseField.GetValue(briefingCamera);
		if (briefing == null || phase < 0 || phase >= briefing.lectures.Length || briefing.lectures[phase] == shownLecture) return;
		shownLecture = briefing.lectures[phase];
		Console.WriteLine("caption: " + shownLecture.caption);
		Console.WriteLine("text:    " + shownLecture.text);
	}
}
