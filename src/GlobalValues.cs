/// <summary>
/// Static game state shared across scripts; ResetGame zeroes score and level, clears pause and
/// acceleration flags, restores time scale 1 and then raises onRestart, leaving bestScore
/// untouched.
/// </summary>
public class GlobalValues
{
		public delegate void RestartGame ();

		public static event RestartGame onRestart;

		public static bool isGamePause;
		public static bool isAccelrating;
		public static  int currentScore { get; set;}
		public static  int bestScore {get; set; }
		public static int currentLevel = 0;
	
		public static void ResetGame ()
		{
				UnityEngine.Debug.LogWarning ("Reset");
				currentScore = 0;
				currentLevel = 0;
				isGamePause = false;
				isAccelrating = false;
		
				UnityEngine.Time.timeScale = 1;

		if (onRestart != null)
						onRestart ();
		}
}
