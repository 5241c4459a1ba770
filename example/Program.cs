/*
 * Loads the first scene and runs one frame, then passes each console line to Host.Exec until input
 * ends or the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("StartSurface");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Host.Exec(line);
	}
}
