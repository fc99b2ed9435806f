// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour and their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Only two members are defined in this stub, whereas Unity's HideFlags also has flags such as
	/// HideInHierarchy, HideInInspector, DontSave and NotEditable.
	/// </summary>
	public enum HideFlags { None = 0, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int s_nextId;
		internal int m_id = ++s_nextId;
		internal bool m_destroyed;
		string m_name = "";
		public virtual string name { get { return m_name; } set { m_name = value; } }
		public HideFlags hideFlags { get; set; }
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); if (an || bn) return an == bn; return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) { if (o is Object ob) return this == ob; return o == null && m_destroyed; }
		public override int GetHashCode() => m_id;
		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal Object CloneAsset() { Object c = (Object)MemberwiseClone(); c.m_id = ++s_nextId; c.m_destroyed = false; return c; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, so assets are destroyed like any other object,
		/// whereas Unity refuses to destroy an asset unless that argument is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g == null) return;
			if (g.m_tr.m_parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			g.m_scene = SceneManager.DontDestroyHandle;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Instantiate(original, null, false, position, rotation);

		/// <summary>First object of the type on an active game object (components and game objects).</summary>
		public static Object FindObjectOfType(Type type) => EngineLoop.FindObjects(type, false).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.FindObjects(typeof(T), false).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type) => EngineLoop.FindObjects(type, false).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_comps = new List<Component>();
		internal Transform m_tr;
		internal bool m_active = true;
		internal int m_scene;
		string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			base.name = name;
			m_scene = SceneManager.ActiveHandle;
			m_tr = new Transform();
			m_tr.m_go = this;
			m_comps.Add(m_tr);
			EngineLoop.RegisterObject(this);
			foreach (Type t in components) AddComponent(t);
		}
		public Transform transform => m_tr;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted and null becomes "Untagged", whereas Unity throws when the tag is
		/// not defined in the project's tag list; CompareTag below likewise just compares strings,
		/// whereas Unity logs an error for an undefined tag.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }
		public int layer { get; set; }
		public bool activeSelf => m_active;
		public bool activeInHierarchy { get { GameObject g = this; while (true) { if (!g.m_active) return false; Transform p = g.m_tr.m_parent; if (p == null) break; g = p.m_go; } return !m_destroyed && g.m_scene != SceneManager.AssetHandle; } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (m_destroyed || m_active == value) return;
			m_active = value;
			EngineLoop.RefreshTree(this);
		}
		public bool CompareTag(string t) => m_tag == t;

		public Component AddComponent(Type type) => EngineLoop.AddComponent(this, type);
		public T AddComponent<T>() where T : Component => (T)EngineLoop.AddComponent(this, typeof(T));
		public Component GetComponent(Type type) { foreach (Component c in m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c; return null; }
		public T GetComponent<T>() { foreach (Component c in m_comps) if (!c.m_destroyed && c is T t) return t; return default(T); }
		public T[] GetComponents<T>() => m_comps.Where(c => !c.m_destroyed).OfType<T>().ToArray();
		internal IEnumerable<GameObject> Subtree(bool includeInactive)
		{
			if (m_destroyed || (!includeInactive && !m_active)) yield break;
			yield return this;
			foreach (Transform c in m_tr.m_children.ToArray()) foreach (GameObject g in c.m_go.Subtree(includeInactive)) yield return g;
		}
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) { if (!includeInactive && !activeInHierarchy) return default(T); foreach (GameObject g in Subtree(includeInactive)) { T t = g.GetComponent<T>(); if (t != null) return t; } return default(T); }
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) { if (!includeInactive && !activeInHierarchy) return new T[0]; return Subtree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }
		public T GetComponentInParent<T>() { for (Transform t = m_tr; t != null; t = t.m_parent) { T c = t.m_go.GetComponent<T>(); if (c != null) return c; } return default(T); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!EngineLoop.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by path "a/b" ("/a/b" from a root).</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in EngineLoop.LiveObjects())
			{
				if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.m_tr; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.m_parent; ok = t != null && t.m_go.name == parts[i]; }
				if (ok && rooted && t.m_parent != null) ok = false;
				if (ok) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_go;
		public GameObject gameObject => m_go;
		public Transform transform => m_go?.m_tr;
		public override string name { get { return m_go != null ? m_go.name : base.name; } set { if (m_go != null) m_go.name = value; else base.name = value; } }
		public string tag { get { return m_go?.tag; } set { m_go.tag = value; } }
		public bool CompareTag(string t) => m_go != null && m_go.CompareTag(t);
		public T GetComponent<T>() => m_go != null ? m_go.GetComponent<T>() : default(T);
		public T[] GetComponents<T>() => m_go.GetComponents<T>();
		public T GetComponentInChildren<T>() => m_go.GetComponentInChildren<T>(false);
		public T[] GetComponentsInChildren<T>() => m_go.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => m_go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value) => m_go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set { if (m_enabled == value) return; m_enabled = value; if (this is MonoBehaviour mb) EngineLoop.Refresh(mb); }
		}
		public bool isActiveAndEnabled => m_enabled && m_go != null && m_go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_onEnabled;
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator e = EngineLoop.CallMethod(this, methodName, value, value != null) as IEnumerator;
			if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineLoop.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, c => c.m_root == routine); }
		public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.m_method == methodName); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_lp, m_ls = Vector3.one;
		Quaternion m_lr = Quaternion.identity;
		Vector3 m_eulerHint; Quaternion m_eulerHintQ; bool m_hasHint;
		internal Transform() { }
		public bool hasChanged { get; set; } = true;

		public Vector3 localPosition { get { return m_lp; } set { m_lp = value; hasChanged = true; } }
		public Quaternion localRotation { get { return m_lr; } set { m_lr = value; m_hasHint = false; hasChanged = true; } }
		public Vector3 localScale { get { return m_ls; } set { m_ls = value; hasChanged = true; } }
		public Vector3 localEulerAngles
		{
			get { return m_hasHint && m_eulerHintQ.Equals(m_lr) ? m_eulerHint : m_lr.eulerAngles; }
			set { m_lr = Quaternion.Euler(value); m_eulerHint = value; m_eulerHintQ = m_lr; m_hasHint = true; hasChanged = true; }
		}
		public Vector3 position
		{
			get { return m_parent == null ? m_lp : m_parent.TransformPoint(m_lp); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_lr : m_parent.rotation * m_lr; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return m_parent == null ? localEulerAngles : rotation.eulerAngles; }
			set { if (m_parent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}
		public Vector3 lossyScale => m_parent == null ? m_ls : Vector3.Scale(m_parent.lossyScale, m_ls);
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Vector3 TransformPoint(Vector3 p) { Vector3 w = m_lr * Vector3.Scale(m_ls, p) + m_lp; return m_parent == null ? w : m_parent.TransformPoint(w); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			l = Quaternion.Inverse(m_lr) * (l - m_lp);
			return new Vector3(m_ls.x == 0 ? 0 : l.x / m_ls.x, m_ls.y == 0 ? 0 : l.y / m_ls.y, m_ls.z == 0 ? 0 : l.z / m_ls.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection(t); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = m_lr * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { Vector3 d = worldPosition - position; if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp); }

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || (p != null && p.IsChildOf(this))) return;
			if (ReferenceEquals(p, m_parent)) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			int oldScene = root.m_go != null ? root.m_go.m_scene : SceneManager.ActiveHandle;
			m_parent?.m_children.Remove(this);
			m_parent = p;
			if (p != null) p.m_children.Add(this);
			else if (m_go != null) m_go.m_scene = oldScene;
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				if (p != null) { Vector3 ps = p.lossyScale; m_ls = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z); }
				else m_ls = ws;
			}
			hasChanged = true;
			if (m_go != null) EngineLoop.RefreshTree(m_go);
		}
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount => m_children.Count;
		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException here, whereas Unity
		/// throws a UnityException saying the transform child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) => m_children[index];
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }
		public Transform Find(string n)
		{
			if (n == null) return null;
			Transform cur = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.m_children) if (c.m_go.name == part && !c.m_destroyed) { next = c; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();
	}
}
