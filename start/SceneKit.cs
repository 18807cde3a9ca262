// The scene table's tools: objects under parents, and what a Unity scene's serialized data gives a component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects the way a saved Unity scene has them (the engine gives a component's
/// lists, arrays, strings and serializable classes their deserialized defaults when it is added).
/// With parts on, a component made here gets, at the end of the build (Finish), a child object
/// named after each still empty engine object field (GameObject, Text, Button, Transform ...), as
/// a panel's own text or button is a child of the panel; a Button child carries the Image it
/// draws with. With parts off such fields are left to the engine, which gives them a blank object
/// at the scene's root.
/// </summary>
static class Kit
{
	static readonly List<Component> made = new List<Component>();

	/// <summary>
	/// Whether the components made from now on get their engine parts as children.
	/// </summary>
	public static bool Parts = true;

	public static GameObject Obj(string name, Transform parent, params Type[] types)
	{
		return Obj(name, null, parent, types);
	}

	public static GameObject Obj(string name, string tag, Transform parent, params Type[] types)
	{
		GameObject go = Engine.Create(name, tag, types);
		if (parent != null)
			go.transform.SetParent(parent, false);
		// The engine parts at Finish, after the table set the ones it wires.
		if (Parts)
			foreach (Type t in types)
				made.Add(go.GetComponent(t));
		return go;
	}

	/// <summary>
	/// A GameObject holding a component of type T; the component is returned.
	/// </summary>
	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	public static T Add<T>(string name, Transform parent, bool active) where T : Component
	{
		T c = Add<T>(name, parent);
		c.gameObject.SetActive(active);
		return c;
	}

	/// <summary>
	/// A plain child object (a panel, a page, a holder).
	/// </summary>
	public static GameObject Child(string name, Transform parent, bool active = true)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A uGUI text under parent.
	/// </summary>
	public static Text Text(string name, Transform parent)
	{
		return Add<Text>(name, parent);
	}

	/// <summary>
	/// A uGUI button under parent, with the Image it draws with.
	/// </summary>
	public static Button Button(string name, Transform parent)
	{
		Button b = Obj(name, parent, typeof(Button), typeof(Image)).GetComponent<Button>();
		b.targetGraphic = b.GetComponent<Image>();
		return b;
	}

	/// <summary>
	/// A reference left empty in the scene, where the code tells "none" from a set one with
	/// == null (the engine gives a null engine-type field a blank object): a destroyed object,
	/// which compares equal to null as Unity's missing references do.
	/// </summary>
	public static Transform None(string name)
	{
		var go = new GameObject(name);
		UnityEngine.Object.DestroyImmediate(go);
		return go.transform;
	}

	/// <summary>
	/// A holder for prefabs: an inactive object, so the templates under it never wake; a copy
	/// made from one with Instantiate is active, as a copy of a prefab asset is.
	/// </summary>
	public static Transform Prefabs(Transform parent)
	{
		return Child("Prefabs", parent, false).transform;
	}

	/// <summary>
	/// Gives every component made with parts since the last Finish its engine parts (see above).
	/// Called at the end of each scene build.
	/// </summary>
	public static void Finish()
	{
		var todo = new List<Component>(made);
		made.Clear();
		foreach (Component c in todo)
			Fill(c);
	}

	static readonly Assembly engine = typeof(UnityEngine.Object).Assembly;

	static void Fill(Component c)
	{
		if (c == null) return;
		for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type ft = f.FieldType;
				if (!Engine.IsSerialized(f) || ft.Assembly != engine || ft.IsAbstract || !typeof(Component).IsAssignableFrom(ft) && ft != typeof(GameObject)
					|| f.GetValue(c) != null) continue;
				if (ft == typeof(GameObject))
					f.SetValue(c, Child(f.Name, c.transform));
				else if (ft == typeof(Transform))
					f.SetValue(c, Child(f.Name, c.transform).transform);
				else if (ft == typeof(Button))
					f.SetValue(c, Button(f.Name, c.transform));
				else
					f.SetValue(c, Obj(f.Name, c.transform, ft).GetComponent(ft));
			}
		}
	}
}
