/*
 * Keeps one persistent component that starts Firebase, turns on analytics collection and listens
 * for push messaging events. When a registration token arrives it is stored in CONTROLLER, and a
 * device ID is taken from PlayerPrefs or read from Android settings. A coroutine then posts the
 * device and token to the game server and saves 50 under "cv" on success. Incoming messages are
 * scanned value by value. Challenge payloads are kept in recievedDate and passed to
 * OnNewIntentScript once the main menu's game client exists, retrying every two seconds until
 * then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FirebaseInit : MonoBehaviour {

	/// <summary>
	/// Starts as UnavailableOther, so nothing counts as available until CheckDependencies has run.
	/// </summary>
	private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
	private string deviceToken = string.Empty;

	string deviceID = string.Empty, targetPlatform = string.Empty;
	private int _currentSavedVersion;
	public static int currentVersion;

	private string recievedDate;
	/// <summary>
	/// Set in Awake, so code that reads it before this object's Awake sees null.
	/// </summary>
	public static FirebaseInit instanse;
	void Awake()
	{
		// Keeps the object across scene loads, so the messaging handlers added in Start stay
		// attached.
		DontDestroyOnLoad (this);
		instanse = this;
	}
	void Start ()
	{
		// Turns off the Unity logger, so the Debug.Log calls in this class print nothing while it
		// stays off.
		Debug.unityLogger.logEnabled = false;
		Debug.Log("firebaseunity..1");
		deviceID = SystemInfo.deviceUniqueIdentifier;
		currentVersion = 50;
		targetPlatform = CONTROLLER.TargetPlatform;
		InitFirebase ();


		Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
		Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
	}



	public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
	{

		Debug.Log("Received Registration Token: " + token.Token);
		deviceToken = token.Token;
		CONTROLLER.deviceRegistrationID = deviceToken;
		// Every token received, refreshes included, starts a new registration post.
		registerTheDeviceWithFCM ();

	}



	//method to register your deviceID with FCM
	public void registerTheDeviceWithFCM()
	{
		// An ID saved by an earlier GetDeviceId call is reused, so the Android lookup is skipped.
		if(PlayerPrefs.HasKey("setdeviceid"))
		{
			CONTROLLER.DeviceID = PlayerPrefs.GetString("setdeviceid");
		}

		if(CONTROLLER.DeviceID==string.Empty)
		{

			Debug.Log("register..3");
			GetDeviceId (); 
		}
		if (PlayerPrefs.HasKey ("cv")) {
			Debug.Log("register..5");
			_currentSavedVersion = PlayerPrefs.GetInt ("cv");

		}

		Debug.Log("register..2");
		RegisterDevice ();
	}
	private void RegisterDevice()
	{

		// With no token there is nothing to register, so the request is only sent once
		// OnTokenReceived has stored one.
		if(CONTROLLER.deviceRegistrationID!=string.Empty)
		{
			Debug.Log("register..6"+CONTROLLER.deviceRegistrationID);
			StartCoroutine (RegisterUserDevice ());
		}


	}
	IEnumerator RegisterUserDevice()
	{
		Debug.Log("register..7.UNAA"+CONTROLLER.deviceRegistrationID);
		WWWForm form = new WWWForm();
		form.AddField("action", "PushNotificationRegister");
		form.AddField("deviceid",CONTROLLER.DeviceID );
		form.AddField("platform", CONTROLLER.TargetPlatform);
		form.AddField("deviceregistrationid", CONTROLLER.deviceRegistrationID);
		form.AddField("buildnum", 50);
		WWW download = new WWW ("https://www.gameserver.example/app/unity/unity.php", form);
		// Suspends the coroutine until the request finishes, so the error is read only after a
		// response or failure.
		yield return download;//do not remove.. this is important statement

		if (!string.IsNullOrEmpty(download.error))
		{
			Debug.Log ("RegisterUserDevice Failed :: " + download.error);
		}
		else 
		{
			// Only a successful post records 50 under "cv"; a failed post is only logged, and the
			// next token starts another attempt.
			PlayerPrefs.SetInt("cv", 50);
		}
	}
	/// <summary>
	/// Reads Settings.Secure "android_id" through JNI and saves it under "setdeviceid" for later
	/// runs.
	/// </summary>
	void GetDeviceId()
	{
		//this gets the device UDID 

		AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
		CONTROLLER.DeviceID = clsSecure.CallStatic<string>("getString", objResolver, "android_id");
		Debug.Log("register..4"+CONTROLLER.DeviceID);
		PlayerPrefs.SetString("setdeviceid",CONTROLLER.DeviceID);
	}
	public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e)
	{
		Debug.Log ("=========onmessageReceivedUnity=============");
		Debug.Log ("Received a new message from: " + e.Message.From);

		Debug.Log ("Received data" + e.Message.ToString ());
		Debug.Log("Received data MessageType" +e.Message.MessageType);
		IDictionary<string,string> datadic = e.Message.Data;
		// The checks are case-sensitive substring matches in this order: a value with both
		// "internalDeepLinkingData" and "challengedata" takes the first, empty branch.
		// "challengeReplyData" does not contain "challengedata", so reply payloads reach the third
		// branch.
		foreach (var item in datadic.Values) {
			string topicname = "challengedata";
			string topicreplyname = "challengeReplyData";
			string appUpdateTopicID = "updateData";
			string deepLinkingTopicID = "internalDeepLinkingData";
			string playStoreID = "GooglePlayStore";

			Debug.Log ("value===" + item);

			if (item.Contains (deepLinkingTopicID)) {


			}
			else if (item.Contains (topicname)) {

				// Kept in a field because goToDeeplinkingpage takes no argument and may run later
				// through Invoke; a retry reads the latest value.
				recievedDate = item; 
				goToDeeplinkingpage ();

			}
			else if (item.Contains (topicreplyname)) {
				recievedDate = item; 
				goToDeeplinkingpage ();
			}
		}
	}


	void goToDeeplinkingpage(){
		Debug.Log ("deeplinkingpage..."+OnNewIntentScript.instance+(MainMenuUI.instance != null ? MainMenuUI.instance.GameClientInstance : null));

		// When the intent script, the menu or its game client is missing, it asks the menu to
		// reconnect to Photon and calls itself again by name after two seconds, repeating until
		// all three exist.
		if (OnNewIntentScript.instance!=null && MainMenuUI.instance != null && MainMenuUI.instance.GameClientInstance != null) {
			
			OnNewIntentScript.instance.onNewIntent (recievedDate);
		} else {
			
			if (MainMenuUI.instance != null) {
				MainMenuUI.instance.againConnectWithPhoton ();
			}
			Invoke ("goToDeeplinkingpage",2f);
		}
	}


	private void InitFirebase()
	{
		Debug.Log("firebaseunity..2");
		dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
		//check if all needed dependency to use firebase exist
		if (dependencyStatus != Firebase.DependencyStatus.Available)
		{
			Debug.Log("firebaseunity..3");
			//if not correct to fix it

			Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
			{
				Debug.Log("firebaseunity..4");
				dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
				//are all dependency fix?

				if (dependencyStatus == Firebase.DependencyStatus.Available)
				{
					Debug.Log("firebaseunity..5");
					InitializeFirebase();
				}
				else
				{
					Debug.Log("firebaseunity..6");
					Debug.LogError(
						"Could not resolve all Firebase dependencies: " + dependencyStatus);
				}
			});
		}
		else
		{
			//if dependency is ok 
			InitializeFirebase();
		}
	}
	private void InitializeFirebase()
	{
		//after all ,enable firebase
		Debug.Log("firebaseunity..");
		Debug.Log(" InitializeFirebase  : Enabling data collection.");
		// Reached only once the dependency status is Available, on either path.
		Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
	}
}
