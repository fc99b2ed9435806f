// Stand-in for the Unity engine (UnityEngine): the frame loop (EngineLoop), simulated Time, coroutines, Invoke, message dispatch, Instantiate's copying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_time, s_unscaled, s_fixedTime, s_fixedAcc, s_levelLoad;
		internal static float s_dt, s_udt;
		internal static bool s_inFixed;
		static float s_scale = 1f;
		public static float time => (float)(s_inFixed ? s_fixedTime : s_time);
		public static float deltaTime => s_inFixed ? fixedDeltaTime : s_dt;
		public static float unscaledTime => (float)s_unscaled;
		public static float unscaledDeltaTime => s_udt;
		/// <summary>
		/// Unity's default fixed timestep is 0.02 s, but this stub starts at 1/60 s, and Reset sets
		/// it back to 1/60 s.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = 1f / 60f;
		public static int frameCount => EngineLoop.FrameCount;
		public static float timeScale { get { return s_scale; } set { s_scale = value < 0 ? 0 : value; } }
		internal static void Advance()
		{
			// Each frame here adds exactly 1/60 s of unscaled time rather than measured real time,
			// so deltaTime is always 1/60 × timeScale. Unity measures the real time between
			// frames.
			s_udt = EngineLoop.FrameTime;
			s_unscaled += s_udt;
			s_dt = s_udt * s_scale;
			s_time += s_dt;
			s_fixedAcc += s_dt;
		}
		internal static void Reset() { s_time = s_unscaled = s_fixedTime = s_fixedAcc = s_levelLoad = 0; s_dt = s_udt = 0; s_scale = 1f; fixedDeltaTime = 1f / 60f; s_inFixed = false; }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float m_seconds; public WaitForSeconds(float seconds) { m_seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal Func<bool> m_done = () => true;
		public bool isDone => m_done();
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double m_until = -1;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_until < 0) m_until = Time.s_unscaled + waitTime;
				if (Time.s_unscaled < m_until - 1e-6) return true;
				m_until = -1; return false;
			}
		}
		public override void Reset() { m_until = -1; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal string m_method;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		// 0 next frame, 1 game time, 3 end of frame, 4 other coroutine, 5 custom yield, 6 async operation
		internal int m_kind;
		internal double m_until;
		internal int m_frame;
		internal object m_wait;
		internal Coroutine() { }
	}

	/// <summary>The stand-in's frame loop: one frame = 1/60 s of game time.</summary>
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 60f;
		public static int FrameCount { get; private set; }
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, double>> s_destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<System.Threading.Tasks.Task> s_web = new List<System.Threading.Tasks.Task>();
		internal static int s_defer;
		internal static bool s_inFrame;
		class InvokeEntry { public MonoBehaviour b; public string m; public double t; public float rep; public bool dead; }

		/// <summary>Runs one frame: FixedUpdate, Update, Invokes, coroutines, LateUpdate, end-of-frame coroutines, pending destroys, pending scene load.</summary>
		public static void Frame()
		{
			if (s_inFrame) return;
			s_inFrame = true;
			try
			{
				FrameCount++;
				Time.Advance();
				WaitWeb();
				Input.BeginFrame();
				RunStarts();
				int steps = 0;
				while (Time.s_fixedAcc >= Time.fixedDeltaTime * 0.999 && steps < 20)
				{
					Time.s_fixedAcc -= Time.fixedDeltaTime;
					Time.s_fixedTime += Time.fixedDeltaTime;
					Time.s_inFixed = true;
					try { Broadcast("FixedUpdate"); } finally { Time.s_inFixed = false; }
					steps++;
				}
				if (steps == 20) Time.s_fixedAcc = 0;
				RunStarts();
				Broadcast("Update");
				RunInvokes();
				RunCoroutines(false);
				Broadcast("LateUpdate");
				RunCoroutines(true);
				RunDestroys();
				SceneManager.ProcessPending();
				s_behaviours.RemoveAll(b => b.m_destroyed);
				s_objects.RemoveAll(g => g.m_destroyed);
				s_coroutines.RemoveAll(c => c.m_done);
				s_invokes.RemoveAll(i => i.dead);
			}
			finally { s_inFrame = false; }
		}

		/// <summary>Runs seconds*60 frames (also when timeScale is 0).</summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 60f - 1e-3f);
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>Destroys every object (no messages), drops coroutines/invokes, resets time, scenes and the random numbers. PlayerPrefs are kept.</summary>
		public static void Reset()
		{
			foreach (GameObject g in s_objects) { g.m_destroyed = true; foreach (Component c in g.m_comps) c.m_destroyed = true; }
			s_objects.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroyQueue.Clear(); lock (s_web) s_web.Clear();
			s_defer = 0; FrameCount = 0; s_inFrame = false;
			Time.Reset();
			SceneManager.ResetState();
			Input.ResetState();
			Application.ResetQuit();
			Resources.ResetState();
			Random.Reset();
			ExitGames.Client.Photon.LoadBalancing.PhotonCloud.Clear();
		}

		static void WaitWeb()
		{
			System.Threading.Tasks.Task[] pending;
			lock (s_web) { s_web.RemoveAll(t => t.IsCompleted); pending = s_web.ToArray(); }
			if (pending.Length == 0) return;
			try { System.Threading.Tasks.Task.WaitAll(pending, 2000); } catch (Exception) { }
		}

		// ---- objects ----
		internal static void RegisterObject(GameObject g) { s_objects.Add(g); }
		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < s_objects.Count; i++) if (!s_objects[i].m_destroyed) yield return s_objects[i];
		}
		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
		{
			bool wantGo = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject g in LiveObjects().ToList())
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				if (wantGo) yield return g;
				foreach (Component c in g.m_comps.ToArray()) if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static Component AddComponent(GameObject go, Type type) => AddComponent(go, type, true);
		internal static Component AddComponent(GameObject go, Type type, bool withRequired)
		{
			if (go == null || go.m_destroyed || type == null) return null;
			if (type == typeof(Transform)) return go.m_tr;
			if (withRequired)
				foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
					foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
						if (t != null && go.GetComponent(t) == null && !t.IsAbstract) AddComponent(go, t, true);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_go = go;
			go.m_comps.Add(c);
			if (c is MonoBehaviour mb) { s_behaviours.Add(mb); Refresh(mb); }
			return c;
		}

		/// <summary>Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's active state and enabled flag.</summary>
		internal static void Refresh(MonoBehaviour b)
		{
			if (s_defer > 0 || b.m_destroyed || b.m_go == null) return;
			bool act = b.m_go.activeInHierarchy;
			if (act && !b.m_awoken)
			{
				b.m_awoken = true;
				Message(b, "Awake");
				if (b.m_destroyed) return;
				act = b.m_go.activeInHierarchy;
			}
			bool should = act && b.m_enabled && b.m_awoken;
			if (should && !b.m_onEnabled) { b.m_onEnabled = true; Message(b, "OnEnable"); }
			else if (!should && b.m_onEnabled) { b.m_onEnabled = false; Message(b, "OnDisable"); }
			if (!act) StopCoroutines(b, c => true);
		}
		internal static void RefreshTree(GameObject g)
		{
			if (s_defer > 0) return;
			foreach (GameObject o in g.Subtree(true).ToList())
				foreach (Component c in o.m_comps.ToArray())
					if (c is MonoBehaviour b) Refresh(b);
		}
		internal static void RefreshAll()
		{
			if (s_defer > 0) return;
			foreach (GameObject g in LiveObjects().Where(o => o.m_tr.m_parent == null).ToList()) RefreshTree(g);
		}

		internal static void QueueDestroy(Object o, float t) { s_destroyQueue.Add(new KeyValuePair<Object, double>(o, Time.s_time + t)); }
		static void RunDestroys()
		{
			for (int pass = 0; pass < 10 && s_destroyQueue.Count > 0; pass++)
			{
				var due = s_destroyQueue.Where(kv => kv.Value <= Time.s_time + 1e-6).ToList();
				if (due.Count == 0) break;
				s_destroyQueue.RemoveAll(kv => kv.Value <= Time.s_time + 1e-6);
				foreach (var kv in due) DestroyNow(kv.Key);
			}
		}
		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				List<GameObject> all = g.Subtree(true).ToList();
				foreach (GameObject x in all)
					foreach (Component c in x.m_comps.ToArray())
						if (c is MonoBehaviour b && !b.m_destroyed)
						{
							if (b.m_onEnabled) { b.m_onEnabled = false; Message(b, "OnDisable"); }
							if (b.m_awoken) Message(b, "OnDestroy");
						}
				foreach (GameObject x in all)
				{
					x.m_destroyed = true;
					foreach (Component c in x.m_comps) { c.m_destroyed = true; if (c is MonoBehaviour b) Forget(b); }
				}
				g.m_tr.m_parent?.m_children.Remove(g.m_tr);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b.m_onEnabled) { b.m_onEnabled = false; Message(b, "OnDisable"); }
					if (b.m_awoken) Message(b, "OnDestroy");
					Forget(b);
				}
				c.m_destroyed = true;
				c.m_go?.m_comps.Remove(c);
			}
			else o.m_destroyed = true;
		}
		static void Forget(MonoBehaviour b)
		{
			foreach (Coroutine c in s_coroutines) if (c.m_owner == b) c.m_done = true;
			foreach (InvokeEntry i in s_invokes) if (i.b == b) i.dead = true;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		/// <summary>Method by name at any access level on the type or its bases; argMode 0: no parameter, 1: one parameter, 2: prefer none then one.</summary>
		internal static MethodInfo FindMethod(Type t, string name, int argMode)
		{
			var key = (t, name, argMode);
			if (s_methods.TryGetValue(key, out MethodInfo mi)) return mi;
			MethodInfo zero = null, one = null;
			for (Type x = t; x != null && x != typeof(object) && (zero == null || one == null); x = x.BaseType)
				foreach (MethodInfo m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && zero == null) zero = m;
					else if (n == 1 && one == null) one = m;
				}
			mi = argMode == 0 ? zero : argMode == 1 ? (one ?? zero) : (zero ?? one);
			s_methods[key] = mi;
			return mi;
		}
		internal static object Invoke(object target, MethodInfo mi, object arg)
		{
			try
			{
				ParameterInfo[] ps = mi.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					if (arg == null || !pt.IsInstanceOfType(arg))
					{
						if (arg != null && arg is IConvertible && typeof(IConvertible).IsAssignableFrom(pt) && !pt.IsEnum) arg = Convert.ChangeType(arg, pt);
						else if (arg == null) arg = ps[0].HasDefaultValue ? ps[0].DefaultValue : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
					}
					args = new[] { arg };
				}
				return mi.Invoke(target, args);
			}
			catch (TargetInvocationException e) { ReportException(target, mi.Name, e.InnerException ?? e); }
			catch (Exception e) { ReportException(target, mi.Name, e); }
			return null;
		}
		static readonly Dictionary<string, int> s_reported = new Dictionary<string, int>();
		/// <summary>
		/// Unity logs every exception thrown from a message. This stub prints each distinct target,
		/// method, exception type and message only three times to standard error, then prints one
		/// notice and drops later repeats.
		/// </summary>
		internal static void ReportException(object target, string method, Exception e)
		{
			string key = target?.GetType().Name + "." + method + ":" + e.GetType().Name + ":" + e.Message;
			s_reported.TryGetValue(key, out int n);
			s_reported[key] = n + 1;
			if (n < 3) Console.Error.WriteLine("[engine] exception in " + target?.GetType().Name + "." + method + " (frame " + FrameCount + "): " + e);
			else if (n == 3) Console.Error.WriteLine("[engine] (further identical exceptions in " + target?.GetType().Name + "." + method + " not shown)");
		}
		static void Message(MonoBehaviour b, string name)
		{
			MethodInfo mi = FindMethod(b.GetType(), name, 0);
			if (mi == null || mi.GetParameters().Length != 0) return;
			object r = Invoke(b, mi, null);
			if (r is IEnumerator e && !b.m_destroyed && b.m_go != null && b.m_go.activeInHierarchy) StartCoroutine(b, e, name);
		}
		static void Broadcast(string name)
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_onEnabled && b.m_started) Message(b, name);
		}
		static void RunStarts()
		{
			for (int pass = 0; pass < 5; pass++)
			{
				MonoBehaviour[] todo = s_behaviours.Where(b => !b.m_started && !b.m_destroyed && b.m_onEnabled).ToArray();
				if (todo.Length == 0) return;
				foreach (MonoBehaviour b in todo)
					if (!b.m_started && !b.m_destroyed && b.m_onEnabled) { b.m_started = true; Message(b, "Start"); }
			}
		}
		/// <summary>Calls a method by name (any access) with an optional argument; returns its result.</summary>
		internal static object CallMethod(object target, string name, object arg, bool hasArg)
		{
			MethodInfo mi = FindMethod(target.GetType(), name, hasArg ? 1 : 2);
			if (mi == null) { Debug.LogError("Method '" + name + "' not found on " + target.GetType().Name); return null; }
			return Invoke(target, mi, arg);
		}
		internal static bool SendToObject(GameObject g, string name, object arg)
		{
			bool any = false;
			foreach (Component c in g.m_comps.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.m_destroyed) continue;
				MethodInfo mi = FindMethod(b.GetType(), name, arg != null ? 1 : 2);
				if (mi == null) continue;
				any = true;
				object r = Invoke(b, mi, arg);
				if (r is IEnumerator e && b.m_go.activeInHierarchy) StartCoroutine(b, e, name);
			}
			return any;
		}
		/// <summary>Sends a message (e.g. OnApplicationPause(true)) to every active behaviour.</summary>
		internal static void SendToAll(string name, object arg)
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_go != null && b.m_go.activeInHierarchy)
				{
					MethodInfo mi = FindMethod(b.GetType(), name, arg != null ? 1 : 0);
					if (mi != null) Invoke(b, mi, arg);
				}
		}

		// ---- invoke ----
		internal static void AddInvoke(MonoBehaviour b, string m, float time, float rep)
		{
			if (b == null) return;
			s_invokes.Add(new InvokeEntry { b = b, m = m, t = Time.s_time + Math.Max(0f, time), rep = rep });
		}
		internal static void CancelInvoke(MonoBehaviour b, string m) { foreach (InvokeEntry i in s_invokes) if (i.b == (object)b && (m == null || i.m == m)) i.dead = true; }
		static void RunInvokes()
		{
			foreach (InvokeEntry i in s_invokes.ToArray())
			{
				if (i.dead) continue;
				if (i.b.m_destroyed) { i.dead = true; continue; }
				if (i.t > Time.s_time + 1e-6) continue;
				if (i.rep >= 0) i.t += Math.Max(i.rep, 1e-4f); else i.dead = true;
				CallMethod(i.b, i.m, null, false);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string method)
		{
			if (e == null) return null;
			if (owner.m_go == null || !owner.m_go.activeInHierarchy || owner.m_destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { m_owner = owner, m_root = e, m_method = method };
			c.m_stack.Push(e);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in s_coroutines) if (c.m_owner == (object)owner && !c.m_done && which(c)) c.m_done = true;
		}
		static void Step(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { ReportException(c.m_owner, c.m_method ?? "coroutine", e); c.m_done = true; return; }
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.Pop();
					if (c.m_stack.Count == 0) { c.m_done = true; return; }
					continue;
				}
				object y = top.Current;
				c.m_frame = FrameCount; c.m_wait = y; c.m_kind = 0;
				switch (y)
				{
					case null: return;
					case WaitForSeconds w: c.m_kind = 1; c.m_until = Time.s_time + w.m_seconds; return;
					case WaitForEndOfFrame _: c.m_kind = 3; return;
					case Coroutine other: if (!other.m_done) c.m_kind = 4; return;
					case CustomYieldInstruction cy: c.m_kind = 5; cy.Reset(); _ = cy.keepWaiting; return;
					case AsyncOperation _: c.m_kind = 6; return;
					case IEnumerator nested: c.m_stack.Push(nested); continue;
					default: return;
				}
			}
		}
		static bool Ready(Coroutine c)
		{
			if (c.m_kind == 3) return false;
			if (FrameCount <= c.m_frame) return false;
			switch (c.m_kind)
			{
				case 1: return Time.s_time >= c.m_until - 1e-6;
				case 4: return ((Coroutine)c.m_wait).m_done;
				case 5: return !((CustomYieldInstruction)c.m_wait).keepWaiting;
				case 6: return ((AsyncOperation)c.m_wait).isDone;
				default: return true;
			}
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed || c.m_owner.m_go == null || !c.m_owner.m_go.activeInHierarchy) { c.m_done = true; continue; }
				if (endOfFrame ? c.m_kind != 3 : !Ready(c)) continue;
				Step(c);
			}
		}
	}

	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { Object a = original.CloneAsset(); a.name = original.name + "(Clone)"; return a; }
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			EngineLoop.s_defer++;
			try
			{
				root = CloneTree(src, map);
				foreach (var kv in map.ToList())
					if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
				root.name = src.name + "(Clone)";
				Transform t = root.m_tr, st = src.m_tr;
				if (pos.HasValue) { if (parent != null) t.SetParent(parent, false); t.position = pos.Value; t.rotation = rot.Value; }
				else if (parent != null)
				{
					t.SetParent(parent, false);
					if (worldStays) { t.position = st.position; t.rotation = st.rotation; }
				}
				else { t.localPosition = st.position; t.localRotation = st.rotation; }
			}
			finally { EngineLoop.s_defer--; }
			EngineLoop.RefreshTree(root);
			return map[original];
		}
		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.m_active = src.m_active;
			map[src] = g; map[src.m_tr] = g.m_tr;
			g.m_tr.localPosition = src.m_tr.localPosition; g.m_tr.localRotation = src.m_tr.localRotation; g.m_tr.localScale = src.m_tr.localScale;
			foreach (Component c in src.m_comps.ToArray())
			{
				if (c is Transform || c.m_destroyed) continue;
				Component n = EngineLoop.AddComponent(g, c.GetType(), false);
				if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
				map[c] = n;
			}
			foreach (Transform ch in src.m_tr.m_children.ToArray())
			{
				if (ch.m_destroyed) continue;
				GameObject cc = CloneTree(ch.m_go, map);
				cc.m_tr.m_parent = g.m_tr; g.m_tr.m_children.Add(cc.m_tr);
			}
			return g;
		}
		static bool IsCore(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(Transform) || t == typeof(object);
		internal static bool IsStubType(Type t) => t.Assembly == typeof(Object).Assembly;
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>A field the engine would serialize: public or [SerializeField], not static/const/readonly/[NonSerialized], of a serializable type.</summary>
		internal static bool IsSerializedField(FieldInfo f) =>
			!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType, 0);
		internal static bool IsSerializableType(Type t, int depth)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (depth > 1 || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), depth + 1);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && !IsCore(t); t = t.BaseType)
			{
				bool all = IsStubType(t);
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					if (!all && !IsSerializedField(f)) continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), f.FieldType, map, all, 0));
				}
			}
		}
		static object CloneValue(object v, Type declared, Dictionary<Object, Object> map, bool all, int depth)
		{
			if (v == null)
			{
				if (all || depth > 6) return null;
				if (declared == typeof(string)) return "";
				if (declared.IsArray) return Array.CreateInstance(declared.GetElementType(), 0);
				if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(declared);
				return null;
			}
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Delegate || depth > 6) return v;
			if (v is Array a)
			{
				if (a.Rank != 1) return a.Clone();
				Type et = t.GetElementType();
				Array r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CloneValue(a.GetValue(i), et, map, true, depth + 1), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.GetGenericArguments()[0];
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) r.Add(CloneValue(x, et, map, true, depth + 1));
				return r;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
			{
				object r;
				try { r = Activator.CreateInstance(t, true); } catch (Exception) { r = RuntimeHelpers.GetUninitializedObject(t); }
				for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
				{
					bool allx = IsStubType(x);
					foreach (FieldInfo f in x.GetFields(Fields))
						if (!f.IsInitOnly && !f.IsLiteral && (allx || IsSerializedField(f)))
							f.SetValue(r, CloneValue(f.GetValue(v), f.FieldType, map, allx, depth + 1));
				}
				return r;
			}
			return v;
		}
	}
}
