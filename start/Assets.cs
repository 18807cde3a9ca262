// The data assets the scenes get: ScriptableObjects filled from the JSON files shipped in src/Data.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's data assets (a Unity project keeps them as .asset files; here they are JSON in
/// src/Data, copied next to the start's assembly). Each is registered with the engine under a
/// Resources path, made on first Resources.Load after an Engine.Reset, and filled with
/// Newtonsoft.Json's PopulateObject. Art fields (sprites) the data leaves out are blank.
/// </summary>
public static class Assets
{
	/// <summary>
	/// The DataHandler asset behind DataManager.dataHandler_Obj.
	/// </summary>
	public const string DataHandler = "Data/DataHandler";

	/// <summary>
	/// The camera data behind CameraPlacementController.DataFile.
	/// </summary>
	public const string CamSo = "Data/CamSo";

	public static void Register()
	{
		Engine.RegisterAsset(DataHandler, () => Load<DataHandler>("DataHandler.json"));
		Engine.RegisterAsset(CamSo, () => Load<CamSo>("CamSo.json"));

		// The other assets the code loads from Resources, blank: the umpire's material, the
		// sounds (Resources/SOUNDS, one per SOUND_CLIP), the catch sound prefab.
		Engine.RegisterAsset("Materials/Cricket_Umpire_01", () => Blank<Material>("Cricket_Umpire_01"));
		foreach (SOUND_CLIP clip in Enum.GetValues(typeof(SOUND_CLIP)))
		{
			string name = clip.ToString();
			Engine.RegisterAsset("SOUNDS/" + name, () => Blank<AudioClip>(name));
		}
		Engine.RegisterAsset("caughtsound", CaughtSound);
	}

	static T Blank<T>(string name) where T : UnityEngine.Object
	{
		var o = (T)Activator.CreateInstance(typeof(T), true);
		o.name = name;
		return o;
	}

	/// <summary>
	/// The catch sound prefab: an AudioSource that plays on its own and CatchSound, which removes
	/// the copy once it has played. The prefab sits under an inactive holder kept across scenes,
	/// so only its copies run.
	/// </summary>
	static UnityEngine.Object CaughtSound()
	{
		var holder = new GameObject("Resources");
		holder.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(holder);
		var prefab = new GameObject("caughtsound");
		prefab.transform.SetParent(holder.transform, false);
		prefab.AddComponent<AudioSource>().clip = Blank<AudioClip>("caughtsound");
		prefab.AddComponent<CatchSound>();
		return prefab;
	}

	/// <summary>
	/// The folder the JSON files are read from: Data next to the assembly (the build copies them
	/// there), else src/Data of the source tree this file belongs to.
	/// </summary>
	public static string DataFolder
	{
		get {
			string beside = Path.Combine(AppContext.BaseDirectory, "Data");
			if (File.Exists(Path.Combine(beside, "DataHandler.json")))
				return beside;
			return Path.GetFullPath(Path.Combine(SourceFolder(), "..", "src", "Data"));
		}
	}

	static string SourceFolder([CallerFilePath] string file = "")
	{
		return Path.GetDirectoryName(file);
	}

	static T Load<T>(string file) where T : ScriptableObject
	{
		T asset = ScriptableObject.CreateInstance<T>();
		asset.name = Path.GetFileNameWithoutExtension(file);
		JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(DataFolder, file)), asset);
		BlankArt(asset, 0);
		return asset;
	}

	/// <summary>
	/// A null sprite or texture field in the data gets a blank one named after the field.
	/// </summary>
	static void BlankArt(object o, int depth)
	{
		if (o == null || depth > 6) return;
		for (Type t = o.GetType(); t != null && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type ft = f.FieldType;
				object v = f.GetValue(o);
				if (typeof(Sprite).IsAssignableFrom(ft) || typeof(Texture).IsAssignableFrom(ft))
				{
					if (v == null)
					{
						var art = (UnityEngine.Object)Activator.CreateInstance(ft == typeof(Texture) ? typeof(Texture2D) : ft, true);
						art.name = f.Name;
						f.SetValue(o, art);
					}
				}
				else if (v is IList)
				{
					foreach (object item in (IList)v)
						if (item != null && !item.GetType().IsValueType && !(item is string)) BlankArt(item, depth + 1);
				}
				else if (v != null && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !(v is string))
					BlankArt(v, depth + 1);
			}
		}
	}
}
