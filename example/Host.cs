/*
 * Runs one console command per call against the simulated game. Exec splits the line on spaces,
 * takes the first word as the command, and looks the second word up as the name of an active
 * object. Commands that set state or print (run, mouse, place, push, send, show) return at once.
 * Input commands fall out of the switch to Engine.Frame, so a frame runs with that input set. Show
 * uses reflection to print an object's components with their public fields and properties.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Exec(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		GameObject g = a.Length > 1 ? GameObject.Find(a[1]) : null;
		// Only these commands use the object, so a missing object is reported for them alone.
		if (g == null && new[] { "click", "press", "release", "place", "push", "send", "show" }.Contains(a[0]))
		{
			Console.WriteLine("No object " + (a.Length > 1 ? a[1] : ""));
			return;
		}
		switch (a[0])
		{
			case "run":
				Engine.Run(F(a[1]));
				return;
			case "mouse":
				Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				return;
			case "place":
				g.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				g.transform.eulerAngles = new Vector3(0, F(a[5]), 0);
				return;
			case "push":
				g.GetComponent<Rigidbody>().velocity = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				return;
			case "send":
				g.SendMessage(a[2], a.Length > 3 ? (object)F(a[3]) : null);
				return;
			case "show":
				Show(g);
				return;
			case "click":
				g.GetComponent<tk2dUIItem>().Click();
				break;
			case "press":
			case "release":
				g.GetComponent<tk2dButton>().Press(a[0] == "press");
				break;
			case "down":
				Input.buttonDown = true;
				break;
			case "up":
				Input.buttonUp = true;
				break;
			case "touch":
				// A touch reports Began when none is held and Moved when one already is.
				TouchPhase phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Moved;
				Input.touches = new[] { new Touch { position = new Vector2(F(a[1]), F(a[2])), phase = phase } };
				break;
			case "lift":
				Input.touches[0].phase = TouchPhase.Ended;
				break;
			case "key":
				Input.keyUp = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
				break;
			default:
				Console.WriteLine("Unknown command " + a[0]);
				return;
		}
		Engine.Frame();
	}

	/// <summary>
	/// Invariant culture, so text such as 0.5 parses the same under any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Show(GameObject g)
	{
		Transform t = g.transform;
		Console.WriteLine(g.name + " active " + g.active + " position " + t.position + " eulerAngles " + t.eulerAngles + " localScale " + t.localScale);
		foreach (Component c in g.GetComponents<Component>())
		{
			if (c is Transform)
				continue;
			string members = "";
			// Skips members declared on Component and Object, such as gameObject and transform, so
			// only the component's own public fields and properties are printed.
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
				if (m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object) && (m is FieldInfo || m is PropertyInfo))
					members += " " + m.Name + "=" + Text(m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c));
			Console.WriteLine("  " + c.GetType().Name + ":" + members);
		}
	}

	static string Text(object value)
	{
		Array array = value as Array;
		// Arrays print as [a, b], and a null value prints as empty text.
		return array == null ? "" + value : "[" + string.Join(", ", array.Cast<object>()) + "]";
	}
}
