// Stand-in for the Unity engine (UnityEngine): the object model the game's scripts use, Object,
// GameObject, Component, Behaviour, MonoBehaviour and Transform, with only the members they call.
// Engine.cs runs the frames; nothing here draws, plays sound or simulates physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null and converts to false, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction happens at once here, not at the end of the frame as in Unity, so the object
		/// compares equal to null straight after this call.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (Dead(obj)) return;
			if (obj is GameObject go) go.Kill();
			else if (obj is Component c) c.Kill();
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject;
			if (obj is Component c) go = c.gameObject;
			// This stub keeps the root of any object. Unity keeps only root GameObjects, or
			// components on them, and ignores other objects with a warning.
			go.transform.root.gameObject.keep = true;
		}

		/// <summary>Clones a GameObject with its children and components (each component's fields
		/// copied and pointed at the clone) and wakes the clone at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be cloned here, and any other Object throws an
			// InvalidCastException. Unity also clones a component together with its GameObject.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component c && !(c is Transform)) Engine.Remap(c, map);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			if (clone.activeInHierarchy) Engine.Activated(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.active = source.active;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.parent = parent;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = null;
				if (copy is MonoBehaviour m) m.awoken = m.started = false;
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activating an object wakes its scripts that have not woken (Awake, OnEnable) at
		/// once; deactivating calls OnDisable and stops their coroutines.</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool wasActive = activeInHierarchy;
			active = value;
			if (wasActive && !value) Engine.Deactivated(this);
			else if (!wasActive && activeInHierarchy) Engine.Activated(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.behaviours.Add(m);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.Find(o => !o.destroyed && !o.prefab && o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>Calls the named method on every script of this object that has one, the value
		/// converted to its parameter's type; no receiver is no error.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				System.Reflection.MethodInfo method = Engine.Find(c.GetType(), methodName, true);
				if (method == null) continue;
				System.Reflection.ParameterInfo[] ps = method.GetParameters();
				Engine.Call(c, method, ps.Length == 0 ? null : new object[] { Convert.ChangeType(value, ps[0].ParameterType) });
			}
		}

		internal void Kill()
		{
			if (activeInHierarchy) Engine.Deactivated(this);
			Bury();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}

		void Bury()
		{
			destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Bury();
			foreach (Component c in components) c.destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		internal void Kill()
		{
			if (this is MonoBehaviour m && m.awoken && m.enabled && gameObject.activeInHierarchy) Engine.Call(m, "OnDisable");
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.owner == (object)this && t.method == methodName && t.routine == null); }

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, Engine.Find(GetType(), methodName, false), null));
		}

		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Timer { owner = this, routine = routine }); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		/// <summary>
		/// The local position, rotation and scale stay as they are. Unity's SetParent by default
		/// keeps the world placement and changes the local values instead.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}
}
