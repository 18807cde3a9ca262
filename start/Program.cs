// The start: does the Unity host's part headless (scene table, first scene, frame loop).
using System;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 3000;
		Scenes.Register();
		Engine.LoadScene(Scenes.First);
		for (int i = 0; i < frames && !Engine.QuitRequested; i++)
			Engine.Step(FrameTime);
		return 0;
	}
}
