// Stand-in for the GameAnalytics SDK: each call is one line on standard output; nothing is sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void Initialize ()
		{
			Engine.Log ("[analytics] initialised");
		}

		public static void NewDesignEvent (string eventName)
		{
			Engine.Log ("[analytics] design event " + eventName);
		}
	}
}
