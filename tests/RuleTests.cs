/*
 * These facts test the rules behind the jobs: which collisions end a run, how the best score
 * survives a crash, brick limits and turning, BeePath's edge cases, and how the camera fits a
 * screen size. Each fact starts a fresh scene through Game.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void OnlyABrickEndsTheRun_ABeeDoesNot ()
	{
		Game ();
		// After Finish and one more second, Level2 is active. The truck is then put onto the bee
		// so their boxes overlap.
		Finish ();
		Engine.Run (1);
		Scenes.truck.position = Scenes.bees [0].position;
		Engine.Frame ();
		Assert.DoesNotContain ("[sound] fail", Log);
		Assert.Equal ("Level2", Scenes.ActiveLevel ());
	}

	[Fact]
	public void BestScore_StaysAfterACrash ()
	{
		var ui = Game ();
		ui.AccelrateBtnDown ();
		// Held from the start, the truck meets the brick 2 s later, then drives on from the start.
		Engine.Run (3);
		Saw ("[sound] fail");
		// 760 to 790 points is roughly 7.6 to 7.9 units of driving before the crash.
		Assert.InRange (GlobalValues.bestScore, 760, 790);
		Assert.True (GlobalValues.currentScore < GlobalValues.bestScore);
	}

	[Fact]
	public void Brick_StartsAtTheLimitItsIndexNamesAndTurnsAtEach ()
	{
		Game ();
		Finish ();
		var brick = Scenes.bricks [1];
		Assert.Equal (-3f, brick.position.y);
		float low = 0, high = 0;
		// 600 frames are 10 s, which at 3 units a second cover several 6-unit crossings, enough to
		// reach both limits.
		for (int frame = 0; frame < 600; frame++) {
			Engine.Frame ();
			low = System.Math.Min (low, brick.position.y);
			high = System.Math.Max (high, brick.position.y);
		}
		Assert.InRange (high, 3f, 3.05f);
		Assert.InRange (low, -3.05f, -3f);
	}

	[Fact]
	public void BeePath_WithNoPointsYieldsNothingAndWithOneYieldsItOnceAndDrawsNone ()
	{
		Game ();
		var path = new GameObject ("Path").AddComponent<BeePath> ();
		path._transform = new Transform[0];
		Assert.False (path.GetPath ().MoveNext ());
		path._transform = new[] { new GameObject ("Point1").transform };
		var once = path.GetPath ();
		Assert.True (once.MoveNext ());
		Assert.Same (path._transform [0], once.Current);
		Assert.False (once.MoveNext ());
		Engine.DrawGizmos ();
		Assert.DoesNotContain ("[gizmo]", Log);
	}

	[Fact]
	public void Camera_FitsAnotherAspect ()
	{
		Game ();
		Screen.width = 1280;
		Screen.height = 1024;
		Engine.Frame ();
		Assert.Equal (8.16f, Scenes.mainCamera.orthographicSize, 3);
		Assert.Equal (0.68f, Scenes.mainCamera.transform.position.y, 3);
	}
}
