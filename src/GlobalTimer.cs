using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The clock of the timed contests. Times are Unix seconds. The contest clock is the device
/// clock plus the offset the game saves under SESSIONS.GameOnTime (server time + 19800 s, minus
/// getCurrentTimeStamp() at the moment the server answered).
/// </summary>
public class GlobalTimer
{
	public enum SESSIONS
	{
		GameOnTime
	}

	public static readonly GlobalTimer instanse = new GlobalTimer();

	/// <summary>Device time in whole Unix seconds (UTC).</summary>
	public int getCurrentTimeStamp()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>Device time shifted by the saved contest offset; the device time alone while none is saved.</summary>
	public double getGameOnCurrentTimeStamp()
	{
		double offset = 0.0;
		string key = SESSIONS.GameOnTime.ToString();
		if (PlayerPrefs.HasKey(key))
		{
			double.TryParse(PlayerPrefs.GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out offset);
		}
		return getCurrentTimeStamp() + offset;
	}
}
