// Stand-in for NGUI: the button, texture widget and event delegate that houseadnew names.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}

public class EventDelegate { }
