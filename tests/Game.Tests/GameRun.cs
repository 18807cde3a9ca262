// Test helper: starts the game as the start does, in a PlayerPrefs folder of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
	public readonly string PrefsDir;

	/// A fresh install: empty PlayerPrefs, the game booted through its first scene.
	public GameRun(bool boot = true)
	{
		PrefsDir = Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(PrefsDir);
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", PrefsDir);
		if (boot) Start();
	}

	/// Starts (or restarts) the game as a new process would: statics back to their first values,
	/// the engine emptied, the first scene loaded. PlayerPrefs on disk are kept. beforeBoot sets up
	/// the device (SystemInfo, Screen) after the engine is emptied.
	public void Start(Action beforeBoot = null)
	{
		Statics.Restore();
		Engine.Reset();
		Engine.ThrowOnError = true;
		beforeBoot?.Invoke();
		Program.Boot();
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++)
			Engine.Step(Program.FrameTime);
	}

	/// Steps frames until the condition holds; fails after max frames.
	public void Until(Func<bool> condition, int max = 3000, string what = null)
	{
		for (int i = 0; i < max; i++)
		{
			if (condition()) return;
			Engine.Step(Program.FrameTime);
		}
		Assert.True(condition(), "not reached: " + (what ?? "condition"));
	}

	public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType(typeof(T)) as T;

	public void Dispose()
	{
		Engine.ThrowOnError = false;
		Engine.Reset();
		try { Directory.Delete(PrefsDir, true); } catch (IOException) { }
	}

	/// The game's static fields as they stood before the first start, put back before each start,
	/// so that one test's match doesn't leak into the next (a new process would start clean).
	static class Statics
	{
		sealed class Saved { public FieldInfo Field; public object Value; public object[] Items; }
		static List<Saved> saved;

		public static void Restore()
		{
			if (saved == null) { Snapshot(); return; }
			foreach (Saved s in saved)
			{
				object now = s.Field.GetValue(null);
				if (s.Items != null && now != null && ReferenceEquals(now, s.Value))
				{
					if (now is Array a) Array.Copy(s.Items, a, s.Items.Length);
					else if (now is IList l) { l.Clear(); foreach (object o in s.Items) l.Add(o); }
					else if (now is IDictionary d) { d.Clear(); foreach (DictionaryEntry e in s.Items) d.Add(e.Key, e.Value); }
				}
				else if (!s.Field.IsInitOnly) s.Field.SetValue(null, s.Value);
			}
		}

		static void Snapshot()
		{
			saved = new List<Saved>();
			var types = typeof(GameManager).Assembly.GetTypes()
				.Concat(typeof(Engine).Assembly.GetTypes().Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")));
			foreach (Type t in types)
			{
				if (t.IsGenericTypeDefinition) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral) continue;
					object v = f.GetValue(null);
					object[] items = null;
					if (v is Array a && a.Rank == 1) items = a.Cast<object>().ToArray();
					else if (v is IList l) items = l.Cast<object>().ToArray();
					else if (v is IDictionary d) items = d.Cast<object>().ToArray();
					saved.Add(new Saved { Field = f, Value = v, Items = items });
				}
			}
		}
	}
}
