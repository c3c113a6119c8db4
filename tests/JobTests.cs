/*
 * Each fact starts a scene afresh through Game, which runs its first frame, then drives it with
 * button calls, single frames and runs of seconds. It asserts on the lines printed to standard
 * output (through Saw and Log), on the objects that Scenes holds, and on GlobalValues. Engine.Run
 * turns seconds into frames of 1/60 s, rounding to the nearest frame, so 0.5 s is 30 frames and
 * 4.5 s is 270 frames.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/GAME.md, on the example's scenes.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Splash_PlaysTheMovieAndActivatesTheGameOneSecondLater ()
	{
		Game (0);
		Saw ("[analytics] initialised", "[movie] intro.mp4 played full screen", "[analytics] design event SplashScreen");
		Assert.True (Scenes.fakeSplash.activeSelf);
		// The first frame already ran in Game. 0.95 s is 57 more frames, still short of one
		// second, so the game scene must not be built yet. The next 0.1 s adds 6 frames and
		// crosses the second.
		Engine.Run (0.95f);
		Assert.Null (Scenes.ui);
		Engine.Run (0.1f);
		Saw ("[scene] 1 activated");
	}

	[Fact]
	public void Home_ShowsOnlyTheHomePanelAndLabelsRefreshedEachFrame ()
	{
		var ui = Game ();
		Assert.Equal ("HomePanel", Scenes.Panels ());
		Saw ("[analytics] design event GameHome");
		// Comparing tuples checks both labels in one assertion. The labels start from a level of 1
		// and a score of 0.
		Assert.Equal (("1", "0"), (ui.LevelNo.text, ui.currentScoreText.text));
		GlobalValues.currentScore = 42;
		// A single frame is enough for the score label to pick up the new GlobalValues score.
		Engine.Frame ();
		Assert.Equal ("42", ui.currentScoreText.text);
	}

	[Fact]
	public void Play_ResetsTheValuesAndShowsHeaderAndInstructions ()
	{
		var ui = Game ();
		GlobalValues.currentScore = GlobalValues.currentLevel = 1;
		ui.PlayGame ();
		Saw ("[warning] Reset");
		Assert.Equal ((0, 0), (GlobalValues.currentScore, GlobalValues.currentLevel));
		Assert.Equal ("InstructionPanel, HeaderPanel", Scenes.Panels ());
	}

	[Fact]
	public void Drive_SpeedsUpToMaxSpeedWhileHeldThenBrakesToAStop ()
	{
		var ui = Game ();
		// Brick 0 stands on the road at x 0 in Level1, so hiding it lets the truck drive without a
		// crash.
		Scenes.bricks [0].gameObject.SetActive (false);
		ui.AccelrateBtnDown ();
		Engine.Run (2);
		// 1.5 s to reach 6 units a second (4.55 units), then 0.5 s at 6: 7.55 units.
		Assert.InRange (GlobalValues.currentScore, 750, 760);
		ui.AccelrateBtnUP ();
		Engine.Run (2);
		// Braking from 6 at 8 a second coasts 2.2 units more, then the truck stands.
		Assert.InRange (GlobalValues.currentScore, 970, 980);
		// The truck only moved forward, so the best score has followed the current score all the
		// way.
		Assert.Equal (GlobalValues.currentScore, GlobalValues.bestScore);
	}

	[Fact]
	public void LevelComplete_GoesToTheNextLevelThenWinsAfterTheLast ()
	{
		var ui = Game ();
		ui.PlayGame ();
		// Each brick sits in its own level, so hiding both clears both levels for the drive.
		foreach (var brick in Scenes.bricks)
			brick.gameObject.SetActive (false);
		ui.AccelrateBtnDown ();
		Engine.Run (4.5f);
		Saw ("[sound] levelcomplete at volume 1", "[analytics] design event GamePlay:LevelComplete1");
		// The success sound is kept for the last level; finishing level 1 gives only
		// levelcomplete.
		Assert.DoesNotContain ("[sound] success", Log);
		Assert.Equal (("Level2", "InstructionPanel, HeaderPanel"), (Scenes.ActiveLevel (), Scenes.Panels ()));
		int first = GlobalValues.currentScore;
		ui.AccelrateBtnDown ();
		Engine.Run (4.5f);
		Saw ("[sound] success at volume 1");
		Assert.Equal (("none", "CongratsPanel"), (Scenes.ActiveLevel (), Scenes.Panels ()));
		// The score carries on from level 1, and the congrats text shows it.
		Assert.InRange (GlobalValues.currentScore, 2 * first - 10, 2 * first + 10);
		// (?s) lets the dot match across the line breaks of the congrats text. The score must then
		// appear between ">" and "<".
		Assert.Matches ("(?s)YOU WIN.*>" + GlobalValues.currentScore + "<", ui.congratsText.text);
	}

	[Fact]
	public void Crash_OnABrickPutsTheTruckBackAtLevelOne ()
	{
		Game ();
		// Finish puts the truck at x 10, past the finish line, so Level2 is active and brick 1 is
		// in play.
		Finish ();
		GlobalValues.currentScore = 300;
		// Placing the truck on the brick makes their boxes overlap, so the next frame's trigger
		// pass reports the hit.
		Scenes.truck.position = Scenes.bricks [1].position;
		Engine.Frame ();
		Saw ("[sound] fail at volume 1", "[analytics] design event GamePlay:LevelFail2");
		Assert.Equal (("Level1", 0), (Scenes.ActiveLevel (), GlobalValues.currentScore));
		// x -9 is where Scenes placed the truck when it built the game scene.
		Assert.Equal ("(-9.00, 0.00, 0.00)", Scenes.truck.position.ToString ());
	}

	[Fact]
	public void Pause_StopsTimeAndTheTruckAndTheSameButtonResumes ()
	{
		var ui = Game ();
		ui.AccelrateBtnDown ();
		// Half a second of holding lets the truck gain speed, so standing still during the pause
		// shows that the pause stopped it.
		Engine.Run (0.5f);
		ui.PauseGame ();
		float x = Scenes.truck.position.x;
		Engine.Run (1);
		// With a time scale of 0, Time.deltaTime is 0, so 60 frames leave x unchanged.
		Assert.Equal ((0f, x, "PausePanel"), (Time.timeScale, Scenes.truck.position.x, Scenes.Panels ()));
		ui.PauseGame ();
		Engine.Run (0.5f);
		Assert.Equal ((1f, "HeaderPanel"), (Time.timeScale, Scenes.Panels ()));
		Assert.True (Scenes.truck.position.x > x);
	}

	[Fact]
	public void BackAndRestart_ReturnToLevelOneWithTimeRunning ()
	{
		var ui = Game ();
		Finish ();
		// Pausing first sets the time scale to 0, so the assertions show that back and restart
		// bring it back to 1.
		ui.PauseGame ();
		ui.OnClickBack ();
		Assert.Equal (("Level1", 1f, "HomePanel"), (Scenes.ActiveLevel (), Time.timeScale, Scenes.Panels ()));
		Finish ();
		ui.PauseGame ();
		ui.RestartGame ();
		Assert.Equal (("Level1", 1f, "InstructionPanel, HeaderPanel"), (Scenes.ActiveLevel (), Time.timeScale, Scenes.Panels ()));
	}

	[Fact]
	public void RateAndLike_OpenTheStorePageAndThePage ()
	{
		var ui = Game ();
		ui.RateUs ();
		ui.LikeUS ();
		Saw ("[url] https://play.google.com/store/apps/details?id=" + Application.identifier, "[url] fb://page/0000000000000000");
	}

	[Fact]
	public void Brick_WaitsItsDelayThenMovesAndIsBackAtTheStartWhenEnabled ()
	{
		Game ();
		var brick = Scenes.bricks [0];
		// 0.9 s plus the first frame is still inside the 1 s delay, so the brick sits at the limit
		// 3.
		Engine.Run (0.9f);
		Assert.Equal (3f, brick.position.y);
		Engine.Run (0.5f);
		// By now the brick has moved for about 0.4 s at 3 units a second, which puts it near y
		// 1.8.
		Assert.InRange (brick.position.y, 1.5f, 2.5f);
		// Turning its level off and on sends OnDisable and then OnEnable, and the test expects
		// these to reset the brick.
		brick.parent.gameObject.SetActive (false);
		brick.parent.gameObject.SetActive (true);
		Assert.Equal (3f, brick.position.y);
	}

	[Fact]
	public void Bee_FliesThePathInOrderAndJumpsBackToPointOne ()
	{
		Game ();
		Finish ();
		// Its level stands off the world's origin.
		Scenes.bees [0].parent.localPosition = new Vector3 (0, 1, 0);
		Engine.Frame ();
		var points = Scenes.beePath._transform;
		var bee = Scenes.bees [0];
		float nearest2 = 9, nearest3 = 9;
		// The bee flies right from point to point until it jumps back.
		for (float x = -9; bee.position.x >= x;) {
			x = bee.position.x;
			Engine.Frame ();
			nearest2 = Math.Min (nearest2, Vector3.SqrMagnitude (bee.position - points [1].position));
			nearest3 = Math.Min (nearest3, Vector3.SqrMagnitude (bee.position - points [2].position));
		}
		// A squared distance of 0.04 means the bee came within 0.2 units of each point.
		Assert.True (nearest2 < 0.04f && nearest3 < 0.04f);
		Assert.Equal (points [0].position.ToString (), bee.position.ToString ());
	}

	[Fact]
	public void Gizmos_DrawALineBetweenNeighbouringPoints ()
	{
		Game ();
		Finish ();
		Engine.DrawGizmos ();
		// Three points give two lines, one between each pair of neighbours, and no line closes the
		// loop.
		Assert.EndsWith ("[gizmo] line (-5.00, 3.00, 0.00) to (-2.00, -3.00, 0.00)\n[gizmo] line (-2.00, -3.00, 0.00) to (1.00, 3.00, 0.00)\n", Log);
	}

	[Fact]
	public void Scenery_CloudsDriftAndWrapAndTheSunTurns ()
	{
		Game ();
		var cloud = Scenes.clouds [0];
		// Cloud 0 drifts at 0.5 units a second and the sun turns 30 degrees a second, so one
		// second gives the expected deltas.
		float x = cloud.position.x, angle = Scenes.sun.localEulerAngles.z;
		Engine.Run (1);
		Assert.Equal (x - 0.5f, cloud.position.x, 3);
		Assert.Equal (angle + 30, Scenes.sun.localEulerAngles.z, 2);
		// One frame moves the cloud left by 0.5/60, about 0.0083, to about -12.003. That is past
		// the limit of 12, so the cloud wraps to x 12.
		cloud.localPosition = new Vector3 (-11.995f, 4, 0);
		Engine.Frame ();
		Assert.Equal ("(12.00, 4.00, 0.00)", cloud.position.ToString ());
	}

	[Fact]
	public void TestMover_MovesBySpeedEachSecondAndSnapsBackWithReset ()
	{
		Game ();
		// Objects made after the scene loads are woken by the next frame's Wake and started on
		// that same frame.
		var mover = new GameObject ("Mover").AddComponent<TestTranslate> ();
		var snapping = new GameObject ("Snapping").AddComponent<TestTranslate> ();
		mover.speed = snapping.speed = 6;
		mover.enableMove = snapping.enableMove = snapping.enableReset = true;
		Engine.Run (1);
		Assert.Equal (6f, mover.transform.position.x, 3);
		// 0.1 is a single frame's step, 6 × 1/60. With reset on, the snapping mover keeps only
		// that step.
		Assert.Equal (0.1f, snapping.transform.position.x, 3);
		// Each mover logs its step each frame.
		Assert.Equal (120, Log.Split ("   deltaTime = 0.016666668").Length - 1);
	}
}
