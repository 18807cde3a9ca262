// The scene table, match side: the stadium scenes ("Feroz_Shah_Kotla", "Rajkot", "Mohali") and "InGame".
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GameManager.LoadLevel("InGame") loads the stadium of GroundIndex; the stadium's
/// LoadGameLogicScene loads "InGame" on top of it (additive). The stadium holds the ground's own
/// objects (its cameras by tag, the cheer girls, the time-of-day light); InGame holds the match: the
/// controller, the players, the ball, the cameras' logic, the effects and the match's own canvas
/// (toss, batsman out, target). The HUD and the selection screens are the kept menu Canvas's
/// (MenuScene). The 3D parts not wired here (art, and the positions no rule reads) are the
/// engine's blank objects.
/// </summary>
static class MatchScenes
{
	public static void Stadium()
	{
		Kit.Parts = false;
		Kit.Add<LoadGameLogicScene>("LoadGameLogicScene", null);
		// The time-of-day light: the sun, the ambient and the floodlights' emission by the hour, four
		// settings a day (the starts TimeOfDay.UpdateTOD's example uses) that it blends between.
		TimeOfDay tod = Kit.Add<TimeOfDay>("TimeOfDay", null);
		tod.m_fSunLight = Kit.Obj("Directional Light", null, typeof(Light)).GetComponent<Light>();
		tod.todParams = new List<TimeOfDay.TODParams>();
		for (int h = 0; h < 24; h += 6)
		{
			// The sun climbs 15 degrees an hour from below the horizon at midnight; the
			// floodlights' emission is lit at midnight and from 18, blended in between.
			Color lit = h % 18 == 0 ? Color.white : Color.black;
			tod.todParams.Add(new TimeOfDay.TODParams { m_fTimeStart = h, m_fSunAngle = 15f * (h - 6), m_fSunIntensity = h == 0 ? 0f : 1f,
				m_cSunColor = Color.white, m_cSkyColor = Color.white, m_cEquatorColor = Color.white, m_cGroundColor = Color.white,
				m_cHorizonColor = Color.white, m_cZenithColor = Color.white, m_fGradientFallOff = 1f, m_EmissionColor = lit,
				m_cCloudDiffuseColor = Color.white, m_cCloudAmbientColor = Color.white });
		}
		// The ground's cameras, found by tag: CameraManager keeps them for the nearest-camera
		// views (StadiumCamera) and the side views (sideCamera).
		for (int i = 0; i < 4; i++)
			Kit.Obj("StadiumCamera" + (i + 1), "StadiumCamera", null, typeof(Camera));
		for (int i = 0; i < 2; i++)
			Kit.Obj("SideCamera" + (i + 1), "sideCamera", null, typeof(Camera));
		// The cheer girls dance by tag (CheerGirls.StartCheerGirls plays each one's Animation).
		CheerGirls girls = Kit.Add<CheerGirls>("CheerGirls", null);
		for (int i = 0; i < 4; i++)
			Kit.Obj("CheerGirl" + (i + 1), "CheerGirls", girls.transform, typeof(Animation));
		Kit.Finish();
	}

	public static void InGame()
	{
		Kit.Parts = false;
		Transform prefabs = Kit.Child("Prefabs", null, false).transform;

		// ---- the ground's marks ----
		// The pitch lies in the ground's stage set: CameraSystem2's exit view looks at a target
		// whose parent is active.
		GameObject pitch = Kit.Obj("PITCH", Kit.Child("Ground", null).transform, typeof(BoxCollider), typeof(TargetType));
		pitch.GetComponent<TargetType>().TypeOfTarget = CAM_TARGET.PITCH;
		Kit.Obj("Ball - Shadow", null, typeof(MeshRenderer));
		Kit.Child("FireBallHitPoint", null);
		GameObject cursor = Kit.Obj("Ball_Cursor", "Ball_Cursor", null, typeof(BallCursor), typeof(Rigidbody), typeof(BoxCollider));
		// The cursor lies on the pitch (it is moved, not fallen); the player drags it within x -1
		// to 0.4 (initCursorPos's spread about a length mark) and z 5 to the shortest length mark.
		cursor.GetComponent<Rigidbody>().isKinematic = true;
		cursor.GetComponent<BallCursor>().xLimit = 1f;
		cursor.GetComponent<BallCursor>().yLimit = 22f;
		Kit.Obj("CursorMark", cursor.transform, typeof(MeshRenderer), typeof(Ball_Cursor_Animate));

		// ---- the ball ----
		GameObject ballObject = Kit.Obj("Ball", "Ball", null, typeof(BallScript), typeof(Rigidbody), typeof(BoxCollider),
			typeof(MeshRenderer), typeof(TargetType));
		ballObject.GetComponent<TargetType>().TypeOfTarget = CAM_TARGET.BALL;
		BallScript ball = ballObject.GetComponent<BallScript>();
		ball.BallCursor = cursor.transform;
		ball.target = cursor.transform;
		ball.PitchCollider = pitch.transform;
		ball.m_pitchCollider = pitch.GetComponent<BoxCollider>();
		ball.m_ballRigidbody = ballObject.GetComponent<Rigidbody>();
		ball.ballShadow = GameObject.Find("Ball - Shadow").transform;
		ball.FireBallHitPoint = GameObject.Find("FireBallHitPoint").transform;
		// The shot timing marks the accuracy ball is measured against (the nearest one names the
		// shot's timing), and the accuracy ball itself.
		Transform accuracy = Kit.Child("ShotAccuracy", null).transform;
		ball.shotAccuracyTypes = new[] { Kit.Child("EARLY", accuracy).transform, Kit.Child("PERFECT", accuracy).transform, Kit.Child("LATE", accuracy).transform };
		ball.Accuracy_Ball = Kit.Child("Accuracy_Ball", accuracy).transform;
		// The shot power factor, normal and lofted: the 0.5 of setShortPercentForNormalMode's example.
		ball.Range_Normal = new Vector2(0.5f, 0.5f);
		ball.Range_Loft = new Vector2(0.5f, 0.5f);

		// ---- the players ----
		BowlerScript bowler = Bowler(ballObject.transform);
		BatsmanScript batsman = Batsman();
		Runner runner = Runner();
		WicketKeeper keeper = WicketKeeper();
		ball.WicketKeeperGlovesPosition = keeper.BallPosition;
		Umpire umpire = Kit.Obj("Umpire", null, typeof(Umpire), typeof(Animation)).GetComponent<Umpire>();
		umpire.IdlePosition = Kit.Child("UmpireIdlePosition", null).transform;
		// One clip per UMPIRE_DECISION, in its order (the decision's value picks the clip).
		var decisions = (UMPIRE_DECISION[])Enum.GetValues(typeof(UMPIRE_DECISION));
		umpire.animationClip = new AnimationClip[decisions.Length];
		foreach (UMPIRE_DECISION d in decisions)
			umpire.animationClip[(int)d] = Clip(d.ToString());
		// The idle gesture plays at normal speed: its end after a decision moves the match on.
		umpire.idleAnimationSpeed = 1f;
		var fielders = new List<Fielder>();
		Transform field = Kit.Child("Fielders", null).transform;
		for (int i = 0; i < 9; i++)
			fielders.Add(Fielder("Fielder" + (i + 1), field, ballObject.transform, null));
		Fielder bowlerFielder = bowler.Fielder.GetComponent<Fielder>();

		// The batsman's stumps: a copy of the prefab the umpire replaces after a not-out call
		// ("Stumps_Batsman(Clone)").
		GameObject stumpsPrefab = Kit.Obj("Stumps_Batsman", "Stumps", prefabs, typeof(Stumps), typeof(Animation), typeof(BoxCollider));
		GameObject.Instantiate(stumpsPrefab);

		Zones();

		// ---- the controller ----
		InGamecontroller controller = Kit.Obj("InGamecontroller", null, typeof(InGamecontroller), typeof(AudioSource)).GetComponent<InGamecontroller>();
		controller.stumps = stumpsPrefab;
		var all = new List<Fielder>(fielders);
		all.Add(bowlerFielder);
		controller.Fielders = all.ToArray();
		// Two spots per fielding layout (right-hand batsman, left-hand batsman), one child spot
		// per fielder: a ring 60 units (30 m) round the middle of the pitch, 40 degrees apart,
		// mirrored for a left-hand batsman.
		controller.FieldingPositions = new Transform[controller.FieldingType.Length * 2];
		Transform layouts = Kit.Child("FieldingPositions", null).transform;
		for (int i = 0; i < controller.FieldingPositions.Length; i++)
		{
			Transform layout = Kit.Child(controller.FieldingType[i / 2] + (i % 2 == 0 ? "_RH" : "_LH"), layouts).transform;
			for (int f = 0; f < fielders.Count; f++)
				Kit.Child("Spot" + (f + 1), layout).transform.position = new Vector3((i % 2 == 0 ? 60f : -60f) * Mathf.Sin(f * 40f * Mathf.Deg2Rad),
					0f, 22f + 60f * Mathf.Cos(f * 40f * Mathf.Deg2Rad));
			controller.FieldingPositions[i] = layout;
		}
		controller.RunPositons = new Transform[4];
		// The creases the batsmen run between: 0 and 1 at the keeper's end (the batsman's stance),
		// 2 and 3 at the bowler's end, 22 yards on (44 units, about half a metre each), one lane
		// either side of the pitch.
		for (int i = 0; i < controller.RunPositons.Length; i++)
		{
			controller.RunPositons[i] = Kit.Child("RunPosition" + i, null).transform;
			controller.RunPositons[i].position = new Vector3(i % 2 == 0 ? -1f : 1f, 0f, i < 2 ? 0f : 44f);
		}
		controller.RunnerEnterPosition = Kit.Child("RunnerEnterPosition", null).transform;
		controller.BatsmanAnimationClips = new AnimationClip[41];
		for (int i = 0; i < controller.BatsmanAnimationClips.Length; i++)
			controller.BatsmanAnimationClips[i] = Clip(Enum.IsDefined(typeof(BATSMAN_STATES), i) ? ((BATSMAN_STATES)i).ToString() : "Clip" + i);

		// ---- cameras ----
		Cameras(bowler, ballObject.transform, pitch.transform, keeper);

		// ---- effects, banners, tutorials, controls ----
		EffectHandler effects = Kit.Add<EffectHandler>("EffectHandler", null);
		effects.glowRight = Kit.Obj("glowRight", effects.transform, typeof(MeshRenderer));
		effects.glowLeft = Kit.Obj("glowLeft", effects.transform, typeof(MeshRenderer));
		effects.EffectType = Kit.Obj("EffectType", effects.transform, typeof(MeshRenderer), typeof(Animation));
		effects.Yellow_Patch = Kit.Obj("Yellow_Patch", effects.transform, typeof(MeshRenderer));
		effects.BlurEffect = Kit.Obj("BlurEffect", effects.transform, typeof(MeshRenderer));
		effects.effectCamera = Kit.Add<Camera>("effectCamera", effects.transform);
		effects.EffectUmpireDecision = effects.EffectType.GetComponent<Animation>();
		Kit.Add<Effects>("Effects", null);
		Kit.Add<Banners>("Banners", null);
		Kit.Add<Tutorial>("Tutorial", null);
		Kit.Add<TapControl>("TapControl", null).BallCursorTrans = cursor.transform;
		BallIndicator(cursor.transform);
		BoundaryCheck boundary = Kit.Add<BoundaryCheck>("BoundaryCheck", null);
		boundary.Ball = ballObject.transform;
		boundary.Pitch = pitch.transform;
		RandomiseFilederAndBatsManIdlePos idle = Kit.Add<RandomiseFilederAndBatsManIdlePos>("RandomiseIdlePos", null);
		idle.Fielders = fielders.ToArray();
		idle.BatsMan = new[] { batsman };
		ChallengesEffects challenge = Kit.Add<ChallengesEffects>("ChallengesEffects", null);
		challenge.AwesomeText = Kit.Child("AwesomePlane", challenge.transform);
		Tutorials(cursor, batsman);

		// ---- the match's canvas ----
		Kit.Parts = true;
		Transform canvas = Kit.Child("InGameCanvas", null).transform;
		controller.TossWinPanel = Kit.Add<TossWin>("TossWin", canvas, false);
		Kit.Button("Bat", controller.TossWinPanel.transform).onClick.AddListener(controller.TossWinPanel.OnClickBattingButton);
		Kit.Button("Bowl", controller.TossWinPanel.transform).onClick.AddListener(controller.TossWinPanel.OnClickBowlingButton);
		controller.TossLosePanel = Kit.Add<TossLose>("TossLose", canvas, false);
		Kit.Button("Next", controller.TossLosePanel.transform).onClick.AddListener(controller.TossLosePanel.OnNextButtonClick);
		controller.BatsmanOutPanel = Kit.Add<BatsmanOut>("BatsmanOut", canvas, false);
		Kit.Button("Next", controller.BatsmanOutPanel.transform).onClick.AddListener(controller.OnBatsmanOutNextButtonClick);
		ShowTargetScoreToPlayer target = Kit.Add<ShowTargetScoreToPlayer>("ShowTargetScore", canvas);
		target.Target = new[] { Kit.Text("Target0", target.transform), Kit.Text("Target1", target.transform) };
		Kit.Finish();
	}

	/// <summary>
	/// The ground's trigger and collision zones BallScript tells apart by tag (the engine
	/// detects no contact: a run hands the zone's Collider to the ball's OnTriggerEnter /
	/// OnTriggerExit / OnCollisionEnter, as the engine would).
	/// </summary>
	static void Zones()
	{
		Transform zones = Kit.Child("Zones", null).transform;
		foreach (string tag in new[] { "Ground", "StadiumBoundary", "BackSide", "HideBall", "Wide", "FunRun", "AccuracyZone",
			"cameraDeadZone", "CameraBoundary", "Fielder_DeadZone", "Run_1", "Run_2" })
			// The wide zone behind the batsman is the one BallScript knows by name.
			Kit.Obj(tag == "Wide" ? "Wide - Collider" : tag, tag, zones, typeof(BoxCollider));
	}

	/// <summary>
	/// The StateMachineControl behaviour on a state: it clears parameters by the state's tag.
	/// </summary>
	static StateMachineControl Control()
	{
		return ScriptableObject.CreateInstance<StateMachineControl>();
	}

	static AnimationClip Clip(string name)
	{
		return new AnimationClip { name = name };
	}

	static AnimationClip[] Clips(string prefix, int count)
	{
		var clips = new AnimationClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = Clip(prefix + i);
		return clips;
	}

	static Transform[] Spots(string name, Transform parent, int count, params Type[] types)
	{
		var spots = new Transform[count];
		for (int i = 0; i < count; i++)
			spots[i] = Kit.Obj(name + i, parent, types).transform;
		return spots;
	}

	/// <summary>
	/// The bowler: his Animation on the root, the model's Animator and skin below, and the
	/// fielder he turns into after the delivery (a Fielder with Bowler set).
	/// </summary>
	static BowlerScript Bowler(Transform ball)
	{
		BowlerScript bowler = Kit.Obj("Bowler", "Bowler", null, typeof(BowlerScript), typeof(Animation)).GetComponent<BowlerScript>();
		Transform t = bowler.transform;
		GameObject model = Kit.Obj("BowlerModel", t, typeof(Animator), typeof(SkinnedMeshRenderer));
		bowler.Bowler_Animator = model.GetComponent<Animator>();
		// BowlerAnimation's BowlerType: 0 idle, 1 the pace run-up, 3 the spin run-up
		// (BowlerScript.idleToRunPose waits for "Idle").
		var controller = new RuntimeAnimatorController();
		controller.Add("Idle", null, "BowlerType", 0);
		controller.Add("Idle To Run", null, "BowlerType", 1);
		controller.Add("Spin Idle To Run", null, "BowlerType", 3);
		bowler.Bowler_Animator.runtimeAnimatorController = controller;
		bowler.SkinMeshRenderer = model.GetComponent<SkinnedMeshRenderer>();
		bowler.animation_Parent = bowler.GetComponent<Animation>();
		bowler.animation_Child = Kit.Add<Animation>("BowlerRig", t);
		// animationClip: the run-up poses at 11 to 14 (fast 11/13, spin 12/14, left/right side).
		bowler.animationClip = Clips("BowlerClip", 15);
		bowler.ball = ball;
		bowler.BallToThrow = ball;
		bowler.BallReleasePosition = Kit.Child("BallReleasePosition", t).transform;
		bowler.SpinPos = Spots("SpinPos", t, 2);
		Transform marks = Kit.Child("BowlerMarks", null).transform;
		bowler.Spin_BowlerPos = Spots("Spin_BowlerPos", marks, 2);
		bowler.Fast_BowlerPos = Spots("Fast_BowlerPos", marks, 2);
		bowler.FastBowlerPos = bowler.Fast_BowlerPos[0];
		bowler.SpinBowlerPos = bowler.Spin_BowlerPos[0];
		bowler.ReturnBackLeftPosition = Kit.Child("ReturnBackLeftPosition", marks).transform;
		bowler.ReturnBackRightPosition = Kit.Child("ReturnBackRightPosition", marks).transform;
		bowler.Fielder = Fielder("BowlerFielder", null, ball, t).gameObject;
		return bowler;
	}

	static Fielder Fielder(string name, Transform parent, Transform ball, Transform bowler)
	{
		Fielder f = Kit.Obj(name, "Fielder_Body", parent, typeof(Fielder), typeof(CharacterController), typeof(Animation)).GetComponent<Fielder>();
		f.Fielder_Animator = Kit.Add<Animator>("FielderModel", f.transform);
		// FielderAnimation's values: ResetFielder 1 idle (its tag clears the catch, appeal and
		// throw values), FielderCatch 3 the catch, FielderAppeal 1 the appeal Fielder.appeal waits on.
		var controller = new RuntimeAnimatorController();
		controller.Add("Fielder@idle", "ResetFielder", "ResetFielder", 1, null, Control());
		controller.Add("Fielder@catch", null, "FielderCatch", 3);
		controller.Add("Fielder@appeal_1", null, "FielderAppeal", 1);
		f.Fielder_Animator.runtimeAnimatorController = controller;
		f.animaton = f.GetComponent<Animation>();
		f._characterController = f.GetComponent<CharacterController>();
		f.DummyballPosition = Kit.Obj("DummyballPosition", f.transform, typeof(MeshRenderer)).transform;
		f.NearPointToBall = Kit.Obj("NearPointToBall", "NearPointToBall", f.transform, typeof(BoxCollider), typeof(NearPointScript)).transform;
		f.Swipe = Kit.Child("Swipe", f.transform).transform;
		f.Ball = ball;
		// Only the bowler's own fielder has a Bowler; for the others it stays empty.
		f.Bowler = bowler != null ? bowler : Kit.None("Bowler");
		// The over-arm throw's timings: pick-up slide ends, throw released, ball shown in hand
		// from Val[3] to Val[2].
		f.Val = new[] { 0.3f, 0.6f, 0.8f, 0.3f };
		return f;
	}

	static BatsmanScript Batsman()
	{
		BatsmanScript batsman = Kit.Add<BatsmanScript>("Batsman", null);
		Transform t = batsman.transform;
		batsman.Player = Kit.Add<Animator>("BatsmanModel", t);
		// BatsmanState takes the BATSMAN_STATES value: the stand between runs (RUNNER_STAND) is
		// the runner clip InGameScore.OnRunToggle looks at, a run (RUN) leaves it.
		var controller = new RuntimeAnimatorController();
		controller.Add("BatsMan@Runner", null, "BatsmanState", (int)BATSMAN_STATES.RUNNER_STAND);
		controller.Add("BatsMan@Run", null, "BatsmanState", (int)BATSMAN_STATES.RUN);
		batsman.Player.runtimeAnimatorController = controller;
		batsman.PlayerBody = Kit.Child("PlayerBody", batsman.Player.transform).transform;
		batsman.Bat = Kit.Obj("Bat", "Bat", batsman.PlayerBody, typeof(BoxCollider)).transform;
		batsman.EnterPosition = Kit.Child("BatsmanEnterPosition", null).transform;
		return batsman;
	}

	static Runner Runner()
	{
		Runner runner = Kit.Obj("Runner", null, typeof(Runner), typeof(Animation), typeof(BoxCollider), typeof(CharacterController)).GetComponent<Runner>();
		GameObject model = Kit.Obj("RunnerModel", runner.transform, typeof(Animator), typeof(SkinnedMeshRenderer));
		runner.Runner_Animator = model.GetComponent<Animator>();
		runner.skinnedMeshRenderer = model.GetComponent<SkinnedMeshRenderer>();
		runner.Batsman_Model = model.transform;
		return runner;
	}

	static WicketKeeper WicketKeeper()
	{
		WicketKeeper keeper = Kit.Obj("WicketKeeper", null, typeof(WicketKeeper), typeof(Animation)).GetComponent<WicketKeeper>();
		Transform t = keeper.transform;
		// The model is the keeper's first child, with the Animation StartWicketKeeper takes.
		GameObject model = Kit.Obj("WicketKeeperModel", t, typeof(Animation), typeof(Animator));
		keeper.animaton = model.GetComponent<Animation>();
		keeper.Wicket_Keeper_Animator = model.GetComponent<Animator>();
		// SwitchAnimation's values: ResetFromStumping 1 idle, WicketKeeperState 4/3 catch right/left,
		// 6/5 dive right/left, 10/9 stump right/left, 2 appeal, 1 jump catch. A catch, dive or
		// appeal returns to idle when played; a stumping and the jump catch hold their last frame.
		var controller = new RuntimeAnimatorController();
		controller.Add("Idle", "FielderIdle", "ResetFromStumping", 1, null, Control());
		controller.Add("Catch Right", null, "WicketKeeperState", 4, "Idle");
		controller.Add("Catch Left", null, "WicketKeeperState", 3, "Idle");
		controller.Add("Dive Right", null, "WicketKeeperState", 6, "Idle");
		controller.Add("Dive Left", null, "WicketKeeperState", 5, "Idle");
		controller.Add("Stump Right", "Stump", "WicketKeeperState", 10, null, Control());
		controller.Add("Stump Left", "Stump", "WicketKeeperState", 9, null, Control());
		controller.Add("Appeal", null, "WicketKeeperState", 2, "Idle");
		controller.Add("Catch Jump", null, "WicketKeeperState", 1);
		keeper.Wicket_Keeper_Animator.runtimeAnimatorController = controller;
		keeper.BallPosition = Kit.Obj("BallPosition", model.transform, typeof(MeshRenderer)).transform;
		// The keeper's body, catching spot and the two sides he dives to, told apart by tag.
		foreach (string tag in new[] { "Wk_Body", "WK_catchPos", "WK_RightSide", "WK_LeftSide" })
			Kit.Obj(tag, tag, model.transform, typeof(BoxCollider));
		Transform marks = Kit.Child("WicketKeeperMarks", null).transform;
		keeper.IdlePosition = Kit.Child("IdlePosition", marks).transform;
		keeper.RightSidePosition = Kit.Child("RightSidePosition", marks).transform;
		keeper.LeftSidePosition = Kit.Child("LeftSidePosition", marks).transform;
		keeper.RH_StumpingPosition = Kit.Child("RH_StumpingPosition", marks).transform;
		keeper.LH_StumpingPosition = Kit.Child("LH_StumpingPosition", marks).transform;
		keeper.StumpPosition = Kit.Child("StumpPosition", marks).transform;
		return keeper;
	}

	/// <summary>
	/// The main camera carries the three camera scripts that drive it (CameraManager,
	/// CameraSystem2, CamManager: each takes its own object's Camera, and Camera.main), with the
	/// view cameras CameraManager switches to below it; the camera data (CameraPlacementController
	/// with the CamSo asset, CamConfig) and the anchors and targets CameraSystem2 looks up.
	/// </summary>
	static void Cameras(BowlerScript bowler, Transform ball, Transform pitch, WicketKeeper keeper)
	{
		GameObject main = Kit.Obj("Main Camera", "MainCamera", null, typeof(Camera), typeof(Animation), typeof(AudioSource),
			typeof(CameraManager), typeof(CameraSystem2), typeof(CamManager));
		Transform t = main.transform;
		CameraManager manager = main.GetComponent<CameraManager>();
		foreach (string name in new[] { "EntireGroundViewCamera", "UmpireDecisionCamera", "WK_RH_StumpingCamera", "WK_LH_StumpingCamera",
			"DissapointCamera", "ExitCamera", "BatsmanEnteringCamera", "CheerGirlsCamera", "TossCamera", "FieldViewCamera",
			"BatsManRunningCamera", "BowlerReturnBackCamera", "ShotAccuracyCamera", "EndCamera" })
			typeof(CameraManager).GetField(name).SetValue(manager, Kit.Obj(name, t, typeof(Camera), typeof(Animation)).GetComponent<Camera>());
		manager.fasterClip = Clip("fasterClip");
		manager.spinnerClip = Clip("spinnerClip");
		manager.backViewClip = Clip("backViewClip");
		manager.BallFollowCam = Kit.Child("BallFollowCam", null).transform;
		manager.ExitCamPos = Kit.Child("ExitCamPos", null).transform;
		// The camera's target is set by the view that follows something; none at the start.
		manager.target = Kit.None("target");

		// CameraSystem2's anchors (one FOR_SHOTS anchor, shot slot CAM_POS_1, under an active
		// parent) and look-at targets (the ball and the pitch carry TargetType).
		CameraSystem2 system = main.GetComponent<CameraSystem2>();
		Transform anchors = Kit.Child("CameraAnchors", null).transform;
		PossitionType shots = Kit.Add<PossitionType>("CamPos_Shots", anchors);
		shots.CamPos = CAM_POS.FOR_SHOTS;
		shots.ShotPos = SHOTS_CAMERA_POS.CAM_POS_1;
		system.CamPos.Add(shots);
		system.Targets.Add(ball.GetComponent<TargetType>());
		system.Targets.Add(pitch.GetComponent<TargetType>());
		// The side and bowler-pitch anchors become Cur_CamPos too, which must carry a PossitionType
		// (the one shot slot).
		system.EastSideCam = Spots("EastSideCam", anchors, 2, typeof(PossitionType));
		system.WestSideCam = Spots("WestSideCam", anchors, 2, typeof(PossitionType));
		system.BowlerPitchCam = Spots("BowlerPitchCam", anchors, 2, typeof(PossitionType));
		system.WicketPos = keeper.StumpPosition;
		system.Bowler = bowler.transform;
		system.Center = pitch;
		system.Ball = ball;
		system.UmpireCam = manager.UmpireDecisionCamera;
		// No shot camera is chosen before the first ball is hit.
		system.Cur_CamPos = Kit.None("Cur_CamPos");

		CamManager cam = main.GetComponent<CamManager>();
		cam.Target = pitch;
		cam.Center = pitch;
		cam.Bowler = bowler.transform;
		cam.Ball = ball;
		cam.MyCam = main.GetComponent<Camera>();
		cam.WicketPos = keeper.StumpPosition.gameObject;
		cam.ExtraCameras = new[] { manager.ExitCamera };
		cam.BowlerToPitchObj = Kit.Add<CameraTrasitionFromBowlerToPitch>("BowlerToPitchObj", null).transform;
		cam.BowlerToPitchObj.GetComponent<CameraTrasitionFromBowlerToPitch>().pitchCenter = pitch;
		cam.CameraPosForShots = shots.transform;

		CameraPlacementController placement = Kit.Add<CameraPlacementController>("CameraPlacementController", null);
		placement.DataFile = Resources.Load<CamSo>(Assets.CamSo);
		placement.IdlePos = Kit.Child("CamIdlePos", placement.transform).transform;
		// CamConfig's look-at targets: 0 the pitch, 1 the bowler, 2 the ball, 3 the tutorial view.
		CamConfig config = Kit.Add<CamConfig>("CamConfig", null);
		config.TargetsToLookAt = new[] { pitch, bowler.transform, ball, shots.transform };
		MoveCamForBowler follow = Kit.Add<MoveCamForBowler>("MoveCamForBowler", null);
		follow.MainCam = main.GetComponent<Camera>();
		// The follow paths: 0 for a pace bowler, 1 for a spinner.
		for (int i = 0; i < 2; i++)
		{
			Transform path = Kit.Child(i == 0 ? "FastBowlerPath" : "SpinBowlerPath", follow.transform).transform;
			follow.Bowler.Add(new PosForBowler { Parent = path.name, StartingPos = Kit.Child("StartingPos", path).transform, EndPos = Kit.Child("EndPos", path).transform });
		}
		Kit.Add<MoveWithBowler>("MoveWithBowler", null).Target = bowler.transform;
	}

	/// <summary>
	/// The bowling indicator: five length marks (BALL_LENGTH_TYPES), seven power bars, five
	/// marker spots.
	/// </summary>
	static void BallIndicator(Transform cursor)
	{
		BallIndicatorScript indicator = Kit.Add<BallIndicatorScript>("BallIndicator", null);
		Transform t = indicator.transform;
		// The five lengths (BALL_LENGTH_TYPES: 0 and 1 short, 4 the yorker) 4 units (2 m) apart
		// up the pitch from the batsman's crease (z 0): the yorker at 6, within the cursor's z
		// from 5, the shortest at 22, half way.
		indicator.BallLengthTypes = Spots("BallLength", t, 5);
		for (int i = 0; i < 5; i++)
			indicator.BallLengthTypes[i].position = new Vector3(0f, 0f, 22f - 4f * i);
		// The speed bar's range ("max 150 and min 110", GetBowlingspeed); the spin sweep turns
		// one radian a second.
		indicator.bowlingMaxSpeed = 150;
		indicator.bowlingMinSpeed = 110;
		indicator.Speed_1 = 1f;
		indicator.BallCursorTrans = cursor;
		indicator.Pos = Spots("Pos", t, 5);
		indicator.MainPos = indicator.Pos[0];
		indicator.PowerIndicator = Kit.Child("PowerIndicator", t);
		indicator.PowerBars = new GameObject[7];
		for (int i = 0; i < indicator.PowerBars.Length; i++)
			indicator.PowerBars[i] = Kit.Child("PowerBar" + i, indicator.PowerIndicator.transform);
		indicator.ArrowBall = Kit.Child("ArrowBall", t);
		indicator.Tutobj = Kit.Child("Tutobj", t, false);
		indicator.BallDirectionObj = Kit.Child("BallDirectionObj", t);
		indicator.SpinDirObj = Kit.Child("SpinDirObj", t).transform;
		indicator.Indicator = Kit.Child("Indicator", t).transform;
		indicator.swipeIndicator = Kit.Child("swipeIndicator", t).transform;
		indicator.HideObj = new[] { indicator.ArrowBall };
	}

	/// <summary>
	/// The batting hand tutorial (move, loft, swipe, tap hints) and the bowling one (marker,
	/// power, direction); the hint texts are the inspector's, in the order the code shows them.
	/// </summary>
	static void Tutorials(GameObject cursor, BatsmanScript batsman)
	{
		Kit.Parts = true;
		BatsManHandTutorial batting = Kit.Add<BatsManHandTutorial>("BatsManHandTutorial", null);
		batting.BallCursor = cursor;
		batting.Player = batsman.gameObject;
		batting.TextToShow = new[] { "MOVE THE BATSMAN WITH THE ARROWS", "TAP LOFT TO HIT THE BALL IN THE AIR", "SWIPE TO PLAY A SHOT", "TAP TO PLAY A SHOT" };
		batting.cam = Camera.main;
		// Three tutorial balls: the three scripted deliveries of BallIndicatorScript and the
		// three shot taps (left, right, straight).
		batting.MaxTimeToShowTut = 3;
		// The 3D buttons the player taps (found by name under the tap): the loft hint's Loft, the
		// tap hint's two shot buttons.
		batting.LoftTut = Kit.Child("LoftTut", batting.transform, false);
		Kit.Add<BoxCollider>("Loft", batting.LoftTut.transform);
		// The hints are hidden until the code shows them.
		batting.HandTutorial = Kit.Child("HandTutorial", batting.transform, false);
		batting.MovementTut = Kit.Child("MovementTut", batting.transform, false);
		batting.TextHolder = Kit.Child("TextHolder", batting.transform, false);
		batting.TapImage = Kit.Child("TapImage", batting.transform, false);
		batting.Tap1TutHand = Kit.Child("Tap1TutHand", batting.transform, false);
		batting.Tap2TutHand = Kit.Child("Tap2TutHand", batting.transform, false);
		batting.LeftButton = Kit.Add<BoxCollider>("LeftShot", batting.transform);
		batting.RightButton = Kit.Add<BoxCollider>("RightShot", batting.transform);
		// The trigger on the bowler's run-up that arms the shot hint as he delivers.
		Kit.Obj("BatsManTutorial", null, typeof(BoxCollider), typeof(BatsManTutorial));
		BowlingHandTutorial bowling = Kit.Add<BowlingHandTutorial>("BowlingHandTutorial", null);
		bowling.textForTut = new[] { "PLACE THE MARKER WHERE THE BALL SHOULD PITCH", "TAP TO SET THE BOWLING SPEED", "SET THE SPIN DIRECTION" };
		bowling.MaxTimeToShowTut = 3;
		bowling.MarkerTut = Kit.Child("MarkerTut", bowling.transform, false);
		bowling.PowerTut = Kit.Child("PowerTut", bowling.transform, false);
		bowling.DirTut = Kit.Child("DirTut", bowling.transform, false);
		Kit.Parts = false;
	}
}
