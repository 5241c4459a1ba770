// Stand-in for 2D Toolkit (tk2d): UI items, toggles, buttons, sprites, text meshes and animators, as the scripts use them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public void Click()
	{
		if (gameObject.active && enabled)
			Tap();
	}

	protected virtual void Tap()
	{
		if (OnClick != null)
			OnClick();
	}
}

public class tk2dUIToggleButton : tk2dUIItem
{
	bool isOn;
	public GameObject onStateGO, offStateGO;
	public event Action<tk2dUIToggleButton> OnToggle;

	public bool IsOn
	{
		get { return isOn; }
		set
		{
			if (isOn == value)
				return;
			isOn = value;
			if (OnToggle != null)
				OnToggle(this);
		}
	}

	protected override void Tap() { IsOn = !IsOn; }
}

public class tk2dButton : MonoBehaviour
{
	public event Action<tk2dButton> ButtonDownEvent, ButtonUpEvent;

	public void Press(bool down)
	{
		Action<tk2dButton> handler = down ? ButtonDownEvent : ButtonUpEvent;
		if (gameObject.active && enabled && handler != null)
			handler(this);
	}
}

public class tk2dSprite : MonoBehaviour
{
	static Dictionary<string, int> ids = new Dictionary<string, int>();
	public Color color = new Color(1, 1, 1, 1);
	public int spriteId;

	public int GetSpriteIdByName(string name)
	{
		// Ids are handed out in order of first request and shared by all sprites, not read from a
		// sprite collection.
		if (!ids.ContainsKey(name))
			ids[name] = ids.Count;
		return ids[name];
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	/// <summary>
	/// Does nothing here; in tk2d it rebuilds the mesh after a change.
	/// </summary>
	public void Commit() { }
}

public class tk2dTiledSprite : MonoBehaviour
{
	public Vector2 dimensions;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string CurrentClip;
	public void Play(string name) { CurrentClip = name; }
	public void Stop() { CurrentClip = null; }
}

public class tk2dUIManager : MonoBehaviour { }

public class tk2dUIAudioManager
{
	public static readonly tk2dUIAudioManager Instance = new tk2dUIAudioManager();
	public bool soundOn = true;
	public void SetSound(bool isOn) { soundOn = isOn; }
}
