// Stand-in for Unity's player loop: frames, lifecycle messages, coroutines, Invoke, Instantiate, Destroy and scene loads; plain, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal object wait;
		internal int frame;
		internal double until;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	/// <summary>The engine's state and frame loop; Host drives it.</summary>
	static class Runtime
	{
		internal static readonly object[] NoArgs = new object[0];
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string activeScene = "", pendingScene;
		static readonly List<Object> doomed = new List<Object>();
		static List<GameObject> building;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal sealed class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float repeat;
			internal double due;
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building != null)
				building.Add(g);
		}

		/// <summary>The instance method of that name and parameter count, any access, on the type or a base.</summary>
		internal static MethodInfo Find(Type type, string name, int args)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name, args), out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					c => c.Name == name && c.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		internal static bool Send(object target, string name, object[] args) { object r; return Send(target, name, args, out r); }

		/// <summary>Calls the message if the target has it; an exception is logged, as Unity logs it, and the caller goes on.</summary>
		internal static bool Send(object target, string name, object[] args, out object result)
		{
			result = null;
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null)
				return false;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { Log(e.InnerException, target, name); }
			return true;
		}

		static void Log(Exception e, object target, string where)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + where + ") " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}

		/// <summary>Awake once, then OnEnable when enabled; nothing while a scene is being built.</summary>
		internal static void Wake(Behaviour b)
		{
			if (building != null || b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake", NoArgs);
			}
			if (b.on && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable", NoArgs);
			}
		}

		static void WakeOne(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b)
					Wake(b);
		}

		static void WakeTree(GameObject g)
		{
			WakeOne(g);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.activeInHierarchy)
					WakeTree(t.gameObject);
		}

		static void Disable(Behaviour b)
		{
			b.live = false;
			Send(b, "OnDisable", NoArgs);
		}

		/// <summary>OnDisable for the live behaviours of the tree; its coroutines stop.</summary>
		static void SleepTree(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && b.live)
					Disable(b);
			StopCoroutines(c => c.owner.gameObject == g);
			foreach (Transform t in g.transform.children.ToArray())
				SleepTree(t.gameObject);
		}

		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines)
				c.done |= which(c);
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (g.activeInHierarchy && !was)
				WakeTree(g);
			else if (was && !g.activeInHierarchy)
				SleepTree(g);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (building != null || !b.awoken || !b.gameObject.activeInHierarchy)
				return;
			if (b.on && !b.live)
				Wake(b);
			else if (!b.on && b.live)
				Disable(b);
		}

		/// <summary>Resumes the routine to its next yield and notes what it waits for.</summary>
		internal static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log(e, c.owner, "coroutine"); more = false; }
			c.done |= !more;
			if (c.done)
				return;
			object y = c.routine.Current;
			c.wait = y is IEnumerator nested ? c.owner.StartCoroutine(nested) : y;
			c.frame = Time.frameCount;
			c.until = Time.now + (y is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>A frame has passed and what it waits for is over (any other value waits a frame).</summary>
		static bool Ready(Coroutine c)
		{
			return c.frame < Time.frameCount && Time.now >= c.until - 1e-6
				&& (!(c.wait is Coroutine w) || w.done) && (!(c.wait is AsyncOperation op) || op.isDone);
		}

		/// <summary>One frame: Start, FixedUpdate (not at timeScale 0), Update, coroutines, Invoke timers, LateUpdate, then destroys and scene loads.</summary>
		internal static void Step()
		{
			Time.Advance();
			Input.Advance();
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Behaviour b && b.live)
							live.Add(b);
			object r;
			foreach (Behaviour b in live)
				if (b.live && !b.started)
				{
					b.started = true;
					if (Send(b, "Start", NoArgs, out r) && r is IEnumerator routine && b.live)
						((MonoBehaviour)b).StartCoroutine(routine);
				}
			// FixedUpdate runs exactly once per frame here whenever timeScale is above 0. Unity
			// runs it zero or more times per frame, once for each fixed timestep that has passed.
			if (Time.timeScale > 0)
				Each(live, "FixedUpdate");
			Each(live, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && Ready(c))
					Advance(c);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (Timer t in timers.ToArray())
				if (!t.owner.destroyed && Time.now >= t.due - 1e-6)
				{
					t.due = t.repeat < 0 ? double.MaxValue : Math.Max(t.due + t.repeat, Time.now);
					if (!Send(t.owner, t.method, NoArgs))
						Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				}
			timers.RemoveAll(t => t.owner.destroyed || t.due == double.MaxValue);
			Each(live, "LateUpdate");
			EndOfFrame();
		}

		static void Each(List<Behaviour> live, string message)
		{
			foreach (Behaviour b in live)
				if (b.live && b.started)
					Send(b, message, NoArgs);
		}

		static void EndOfFrame()
		{
			while (doomed.Count > 0)
			{
				Object[] now = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in now)
					DestroyNow(o);
			}
			foreach (AsyncOperation op in loads.ToArray())
				if (op.progress < 0.9f)
					op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation)
				{
					loads.Remove(op);
					LoadNow(op.scene);
					op.progress = 1;
					op.isDone = true;
				}
			string s = pendingScene;
			pendingScene = null;
			if (s != null)
				LoadNow(s);
		}

		/// <summary>Destroys what DontDestroyOnLoad does not keep, builds the scene silently, then wakes its active objects in creation order.</summary>
		internal static void LoadNow(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep)
					DestroyNow(g);
			activeScene = name;
			List<GameObject> made = building = new List<GameObject>();
			try { build(); }
			finally { building = null; }
			foreach (GameObject g in made)
				if (g.activeInHierarchy)
					WakeOne(g);
		}

		internal static void Quit()
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					DestroyNow(g);
			doomed.Clear();
			coroutines.Clear();
			timers.Clear();
			loads.Clear();
			pendingScene = null;
			activeScene = "";
			Time.Reset();
			Input.Reset();
		}

		internal static GameObject MakePrefab(GameObject g)
		{
			g.asset = true;
			objects.Remove(g);
			foreach (Component c in g.components)
				if (c is Behaviour b)
					b.live = false;
			StopCoroutines(c => c.owner.gameObject == g);
			foreach (Transform t in g.transform.children)
				MakePrefab(t.gameObject);
			return g;
		}

		internal static void Destroy(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed)
				return;
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g != null && g.asset)
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
			else if (!doomed.Contains(o))
				doomed.Add(o);
		}

		/// <summary>OnDisable, then OnDestroy; a Transform is destroyed only with its GameObject.</summary>
		static void DestroyNow(Object o)
		{
			GameObject g = o as GameObject;
			Behaviour b = o as Behaviour;
			// Destroying a Transform is skipped with no message here. Unity logs an error saying
			// to destroy the GameObject instead.
			if (o.destroyed || o is Transform)
				return;
			if (g != null)
			{
				if (g.activeInHierarchy)
					SleepTree(g);
				g.transform.Link(null);
				Erase(g);
				return;
			}
			if (b != null)
			{
				StopCoroutines(k => k.owner == b);
				if (b.live)
					Disable(b);
				if (b.awoken)
					Send(b, "OnDestroy", NoArgs);
			}
			if (o is Component c)
				c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		static void Erase(GameObject g)
		{
			foreach (Transform t in g.transform.children.ToArray())
				Erase(t.gameObject);
			foreach (Component c in g.components)
				if (c is Behaviour b && b.awoken)
					Send(b, "OnDestroy", NoArgs);
			objects.Remove(g);
			foreach (Component c in g.components)
				c.destroyed = true;
			g.destroyed = true;
		}

		/// <summary>Copies the tree and each component's serialized fields; references inside the tree point at the copies.</summary>
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, map);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component && !(p.Key is Transform))
					CopyFields(p.Key, p.Value, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = place ? position : src.transform.position;
			root.transform.rotation = place ? rotation : src.transform.rotation;
			if (root.activeInHierarchy)
				WakeTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject g, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.rotation = g.transform.rotation;
			foreach (Component k in g.components)
				if (!(k is Transform))
				{
					Component n = (Component)Activator.CreateInstance(k.GetType(), true);
					if (k is Behaviour b)
						((Behaviour)n).on = b.on;
					c.Attach(n);
					map[k] = n;
				}
			foreach (Transform t in g.transform.children)
				CloneTree(t.gameObject, map).transform.Link(c.transform);
			return c;
		}

		static readonly Type[] core = { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject) };

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); Array.IndexOf(core, t) < 0; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f))
						f.SetValue(to, Copy(f.GetValue(from), map));
		}

		/// <summary>Unity's rule: public or [SerializeField], not readonly or [NonSerialized], of a type it stores;
		/// the engine's own components (namespace UnityEngine*) keep all such fields.</summary>
		static bool Serialized(FieldInfo f)
		{
			bool engine = (f.DeclaringType.Namespace ?? "").StartsWith("UnityEngine");
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
				return false;
			return typeof(Delegate).IsAssignableFrom(f.FieldType) ? engine : Storable(f.FieldType);
		}

		static bool Storable(Type t)
		{
			if (t.IsArray)
				return Storable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Storable(t.GetGenericArguments()[0]);
			// Any struct counts as stored here. Unity stores only primitives, enums, its own
			// structs and structs marked [Serializable], so a field of an unmarked struct is
			// copied by this Instantiate but left at its default by Unity's.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| !t.IsGenericType && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}

		/// <summary>Objects are re-pointed through map or shared; arrays, lists and [Serializable] classes are deep-copied.</summary>
		static object Copy(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v is Delegate || v.GetType().IsValueType)
				return v;
			if (v is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
					b.SetValue(Copy(a.GetValue(i), map), i);
				return b;
			}
			IList list = v as IList, l = list != null ? (IList)Activator.CreateInstance(v.GetType()) : null;
			if (list != null)
			{
				foreach (object e in list)
					l.Add(Copy(e, map));
				return l;
			}
			object c = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, c, map);
			return c;
		}
	}
}
