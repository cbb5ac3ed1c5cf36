// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (obj != null) EngineHost.pendingDestroy.Add(obj); }
		public static void Destroy(Object obj, float seconds) { EngineHost.timedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds)); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, position, rotation); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return EngineHost.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true, asset, keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get { return activeFlag && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			activeFlag = value;
			EngineHost.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.SerializerDefaults(c, 0);
			if (activeInHierarchy) EngineHost.Refresh(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return EngineHost.Subtree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			// Every primitive type gets a SphereCollider and a Renderer here. Unity gives each
			// shape its own collider, such as a BoxCollider for a cube, plus a mesh filter and a
			// mesh renderer.
			go.AddComponent<SphereCollider>();
			go.AddComponent<Renderer>();
			return go;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) received |= EngineHost.Call(b, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		internal bool awoken, started, live;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (gameObject.activeInHierarchy) EngineHost.Refresh(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine starts even when the object is inactive, while Unity logs an error and
			// does not start it.
			Coroutine c = new Coroutine { owner = this, body = routine };
			EngineHost.routines.Add(c);
			EngineHost.Step(c);
			return c;
		}

		public void StopAllCoroutines() { EngineHost.routines.RemoveAll(c => c.owner == this); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
