/*
 * Provides device-identity and push-registration helpers on an object kept alive across scene
 * loads. GetDeviceId reads the Android secure ANDROID_ID into CONTROLLER.DeviceID and caches it in
 * PlayerPrefs under "setdeviceid". RegisterUserDevice posts that id with the platform and
 * registration id to a server. The registration entry point called from Start and the version
 * check have empty bodies.
 */
using UnityEngine;
using System.Collections;
using System;

public class GettingRegistrationIdByAmazon : MonoBehaviour {
	private int _currentSavedVersion;
    
    
	private string GoogleConsoleProjectId; 
    private string deviceToken=string.Empty;
	private bool tokenSent;

	protected void Awake ()
	{
		DontDestroyOnLoad (gameObject);

	}
	
	void Start()
	{
		
		Debug.Log ("register..1");
       
        registerTheDeviceWithGCM ();
    }

    public void registerTheDeviceWithGCM()
    {

        
    }

    public void startPushReg()
    {
        print("Push reg1");
    }

    private void CheckForVersion ()
	{
   
	}
	
	private void RegisterDevice()
	{

       	Debug.Log ("register..7");
		// Logs the registration id only when one is set; nothing else happens here.
		if(CONTROLLER.deviceRegistrationID !=string.Empty)
		{
				Debug.Log ("register..8"+CONTROLLER.deviceRegistrationID);

		
			
		}
	   
	}

	private void GetDeviceId(){

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject> ("getContentResolver");
		AndroidJavaClass settingSecure = new AndroidJavaClass ("android.provider.Settings$Secure");
		// Settings.Secure.getString needs the activity's ContentResolver; the result goes to
		// CONTROLLER and to PlayerPrefs for later runs.
		CONTROLLER.DeviceID = settingSecure.CallStatic<string> ("getString", contentResolver, "android_id");

		
		Debug.Log ("register..4"+CONTROLLER.DeviceID);
		PlayerPrefs.SetString ("setdeviceid", CONTROLLER.DeviceID);

	}

	public void regInServer(){
	}

	IEnumerator RegisterUserDevice() //this method register the device with our server
	{
		WWWForm form = new WWWForm();
		form.AddField( "action", "PushNotificationRegister" );
		form.AddField( "deviceid", CONTROLLER.DeviceID );
		form.AddField( "platform", CONTROLLER.TargetPlatform );
		form.AddField( "deviceregistrationid", CONTROLLER.deviceRegistrationID );
		// Build number 50 is sent, and the same 50 is saved as "cv" only after a reply with no
		// error; a failed post only logs, leaving "cv" unchanged.
		form.AddField( "buildnum", 50 );
		WWW download = new WWW( "https://www.boardgame.example/push/unity.php", form );
		yield return download;
		if(!String.IsNullOrEmpty(download.error)) {
			Debug.Log( "RegisterUserDevice Failed :: "+download.error );
		} else {
			PlayerPrefs.SetInt("cv",50);
		}
	}
	

}
