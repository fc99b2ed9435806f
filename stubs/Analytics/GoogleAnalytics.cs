// Stand-in for the Google Universal Analytics asset (Analytics.gua) and the Google Mobile Analytics plug-in (GoogleMobileAnalytics): hits are accepted and written to the log, nothing is sent.
using UnityEngine;

public static class Analytics
{
	public static readonly GoogleUniversalAnalytics gua = new GoogleUniversalAnalytics();
}

public class GoogleUniversalAnalytics
{
	public void sendEventHit(string eventCategory, string eventAction, string eventLabel = null, int eventValue = -1)
	{
		Debug.Log("GA event: " + eventCategory + " / " + eventAction + (eventLabel != null ? " / " + eventLabel : "") + (eventValue >= 0 ? " = " + eventValue : ""));
	}
}

public class GoogleMobileAnalytics
{
	public static readonly GoogleMobileAnalytics instance = new GoogleMobileAnalytics();

	public void LogEvent(string trackingId, string eventCategory, string eventAction)
	{
		Debug.Log("GA event [" + trackingId + "]: " + eventCategory + " / " + eventAction);
	}
}
