using Firebase.Analytics;

/// <summary>
/// Passes the game's analytics events on to Firebase Analytics. An event carries at most one
/// parameter, given either as (parameterName, parameterValue) or as a two-element array.
/// </summary>
public class AnalyticsController
{
	public static readonly AnalyticsController Instance = new AnalyticsController();

	public void FirebaselogEvent(string eventName)
	{
		FirebaseAnalytics.LogEvent(eventName);
	}

	public void FirebaselogEventNew(string eventName)
	{
		FirebaseAnalytics.LogEvent(eventName);
	}

	public void FirebaselogEventParameter(string eventName, string parameterName, string parameterValue)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, parameterValue);
	}

	public void FirebaselogEventParameter(string eventName, string[] parameter)
	{
		LogPair(eventName, parameter);
	}

	public void logEvent(string eventName, string parameterName, string parameterValue)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, parameterValue);
	}

	public void logEvent(string eventName, string[] parameter)
	{
		LogPair(eventName, parameter);
	}

	/// <summary>A category/action hit, e.g. ("Store", "Click").</summary>
	public void LogEvent(string category, string action)
	{
		FirebaseAnalytics.LogEvent(category, "action", action);
	}

	/// <summary>In-app purchase step: 0 started, 1 bought, 2 failed; detail is the product or the error.</summary>
	public void inappEvents(int state, string detail)
	{
		string step = state == 0 ? "InApp_Initiated" : state == 1 ? "InApp_Success" : state == 2 ? "InApp_Failure" : "InApp_" + state;
		FirebaseAnalytics.LogEvent("InApp", step, detail);
	}

	/// <summary>Rewarded-video step: 0 asked for, 2 reward received.</summary>
	public void RewardedVideoEvent(int state)
	{
		string step = state == 0 ? "Requested" : state == 2 ? "Rewarded" : state.ToString();
		FirebaseAnalytics.LogEvent("RewardedVideo", "RewardedVideo_Action", step);
	}

	private static void LogPair(string eventName, string[] parameter)
	{
		if (parameter != null && parameter.Length >= 2)
		{
			FirebaseAnalytics.LogEvent(eventName, parameter[0], parameter[1]);
		}
		else
		{
			FirebaseAnalytics.LogEvent(eventName);
		}
	}
}
