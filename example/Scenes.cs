// The host's part: the two scenes built in code, as the editor's scene files would hold them, and
// registered as the build settings; the fields and the two functions are what the host prints
// and presses.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The builders fill these static fields, and the host and the tests read them afterwards.
/// </summary>
public static class Scenes
{
	public static GameObject fakeSplash;
	public static UIManager ui;
	public static Camera mainCamera;
	public static LevelManager levels;
	public static BeePath beePath;
	public static Transform truck, sun;
	public static Transform[] bricks, bees, clouds;

	/// <summary>
	/// Index 0 is the splash and index 1 the game. Engine.Start and SceneManager.LoadSceneAsync
	/// look builders up by these keys.
	/// </summary>
	public static void Register ()
	{
		Engine.Scenes [0] = Splash;
		Engine.Scenes [1] = Game;
	}

	/// <summary>The panels that show, by name.</summary>
	public static string Panels ()
	{
		var p = ui._panels;
		// Panels are listed in a fixed order by their own activeSelf flag only, so a panel shows
		// up even if its parent is hidden.
		return string.Join (", ", new[] { p.InstructionPanel, p.PausePanel, p.HomePanel, p.HeaderPanel, p.congratsPanel }.Where (o => o.activeSelf).Select (o => o.name));
	}

	public static string ActiveLevel ()
	{
		var all = levels.transform;
		// The result is the first child of LevelManager whose own flag is active, or "none" if no
		// child is active or there are no children.
		return Enumerable.Range (0, all.childCount).Select (all.GetChild).FirstOrDefault (l => l.gameObject.activeSelf)?.name ?? "none";
	}

	static GameObject Make (string name, Transform parent, float x = 0, float y = 0)
	{
		var o = new GameObject (name);
		// The parent is set before localPosition, so x and y are relative to the parent, whose
		// position is added in Transform.position.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3 (x, y, 0);
		return o;
	}

	static void Splash ()
	{
		// The splash has no UIManager, so ui is cleared here; a null ui is how Show and the button
		// check recognise the splash.
		ui = null;
		var intro = Make ("Intro", null).AddComponent<Intro> ();
		intro.introFile = "intro.mp4";
		// The fake splash is built hidden; Intro is handed the same object the host reports.
		intro.fakeSplash = fakeSplash = Make ("FakeSplash", null);
		fakeSplash.SetActive (false);
	}

	static void Game ()
	{
		mainCamera = Make ("Main Camera", null).AddComponent<Camera> ();
		// The camera stands at z -10, in front of the objects at z 0, and starts at y 0.
		mainCamera.transform.localPosition = Vector3.forward * -10;
		mainCamera.gameObject.AddComponent<CameraPixelPerfect> ();

		var sound = Make ("SoundManager", null).AddComponent<SoundManager> ();
		sound.audioSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.sucess = new AudioClip { name = "success" };
		sound.fail = new AudioClip { name = "fail" };
		sound.levelcomplete = new AudioClip { name = "levelcomplete" };

		ui = Make ("UIManager", null).AddComponent<UIManager> ();
		ui._panels = new GamePanels {
			InstructionPanel = Make ("InstructionPanel", ui.transform),
			PausePanel = Make ("PausePanel", ui.transform),
			HomePanel = Make ("HomePanel", ui.transform),
			HeaderPanel = Make ("HeaderPanel", ui.transform),
			congratsPanel = Make ("CongratsPanel", ui.transform)
		};
		// The level and score labels sit under HeaderPanel, and the congrats text under
		// CongratsPanel, so each is hidden along with its panel.
		ui.LevelNo = Make ("LevelNo", ui._panels.HeaderPanel.transform).AddComponent<Text> ();
		ui.currentScoreText = Make ("Score", ui._panels.HeaderPanel.transform).AddComponent<Text> ();
		ui.congratsText = Make ("CongratsText", ui._panels.congratsPanel.transform).AddComponent<Text> ();

		// The road is y = 0, where the truck starts (start_Y keeps its default).
		var truckObject = Make ("Truck", null, -9, 0);
		var movement = truckObject.AddComponent<TruckMovement> ();
		movement.maxSpeed = 6;
		movement.accelration = 4;
		movement.breakPower = 8;
		truckObject.AddComponent<TruckPhysics> ();
		// The truck's trigger box is 2 units wide and 1 unit high, centred on the truck.
		truckObject.AddComponent<Collider2D> ().size = new Vector2 (2, 1);
		foreach (var part in new[] { "Body", "Cabin", "BackTyre", "FrontTyre" })
			Make (part, truckObject.transform);
		truck = truckObject.transform;

		levels = Make ("LevelManager", null).AddComponent<LevelManager> ();
		var level1 = Make ("Level1", levels.transform);
		var level2 = Make ("Level2", levels.transform);
		// Brick 0 in Level1 stands at x 0, starts at limit index 0 (y 3) and waits 1 s. Brick 1 in
		// Level2 stands at x 5, starts at index 1 (y -3) and waits 2 s.
		bricks = new[] { Brick (level1, 0, 0, 1), Brick (level2, 5, 1, 2) };
		beePath = Make ("BeePath", level2.transform).AddComponent<BeePath> ();
		// The three points zigzag from (-5, 3) down to (-2, -3) and up to (1, 3), relative to
		// BeePath inside Level2.
		beePath._transform = new[] {
			Make ("Point1", beePath.transform, -5, 3).transform,
			Make ("Point2", beePath.transform, -2, -3).transform,
			Make ("Point3", beePath.transform, 1, 3).transform
		};
		var bee = Make ("Bee", level2.transform).AddComponent<BeeMovement> ();
		bee.beePath = beePath;
		bee.speed = 2;
		// The bee has a box like the bricks, and RuleTests checks that touching it ends no run.
		bee.gameObject.AddComponent<Collider2D> ().size = new Vector2 (0.5f, 0.5f);
		bees = new[] { bee.transform };

		// Cloud 0 at (-4, 4) drifts at 0.5 units a second and cloud 1 at (5, 3.5) at 0.8. Both
		// wrap at a limit of 12.
		clouds = new[] { Cloud (-4, 4, 0.5f), Cloud (5, 3.5f, 0.8f) };
		var sunObject = Make ("Sun", null, 8, 4);
		// The tests expect the sun to turn 30 degrees per second of scaled time.
		sunObject.AddComponent<SunRotation> ().rotationSpeed = 30;
		sun = sunObject.transform;
	}

	/// <summary>A brick crossing the road between y = 3 and y = -3.</summary>
	static Transform Brick (GameObject level, float x, int startYIndex, float startDelay)
	{
		var brick = Make ("Brick", level.transform, x, 0).AddComponent<BrickMovement> ();
		// Limit 0 is y 3 and limit 1 is y -3, so each brick crosses the road at y 0 from above and
		// from below in turn.
		brick.position_Limmit = new float[] { 3, -3 };
		brick.startYIndex = startYIndex;
		brick.startDelay = startDelay;
		brick.speed = 3;
		// The brick's box is half a unit wide and one unit high.
		brick.gameObject.AddComponent<Collider2D> ().size = new Vector2 (0.5f, 1);
		return brick.transform;
	}

	/// <summary>
	/// Clouds are roots, not children of a level, so they stay visible whichever level is active.
	/// </summary>
	static Transform Cloud (float x, float y, float speed)
	{
		var cloud = Make ("Cloud", null, x, y).AddComponent<Cloud> ();
		cloud.cloudSpeed = speed;
		cloud.positionLimits = 12;
		return cloud.transform;
	}
}
