using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part of the scene files: builds the splash and the AC_ME4 panel in code, every
/// script wired by its public fields. The art is blank: plain materials and unit meshes.
/// </summary>
public static class Scenes {

	// Registers both scenes, loads the splash and runs the program's first frame.
	public static void Start() {
		Engine.AddScene("Splash", BuildSplash);
		Engine.AddScene("AC_ME4", BuildPanel);
		Application.LoadLevel("Splash");
		// Runs the splash's Start and first Update before the first command is read.
		Engine.Frame();
	}

	static void BuildSplash() {
		Node("Main Page", 0, 0, 0).AddComponent<MainPage>();
	}

	static void BuildPanel() {
		// Every view looks at this centre at (0, 1, 0).
		GameObject centre = Node("Panel", 0, 1, 0);
		List<Transform> views = new List<Transform> {
			View("View Center", 0, 1, -3, centre), View("View Left", -1.5f, 1.2f, -2.5f, centre), View("View Right", 1.5f, 1.2f, -2.5f, centre)
		};

		GameObject mainCamera = View("Main Camera", 0, 1, -3, centre).gameObject;
		// Camera.main returns the enabled camera of an active object carrying this tag.
		mainCamera.tag = "MainCamera";
		Camera main = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraManager>().Viewpoints = views;
		mainCamera.AddComponent<EdgeDetectEffectNormals>();
		Animation cameraAnimation = mainCamera.AddComponent<Animation>();

		GameObject flyCamera = View("Fly Camera", 0, 1.5f, -4, centre).gameObject;
		Camera fly = flyCamera.AddComponent<Camera>();
		flyCamera.AddComponent<DiscoverCam>().center = centre.transform;

		CameraSwitch cameraSwitch = Node("Camera Switch", 0, 0, 0).AddComponent<CameraSwitch>();
		cameraSwitch.mainCam = main;
		cameraSwitch.flyArroundCam = fly;
		Node("GUI", 0, 0, 0).AddComponent<GuiHandler>().watermark = new Texture2D { name = "watermark" };
		Node("Auto Animation", 0, 0, 0).AddComponent<AutoAnimation>().CameraAnimation = cameraAnimation;

		MaterialProvider materials = Node("MaterialContainer", 0, 0, 0).AddComponent<MaterialProvider>();
		// In each array the off material comes first, at index 0, and the on material at index 1.
		materials.labelMat = new Material[] { Mat("label off", 0.3f, 0.3f, 0.3f), Mat("label on", 1, 1, 1) };
		materials.ledMat = new Material[] { Mat("LED off", 0.2f, 0.2f, 0.2f), Mat("LED on", 1, 0.33f, 0) };

		ACLogic logic = Node("AC Logic", 0, 0, 0).AddComponent<ACLogic>();
		// These x positions match the seat buttons' x positions below: index 0 gives -1.0, index 1
		// gives -0.8, index 9 gives 0.8 and index 10 gives 1.0.
		logic.seatCoolerDriver = SeatBar(LedName.SeatCoolerDriver, -1.0f, materials.ledMat);
		logic.seatHeaterDriver = SeatBar(LedName.SeatHeaterDriver, -0.8f, materials.ledMat);
		logic.seatCoolerPassenger = SeatBar(LedName.SeatCoolerPassenger, 0.8f, materials.ledMat);
		logic.seatHeaterPassenger = SeatBar(LedName.SeatHeaterPassenger, 1.0f, materials.ledMat);

		LedName[] buttons = {
			LedName.SeatCoolerDriver, LedName.SeatHeaterDriver, LedName.Off, LedName.Dual, LedName.AirSealed,
			LedName.WindowsHeaterFront, LedName.WindowsHeaterRear, LedName.FanStrength, LedName.FanDirection,
			LedName.SeatCoolerPassenger, LedName.SeatHeaterPassenger
		};
		for (int i = 0; i < buttons.Length; i++) {
			// Eleven buttons, 0.2 apart, span x from -1.0 to 1.0. Each label sits below at y 0.6
			// and each LED above at y 0.8.
			float x = -1.0f + i * 0.2f;
			ButtonScript button = Shape("Button " + buttons[i], x, 0.7f).AddComponent<ButtonScript>();
			button.buttonName = buttons[i];
			button.buttonAbleToMove = true;
			Shape("Label " + buttons[i], x, 0.6f).AddComponent<ControlLabels>().isOffLabel = buttons[i] == LedName.Off;
			// Indices 2 to 8 run from Off to FanDirection. The four seat buttons show their state
			// through the seat bars instead.
			if (i >= 2 && i <= 8) {
				Shape("LED " + buttons[i], x, 0.8f).AddComponent<LED_Control>().led = buttons[i];
			}
		}
		// The AC LED has no button of its own in this layout.
		Shape("LED AC", 0, 0.9f).AddComponent<LED_Control>().led = LedName.AC;
		Shape("Knob Left", -1.3f, 1, 0).AddComponent<RotateButton>().isLeftButton = true;
		Shape("Knob Right", 1.3f, 1, 0).AddComponent<RotateButton>();

		Display_temperatures display = Shape("Temperature Display", 0, 1.2f).AddComponent<Display_temperatures>();
		// Both fields get the same Material object, so a colour set through one shows on the
		// other.
		display.matRings = display.renderer.material = Mat("rings", 0.2f, 0.2f, 0.2f);
		display.tempLeft = Text("Temperature Left", -0.3f, 1.2f);
		display.tempRight = Text("Temperature Right", 0.3f, 1.2f);

		GameObject line = Shape("Clock Line", -1, 1.4f);
		// The stub renderer reports its scale as its size, so this line measures 2 across, running
		// from x -1.
		line.transform.localScale = new Vector3(2, 0.01f, 0.01f);
		Clock clock = Shape("Clock", 0, 1.4f).AddComponent<Clock>();
		clock.Line = line;
		clock.timeDisplay = Text("Clock Text", 0, 1.5f).GetComponent<TextMesh>();

		Material iconOn = Mat("icon on", 1, 1, 1), iconOff = Mat("icon off", 0.2f, 0.2f, 0.2f);
		// The driver and passenger groups of each function share one position. Fan strength has 6
		// icons at x -0.6 and fan direction has 7 icons at x 0.6.
		FanIcons("Fan Strength Driver", LedName.FanStrength, 6, -0.6f, iconOn, iconOff).displaysDriverValue = true;
		FanIcons("Fan Strength Passenger", LedName.FanStrength, 6, -0.6f, iconOn, iconOff).isMovable = true;
		FanIcons("Fan Direction Driver", LedName.FanDirection, 7, 0.6f, iconOn, iconOff).displaysDriverValue = true;
		FanIcons("Fan Direction Passenger", LedName.FanDirection, 7, 0.6f, iconOn, iconOff).isMovable = true;
		Shape("Separator", 0, 1).AddComponent<ControlSeperator>();
		LedName[] knobIcons = { LedName.Temperature, LedName.FanStrength, LedName.FanDirection };
		foreach (LedName function in knobIcons) {
			// The three knob icons are stacked on one spot above the left knob, one for each
			// function the knob can set.
			Shape("Knob Icon " + function, -1.3f, 1.15f).AddComponent<Control_IconsRotButtonVisibility>().currentFunction = function;
		}

		// The GUI buttons are bare nodes with no renderer.
		Node("Power Button", 0, 0, 0).AddComponent<GUI_powerButton>();
		Node("Cam Button", 0, 0, 0).AddComponent<GUI_camButton>();
		Node("Weather Button", 0, 0, 0).AddComponent<GUI_weatherButton>();
		Node("Sketch Button", 0, 0, 0).AddComponent<GUI_sektchModeHandling>();
		GameObject sound = Node("Click Sound", 0, 0, 0);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<PlaySoundfileClick>();
		WeatherCondition[] weathers = { WeatherCondition.Sunny, WeatherCondition.Rainy, WeatherCondition.Snowing };
		for (int i = 0; i < weathers.Length; i++) {
			// The weather icons sit at x -1.5, -1.3 and -1.1. Each stays hidden until a matching
			// Weather post arrives.
			Shape("Weather " + weathers[i], -1.5f + i * 0.2f, 1.6f).AddComponent<Control_WeatherVisibility>().currentWeather = weathers[i];
		}
	}

	static GameObject Node(string name, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// An object of the panel, seen: a blank unit mesh.
	static GameObject Shape(string name, float x, float y, float z = 0) {
		GameObject go = Node(name, x, y, z);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Text(string name, float x, float y) {
		GameObject go = Shape(name, x, y);
		go.AddComponent<TextMesh>();
		return go;
	}

	static Transform View(string name, float x, float y, float z, GameObject centre) {
		Transform view = Node(name, x, y, z).transform;
		// Faces the centre from where the node stands at build time. View Center, at (0, 1, -3),
		// looks along +z.
		view.LookAt(centre.transform);
		return view;
	}

	static Material Mat(string name, float r, float g, float b) {
		return new Material { name = name, color = new Color(r, g, b) };
	}

	static GameObject SeatBar(LedName seat, float x, Material[] ledMat) {
		MultiLEDHandler bar = Node("LEDs " + seat, x, 0.8f, 0).AddComponent<MultiLEDHandler>();
		bar.OffMaterial = ledMat[0];
		bar.OnMaterial = ledMat[1];
		for (int i = 1; i <= 3; i++) {
			// Shape places each LED with no parent, so its local position is (0, y, 0); setting
			// the parent keeps that local offset. For example, i = 1 gives local y -0.05, so the
			// driver cooler's first LED ends up at (-1.0, 0.75, 0).
			GameObject led = Shape("LED " + seat + " " + i, 0, i * 0.05f - 0.1f);
			led.transform.parent = bar.transform;
			bar.LEDs.Add(led);
		}
		return bar.gameObject;
	}

	// One child a value; the passenger icons move aside by 0.3 in Dual.
	static ControlMultiIcons FanIcons(string name, LedName function, int count, float x, Material on, Material off) {
		GameObject group = Node(name, x, 1, 0);
		for (int i = 0; i < count; i++) {
			// Each child keeps local (0, 0, 0) and so sits exactly at the group's position.
			Shape(name + " " + i, 0, 0).transform.parent = group.transform;
		}
		ControlMultiIcons icons = group.AddComponent<ControlMultiIcons>();
		icons.currentFunction = function;
		icons.MaterialOn = on;
		icons.MaterialOff = off;
		// Set on all four groups, the driver ones included.
		icons.multiIcon_addPos = new Vector3(-0.3f, 0, 0);
		return icons;
	}
}
