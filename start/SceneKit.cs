// The scene table's tools: objects under parents, and what a Unity scene's serialized data gives a component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects the way a saved Unity scene has them. A component made here gets,
/// at the end of the build (Finish), what Unity's deserializer gives every serialized field:
/// a list or array is never null (empty unless the table sizes it), a string is never null (""),
/// a field of a [Serializable] class holds an instance. With parts on, a still empty engine
/// object field (GameObject, Text, Button, Transform ...) gets a child object named after the
/// field, as a panel's own text or button is a child of the panel; a Button child carries the
/// Image it draws with. With parts off such fields are left to the engine, which gives them a
/// blank object at the scene's root.
/// </summary>
static class Kit
{
	static readonly List<KeyValuePair<Component, bool>> made = new List<KeyValuePair<Component, bool>>();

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
		foreach (Type t in types)
		{
			Component c = go.GetComponent(t);
			// Lists, arrays and strings right away (the table fills the lists it sizes), the
			// engine parts at Finish, after the table set the ones it wires.
			Fill(c, false);
			made.Add(new KeyValuePair<Component, bool>(c, Parts));
		}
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
	/// Gives every component made since the last Finish its serialized defaults (see above).
	/// Called at the end of each scene build.
	/// </summary>
	public static void Finish()
	{
		var todo = new List<KeyValuePair<Component, bool>>(made);
		made.Clear();
		foreach (var entry in todo)
			Fill(entry.Key, entry.Value);
	}

	static readonly Assembly engine = typeof(UnityEngine.Object).Assembly;

	static bool IsSerialized(FieldInfo f)
	{
		if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
		if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
		if (f.IsPublic) return true;
		foreach (object a in f.GetCustomAttributes(false))
			if (a.GetType().Name == "SerializeField") return true;
		return false;
	}

	static void Fill(Component c, bool parts)
	{
		if (c == null) return;
		for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!IsSerialized(f) || f.GetValue(c) != null) continue;
				Type ft = f.FieldType;
				if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
				{
					if (parts && ft.Assembly == engine && !ft.IsAbstract)
					{
						if (ft == typeof(GameObject))
							f.SetValue(c, Child(f.Name, c.transform));
						else if (ft == typeof(Transform))
							f.SetValue(c, Child(f.Name, c.transform).transform);
						else if (ft == typeof(Button))
							f.SetValue(c, Button(f.Name, c.transform));
						else if (typeof(Component).IsAssignableFrom(ft))
							f.SetValue(c, Obj(f.Name, c.transform, ft).GetComponent(ft));
					}
					continue;
				}
				object value = Default(ft, 0);
				if (value != null) f.SetValue(c, value);
			}
		}
	}

	/// <summary>
	/// What Unity's deserializer puts in a serialized field of a plain type that the scene left
	/// empty; null for what it doesn't serialize.
	/// </summary>
	static object Default(Type ft, int depth)
	{
		if (ft == typeof(string)) return "";
		if (ft.IsArray)
			return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
		if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
			return Activator.CreateInstance(ft);
		if (depth < 4 && ft.IsClass && !ft.IsAbstract && ft.Assembly != engine && ft.Assembly != typeof(object).Assembly
			&& ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(ft);
			foreach (FieldInfo f in ft.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!IsSerialized(f) || f.GetValue(o) != null || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
				object v = Default(f.FieldType, depth + 1);
				if (v != null) f.SetValue(o, v);
			}
			return o;
		}
		return null;
	}
}
