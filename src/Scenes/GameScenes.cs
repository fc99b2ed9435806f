using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's scenes, as the code that builds them: scene 0 "Preloader" (permissions, welcome
/// screen and the objects that stay for the whole session) and scene 1 "MainMenu" (the menus and
/// the board). Every serialized field left null here is filled by the engine when the scene loads.
/// </summary>
public static class GameScenes
{
	public static void Register()
	{
		SceneManager.RegisterScene(0, "Preloader", BuildPreloader);
		SceneManager.RegisterScene(1, "MainMenu", BuildMain);
	}

	static void BuildPreloader()
	{
		PreloaderScene.Build();
	}

	static void BuildMain()
	{
		MainScene.Build();
	}

	/// <summary>A new object under parent (or at the root), active or not.</summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>A new object carrying component T.</summary>
	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>A new object at a local position.</summary>
	public static GameObject At(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Gives a prefab-like object its own parts: every null GameObject field of c becomes an
	/// inactive child (a popup, a loading sprite), every null widget/control field an active child
	/// carrying that component, each named after its field. Copies of the object then own their parts.
	/// </summary>
	public static void Parts(Component c)
	{
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false))
				{
					continue;
				}
				if (f.FieldType == typeof(GameObject))
				{
					f.SetValue(c, Obj(f.Name, c.transform, false));
				}
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(UILabel).Assembly && !f.FieldType.IsAbstract)
				{
					f.SetValue(c, Obj(f.Name, c.transform).AddComponent(f.FieldType));
				}
			}
		}
	}

	/// <summary>A prefab template of a list row with component T and its own parts, kept under the inactive holder.</summary>
	public static T Row<T>(string name, Transform holder) where T : MonoBehaviour
	{
		T row = Add<T>(name, holder);
		Parts(row);
		return row;
	}

	/// <summary>
	/// An object named after target's field, carrying the given components, put in that field (the
	/// object itself, or its component of the field's type): for fields whose object the scripts
	/// expect to carry a particular component (an anchor, a collider, a toggle).
	/// </summary>
	public static GameObject Wire(object target, string field, Transform parent, bool active, params Type[] components)
	{
		GameObject go = Obj(field, parent, active);
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		f.SetValue(target, f.FieldType == typeof(GameObject) ? (object)go : f.FieldType == typeof(Transform) ? go.transform : go.GetComponent(f.FieldType));
		return go;
	}

	/// <summary>Gives the named array fields of target n entries each (the inspector's list sizes); the engine fills the entries.</summary>
	public static void Sized(object target, int n, params string[] fields)
	{
		foreach (string field in fields)
		{
			FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), n));
		}
	}

	/// <summary>Sets a serialized field by name (for fields set alike in a loop).</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
