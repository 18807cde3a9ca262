// Job 20: boot-time quality detection, and the match's cameras as the game's code computes them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class QualityAndCameraTests
{
	/// The Unity quality index QualitySettings.SetQualityLevel last got (the stand-in keeps it private).
	static int UnityQualityLevel =>
		(int)typeof(QualitySettings).GetField("level", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

	[Theory]
	[InlineData("Adreno (TM) 330", 3072, 4, 500, 2)]   // adreno table: 330 -> tier 4; over 2100 MB -> index 2
	[InlineData("Mali-400 MP", 3072, 0, 110, 0)]        // mali table: 400 -> tier 0, which always ends on index 0
	[InlineData("NVIDIA Tegra 3", 2048, 5, 500, 1)]     // tegra with over 1500 MB jumps to the top tier; 2048 MB -> index 1
	public void Boot_TiersTheGpu_SetsLodAndQuality_LoadsMarshMallow(string gpu, int memory, int tier, int lod, int quality)
	{
		using var game = new GameRun(boot: false);
		game.Start(() => { SystemInfo.graphicsDeviceName = gpu; SystemInfo.systemMemorySize = memory; });

		Assert.Equal(tier, QualityLevel.m_iQualityLevel);
		Assert.Equal(lod, Shader.globalMaximumLOD);
		Assert.Equal(quality, UnityQualityLevel);
		Assert.Equal(30, Application.targetFrameRate);

		game.Frames(2);
		Assert.Equal("MarshMallow", Application.loadedLevelName);
	}

	/// The ball leaves a trigger zone of the ground with that tag (OnTriggerExit, as the engine sends it).
	static void Exit(string tag)
	{
		GameObject zone = new GameObject(tag) { tag = tag };
		MethodInfo m = typeof(BallScript).GetMethod("OnTriggerExit", BindingFlags.Instance | BindingFlags.NonPublic);
		m.Invoke(BallScript.SharedInstance, new object[] { zone.AddComponent<BoxCollider>() });
	}

	static void AssertLooksAt(Transform cam, Vector3 point)
	{
		Vector3 want = (point - cam.position).normalized;
		Assert.True(Vector3.Distance(want, cam.forward) < 0.01f, "camera looks along " + cam.forward + ", not at " + point);
	}

	[Fact]
	public void Delivery_CameraFollowsTheBowler_ThenLooksAtTheBall()
	{
		using var game = new GameRun();
		Random.InitState(20);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		CameraManager manager = CameraManager.SharedInstance;
		CameraSystem2 system = CameraSystem2.Instance;
		Transform cam = manager.transform;
		Camera view = cam.GetComponent<Camera>();
		CameraConfig follow = CameraPlacementController.Instance.DataFile.CamData[3];
		CamShotsData shots = CameraPlacementController.Instance.DataFile.CamData[4].ShotsCamData[0];
		Transform anchor = system.CamPos[0].transform;

		// The run-up: the camera follows the bowler from the FOR_SHOTS anchor plus the offset for
		// his type.
		Assert.True(Match.ToRelease(game));
		game.Frames(1);
		Assert.Equal(CAMERA_TYPES.FOLLOW_BOWLER, manager.cameraType);
		bool spin = BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER;
		Assert.Equal(anchor.position + (spin ? follow.OffsetForCamPosSlow : follow.OffsetForCamPosFast), cam.position);

		// The shot: the ball flies off the pitch (put where its flight takes it) and leaves the
		// camera's dead zone.
		Match.Pitch();
		game.Frames(1);
		Match.Shot(game, 0);
		BallScript ball = BallScript.SharedInstance;
		ball.transform.position = new Vector3(6f, 4f, 30f);
		Exit("cameraDeadZone");
		float fov = view.fieldOfView;
		game.Frames(1);
		Assert.Equal(CAMERA_TYPES.SMOOTH_FOLLOW_BALL, manager.cameraType);
		Assert.Equal(shots.OffsetForCamPos, cam.position);
		AssertLooksAt(cam, ball.transform.position);
		// Ball and camera on opposite sides of the ground: the FOV eases toward the framing angle
		// less 0.5 (and no bowler-follow takes it over).
		Assert.Equal(Mathf.Lerp(fov, system.FovAngle - 0.5f, Program.FrameTime), view.fieldOfView, 3);

		// Fielding starts, the ball lands and crosses the camera boundary: the camera just looks at it.
		Exit("Fielder_DeadZone");
		Match.Ground();
		Exit("CameraBoundary");
		game.Frames(1);
		Assert.Equal(CAMERA_TYPES.JUST_LOOK_AT_BALL, manager.cameraType);
		AssertLooksAt(cam, ball.transform.position);
	}

	[Fact]
	public void ACameraTypeLeavesOnlyItsOwnViewCameraOn()
	{
		using var game = new GameRun();
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BatAndBowl);
		CameraManager manager = CameraManager.SharedInstance;

		Assert.Equal(CAMERA_TYPES.TOSS_CAMERA, manager.cameraType);
		// Of the view cameras below the main camera only the toss view is on; the main camera is off.
		Assert.Equal("TossCamera", string.Join(",", Enumerable.Range(0, manager.transform.childCount)
			.Select(i => manager.transform.GetChild(i).GetComponent<Camera>()).Where(c => c != null && c.enabled).Select(c => c.name)));
		Assert.False(manager.GetComponent<Camera>().enabled);
	}
}
