// Stand-in for Unity's UnityEngine.Object/GameObject/Component/MonoBehaviour/Transform: plain, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }

	/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object x, Object y) { return Alive(x) && Alive(y) ? ReferenceEquals(x, y) : !Alive(x) && !Alive(y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Runtime.Destroy(obj); }

		/// <summary>Keeps the object's root through scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component c ? c.gameObject : target as GameObject;
			if (g != null)
				g.transform.root.gameObject.keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Runtime.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Runtime.Clone(original, true, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { T[] all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }

		/// <summary>The GameObjects or components of type T on active scene objects, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Runtime.objects)
				if (g.activeInHierarchy)
				{
					if (g is T t)
						found.Add(t);
					foreach (Component c in g.components)
						if (c is T ct)
							found.Add(ct);
				}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, keep;

		/// <summary>
		/// Any string is accepted here; Unity throws when the tag being set is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Attach(transform = new Transform());
			Runtime.Register(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			Runtime.ActiveChanged(this, was);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds the [RequireComponent] types first; on an active object the new behaviour wakes at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
					if (t != null && GetComponent(t) == null)
						AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is Behaviour b)
				Runtime.Wake(b);
			return c;
		}

		public T GetComponent<T>() { return GetComponent(typeof(T)) is T t ? t : default(T); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }

		/// <summary>Calls the method, any access, on each behaviour of an active object.</summary>
		void SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			bool found = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is Behaviour)
						found |= hasValue && Runtime.Send(c, methodName, new[] { value }) || Runtime.Send(c, methodName, Runtime.NoArgs);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active scene object with that name.</summary>
		public static GameObject Find(string name)
		{
			// Names are matched whole here, so one with '/' finds nothing unless an object has
			// that exact name; Unity's Find reads '/' as a path through parents and children.
			foreach (GameObject g in Runtime.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name here changes its own unread
		/// field; in Unity it renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	/// <summary>Receives the lifecycle messages; live means OnEnable ran and OnDisable has not.</summary>
	public class Behaviour : Component
	{
		internal bool on = true, awoken, started, live;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				Runtime.EnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled { get { return live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now; the rest follows frame by frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Runtime.coroutines.Add(c);
			Runtime.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Runtime.Find(GetType(), methodName, 0);
			if (m != null && m.Invoke(this, null) is IEnumerator routine)
				return StartCoroutine(routine);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void StopAllCoroutines() { Runtime.StopCoroutines(c => c.owner == this); }

		/// <summary>Calls the method after time seconds of scaled time, also on a disabled or inactive behaviour.</summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Runtime.timers.Add(new Runtime.Timer { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T so = (T)Activator.CreateInstance(typeof(T), true);
			Runtime.Send(so, "Awake", Runtime.NoArgs);
			Runtime.Send(so, "OnEnable", Runtime.NoArgs);
			return so;
		}
	}

	/// <summary>World position = parent position + parent lossyScale x localPosition; rotation plays no part in it.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// This writes rotation, the world rotation, even under a parent, and cannot be read; in
		/// Unity localEulerAngles is relative to the parent and readable.
		/// </summary>
		public Vector3 localEulerAngles { set { rotation = Quaternion.Euler(value); } }

		public Transform parent { get { return _parent; } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set { localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale); }
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(Divide(a.x, b.x), Divide(a.y, b.y), Divide(a.z, b.z)); }

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>With worldPositionStays the world position and scale are kept; children follow the parent's active state.</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			Link(p);
			if (worldPositionStays)
			{
				position = pos;
				localScale = p == null ? scale : Divide(scale, p.lossyScale);
			}
			Runtime.ActiveChanged(gameObject, was);
		}

		internal void Link(Transform p)
		{
			if (_parent != null)
				_parent.children.Remove(this);
			_parent = p;
			if (p != null)
				p.children.Add(this);
		}
	}
}
