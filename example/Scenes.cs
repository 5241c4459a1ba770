using UnityEngine;

public static class Scenes
{
	static GameObject loadingWidget = Engine.Prefab(() => Dots("LoadingWidget"));

	public static void Register()
	{
		Engine.scenes["StartSurface"] = StartSurface;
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

	static GameObject Dots(string name)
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
}
