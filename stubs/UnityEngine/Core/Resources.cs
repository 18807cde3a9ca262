// Stands in for UnityEngine.Resources: assets by path, from what the host registered, else blank textures.
//
// Host side (not Unity API):
//   Engine.RegisterAsset(string path, Func<Object> make)
//     Resources.Load(path) (any overload) returns make()'s object, made once and kept until Engine.Reset();
//     e.g. a ScriptableObject filled from a JSON data file, a Material, or a GameObject to be instantiated.
//     Registrations survive Engine.Reset (like scenes); the made objects don't.
// An unregistered path gives a blank Texture2D named after the path (the art that Resources holds is
// textures); asked for another type (Load<T>, Load(path, type)) it gives null, as a missing asset does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Func<Object>> registered = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o) && o != null) return o;
			Func<Object> make;
			if (registered.TryGetValue(path, out make))
			{
				o = make();
			}
			else
			{
				var tex = new Texture2D(2, 2);
				tex.name = path.Substring(path.LastIndexOf('/') + 1);
				o = tex;
			}
			loaded[path] = o;
			return o;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_isDone = true }; }

		internal static void Reset() { loaded.Clear(); }
	}
}
