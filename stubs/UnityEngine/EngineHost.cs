// Stands in for the Unity player itself. EngineHost is not Unity API: it is the small host API the
// start and the tests use to reset the engine, run frames in simulated time, register scene and
// prefab builders, and feed touches, keys and OnGUI taps. Engine holds the player's state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float FrameSeconds = 1f / 30f;
		public static Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		public static Dictionary<string, Func<Object>> PrefabBuilders = new Dictionary<string, Func<Object>>();
		// Called once for each component a scene or prefab builder made, when the builder is done
		// (before any Awake), so the start can fill what the builder left unset.
		public static Action<Component> ComponentPlaced;
		// Called at the end of each frame, so the start can hold game time back while server answers are due.
		public static Action AfterFrame;
		// Placeholders (the start's blank objects for missing art): an object marked blank, and its
		// copies, answers GetComponent* for a component it lacks with what BlankComponent gives.
		public static Func<GameObject, Type, Component> BlankComponent;
		public static void MarkBlank(GameObject go) { go.blank = true; }
		// A prefab that a scene's field refers to (an asset outside the scene), made the way a
		// Resources prefab is.
		public static Object Asset(Func<Object> builder) { return Engine.BuildAsset(builder); }

		// Destroys every object (DontDestroyOnLoad ones too), clears the engine's state, sets Time to
		// 0 and loads PlayerPrefs from dataDir. Builders and ComponentPlaced stay registered.
		public static void Reset(string dataDir)
		{
			foreach (GameObject go in Engine.objects.ToList())
				if (!go.destroyed && go.transform.parentT == null) Engine.DestroyNow(go);
			Engine.objects.Clear(); Engine.behaviours.Clear(); Engine.invokes.Clear(); Engine.coroutines.Clear();
			Engine.destroyQueue.Clear(); Engine.levelQueue.Clear(); Engine.prefabs.Clear(); Engine.deferred.Clear();
			Engine.assetDepth = 0; Engine.deferDepth = 0;
			Engine.guiButtons.Clear(); Engine.guiLabels.Clear(); Engine.guiTap = null;
			Engine.quit = false; Engine.focusPending = true;
			Application.levelName = ""; Application.levelIndex = 0;
			Time.now = 0; Time.delta = 0; Time.frames = 0;
			Random.rng = new System.Random(0);
			Input.Clear();
			PlayerPrefs.Load(dataDir);
		}

		public static void Frame() { Engine.Frame(); }
		public static void RunSeconds(float seconds)
		{
			double end = Time.now + seconds - 1e-6;
			while (Time.now < end) Engine.Frame();
		}

		// One finger, fed to Input.touches; each call is one frame's change.
		public static void TouchDown(Vector2 screenPos) { Input.pending.Enqueue(new Input.Change { kind = TouchPhase.Began, pos = screenPos }); }
		public static void TouchMove(Vector2 screenPos) { Input.pending.Enqueue(new Input.Change { kind = TouchPhase.Moved, pos = screenPos }); }
		public static void TouchUp() { Input.pending.Enqueue(new Input.Change { kind = TouchPhase.Ended }); }
		// GetKeyDown answers true during the next frame. The Android back key is KeyCode.Escape.
		public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

		// The buttons and labels the last OnGUI pass drew, and a tap on a button by its label (the
		// next pass's GUI.Button for it returns true). False when no such button is showing.
		public static IList<string> GuiButtons { get { return Engine.guiButtons.AsReadOnly(); } }
		public static IList<string> GuiLabels { get { return Engine.guiLabels.AsReadOnly(); } }
		public static bool TapGuiButton(string label)
		{
			if (!Engine.guiButtons.Contains(label)) return false;
			Engine.guiTap = label;
			return true;
		}

		// The scene's objects in creation order, and whether the code called Application.Quit.
		public static IEnumerable<GameObject> SceneObjects { get { return Engine.objects.Where(go => go.inScene).ToList(); } }
		public static bool QuitRequested { get { return Engine.quit; } }
	}

	internal static class Engine
	{
		internal struct PendingDestroy { public Object target; public double due; }
		internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; public long seq; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
		internal static readonly List<KeyValuePair<string, AsyncOperation>> levelQueue = new List<KeyValuePair<string, AsyncOperation>>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly List<GameObject> deferred = new List<GameObject>();
		internal static readonly List<string> guiButtons = new List<string>(), guiLabels = new List<string>();
		internal static string guiTap;
		internal static int assetDepth, deferDepth;
		internal static bool quit, focusPending = true;
		static long invokeSeq;

		internal static void Frame()
		{
			Time.delta = EngineHost.FrameSeconds;
			Input.NextFrame();
			RunStarts();
			if (focusPending && Application.levelName != "")
			{
				focusPending = false;
				foreach (Behaviour b in behaviours.ToList()) if (b.live) Call(b, "OnApplicationFocus", true);
			}
			ForLive("Update");
			RunInvokes();
			foreach (Coroutine c in coroutines.ToList()) if (c.Ready) c.Step();
			coroutines.RemoveAll(c => c.done);
			ForLive("LateUpdate");
			guiButtons.Clear(); guiLabels.Clear();
			foreach (Behaviour b in behaviours.ToList()) if (b.live) Call(b, "OnGUI");
			guiTap = null;
			RunDestroys();
			RunLevelLoads();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(go => go.destroyed);
			Time.now += EngineHost.FrameSeconds;
			Time.frames++;
			if (EngineHost.AfterFrame != null) EngineHost.AfterFrame();
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Behaviour b in behaviours.ToList())
				{
					if (b.started || !b.live || b.destroyed) continue;
					b.started = any = true;
					if (Call(b, "Start") is IEnumerator e) ((MonoBehaviour)b).StartCoroutine(e);
				}
			}
		}

		static void ForLive(string message)
		{
			foreach (Behaviour b in behaviours.ToList()) if (b.live && b.started) Call(b, message);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + time, rate = rate, seq = invokeSeq++ });
		}

		static void RunInvokes()
		{
			var due = invokes.Where(i => i.due <= Time.now + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
			foreach (Invocation i in due)
			{
				if (!invokes.Contains(i)) continue;   // cancelled by an earlier call
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.rate >= 0) i.due += Math.Max(i.rate, EngineHost.FrameSeconds);
				else invokes.Remove(i);
				if (Method(i.owner.GetType(), i.method) == null)
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
		}

		static void RunDestroys()
		{
			var due = destroyQueue.Where(d => d.due <= Time.now + 1e-6).ToList();
			destroyQueue.RemoveAll(d => d.due <= Time.now + 1e-6);
			foreach (PendingDestroy d in due) if (!d.target.destroyed) DestroyNow(d.target);
		}

		static void RunLevelLoads()
		{
			var loads = levelQueue.ToList();
			levelQueue.Clear();
			foreach (var l in loads)
			{
				LoadNow(l.Key);
				if (l.Value != null) l.Value.done = true;
			}
		}

		// Destroys the scene (not DontDestroyOnLoad objects), builds the new one, wakes it, then
		// sends OnLevelWasLoaded.
		static void LoadNow(string name)
		{
			foreach (GameObject go in objects.ToList())
				if (go.inScene && go.transform.parentT == null && !go.keep) DestroyNow(go);
			Application.levelName = name;
			Application.levelIndex = EngineHost.SceneBuilders.Keys.ToList().IndexOf(name);
			Build(EngineHost.SceneBuilders[name]);
			foreach (Behaviour b in behaviours.ToList()) if (b.live) Call(b, "OnLevelWasLoaded", Application.levelIndex);
		}

		// Runs a builder with Awake and OnEnable held back until it is done, as a loaded scene's
		// objects wake only once all their fields are set; then every component it made (active or
		// not) is placed.
		internal static void Build(Action builder)
		{
			int first = objects.Count;
			deferDepth++;
			try
			{
				builder();
				for (int i = first; i < objects.Count; i++)
					if (objects[i].inScene) foreach (Component c in objects[i].comps.ToList()) Place(c);
			}
			finally { deferDepth--; }
			FlushDeferred();
		}

		static void FlushDeferred()
		{
			if (deferDepth > 0) return;
			var list = deferred.ToList();
			deferred.Clear();
			foreach (GameObject go in list) if (!go.destroyed && go.activeInHierarchy) Wake(go);
		}

		internal static Object LoadPrefab(string path)
		{
			if (prefabs.TryGetValue(path, out Object o) && !o.destroyed) return o;
			if (!EngineHost.PrefabBuilders.TryGetValue(path, out Func<Object> builder)) return null;
			return prefabs[path] = BuildAsset(builder);
		}

		internal static Object BuildAsset(Func<Object> builder)
		{
			Object o;
			assetDepth++;
			try
			{
				o = builder();
				GameObject root = o as GameObject ?? (o as Component)?.go;
				if (root != null)
					foreach (Transform t in root.transform.SelfAndDescendants())
						foreach (Component c in t.go.comps.ToList()) Place(c);
			}
			finally { assetDepth--; }
			return o;
		}

		static void Place(Component c)
		{
			if (c.placed) return;
			c.placed = true;
			if (!(c is Transform)) EngineHost.ComponentPlaced?.Invoke(c);
		}

		// Awake (once) and OnEnable for the scripts of an object that became active, and its
		// active children.
		internal static void Wake(GameObject go)
		{
			if (go.asset || go.destroyed) return;
			if (deferDepth > 0) { deferred.Add(go); return; }
			WakeTree(go);
		}

		static void WakeTree(GameObject go)
		{
			foreach (Component c in go.comps.ToList())
			{
				if (c.destroyed || !go.activeInHierarchy) return;
				if (!(c is Behaviour b)) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled && !b.live && !b.destroyed && go.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.go.active && go.activeInHierarchy) WakeTree(child.go);
		}

		// OnDisable for the live scripts of an object that became inactive, and its active children;
		// their coroutines stop.
		internal static void Disable(GameObject go)
		{
			foreach (Component c in go.comps.ToList())
			{
				if (!(c is Behaviour b)) continue;
				foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, b)) co.done = true;
				if (b.live) { b.live = false; Call(b, "OnDisable"); }
			}
			foreach (Transform child in go.transform.children.ToList()) if (child.go.active) Disable(child.go);
		}

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				if (go.destroyed) return;
				var nodes = go.transform.SelfAndDescendants().Select(t => t.go).ToList();
				if (go.activeInHierarchy && !go.asset) Disable(go);
				foreach (GameObject n in nodes)
					foreach (Component c in n.comps.ToList())
						if (c is Behaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
				foreach (GameObject n in nodes)
				{
					n.destroyed = true;
					foreach (Component c in n.comps) c.destroyed = true;
				}
				go.transform.parentT?.children.Remove(go.transform);
			}
			else if (o is Transform)
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (o is Component comp)
			{
				if (comp is Behaviour b)
				{
					foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, b)) co.done = true;
					if (b.live) { b.live = false; Call(b, "OnDisable"); }
					if (b.awoken) Call(b, "OnDestroy");
				}
				comp.destroyed = true;
				comp.go.comps.Remove(comp);
			}
			else o.destroyed = true;
		}

		// Copies the object (or a component's object) with its children and their components' fields;
		// references into the copied tree point at the copies.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			deferDepth++;
			try
			{
				root = CloneTree(src, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
				root.name = src.name + "(Clone)";
				root.transform.lp = position ?? src.transform.position;
				root.transform.lr = rotation ?? src.transform.rotation;
			}
			finally { deferDepth--; }
			Wake(root);
			FlushDeferred();
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { active = src.active, tag = src.tag, layer = src.layer, blank = src.blank };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.lp = src.transform.lp; go.transform.lr = src.transform.lr; go.transform.ls = src.transform.ls;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go; copy.placed = true;
				go.comps.Add(copy);
				if (copy is Behaviour b) behaviours.Add(b);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.go, go.transform, map);
			return go;
		}

		// Unity's serialization rules: public or [SerializeField] fields of serializable types; the
		// engine's own components keep all such fields.
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null || !Serializable(f.FieldType, true)) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
				}
			}
			if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
		}

		static bool Serializable(Type t, bool container)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			if (container && t.IsArray && t.GetArrayRank() == 1) return Serializable(t.GetElementType(), false);
			if (container && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], false);
			return t.GetCustomAttribute<SerializableAttribute>() != null && !t.IsArray && !t.IsGenericType && t.Assembly == typeof(Engine).Assembly && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return copy;
			}
			if (v is IList list)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(CopyValue(e, map, depth));
				return copy;
			}
			if (depth >= 7) return null;
			object obj = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, obj, map, depth + 1);
			return obj;
		}

		// Calls a script's method by name (any access), with one argument when it takes one.
		internal static object Call(Behaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
			catch (ArgumentException) { Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name); return null; }
		}

		// SendMessage to one object's scripts; false when none has the method.
		internal static bool Deliver(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.comps.ToList())
			{
				if (!(c is MonoBehaviour mb) || Method(c.GetType(), name) == null) continue;
				found = true;
				if (Call(mb, name, arg) is IEnumerator e) mb.StartCoroutine(e);
			}
			return found;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		internal static void LogException(Exception e)
		{
			// The game's frames only, not the engine's reflection call.
			var frames = (e.StackTrace ?? "").Split('\n').TakeWhile(l => !l.TrimStart().StartsWith("at System.Reflection."));
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", frames));
		}
	}
}
