// Stand-in for Unity's device and player services (UnityEngine): Application, Time, Input, Screen, output lines,
// PlayerPrefs in memory, audio, cameras, lights, renderers, textures and WWW over HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }
	public enum SystemLanguage { English }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum TextureFormat { RGB24 }

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Fixed values here, whatever machine runs the program.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}

		static bool Known(string name)
		{
			if (!Engine.scenes.ContainsKey(name))
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return Engine.scenes.ContainsKey(name);
		}

		public static void LoadLevel(string name)
		{
			if (Known(name))
				Engine.nextScene = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = name, start = Time.time };
			if (Known(name))
				Engine.loads.Add(op);
			return op;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		internal float start;
		public bool isDone { get { return Application.loadedLevelName == scene; } }
		/// <summary>
		/// Progress here is seconds since the request, capped at 1, not real loading progress.
		/// </summary>
		public float progress { get { return Math.Min(1, Time.time - start); } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static int frameCount;
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f; } }
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float time { get { return frameCount * deltaTime; } }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static KeyCode keyUp;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }

		internal static void EndFrame()
		{
			buttonDown = buttonUp = false;
			keyUp = KeyCode.None;
			if (touches.Length > 0 && touches[0].phase == TouchPhase.Ended)
				touches = new Touch[0];
			else if (touches.Length > 0)
				touches[0].phase = TouchPhase.Stationary;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void DeleteAll() { values.Clear(); }
		public static float GetFloat(string key, float defaultValue) { return values.ContainsKey(key) ? (float)values[key] : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// <summary>
		/// A path that is not registered throws KeyNotFoundException here, while Unity returns
		/// null.
		/// </summary>
		public static Object Load(string path) { return prefabs[path]; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool mute, loop, isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("Play " + gameObject.name + " volume " + volume + " pitch " + pitch);
		}

		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;

		public static Camera main
		{
			get
			{
				GameObject g = Engine.objects.Find(o => o.tag == "MainCamera" && o.active && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Maps as an unrotated orthographic camera would and passes z through. Unity uses the
			// camera's projection and rotation and treats z as distance from the camera.
			float unit = orthographicSize * 2 / Screen.height;
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 d = p - transform.position;
			return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0, 0, 1) }; }
	}

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Shader : Object { }

	public class Texture2D : Object
	{
		public byte[] bytes = new byte[0];
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { name = "Texture2D " + width + "x" + height; }
		public override string ToString() { return name + ", " + bytes.Length + " bytes"; }
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
		public override string ToString() { return name + " (" + mainTexture + ")"; }
	}

	public class WWW
	{
		public string text = "", error;
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			// Downloads in the constructor and blocks until done, while Unity's WWW loads in the
			// background.
			try
			{
				using (HttpClient client = new HttpClient())
				{
					HttpResponseMessage response = client.GetAsync(url).Result.EnsureSuccessStatusCode();
					bytes = response.Content.ReadAsByteArrayAsync().Result;
					text = Encoding.UTF8.GetString(bytes);
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex) { tex.bytes = bytes; }
	}
}
