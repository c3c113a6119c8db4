/*
 * Static wrapper that forwards a design event name to GameAnalytics.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GAHelper : MonoBehaviour {

	public static void NewDesignEvent (string eventName)
	{
		GameAnalytics.NewDesignEvent (eventName);
	}
}
