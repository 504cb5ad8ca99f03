// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Plain: it keeps the objects and calls the scripts' messages through
// the Engine loop; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		static bool Gone(Object o) => (object)o == null || o.destroyed;

		// A destroyed object equals null and is false as a bool, as in Unity.
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj is GameObject go ? go : ((Component)obj).gameObject;
			g.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, prefab, kept;
		internal readonly List<Component> comps = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			comps.Add(transform);
			if (Engine.makingPrefab) prefab = true; else Engine.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.Attach(this);
			comps.Add(c);
			Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in comps) if (!c.destroyed && c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> l = new List<T>();
			foreach (Component c in comps) if (!c.destroyed && c is T t) l.Add(t);
			return l.ToArray();
		}

		// Looks at the object itself first, then its active children.
		public T GetComponentInChildren<T>() where T : class
		{
			T t = GetComponent<T>();
			if (t != null) return t;
			foreach (Transform ch in transform.children)
				if (ch.gameObject.activeInHierarchy && (t = ch.gameObject.GetComponentInChildren<T>()) != null) return t;
			return null;
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.Objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in Engine.Objects) if (g.tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}
	}

	public class Component : Object
	{
		GameObject go;
		internal virtual void Attach(GameObject g) { go = g; }
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public new string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() where T : class => go.GetComponent<T>();
		public T[] GetComponents<T>() where T : class => go.GetComponents<T>();
		public T GetComponentInChildren<T>() where T : class => go.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; if (gameObject != null) Engine.Refresh(gameObject); }
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void Invoke(string method, float time) => Engine.AddInvoke(this, method, time, -1f);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.AddInvoke(this, method, time, repeatRate);
		public void CancelInvoke(string method) => Engine.CancelInvoke(this, method);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => par; set => SetParent(value); }
		public void SetParent(Transform p)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			par?.children.Remove(this);
			par = p;
			if (p != null)
			{
				p.children.Add(this);
				// A child of a prefab is part of the prefab.
				if (p.gameObject.prefab && !gameObject.prefab) { gameObject.prefab = true; Engine.Unregister(gameObject); }
			}
			position = pos; rotation = rot;
			Engine.Refresh(gameObject);
		}

		internal void Adopt(Transform p) { par = p; p.children.Add(this); }

		public Transform root => par == null ? this : par.root;
		public Transform GetChild(int i) => children[i];
		public Transform Find(string n)
		{
			foreach (Transform c in children) if (c.gameObject.name == n) return c;
			return null;
		}

		public Vector3 lossyScale => par == null ? localScale : Vector3.Scale(par.lossyScale, localScale);
		public Quaternion rotation
		{
			get => par == null ? localRotation : par.rotation * localRotation;
			set => localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value;
		}
		public Vector3 position
		{
			get => par == null ? localPosition : par.TransformPoint(localPosition);
			set
			{
				if (par == null) { localPosition = value; return; }
				Vector3 d = Quaternion.Inverse(par.rotation) * (value - par.position), s = par.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		// Moves in local space: the translation is turned by the rotation.
		public void Translate(Vector3 t) => position = position + rotation * t;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
