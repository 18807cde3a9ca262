// Stands in for UnityEngine.PlayerPrefs: kept in one JSON file, $PLAYERPREFS_DIR/playerprefs.json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// One stored value; exactly one of the three is used, as given by Kind ("int", "float", "string").
		sealed class Entry
		{
			public string Kind;
			public int Int;
			public float Float;
			public string String;
		}

		static Dictionary<string, Entry> values;
		static string loadedFrom;

		/// The folder named by PLAYERPREFS_DIR, or the user's application-data folder + "/CricketGame".
		internal static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CricketGame");
				return dir;
			}
		}

		static string FilePath { get { return Path.Combine(Folder, "playerprefs.json"); } }

		static Dictionary<string, Entry> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					loadedFrom = path;
					values = File.Exists(path)
						? JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(path)) ?? new Dictionary<string, Entry>()
						: new Dictionary<string, Entry>();
				}
				return values;
			}
		}

		/// Forgets the loaded values; the next access reads the file again (Engine.Reset).
		internal static void Unload() { values = null; loadedFrom = null; }

		static Entry Find(string key, string kind)
		{
			Entry e;
			return Values.TryGetValue(key, out e) && e.Kind == kind ? e : null;
		}

		static void Set(string key, Entry e)
		{
			Entry old;
			if (Values.TryGetValue(key, out old) && old.Kind == e.Kind && old.Int == e.Int && old.Float == e.Float && old.String == e.String)
				return;
			values[key] = e;
			// In this stub, every change is written to the file at once, whereas Unity keeps
			// changes in memory until Save or a normal quit.
			Save();
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { Entry e = Find(key, "int"); return e != null ? e.Int : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { Entry e = Find(key, "string"); return e != null ? e.String : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, new Entry { Kind = "int", Int = value }); }
		public static void SetFloat(string key, float value) { Set(key, new Entry { Kind = "float", Float = value }); }
		public static void SetString(string key, string value) { Set(key, new Entry { Kind = "string", String = value ?? "" }); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			Dictionary<string, Entry> v = Values;
			Directory.CreateDirectory(Folder);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(v, Formatting.Indented, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }));
		}
	}
}
