// Stand-in for the Unity engine, not Unity: objects, components and transforms the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;

		public static T Instantiate<T> (T original) where T : Object => original is GameObject g ? (T)Instantiate (g, g.transform.position, g.transform.rotation) : null;

		// Copies the hierarchy, then points the scripts' fields that name a part of it at the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			var copy = Copy ((GameObject)original, null, map);
			foreach (var m in map.Values.OfType<MonoBehaviour> ())
				for (var t = m.GetType (); t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (m) is Object o && map.TryGetValue (o, out var n))
							f.SetValue (m, n);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive (true);
			return copy;
		}

		static GameObject Copy (GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (o.name) { tag = o.tag, self = parent != null && o.self };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localRotation = o.transform.localRotation;
			foreach (var c in o.components.Skip (1))
			{
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = g;
				if (k is MonoBehaviour m)
					m.awake = m.started = false;
				g.components.Add (k);
				map[c] = k;
			}
			foreach (var t in o.transform.children)
				Copy (t.gameObject, g.transform, map);
			return g;
		}

		public static void Destroy (Object obj) => Engine.doomed.Add ((GameObject)obj);
		public static void DestroyImmediate (Object obj) => Engine.Kill ((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag;
		internal bool self = true;
		internal readonly List<Component> components = new ();

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Engine.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.up is null || transform.up.gameObject.activeInHierarchy);
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (activeInHierarchy)
				Engine.Enable (c, true);
			return c;
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy)
				Engine.Activate (this, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> ()
		{
			for (var t = transform; t is not null; t = t.up)
				if (t.GetComponent<T> () is T c)
					return c;
			return default;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Engine.time + time));
		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll (i => i.target == (object)this && i.name == methodName);
	}

	public class Transform : Component
	{
		internal Transform up;
		internal readonly List<Transform> children = new ();
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition;

		public Vector3 position
		{
			get => up is null ? localPosition : up.position + localPosition;
			set => localPosition = up is null ? value : value - up.position;
		}

		public Quaternion rotation
		{
			get => up is null ? localRotation : up.rotation * localRotation;
			set => localRotation = up is null ? value : up.rotation.Inverse () * value;
		}

		public Transform parent { get => up; set => SetParent (value); }

		// The world position and rotation stay as they were.
		public void SetParent (Transform p)
		{
			var (pos, rot) = (position, rotation);
			up?.children.Remove (this);
			up = p;
			p?.children.Add (this);
			(position, rotation) = (pos, rot);
		}

		public void Translate (Vector3 translation) => position += translation;
	}
}
