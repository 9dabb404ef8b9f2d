// Plays Unity's part: lays out the scenes' objects and drives them.
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Kept static so Main and the tests can inspect these objects after Build returns.
	/// </summary>
	public static GameObject background, list, pausePanel, puck, resultPanel;

	public static Buttons[] Build(params string[] tags) {
		// Emptying the registry makes each call a fresh scene, which the tests rely on because
		// each of them calls Build.
		GameObject.all.Clear();
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 0, -10);
		// The Camera constructor sets Camera.main, so this is the camera that Frame reads.
		camera.AddComponent<Camera>().orthographicSize = 5;
		background = new GameObject("background");
		camera.AddComponent<CameraSize>().background = background;
		list = new GameObject("list");
		list.AddComponent<ScrollRect>();
		list.AddComponent<NormolizePositionScrollRect>();
		pausePanel = new GameObject("pause panel");
		// Created hidden, so Send skips it during Awake and Start. It only gets messages through
		// SetActive, as OnEnable or OnDisable, and so does the result panel.
		pausePanel.SetActive(false);
		puck = new GameObject("puck");
		pausePanel.AddComponent<RestartOnDisable>().puck = puck.AddComponent<PauseObjects>();
		resultPanel = new GameObject("result panel");
		resultPanel.SetActive(false);
		resultPanel.AddComponent<Text>();
		resultPanel.AddComponent<ResultScore>();
		// Buttons are stacked down from y = 3 in steps of 1.5, so a third tag sits at y = 0.
		Buttons[] buttons = tags.Select((tag, i) => Button(tag, 3 - 1.5f * i)).ToArray();
		// Awake reaches every active object before any Start does.
		Send("Awake");
		Send("Start");
		return buttons;
	}

	static Buttons Button(string tag, float y) {
		var button = new GameObject(tag) { tag = tag };
		button.transform.position = new Vector3(0, y, 0);
		button.AddComponent<BoxCollider>();
		if (tag == "Game_Pause") button.AddComponent<Pause>().pauseObject = pausePanel;
		new GameObject("img").AddComponent<SpriteRenderer>().transform.parent = button.transform;
		new GameObject("text").AddComponent<TextMesh>().transform.parent = button.transform;
		var buttons = button.AddComponent<Buttons>();
		button.AddComponent<SpriteRenderer>().sprite = buttons.up = new Sprite();
		buttons.down = new Sprite();
		return buttons;
	}

	static void Send(string message) {
		// Iterates a copy, so objects created while a message runs don't break the loop, though
		// they miss that message.
		foreach (GameObject g in GameObject.all.ToArray())
			if (g.activeSelf) g.SendMessage(message);
	}

	public static void Frame(Buttons button, bool held, bool overButton = true) {
		// Puts the pointer at the pixel over the button's y, with the camera at x 0 and y 0. For
		// example, height 1920 and size 5 turn y = 3 into 960 × 1.6 = 1536, which ScreenPointToRay
		// maps back to 3. Off the button it uses (0, 0), the bottom-left corner.
		Input.mousePosition = overButton ? new Vector3(Screen.width / 2f, Screen.height / 2f * (1 + button.transform.position.y / Camera.main.orthographicSize), 0) : default;
		Input.held = held;
		Send("Update");
		// Set after Update so the next frame sees the change: GetMouseButtonDown is true only on
		// the first held frame, and GetMouseButtonUp only on the first released one.
		Input.heldBefore = held;
	}

	static void Main(string[] tags) {
		Screen.width = 1080;
		Screen.height = 1920;
		Buttons[] buttons = Build(tags);
		Console.WriteLine($"camera size {Camera.main.orthographicSize}, background scale {background.transform.localScale}, list position {list.GetComponent<ScrollRect>().verticalNormalizedPosition}");
		foreach (Buttons button in buttons) {
			// Two held frames: the first gives the down edge, the second a plain hold.
			Frame(button, true);
			Frame(button, true);
			Transform img = button.transform.FindChild("img");
			Console.WriteLine($"{button.tag}: held img scale {img.localScale.x}, alpha {img.GetComponent<SpriteRenderer>().color.a}");
			Frame(button, false);
			Console.WriteLine($"  level {Application.loadedLevelName}, table {Settings.table}, url {Application.openedURL}, pause {Pause.pause}, stop {Buttons.stop}, pause panel shown {pausePanel.activeSelf}");
		}
		Buttons.DoVibration();
		Console.WriteLine($"vibrations {Handheld.vibrations}");
		Score.top = 3;
		Score.bot = 1;
		puck.transform.position = new Vector3(1, 2, 0);
		// Showing the panel sends OnEnable to its components.
		resultPanel.SetActive(true);
		Console.WriteLine($"result panel {resultPanel.GetComponent<Text>().text}");
		// If a Game_Pause press already showed the panel, this sends OnDisable. If the panel is
		// still hidden, SetActive returns early and nothing is sent.
		pausePanel.SetActive(false);
		Console.WriteLine($"pause panel hidden: pause {Pause.pause}, stop {Buttons.stop}, puck {puck.transform.position}, score {Score.top}-{Score.bot}");
	}
}
