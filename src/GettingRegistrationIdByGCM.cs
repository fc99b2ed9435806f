/*
 * Gathers the device id used for push registration on an object kept alive across scene loads. On
 * Start, registerTheDeviceWithGCM copies the sender id from CONTROLLER and restores the cached
 * Android id from PlayerPrefs. It queries Android for the id only when it is still empty, then
 * calls RegisterDevice for the googleplay store. The registration event handlers only log, and
 * RegisterUserDevice posts the collected ids to a server.
 */
using UnityEngine;
using System.Collections;
using System;

public class GettingRegistrationIdByGCM : MonoBehaviour {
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
		registerTheDeviceWithGCM ();
    }

	// Registered event
     void registrationSucceededEvent( string registrationId )
    {
        Debug.Log( "registrationSucceededEvent: " + registrationId );
    }
    
    
    void registrationFailedEvent( string error )
    {
        Debug.Log( "registrationFailedEvent: " + error );
    }

    public void registerTheDeviceWithGCM()
    {
       

	 GoogleConsoleProjectId = CONTROLLER.senderID;
     // The cache is read first, so the Android query runs only on the first launch or when the
     // stored value is empty.
     if(PlayerPrefs.HasKey("setdeviceid"))
        {
            CONTROLLER.DeviceID = PlayerPrefs.GetString("setdeviceid");
        }
        

        
        if (CONTROLLER.DeviceID == string.Empty) {
			GetDeviceId ();
           
        }
        
        
        
        // Other store values skip RegisterDevice, but the device id above is still gathered.
        if (CONTROLLER.STORE == "googleplay") {
           
           RegisterDevice ();
        }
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
	}

	private void GetDeviceId(){

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject> ("getContentResolver");
		AndroidJavaClass settingSecure = new AndroidJavaClass ("android.provider.Settings$Secure");
		// ANDROID_ID read through the activity's ContentResolver; it is saved under the key read
		// back at the start of registerTheDeviceWithGCM.
		CONTROLLER.DeviceID = settingSecure.CallStatic<string> ("getString", contentResolver, "android_id");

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
		// The same 50 is stored as "cv" only on an error-free reply, so a failed post leaves "cv"
		// as it was.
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
