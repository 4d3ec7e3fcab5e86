// Stand-in for the Facebook SDK: nothing here initializes it, and an app event is logged, not sent.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsInitialized { get { return false; } }

		public static void LogAppEvent (string logEvent, float? valueToSum, Dictionary<string, object> parameters)
		{
			Debug.Log("Facebook event: " + logEvent);
		}
	}
}
