using UnityEngine;

public static class Scenes
{
	static GameObject loadingWidget = Engine.Prefab(() => Widget("LoadingWidget"));

	public static void Register()
	{
		Engine.scenes["StartSurface"] = StartSurface;
		Engine.scenes["Setting"] = Setting;
		Engine.scenes["Help"] = Help;
		Engine.scenes["ChooseLevel"] = ChooseLevel;
		Engine.scenes["loading"] = Loading;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static tk2dSprite Sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		tk2dSprite sprite = Add<tk2dSprite>(name, parent, x, y);
		sprite.gameObject.AddComponent<Renderer>();
		return sprite;
	}

	static void MainCamera()
	{
		GameObject camera = Obj("MainCamera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
	}

	static GameObject Widget(string name)
	{
		LoadingWidgetControl dots = Add<LoadingWidgetControl>(name);
		dots.animation1 = dots.gameObject.AddComponent<tk2dSpriteAnimator>();
		return dots.gameObject;
	}

	static void StartSurface()
	{
		MainCamera();
		StartSurfaceControl menu = Add<StartSurfaceControl>("StartSurface");
		menu.b_StartGame = Add<tk2dUIItem>("b_StartGame", null, 0, 0.4f);
		menu.b_Help = Add<tk2dUIItem>("b_Help", null, 0, 0);
		menu.b_Setting = Add<tk2dUIItem>("b_Setting", null, 0, -0.4f);
		menu.b_MoreGame = Add<tk2dUIItem>("b_MoreGame", null, 0, -0.8f);
		menu.loadingPlayerPrefs = loadingWidget;
		GameObject start = menu.b_StartGame.gameObject;
		start.AddComponent<AudioSource>();
		StartSurfaceButtonControl box = start.AddComponent<StartSurfaceButtonControl>();
		box.animator = start.AddComponent<tk2dSpriteAnimator>();
		box.t_Pic = Sprite("StartPic", start);
		box.t_txt = Sprite("StartTxt", start, 0, 0.2f);
	}

	static tk2dUIItem Back()
	{
		return Add<tk2dUIItem>("b_Goback", null, -1.4f, 0.8f);
	}

	static GameObject[] Pages(GameObject parent, string name, int count)
	{
		GameObject[] pages = new GameObject[count];
		for (int i = 0; i < count; i++)
			pages[i] = Obj(name + (i + 1), parent, 3.5f * i);
		return pages;
	}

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
		Add<changeScene>("Loading").text = Add<tk2dTextMesh>("Progress", null, 0, -0.5f);
		Widget("LoadingDots");
		GameObject parent = null;
		foreach (string name in new[] { "AdRoot", "AdCamera", "AdAnchor", "AdPanel" })
			parent = Obj(name, parent);
		Add<houseadnew>("Banner", parent).tempmat = new Material { name = "BannerMaterial" };
	}
}
