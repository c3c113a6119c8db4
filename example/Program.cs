// The console host: loads scene 0, runs its first frame, then turns each typed command into a
// button press, a run of frames, a screen size or the gizmo pass, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Each button name calls a UIManager method. A button is accepted only once Scenes.ui is set,
// which happens when the game scene is built.
var buttons = new Dictionary<string, Action<UIManager>> {
	["play"] = ui => ui.PlayGame (),
	["down"] = ui => ui.AccelrateBtnDown (),
	["up"] = ui => ui.AccelrateBtnUP (),
	["pause"] = ui => ui.PauseGame (),
	["back"] = ui => ui.OnClickBack (),
	["restart"] = ui => ui.RestartGame (),
	["rate"] = ui => ui.RateUs (),
	["like"] = ui => ui.LikeUS ()
};
Scenes.Register ();
Engine.Start (0);
Engine.Frame ();
Show ();
// The loop runs until input ends. Every accepted command is followed by Show; gizmos, bad numbers
// and unknown words skip it.
for (string line; (line = Console.ReadLine ()) != null;) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	Console.WriteLine ("> " + string.Join (" ", words));
	// The word count is appended to the first word, so "wait 0.5" becomes "wait2" and one
	// comparison checks both the name and the argument count. "wait" alone becomes "wait1" and is
	// reported as an unknown command.
	string command = words [0] + words.Length;
	if (command == "gizmos1") {
		Engine.DrawGizmos ();
		continue;
	} else if (command == "wait2" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0) {
		Engine.Run (seconds);
	} else if (command == "screen3" && int.TryParse (words [1], out int width) && int.TryParse (words [2], out int height) && width > 0 && height > 0) {
		Screen.width = width;
		Screen.height = height;
		// One frame runs after the resize so that scripts reading Screen can react before the
		// screen is printed.
		Engine.Frame ();
	} else if (buttons.ContainsKey (words [0]) && words.Length == 1 && Scenes.ui) {
		buttons [words [0]] (Scenes.ui);
		Engine.Frame ();
	} else {
		Console.WriteLine (command == "wait2" || command == "screen3" ? "bad number" : buttons.ContainsKey (words [0]) && words.Length == 1 ? "no buttons until the game has loaded" : "unknown command");
		continue;
	}
	Show ();
}

// Until the game scene exists, Show prints only the splash state; after that it prints panels,
// labels, movers and scenery.
static void Show ()
{
	var ui = Scenes.ui;
	if (!ui) {
		Console.WriteLine ("  splash: " + (Scenes.fakeSplash.activeSelf ? "fake splash shown" : "movie"));
		return;
	}
	Console.WriteLine ("  panels: " + Scenes.Panels () + " | level " + ui.LevelNo.text + " | score " + ui.currentScoreText.text + " | active level: "
		+ Scenes.ActiveLevel () + (ui._panels.congratsPanel.activeSelf ? " | congrats: " + ui.congratsText.text?.Replace ("\n", " ") : ""));
	// The truck, bricks, bees and clouds are listed only when active in the hierarchy, so the
	// objects of a hidden level drop out.
	var movers = new[] { Scenes.truck }.Concat (Scenes.bricks).Concat (Scenes.bees).Concat (Scenes.clouds).Where (m => m.gameObject.activeInHierarchy);
	Console.WriteLine ("  " + string.Join (" | ", movers.Select (m => m.name + " " + m.position)) + string.Format (CultureInfo.InvariantCulture,
		" | sun {0:F1} deg | camera size {1:F2} at y {2:F2} | time scale {3}", Scenes.sun.localEulerAngles.z, Scenes.mainCamera.orthographicSize, Scenes.mainCamera.transform.position.y, Time.timeScale));
}
