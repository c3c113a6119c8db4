using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>What the tests share: the example's scenes started afresh, and what they show.</summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	protected string Log {
		get { return output.ToString (); }
	}

	protected void Saw (params string[] lines)
	{
		foreach (var line in lines)
			Assert.Contains (line, Log);
	}

	/// <summary>The scene after its first frame, the game's values as at a new start.</summary>
	protected UIManager Game (int scene = 1)
	{
		Console.SetOut (output);
		GlobalValues.currentScore = GlobalValues.bestScore = GlobalValues.currentLevel = 0;
		GlobalValues.isAccelrating = false;
		Scenes.Register ();
		Engine.Start (scene);
		Engine.Frame ();
		return Scenes.ui;
	}

	/// <summary>Puts the truck past the finish line, as a drive would.</summary>
	protected static void Finish ()
	{
		Scenes.truck.localPosition = new Vector3 (10, 0, 0);
		Engine.Frame ();
	}
}
