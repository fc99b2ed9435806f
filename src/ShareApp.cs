using UnityEngine;

/// <summary>
/// Invites through the phone's share sheet (Android ACTION_SEND): the app's store link and the
/// player's unique id, which the friend can search for in the game.
/// </summary>
public class ShareApp : MonoBehaviour
{
	/// <summary>
	/// Invite to anyone (friends page, no friends to show).
	/// </summary>
	public void shareText()
	{
		string subject = CONTROLLER.UserName + " invites you to a game of carrom";
		string message = "Let's play carrom! Download the game: " + StoreLink()
			+ "\nFind me in the game with my Unique Id: " + UniqueId();
		Share(subject, message);
	}

	/// <summary>
	/// Invite to one friend of the Google friends list.
	/// </summary>
	public void inviteToFriend(string userId, string userName, string friendId, string friendName)
	{
		string subject = userName + " challenges you to a game of carrom";
		string message = "Hi " + friendName + "! " + userName + " challenges you to a carrom match.\nDownload the game: "
			+ StoreLink() + "&referrer=" + WWW.EscapeURL(userId) + "\nMy Unique Id: " + UniqueId();
		Share(subject, message);
	}

	static string StoreLink()
	{
		return "https://play.google.com/store/apps/details?id=" + Application.identifier;
	}

	static string UniqueId()
	{
		return CONTROLLER.uniqueUserString != null && CONTROLLER.uniqueUserString.Length >= 2 ? CONTROLLER.uniqueUserString : CONTROLLER.solviraUserID;
	}

	static void Share(string subject, string message)
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Invite via");
		currentActivity.Call("startActivity", chooser);
	}
}
