// The scene table: which of the game's components each scene holds, on which named or tagged objects.
using UnityEngine;

/// <summary>
/// Every scene name the code loads, in build order (index 0 is the first scene; CameraSystem2's
/// LoadLevel(1) reloads MarshMallow). A scene's builder makes its objects; the menu side is in
/// MenuScene.cs, the match side (stadiums and InGame) in MatchScenes.cs, the mini games in
/// MiniGameScenes.cs. The data assets are registered here too (Assets.cs).
/// </summary>
public static class Scenes
{
	public const string First = "QualityCheck";

	public static readonly string[] Stadiums = { "Feroz_Shah_Kotla", "Rajkot", "Mohali" };

	public static void Register()
	{
		Assets.Register();
		Engine.RegisterScene(First, QualityCheck);
		Engine.RegisterScene("MarshMallow", MenuScene.MarshMallow);
		Engine.RegisterScene("MainMenu", MenuScene.MainMenu);
		foreach (string stadium in Stadiums)
			Engine.RegisterScene(stadium, MatchScenes.Stadium);
		Engine.RegisterScene("InGame", MatchScenes.InGame);
		Engine.RegisterScene("FunGame", MiniGameScenes.FunGame);
		Engine.RegisterScene("MINI_GAME_GECHA", MiniGameScenes.Gacha);
	}

	/// <summary>
	/// The boot scene: QualityCheck picks the quality tier and loads "MarshMallow".
	/// </summary>
	static void QualityCheck()
	{
		Kit.Add<QualityCheck>("QualityCheck", null);
		Kit.Finish();
	}
}
