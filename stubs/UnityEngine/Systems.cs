// Stand-in for Unity's runtime services: time, screen, input, GUI, camera, physics, animation, sound,
// levels, Resources, JsonUtility, PlayerPrefs, Debug and the Android bridge. No picture and no sound here:
// what would be drawn or heard is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Every frame lasts a fixed 1/30 s, scaled by timeScale for deltaTime, and
		/// realtimeSinceStartup steps by the same fixed amount; Unity measures real elapsed time
		/// instead.
		/// </summary>
		public const float frameLength = 1f / 30;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1;

		internal static void Advance()
		{
			frameCount++;
			deltaTime = frameLength * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frameLength;
		}

		internal static void Clear() { deltaTime = time = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed and settable here; Unity's are read-only and follow the real window.
		/// </summary>
		public static int width = 1136, height = 640;
	}

	public enum KeyCode { None, Escape = 27, Space = 32 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
	}

	// The host says what is held for the next frame; Down and Up hold for the frame in which it changes.
	public static class Input
	{
		static HashSet<KeyCode> next = new HashSet<KeyCode>(), now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static bool mouseNext, mouseNow, mouseBefore;
		static Vector3 mouseNextPosition;
		static Touch[] touchesNext = new Touch[0];
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && before.Contains(key); }
		/// <summary>
		/// Only button 0 is ever reported; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }

		public static void SetKey(KeyCode key, bool held) { if (held) next.Add(key); else next.Remove(key); }
		public static void SetMouse(Vector3 position, bool held) { mouseNextPosition = position; mouseNext = held; }
		public static void SetTouches(params Touch[] current) { touchesNext = current; }

		internal static void NextFrame()
		{
			before = now;
			now = new HashSet<KeyCode>(next);
			mouseBefore = mouseNow;
			mouseNow = mouseNext;
			mousePosition = mouseNextPosition;
			touches = touchesNext;
		}

		internal static void Clear()
		{
			next.Clear(); now.Clear(); before.Clear();
			mouseNext = mouseNow = mouseBefore = false;
			mouseNextPosition = mousePosition = Vector3.zero;
			touchesNext = touches = new Touch[0];
		}
	}

	public static class GUI
	{
		// GUI rectangles count y from the top, the mouse from the bottom.
		public static bool Button(Rect position, string text)
		{
			// Draws nothing and returns true on the frame the mouse goes down inside the
			// rectangle; Unity's button returns true when the click is released over it.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera"); }
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		/// <summary>
		/// Always projects as a perspective camera, even when orthographic is set, unlike Unity.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(Screen.width / 2f + l.x / l.z * Focal, Screen.height / 2f + l.y / l.z * Focal, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float k = orthographic ? orthographicSize * 2 / Screen.height : s.z / Focal;
			Vector3 l = new Vector3((s.x - Screen.width / 2f) * k, (s.y - Screen.height / 2f) * k, s.z);
			return transform.position + transform.rotation * l;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain Collider is never hit; only SphereCollider takes part in raycasts here.
		/// </summary>
		internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override bool Hit(Ray ray, out float distance)
		{
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			// The radius scales by the x axis alone, where Unity uses the largest scale axis; and
			// from inside the sphere the far side counts as a hit, which Unity's Raycast never
			// reports.
			float r = radius * Mathf.Abs(transform.lossyScale.x), b = Vector3.Dot(oc, ray.direction), d = b * b - (oc.sqrMagnitude - r * r);
			distance = -b - Mathf.Sqrt(Math.Max(d, 0));
			if (distance < 0) distance = -b + Mathf.Sqrt(Math.Max(d, 0));
			return d >= 0 && distance >= 0;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				float d;
				if (c.enabled && c.Hit(ray, out d) && d <= maxDistance && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance);
		}
	}

	public enum PrimitiveType { Sphere }

	[Serializable]
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public AnimationClip() { }
		public AnimationClip(string name) { this.name = name; }
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		internal bool playing;
		public float length { get { return clip.length; } }
	}

	// A clip plays for its length at its speed; a speed of 0 holds it where it is.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		[SerializeField] List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name adds a new state with its own clip; Unity's indexer gives null.
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name, clip = new AnimationClip(name) });
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }

		public bool Play() { return Play(clip != null ? clip.name : states.Count > 0 ? states[0].name : ""); }

		public bool Play(string name)
		{
			foreach (AnimationState s in states) if (s.name != name) s.playing = false;
			this[name].playing = true;
			Debug.Log("Animation " + gameObject.name + ": play " + name);
			// True for any name; Unity returns false when there is nothing to play.
			return true;
		}

		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0; } }
		public void Stop(string name) { this[name].playing = false; this[name].time = 0; }
		public bool IsPlaying(string name) { AnimationState s = states.Find(x => x.name == name); return s != null && s.playing; }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(x => x.playing))
			{
				s.time += dt * s.speed;
				// There is no wrap mode: every clip stops and rewinds at its end and never loops.
				if (s.time >= s.length) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource " + gameObject.name + ": play " + clip); }
	}

	public class ParticleEmitter : Component
	{
		public void Emit(int count) { Debug.Log("ParticleEmitter " + gameObject.name + ": emit " + count + " at " + transform.position); }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Debug.Log("Application.LoadLevelAsync: " + name);
			AsyncOperation op = new AsyncOperation { level = name };
			EngineHost.levelQueue.Add(op);
			return op;
		}

		public static void Quit() { Debug.Log("Application.Quit"); EngineHost.QuitRequested = true; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// An object the host registered under the path, else a text file from the Resources folder.
		public static Object Load(string path)
		{
			Object registered;
			if (EngineHost.resources.TryGetValue(path, out registered)) return registered;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class JsonUtility
	{
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) Fill(objectToOverwrite, doc.RootElement);
		}

		static void Fill(object target, JsonElement element)
		{
			foreach (JsonProperty p in element.EnumerateObject())
			{
				System.Reflection.FieldInfo f = target.GetType().GetField(p.Name);
				// Only public fields are set; Unity's JsonUtility also fills private fields marked
				// SerializeField.
				if (f != null && !typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(target, Read(p.Value, f.FieldType, f.GetValue(target)));
			}
		}

		static object Read(JsonElement e, Type type, object existing)
		{
			if (type == typeof(string)) return e.GetString();
			if (type == typeof(bool)) return e.GetBoolean();
			if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt32());
			if (type.IsPrimitive) return Convert.ChangeType(e.GetDouble(), type);
			if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
				foreach (JsonElement x in e.EnumerateArray()) list.Add(Read(x, item, null));
				if (!type.IsArray) return list;
				Array array = Array.CreateInstance(item, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			object value = existing ?? Activator.CreateInstance(type, true);
			Fill(value, e);
			return value;
		}
	}

	// Kept in memory and in a file beside the program, so that a second start sees the first's save.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.prefs"); } }

		static Dictionary<string, string> Values
		{
			get { return values ?? (values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>()); }
		}

		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }
		/// <summary>
		/// Writes the whole file on every set; Unity writes prefs on Save or at quit.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message + ""); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }

		static void Write(string line)
		{
			EngineHost.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	// No JVM here: a static call is logged.
	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			// Only logs the call; Unity invokes the static Java method.
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal float wakeTime;
		internal int frame;
		internal bool endOfFrame, done;
		internal Coroutine waitFor;
	}
}
