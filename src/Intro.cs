/*
 * Starts GameAnalytics and the intro movie, and preloads scene 1 with activation held back. After
 * the movie call and one frame, the fake splash appears and the preloaded scene may activate one
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class Intro : MonoBehaviour {
		public string introFile;
		public GameObject fakeSplash;
		AsyncOperation op;

		void Start () {
		GameAnalytics.Initialize ();
		StartCoroutine (PlayVideo ());

		op = SceneManager.LoadSceneAsync (1);
		op.allowSceneActivation = false;

		GAHelper.NewDesignEvent ("SplashScreen");
		
		}
	
	
	
	IEnumerator PlayVideo ()
	{
		Handheld.PlayFullScreenMovie (introFile, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		yield return new WaitForEndOfFrame ();
		fakeSplash.SetActive (true);
		Invoke ("ActiveScene", 1);
	}

		void ActiveScene ()
		{
				op.allowSceneActivation = true;
		}
}
