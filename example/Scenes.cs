/*
 * Builds every scene and the win menu prefab in code. It creates GameObjects and fills the public
 * fields of the control scripts with references to them. Register maps scene names to builder
 * methods in Engine.scenes, with Level1 to Level20 all mapped to Level. It also stores the win
 * menu under the Prefab/WinMenu resource path. Builders share small helpers: Obj makes a named
 * object at a local position under an optional parent, and Add, Sprite, Sound, Box and the others
 * put components on it. The loading widget prefab is made once in a static field and handed to
 * several scenes.
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Holds what Engine.Prefab returns for the widget builder. Object.Instantiate passes the
	/// prefab field of the object it gets to Engine.Build, so copies are built fresh from the
	/// builder.
	/// </summary>
	static GameObject loadingWidget = Engine.Prefab(() => Widget("LoadingWidget"));

	public static void Register()
	{
		Engine.scenes["StartSurface"] = StartSurface;
		Engine.scenes["Setting"] = Setting;
		Engine.scenes["Help"] = Help;
		Engine.scenes["ChooseLevel"] = ChooseLevel;
		Engine.scenes["loading"] = Loading;
		// All twenty level scenes use one builder, matching the twenty level buttons that
		// ChooseLevel creates.
		for (int i = 1; i <= 20; i++)
			Engine.scenes["Level" + i] = Level;
		// Resources.Load looks paths up in this dictionary, so this is the only path it can
		// answer.
		Resources.prefabs["Prefab/WinMenu"] = Engine.Prefab(WinMenu);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		// Set after the parent, so x, y and z are relative to it; the parent setter just before
		// only preserves the origin, which this line overwrites.
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// Sprites also get a Renderer, so code that reads renderer on them finds one.
	/// </summary>
	static tk2dSprite Sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		tk2dSprite sprite = Add<tk2dSprite>(name, parent, x, y);
		sprite.gameObject.AddComponent<Renderer>();
		return sprite;
	}

	static void MainCamera()
	{
		GameObject camera = Obj("MainCamera", null, 0, 0, -10);
		// Camera.main finds a camera by this tag, and only while its object is active and the
		// camera is enabled.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
	}

	static GameObject Widget(string name)
	{
		LoadingWidgetControl dots = Add<LoadingWidgetControl>(name);
		// The animator sits on the widget's own object.
		dots.animation1 = dots.gameObject.AddComponent<tk2dSpriteAnimator>();
		return dots.gameObject;
	}

	static void StartSurface()
	{
		MainCamera();
		StartSurfaceControl menu = Add<StartSurfaceControl>("StartSurface");
		// Menu buttons are stacked 0.4 apart, from y 0.4 down to -0.8.
		menu.b_StartGame = Add<tk2dUIItem>("b_StartGame", null, 0, 0.4f);
		menu.b_Help = Add<tk2dUIItem>("b_Help", null, 0, 0);
		menu.b_Setting = Add<tk2dUIItem>("b_Setting", null, 0, -0.4f);
		menu.b_MoreGame = Add<tk2dUIItem>("b_MoreGame", null, 0, -0.8f);
		menu.loadingPlayerPrefs = loadingWidget;
		GameObject start = menu.b_StartGame.gameObject;
		start.AddComponent<AudioSource>();
		// The start button also carries the animated box, with its picture and text as child
		// sprites.
		StartSurfaceButtonControl box = start.AddComponent<StartSurfaceButtonControl>();
		box.animator = start.AddComponent<tk2dSpriteAnimator>();
		box.t_Pic = Sprite("StartPic", start);
		box.t_txt = Sprite("StartTxt", start, 0, 0.2f);
	}

	static tk2dUIItem Back()
	{
		return Add<tk2dUIItem>("b_Goback", null, -1.4f, 0.8f);
	}

	/// <summary>
	/// Names are numbered from 1 and pages are spaced 3.5 apart on x under the parent; for example,
	/// Pages(p, "HelpPage", 3) puts HelpPage1 to HelpPage3 at x 0, 3.5 and 7.
	/// </summary>
	static GameObject[] Pages(GameObject parent, string name, int count)
	{
		GameObject[] pages = new GameObject[count];
		for (int i = 0; i < count; i++)
			pages[i] = Obj(name + (i + 1), parent, 3.5f * i);
		return pages;
	}

	/// <summary>
	/// Page dots form a row at y -0.9, 0.2 apart, created at the root rather than under the pages.
	/// </summary>
	static tk2dSprite[] Dots(string name, int count)
	{
		tk2dSprite[] dots = new tk2dSprite[count];
		for (int i = 0; i < count; i++)
			dots[i] = Sprite(name + (i + 1), null, 0.2f * i, -0.9f);
		return dots;
	}

	static tk2dTiledSprite Bar(string name, float y)
	{
		tk2dTiledSprite bar = Add<tk2dTiledSprite>(name, null, 0, y);
		// The 0 to 120 range that Setting gives SettingControl spans this same width of 120.
		bar.dimensions = new Vector2(120, 20);
		return bar;
	}

	static void Setting()
	{
		MainCamera();
		SettingControl setting = Add<SettingControl>("Setting");
		setting.minX = 0;
		setting.maxX = 120;
		setting.soundSprite = Bar("SoundBar", 0.4f);
		setting.bgmSprite = Bar("BgmBar", -0.4f);
		setting.b_Goback = Back();
	}

	static void Help()
	{
		MainCamera();
		HelpControl help = Add<HelpControl>("Help");
		help.pagesParent = Obj("HelpPages");
		help.helpPages = Pages(help.pagesParent, "HelpPage", 3);
		help.dots = Dots("HelpDot", 3);
		help.b_Goback = Back();
	}

	static void ChooseLevel()
	{
		MainCamera();
		ChooseLevelControl choose = Add<ChooseLevelControl>("ChooseLevel");
		choose.pagesParent = Obj("LevelPages");
		choose.pages = Pages(choose.pagesParent, "LevelPage", 2);
		choose.dots = Dots("LevelDot", 2);
		choose.b_Goback = Back();
		choose.loadingPlayerPrefs = loadingWidget;
		// Lays out ten buttons per page, in two rows of five. The page is i / 10, the column is i
		// % 5, and the row is i % 10 / 5. For example, i = 13 goes on page 1 at x 0.6 * 3 - 1.2 =
		// 0.6 and y 0.5. i = 7 goes on page 0 at x 0 and y 0.5 - 0.5 = 0.
		for (int i = 0; i < 20; i++)
		{
			LevelButtonControl level = Add<LevelButtonControl>("Button_" + (i + 1), choose.pages[i / 10], 0.6f * (i % 5) - 1.2f, 0.5f - 0.5f * (i % 10 / 5));
			GameObject button = level.gameObject;
			level.button = button.AddComponent<tk2dUIItem>();
			level.lockLevel = Sprite("lock", button);
			level.one = Sprite("one", button);
			level.ten = Sprite("ten", button);
			level.star1 = Sprite("star1", button, -0.1f, -0.2f);
			level.star2 = Sprite("star2", button, 0, -0.2f);
			level.star3 = Sprite("star3", button, 0.1f, -0.2f);
		}
	}

	static void Loading()
	{
		MainCamera();
		// The loading scene's changeScene script gets the progress text mesh placed below centre.
		Add<changeScene>("Loading").text = Add<tk2dTextMesh>("Progress", null, 0, -0.5f);
		Widget("LoadingDots");
		GameObject parent = null;
		// Each new object becomes the child of the one before, so the banner ends up at the bottom
		// of the chain AdRoot, AdCamera, AdAnchor, AdPanel.
		foreach (string name in new[] { "AdRoot", "AdCamera", "AdAnchor", "AdPanel" })
			parent = Obj(name, parent);
		Add<houseadnew>("Banner", parent).tempmat = new Material { name = "BannerMaterial" };
	}

	static BoxCollider Box(GameObject owner, float x, float y, float z)
	{
		BoxCollider box = owner.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	/// <summary>
	/// Adds an AudioSource, so the owner's audio property is not null; callers store it as their
	/// hit, background or game over sound.
	/// </summary>
	static T Sound<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		T owner = Add<T>(name, parent, x, y, z);
		owner.gameObject.AddComponent<AudioSource>();
		return owner;
	}

	static tk2dUIToggleButton Toggle(string name, GameObject parent, float x, bool on)
	{
		// Toggles sit on the UI row at y 0.8, with On and Off child sprites.
		tk2dUIToggleButton toggle = Add<tk2dUIToggleButton>(name, parent, x, 0.8f);
		toggle.onStateGO = Sprite("On", toggle.gameObject).gameObject;
		toggle.offStateGO = Sprite("Off", toggle.gameObject).gameObject;
		// A new toggle starts off, so this changes state, and raises OnToggle, only when on is
		// true.
		toggle.IsOn = on;
		return toggle;
	}

	static tk2dButton Pedal(string name, GameObject parent, float x)
	{
		// Pedals sit at y -0.6 and carry a sprite.
		tk2dButton pedal = Add<tk2dButton>(name, parent, x, -0.6f);
		pedal.gameObject.AddComponent<tk2dSprite>();
		return pedal;
	}

	static WheelCollider Wheel(string name, GameObject car, float x, float z)
	{
		WheelCollider wheel = Add<WheelCollider>(name, car, x, 0, z);
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		// Substring(5) drops the five-letter Wheel prefix, so WheelFL gets the mesh MeshFL. The
		// mesh is created at the root and linked only through CorrespondingCollider.
		Add<wheelbang>("Mesh" + name.Substring(5)).CorrespondingCollider = wheel;
		return wheel;
	}

	static StopCube Cube(string name, GameObject stage, float z)
	{
		StopCube cube = Add<StopCube>(name, stage, 0, 0, z);
		// Stop cubes are 2 by 1 by 1 triggers, offset along z under the stage.
		Box(cube.gameObject, 2, 1, 1).isTrigger = true;
		cube.gameObject.AddComponent<Renderer>();
		return cube;
	}

	static void Level()
	{
		// The car starts at z -10, and its box collider is 1.5 wide, 1 high and 3 long.
		Car car = Add<Car>("Car", null, 0, 0.5f, -10);
		GameObject body = car.gameObject;
		body.AddComponent<Rigidbody>();
		Box(body, 1.5f, 1, 3);
		SimpleVelocityLimiter limiter = body.AddComponent<SimpleVelocityLimiter>();
		limiter.dragStartVelocity = 4;
		limiter.dragMaxVelocity = 8;
		limiter.maxVelocity = 8;
		body.AddComponent<physicStop>();
		// The four wheels sit at x -0.7 and 0.7 and z 1 and -1 under the body.
		car.wfl = Wheel("WheelFL", body, -0.7f, 1);
		car.wfr = Wheel("WheelFR", body, 0.7f, 1);
		car.wbl = Wheel("WheelBL", body, -0.7f, -1);
		car.wbr = Wheel("WheelBR", body, 0.7f, -1);
		car.leftLight = Add<Light>("LightL", body, -0.5f, 0, -1.5f);
		car.rightLight = Add<Light>("LightR", body, 0.5f, 0, -1.5f);
		car.motoSound = Add<AudioSource>("Motor", body);
		// The motor sound starts silent at half pitch.
		car.motoSound.volume = 0;
		car.motoSound.pitch = 0.5f;
		car.godPoint = Obj("GodPoint", body, 0, 5, -6);
		car.fistCamera = Add<Camera>("FirstCamera", body, 0, 0.8f, 0);
		// The ground box is centred at y -0.5 with a height of 1, so its top face is at y 0, just
		// under the car placed at y 0.5.
		Box(Obj("Ground", null, 0, -0.5f, 0), 100, 1, 100);
		GameMain main = Sound<GameMain>("GameMain");
		main.bgmSound = main.audio;
		main.godCamera = Add<CameraFollow>("GodCamera", null, 0, 5.5f, -16);
		main.godCamera.gameObject.AddComponent<Camera>();
		main.loadingPlayerPrefs = loadingWidget;
		// The UI root sits at y 100, and the wheel, pedals, toggles, menus and texts are placed
		// relative to it.
		GameObject ui = Obj("tk2dUIManager", null, 0, 100, 0);
		main.uiManager = ui.AddComponent<tk2dUIManager>();
		main.pan = Add<PanCtrl>("Wheel", ui, 1, -0.5f, 0);
		main.pan.UIcamera = Add<Camera>("UICamera", ui, 0, 0, -10);
		main.pan.gameObject.AddComponent<tk2dSprite>();
		Box(main.pan.gameObject, 0.6f, 0.6f, 1);
		main.gasButton = Pedal("Gas", ui, 1.5f);
		main.breakeButton = Pedal("Brake", ui, -1.5f);
		main.TierodButton = Toggle("Tierod", ui, -1.5f, true);
		main.changeViewButton = Toggle("View", ui, 1, false);
		main.stopButton = Toggle("Stop", ui, 1.5f, true);
		main.Timetext = Add<tk2dTextMesh>("Time", ui, 0, 0.9f);
		StopMenu stop = Add<StopMenu>("StopMenu", ui);
		stop.continueButton = Add<tk2dUIItem>("Continue", stop.gameObject, 0, 0.3f);
		stop.retryButton = Add<tk2dUIItem>("StopRetry", stop.gameObject, 0, 0.1f);
		stop.chooseButton = Add<tk2dUIItem>("StopChoose", stop.gameObject, 0, -0.1f);
		stop.backButton = Add<tk2dUIItem>("StopBack", stop.gameObject, 0, -0.3f);
		// The stop menu and GameMain hold the same Stop toggle.
		stop.stopButton = main.stopButton;
		main.stopMenu = stop;
		GameOverMenu over = Sound<GameOverMenu>("GameOverMenu", ui);
		over.gameOverSound = over.audio;
		over.chooseButton = Add<tk2dUIItem>("OverChoose", over.gameObject, -0.5f, -0.3f);
		over.retryButton = Add<tk2dUIItem>("OverRetry", over.gameObject, 0, -0.3f);
		over.backButton = Add<tk2dUIItem>("OverMore", over.gameObject, 0.5f, -0.3f);
		DisplayWidgetsControl tutorial = Add<DisplayWidgetsControl>("Tutorial", ui);
		tutorial.buttons = new[] { Add<tk2dUIItem>("TutorialClose", tutorial.gameObject, 1.2f, 0.7f) };
		StopStage stage = Add<StopStage>("StopStage");
		stage.cube1 = Cube("Cube1", stage.gameObject, -1);
		stage.cube2 = Cube("Cube2", stage.gameObject, 1);
		// The cone gets a Rigidbody and the wall does not; each takes its AudioSource as hitSound.
		DongtaiBody cone = Sound<DongtaiBody>("Cone", null, -4, 0.5f, 0);
		cone.hitSound = cone.audio;
		cone.gameObject.AddComponent<Rigidbody>();
		Box(cone.gameObject, 1, 1, 1);
		JingtaiBody wall = Sound<JingtaiBody>("Wall", null, 5, 0.5f, 0);
		wall.hitSound = wall.audio;
		Box(wall.gameObject, 1, 1, 1);
		Add<FlashControl>("Arrow", null, 0, 1.5f, 0).gameObject.AddComponent<Renderer>();
	}

	/// <summary>
	/// Builder for the Prefab/WinMenu resource. It places three star sprites at x -0.4, 0 and 0.4,
	/// and four buttons in a row at y -0.3.
	/// </summary>
	static GameObject WinMenu()
	{
		GameWinMenu win = Add<GameWinMenu>("WinMenu");
		GameObject menu = win.gameObject;
		win.starSound = menu.AddComponent<AudioSource>();
		win.winSound = menu.AddComponent<AudioSource>();
		win.s1 = Sprite("Star1", menu, -0.4f, 0.3f).gameObject;
		win.s2 = Sprite("Star2", menu, 0, 0.3f).gameObject;
		win.s3 = Sprite("Star3", menu, 0.4f, 0.3f).gameObject;
		win.nextButton = Add<tk2dUIItem>("Next", menu, 0.6f, -0.3f);
		win.resetButton = Add<tk2dUIItem>("WinRetry", menu, 0.2f, -0.3f);
		win.chooseButton = Add<tk2dUIItem>("WinChoose", menu, -0.2f, -0.3f);
		win.backButton = Add<tk2dUIItem>("WinBack", menu, -0.6f, -0.3f);
		win.loadingPlayerPrefs = loadingWidget;
		return menu;
	}
}
