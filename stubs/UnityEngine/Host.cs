// Stand-in for Unity's player loop. Whoever plays Unity's part (the example, a test) builds what a scene
// would hold, registers levels and resources, and runs frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static readonly List<string> Log = new List<string>();
		public static bool QuitRequested;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<Object, float>> timedDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<AsyncOperation> levelQueue = new List<AsyncOperation>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<string> levelNames = new List<string>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		public static void RegisterLevel(string name, Action build) { levels[name] = build; levelNames.Add(name); }
		public static void RegisterResource(string path, Object obj) { resources[path] = obj; }

		// A prefab-like object outside the scene: no life cycle of its own, but its clones are live.
		public static GameObject Asset(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static void Run(float seconds)
		{
			// Time advances by a fixed frameLength per frame, not by the wall clock as in Unity:
			// the frame count is seconds / frameLength rounded half to even, so Run(1) with a
			// frame length of 0.02 runs 50 frames, and the loop stops early once QuitRequested is
			// set.
			for (int i = Mathf.RoundToInt(seconds / Time.frameLength); i > 0 && !QuitRequested; i--) Frame();
		}

		/// <summary>
		/// Unlike Unity's loop, no FixedUpdate, LateUpdate, physics or rendering step runs. OnGUI
		/// is called once per frame here, where Unity calls it for every GUI event, with at least a
		/// layout pass and a repaint pass.
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			Input.NextFrame();
			LoadLevel();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live) if (b.live && !b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in live) if (b.live) Call(b, "Update", null);
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation))) if (a.enabled) a.Advance(Time.deltaTime);
			RunRoutines(false);
			foreach (MonoBehaviour b in Live()) if (b.live) Call(b, "OnGUI", null);
			RunRoutines(true);
			foreach (var t in timedDestroy.ToList()) if (Time.time >= t.Value) { timedDestroy.Remove(t); pendingDestroy.Add(t.Key); }
			List<Object> doomed = pendingDestroy.ToList();
			pendingDestroy.Clear();
			doomed.ForEach(DestroyNow);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
		}

		// Destroys every object and clears time, input, PlayerPrefs, the log and registrations.
		public static void Reset()
		{
			// Repeated: a script may create an object (such as Data.Self) while it is being torn down.
			while (objects.Count > 0) objects.Where(g => g.transform.parent == null).ToList().ForEach(DestroyNow);
			routines.Clear(); pendingDestroy.Clear(); timedDestroy.Clear(); levelQueue.Clear();
			resources.Clear(); levels.Clear(); levelNames.Clear(); Log.Clear();
			QuitRequested = false;
			Application.loadedLevelName = "";
			Time.Clear();
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
		}

		static void LoadLevel()
		{
			if (levelQueue.Count == 0 || !levelQueue[0].allowSceneActivation) return;
			AsyncOperation op = levelQueue[0];
			levelQueue.RemoveAt(0);
			objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList().ForEach(DestroyNow);
			Application.loadedLevelName = op.level;
			Debug.Log("Level loaded: " + op.level);
			Action build;
			// A name that was never registered still loads, as an empty scene: objects are
			// destroyed and loadedLevelName changes. Unity instead logs an error for a level
			// missing from the build settings and loads nothing.
			if (levels.TryGetValue(op.level, out build)) build();
			op.isDone = true;
			// The level index passed is the name's position in registration order, not a build
			// index. A name registered twice appears twice in the list, and IndexOf gives the
			// first.
			foreach (MonoBehaviour b in Live()) Call(b, "OnLevelWasLoaded", levelNames.IndexOf(op.level));
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		// Sends Awake on the first activation, then OnEnable or OnDisable where the live state changed.
		internal static void Refresh(GameObject root)
		{
			foreach (GameObject go in Subtree(root).ToList())
				foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Refresh(b);
		}

		internal static void Refresh(Component c)
		{
			GameObject go = c.gameObject;
			if (c.destroyed || !go.activeInHierarchy && !c.live) return;
			if (!c.awoken && go.activeInHierarchy)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			bool live = go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
			if (live == c.live) return;
			c.live = live;
			if (!go.activeInHierarchy) routines.RemoveAll(r => r.owner == c);
			Call(c, live ? "OnEnable" : "OnDisable", null);
		}

		static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			List<Component> doomed = go != null ? Subtree(go).SelectMany(g => g.components).ToList() : new List<Component> { (Component)obj };
			foreach (Component c in doomed) if (c.live) { c.live = false; Call(c, "OnDisable", null); }
			foreach (Component c in doomed) if (c.awoken) Call(c, "OnDestroy", null);
			foreach (Component c in doomed) { c.destroyed = true; c.gameObject.components.Remove(c); }
			routines.RemoveAll(r => doomed.Contains(r.owner));
			if (go == null) return;
			foreach (GameObject g in Subtree(go).ToList()) { g.destroyed = true; objects.Remove(g); }
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// Calls the named method of a behaviour, public or not, inherited too; false where it has none.
		internal static bool Call(Component c, string name, object arg)
		{
			Type type = c.GetType();
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				found = new MethodInfo[0];
				for (Type t = type; found.Length == 0 && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
				methods[key] = found;
			}
			if (found.Length == 0 || !(c is MonoBehaviour)) return false;
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static void Step(Coroutine r)
		{
			r.frame = Time.frameCount;
			try
			{
				if (!r.body.MoveNext()) { r.done = true; routines.Remove(r); return; }
			}
			catch (Exception e)
			{
				Debug.LogError("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
				r.done = true;
				routines.Remove(r);
				return;
			}
			object y = r.body.Current;
			r.wakeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			r.endOfFrame = y is WaitForEndOfFrame;
			r.waitFor = y as Coroutine ?? (y is IEnumerator ? r.owner.StartCoroutine((IEnumerator)y) : null);
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (endOfFrame ? r.endOfFrame : !r.endOfFrame && r.frame < Time.frameCount && Time.time >= r.wakeTime && (r.waitFor == null || r.waitFor.done))
					Step(r);
			}
		}

		// Clones a GameObject with its children and components; references inside the tree point at the clones.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
					f.SetValue(pair.Value, CloneValue(f.GetValue(pair.Key), map));
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.asset = false;
			Refresh(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { asset = true, activeFlag = source.activeFlag, tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			if (parent != null) { parent.children.Add(t); t.parentTransform = parent; copy.asset = false; }
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(x => !(x is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, t, map);
			return copy;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) yield return f;
		}

		static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			if (value == null || value is string || value.GetType().IsValueType) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object x in list) copy.Add(CloneValue(x, map));
				return copy;
			}
			// Values of non-serializable reference types are shared between the original and the
			// clone here, while Unity's serializer does not copy them and the clone keeps what its
			// own constructor set.
			if (!value.GetType().IsDefined(typeof(SerializableAttribute), false)) return value;
			object clone = Activator.CreateInstance(value.GetType(), true);
			// Every instance field is copied, private ones too, while Unity copies only the public
			// and [SerializeField] fields of a serializable class.
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(clone, CloneValue(f.GetValue(value), map));
			return clone;
		}

		// As Unity's serializer does: a null list, array or [Serializable] class field gets an empty one.
		internal static void SerializerDefaults(object target, int depth)
		{
			if (depth > 5) return;
			foreach (FieldInfo f in target is Component ? SerializedFields(target.GetType()) : target.GetType().GetFields())
			{
				Type t = f.FieldType;
				if (f.GetValue(target) != null || typeof(Object).IsAssignableFrom(t) || t == typeof(string)) continue;
				if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false))
				{
					object value = Activator.CreateInstance(t, true);
					SerializerDefaults(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		// Gives every unset public reference field a blank placeholder named after the field, as a scene would
		// have assigned something there: a child object, carrying the component where the field is one.
		public static T Fill<T>(T component) where T : Component
		{
			foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (!typeof(Object).IsAssignableFrom(t) || (Object)f.GetValue(component) != null) continue;
				if (t == typeof(AudioClip) || t == typeof(AnimationClip)) { f.SetValue(component, Activator.CreateInstance(t, f.Name)); continue; }
				if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
				GameObject child = new GameObject(f.Name);
				child.transform.parent = component.transform;
				f.SetValue(component, t == typeof(GameObject) ? child : t == typeof(Transform) ? (object)child.transform : child.AddComponent(t));
			}
			return component;
		}
	}
}
