// The scene table: which of the game's components each scene holds, on which named or tagged objects.
using UnityEngine;

public static class Scenes
{
	public const string First = "QualityCheck";

	public static void Register()
	{
		Engine.RegisterScene(First, () => Engine.Create("QualityCheck", null, typeof(QualityCheck)));
	}
}
