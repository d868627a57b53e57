// Stand-in for the Prime31 Flurry analytics plug-in: logging an event prints it with its values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("Analytics event " + eventName + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
		}
	}
}
