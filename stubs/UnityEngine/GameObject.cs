// Stands in for Unity's UnityEngine.GameObject: components, active flags, tags, layers, Find and
// SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true;
		internal bool asset;   // part of a prefab built for Resources.Load: outside the scene
		internal bool keep;    // DontDestroyOnLoad
		internal bool blank;   // a placeholder: see EngineHost.BlankComponent
		Transform trans;

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag is set that the
		/// project does not define.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is accepted here, while Unity logs an error for a layer outside 0 to 31 and does
		/// not set it.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			asset = Engine.assetDepth > 0;
			trans = new Transform();
			trans.go = this;
			comps.Add(trans);
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (trans.parentT == null || trans.parentT.go.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !asset; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !value) Engine.Disable(this);
			else if (!was && activeInHierarchy) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (c is Behaviour b) Engine.behaviours.Add(b);
			if (activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return blank && EngineHost.BlankComponent != null ? EngineHost.BlankComponent(this, type) : null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return comps.OfType<T>().ToArray(); }

		// Unity 4's shortcuts to a component of this object.
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Active objects only, this one first, as Unity does.
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = comps.Find(type.IsInstanceOfType);
			if (c != null) return c;
			foreach (Transform child in trans.children)
			{
				c = child.go.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return blank ? GetComponent(type) : null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			if (list.Count == 0 && blank && GetComponent(typeof(T)) is T c) list.Add(c);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.comps.OfType<T>());
			foreach (Transform child in go.trans.children) Collect(child.go, includeInactive, list);
		}

		// Active scene objects by name, or by a path such as "a/b".
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.objects)
			{
				if (!go.inScene || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
				Transform t = go.trans;
				int i = path.Length - 2;
				for (; i >= 0 && path[i] != ""; i--)
				{
					t = t.parentT;
					if (t == null || t.go.name != path[i]) break;
				}
				if (i < 0 || (path[i] == "" && t.parentT == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined just finds nothing here, while Unity throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(go => go.inScene && go.activeInHierarchy && go.tag == tag);
		}

		// Calls the method on every script of this object (not when it is inactive).
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
