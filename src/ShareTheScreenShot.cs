using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Shares a picture of the current screen (the result's share button): the frame is saved under
/// Application.persistentDataPath and handed to the phone's share sheet.
/// </summary>
public class ShareTheScreenShot : MonoBehaviour
{
	const string FileName = "screenshot.png";
	bool isSharing;

	public void share()
	{
		if (!isSharing)
		{
			StartCoroutine(CaptureAndShare());
		}
	}

	IEnumerator CaptureAndShare()
	{
		isSharing = true;
		string path = Path.Combine(Application.persistentDataPath, FileName);
		if (File.Exists(path))
		{
			File.Delete(path);
		}
		yield return new WaitForEndOfFrame();
		Application.CaptureScreenshot(FileName);
		// The picture is written after the frame ends; it is waited for up to two seconds.
		float waited = 0f;
		while (!File.Exists(path) && waited < 2f)
		{
			waited += Time.unscaledDeltaTime;
			yield return null;
		}
		string message = "Come and play carrom with me! https://play.google.com/store/apps/details?id=" + Application.identifier;
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
		if (File.Exists(path))
		{
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + path);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uri);
		}
		else
		{
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		}
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share via"));
		isSharing = false;
	}
}
