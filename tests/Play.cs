using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter output;

	public static void Start(string scene = "StartSurface")
	{
		output = new StringWriter();
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Engine.quit = false;
		Load("StartSurface");
		if (scene != "StartSurface")
			Load(scene);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Exec(command);
	}

	public static void Swipe(float fromX, float toX, float y, float seconds)
	{
		Do("mouse " + fromX + " " + y, "down", "run " + seconds / 2, "mouse " + toX + " " + y, "run " + seconds / 2, "up", "run 0.5");
	}

	public static bool Printed(string text) { return output.ToString().Contains(text); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Transform At(string name) { return GameObject.Find(name).transform; }
}
