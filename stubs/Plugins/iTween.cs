// Stand-in for iTween: linear move and scale tweens over game time, after their delay, with name and oncomplete; easing is not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static List<iTween> running = new List<iTween>();
	string tweenName, oncomplete;
	bool scale, started;
	float time, delay, elapsed;
	Vector3 from, to;
	Func<Vector3, Vector3> target;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Add(target, false, time, v => position); }
	public static void MoveAdd(GameObject target, Vector3 amount, float time) { Add(target, false, time, v => v + amount); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Add(target, true, time, v => scale); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, false, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, true, args); }

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Vector3 end = target.transform.position;
		target.transform.position = position;
		Add(target, false, time, v => end);
	}

	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = scale;
		Add(target, true, time, v => end);
	}

	public static void StopByName(string name)
	{
		foreach (iTween t in running.ToArray())
			if (t.tweenName == name)
			{
				t.enabled = false;
				Destroy(t);
			}
	}

	static iTween Add(GameObject obj, bool scale, float time, Func<Vector3, Vector3> target)
	{
		iTween t = obj.AddComponent<iTween>();
		t.scale = scale;
		t.time = time;
		t.target = target;
		running.Add(t);
		return t;
	}

	static void Add(GameObject obj, bool scale, Hashtable args)
	{
		// Only the time, x, y, z, name, oncomplete and delay keys are read. Real iTween also
		// honours keys such as position, easetype, looptype and oncompletetarget, which this stub
		// ignores.
		iTween t = Add(obj, scale, Get(args, "time", 1), v => new Vector3(Get(args, "x", v.x), Get(args, "y", v.y), Get(args, "z", v.z)));
		t.tweenName = args["name"] as string;
		t.oncomplete = args["oncomplete"] as string;
		t.delay = Get(args, "delay", 0);
	}

	static float Get(Hashtable args, string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }

	Vector3 Value
	{
		get { return scale ? transform.localScale : transform.position; }
		set
		{
			if (scale)
				transform.localScale = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay - 1e-4f)
			return;
		if (!started)
		{
			started = true;
			from = Value;
			to = target(from);
		}
		// Progress here is linear in time, whereas real iTween shapes it with an ease curve.
		float k = time <= 0 ? 1 : (elapsed - delay) / time;
		Value = k >= 1 - 1e-4f ? to : Vector3.Lerp(from, to, k);
		if (k < 1 - 1e-4f)
			return;
		enabled = false;
		Destroy(this);
		if (oncomplete != null)
			gameObject.SendMessage(oncomplete);
	}

	void OnDestroy() { running.Remove(this); }
}
