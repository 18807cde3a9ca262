// The start: does the Unity host's part headless (scene table, first scene, frame loop).
using System;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 3000;
		Boot();
		Frames(frames);
		return 0;
	}

	/// <summary>
	/// Starts the game as the player does: the scene table registered, the first scene loaded.
	/// A test calls it after Engine.Reset() (and with PLAYERPREFS_DIR set to its own folder).
	/// </summary>
	public static void Boot()
	{
		Scenes.Register();
		Engine.LoadScene(Scenes.First);
	}

	/// <summary>
	/// Steps up to n frames at the fixed frame time; stops early when the game quits. Returns the
	/// frames stepped.
	/// </summary>
	public static int Frames(int n)
	{
		int i = 0;
		for (; i < n && !Engine.QuitRequested; i++)
			Engine.Step(FrameTime);
		return i;
	}
}
