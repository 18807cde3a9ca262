// The scene table, mini games: "FunGame" (hit and score) and "MINI_GAME_GECHA" (spin and win).
using UnityEngine;

static class MiniGameScenes
{
	/// <summary>
	/// The fun mode's ground (GameManager.setFunModeParameters loads it by name, not through a
	/// stadium): a ground like the stadiums, whose LoadGameLogicScene loads the match ("InGame"),
	/// which plays it batting only with isFunMode set.
	/// </summary>
	public static void FunGame()
	{
		MatchScenes.Stadium();
	}

	/// <summary>
	/// Spin and Win: GachaManager with the reel objects it finds by name (the three "eyes" and
	/// the three reel sprites, the background), the free-spin button and lock, the timer, the
	/// background sound, the firework prefab it throws at a win, and the camera it casts from.
	/// </summary>
	public static void Gacha()
	{
		Kit.Parts = false;
		GameObject cameraObject = Kit.Obj("Main Camera", "MainCamera", null, typeof(Camera), typeof(AudioSource));
		Transform prefabs = Kit.Child("Prefabs", null, false).transform;
		GachaManager gacha = Kit.Add<GachaManager>("GachaManager", null);
		gacha.mainCam = cameraObject.GetComponent<Camera>();
		Kit.Obj("TEX_BG", null, typeof(MeshRenderer));
		foreach (string eye in new[] { "left_Eye", "middle_Eye", "right_Eye" })
			Kit.Obj(eye, null, typeof(MeshRenderer));
		// The spinning reels: each steps through a sheet of one column of three frames.
		foreach (string reel in new[] { "SPRITE_REEL_L", "SPRITE_REEL_M", "SPRITE_REEL_R" })
		{
			GachaSpinAnimation sheet = Kit.Obj(reel, null, typeof(MeshRenderer), typeof(GachaSpinAnimation)).GetComponent<GachaSpinAnimation>();
			sheet.numberOfColumns = 1;
			sheet.numberOfRows = 3;
		}
		gacha.FreeSpin = Kit.Obj("FreeSpin", null, typeof(SpriteRenderer));
		gacha.FreeSpinClick = Kit.Child("FreeSpinClick", null);
		gacha.LockGacha = Kit.Child("LockGacha", null);
		gacha.Timer = Kit.Add<tk2dTextMesh>("Timer", gacha.LockGacha.transform);
		gacha.BGSound = Kit.Obj("BGSound", null, typeof(AudioSource), typeof(GachaSoundManager));
		gacha.Fire_Work = Kit.Child("Fire_Work", null, false);
		gacha.Effects = Kit.Obj("FireWorks", prefabs, typeof(FireWorkDestroy));
		gacha.Pos = Kit.Child("FireWorksPos", null).transform;
		// The reel's prizes, as run counts the reward is multiplied by: 0, 1, 2, 3 runs, four,
		// six (gachaOutput "0Run" ... "Six Runs"), and the lowest coin band.
		gacha.Coins.AddRange(new[] { 0, 1, 2, 3, 4, 6, 1 });
		// The cooldown after the last ball, in seconds, until the free ball (the timer's H:MM:SS).
		gacha.WaitingTime = 3600;
		// The local notification sent when the free spin comes back (one is picked at random).
		gacha.GachaNotificationMessage = new[] { "Your free spin is ready. Spin and win coins and power-ups!", "Spin and Win is unlocked again. Come back and spin!" };
		Kit.Finish();
	}
}
