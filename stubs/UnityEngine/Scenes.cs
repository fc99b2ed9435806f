// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes registered by the game, loaded by index or name, with the engine's filling of serialized fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene : IEquatable<Scene>
	{
		internal int m_handle;
		internal Scene(int handle) { m_handle = handle; }
		public int buildIndex => m_handle == SceneManager.DontDestroyHandle ? -1 : m_handle - 1;
		public bool IsValid() => m_handle != 0;
		public static bool operator ==(Scene a, Scene b) => a.m_handle == b.m_handle;
		public static bool operator !=(Scene a, Scene b) => a.m_handle != b.m_handle;
		public bool Equals(Scene o) => m_handle == o.m_handle;
		public override bool Equals(object o) => o is Scene s && s.m_handle == m_handle;
		public override int GetHashCode() => m_handle;
	}

	/// <summary>
	/// Scenes are built by code: RegisterScene(buildIndex, name, build). LoadScene destroys the objects not kept by DontDestroyOnLoad,
	/// runs the build with Awake/OnEnable held back, fills the still-null serialized fields of the game's components, then runs Awake/OnEnable.
	/// Called inside a frame or during another load, the load happens at the end of the (next) frame.
	/// </summary>
	public static class SceneManager
	{
		internal const int DontDestroyHandle = -1;
		internal const int AssetHandle = -2;
		internal static int ActiveHandle;
		static readonly Dictionary<int, (string name, Action build)> s_scenes = new Dictionary<int, (string, Action)>();
		static int s_pending = -1;
		static bool s_loading;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		/// <summary>Stand-in API: the game registers the code that builds each scene.</summary>
		public static void RegisterScene(int buildIndex, string name, Action build) { s_scenes[buildIndex] = (name, build); }

		internal static string NameOf(int handle) => handle == DontDestroyHandle ? "DontDestroyOnLoad" : s_scenes.TryGetValue(handle - 1, out var s) ? s.name : handle == 0 ? null : "";
		public static Scene GetActiveScene() => new Scene(ActiveHandle);
		public static Scene GetSceneByName(string name) => ActiveHandle > 0 && NameOf(ActiveHandle) == name ? new Scene(ActiveHandle) : default(Scene);

		public static void LoadScene(int sceneBuildIndex) { Request(sceneBuildIndex); }

		static void Request(int index)
		{
			if (index < 0) return;
			if (!s_scenes.ContainsKey(index)) { Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings"); return; }
			s_pending = index;
			if (!EngineLoop.s_inFrame && EngineLoop.s_defer == 0 && !s_loading) ProcessPending();
		}
		internal static void ProcessPending()
		{
			if (s_pending < 0) return;
			int index = s_pending;
			s_pending = -1;
			s_loading = true;
			try { Load(index); } finally { s_loading = false; }
		}
		internal static void ResetState() { ActiveHandle = 0; s_pending = -1; s_loading = false; }

		static void Load(int index)
		{
			if (!s_scenes.TryGetValue(index, out var reg)) return;
			Scene old = GetActiveScene();
			foreach (GameObject g in EngineLoop.LiveObjects().Where(o => o.m_tr.m_parent == null && o.m_scene != DontDestroyHandle && o.m_scene != AssetHandle).ToList())
				EngineLoop.DestroyNow(g);
			if (old.IsValid()) sceneUnloaded?.Invoke(old);
			ActiveHandle = index + 1;
			Time.s_levelLoad = Time.s_time;
			EngineLoop.s_defer++;
			try
			{
				try { reg.build?.Invoke(); }
				catch (Exception e) { EngineLoop.ReportException(null, "scene build " + reg.name, e); }
				SceneFiller.Fill(ActiveHandle);
			}
			finally { EngineLoop.s_defer--; }
			EngineLoop.RefreshAll();
			Scene s = GetActiveScene();
			activeSceneChanged?.Invoke(old, s);
			sceneLoaded?.Invoke(s, LoadSceneMode.Single);
		}
	}

	/// <summary>
	/// Fills still-null serialized fields (public or [SerializeField], not [HideInInspector]/[NonSerialized]/static/readonly) of the game's components
	/// the way a saved scene would: a component field takes the scene's only object of that type, else a blank inactive placeholder object named
	/// after the field carrying that component; a GameObject field a blank placeholder; null array entries likewise; null arrays/lists become empty,
	/// null strings "". Stand-in (Stubs assembly) components keep their own defaults.
	/// </summary>
	internal static class SceneFiller
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static List<Component> s_sceneComps;
		static Queue<(Component, int)> s_queue;

		internal static void Fill(int handle)
		{
			List<GameObject> objs = EngineLoop.LiveObjects().Where(g => g.m_tr.root.gameObject.m_scene == handle).ToList();
			s_sceneComps = objs.SelectMany(g => g.m_comps).Where(c => !c.m_destroyed).ToList();
			s_queue = new Queue<(Component, int)>();
			foreach (Component c in s_sceneComps) if (c is MonoBehaviour && !Cloner.IsStubType(c.GetType())) s_queue.Enqueue((c, 0));
			while (s_queue.Count > 0)
			{
				var (c, depth) = s_queue.Dequeue();
				try { FillComponent(c, depth); }
				catch (Exception e) { EngineLoop.ReportException(c, "scene field filling", e); }
			}
			s_sceneComps = null; s_queue = null;
		}

		static void FillComponent(Component c, int depth)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && !Cloner.IsStubType(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (!Cloner.IsSerializedField(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(c);
					if (ft == typeof(string)) { if (v == null) f.SetValue(c, ""); }
					else if (ft.IsArray)
					{
						Type et = ft.GetElementType();
						if (v == null) f.SetValue(c, Array.CreateInstance(et, 0));
						else if (typeof(Object).IsAssignableFrom(et))
						{
							Array a = (Array)v;
							for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Make(et, f.Name + i, depth), i);
						}
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						if (v == null) f.SetValue(c, Activator.CreateInstance(ft));
					}
					else if (typeof(Object).IsAssignableFrom(ft)) { if (v == null) f.SetValue(c, Make(ft, f.Name, depth)); }
					else if (v == null && !ft.IsValueType && !ft.IsAbstract)
					{
						try { f.SetValue(c, Activator.CreateInstance(ft, true)); } catch (Exception) { }
					}
				}
		}

		static Object Make(Type t, string name, int depth)
		{
			if (t == typeof(GameObject)) return Blank(name);
			if (t == typeof(Transform)) return Blank(name).transform;
			if (typeof(Component).IsAssignableFrom(t))
			{
				List<Component> found = s_sceneComps.Where(x => t.IsInstanceOfType(x) && !x.m_destroyed).Take(2).ToList();
				if (found.Count == 1) return found[0];
				if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
				Component c = Blank(name).AddComponent(t);
				if (c is MonoBehaviour && depth < 2 && !Cloner.IsStubType(t)) s_queue.Enqueue((c, depth + 1));
				return c;
			}
			if (t.IsAbstract) return null;
			try { Object o = (Object)Activator.CreateInstance(t, true); o.name = name; return o; }
			catch (Exception) { return null; }
		}
		static GameObject Blank(string name) { GameObject g = new GameObject(name); g.m_active = false; return g; }
	}
}
