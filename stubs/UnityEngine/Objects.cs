// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Only a GameObject can be copied here; other objects throw InvalidCastException, while
		/// Unity can clone any object.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Build(((GameObject)original).prefab); }
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Func<GameObject> prefab;
		internal bool self = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Engine.objects.Add(this);
		}

		public bool active { get { return self && (transform.parent == null || transform.parent.gameObject.active); } set { Engine.SetActive(this, value); } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.Added((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SendMessage(string methodName, object value = null)
		{
			// No error is raised when no component has the method, unlike Unity's default of
			// requiring a receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only, while Unity's Find also accepts a path with slashes.
			return Engine.objects.Find(g => g.name == name && g.active && !g.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return p; }
			set
			{
				// Keeps the world position and rotation but not the scale, while Unity also
				// adjusts localScale to keep the world scale.
				Vector3 pos = position;
				Quaternion rot = rotation;
				if (p != null)
					p.children.Remove(this);
				p = value;
				if (p != null)
					p.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			get { return p == null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = p == null ? value : p.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 l = localPosition + localRotation * Vector3.Scale(localScale, v);
			return p == null ? l : p.TransformPoint(l);
		}

		public Vector3 InverseTransformPoint(Vector3 v)
		{
			Vector3 l = Quaternion.Inverse(localRotation) * ((p == null ? v : p.InverseTransformPoint(v)) - localPosition);
			return new Vector3(l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}
}
