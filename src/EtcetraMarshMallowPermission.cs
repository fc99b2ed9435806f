/*
 * Runs the app's startup Android runtime-permission flow and then lets the game proceed. It also
 * offers single-permission requests and native alert dialogs to other scripts through the static
 * instance. On API 23 or later it sorts four fixed permissions into three groups: request
 * outright, explain in a dialog first, or send to the system settings screen. Dialog buttons call
 * back into this object by name, and each permission result event moves a shared index through the
 * explanation list and then the settings list before moveToNextScene runs. A PlayerPrefs key per
 * permission records that an explanation was shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;

public class EtcetraMarshMallowPermission : MonoBehaviour
{

	public GameObject loading;


	/// <summary>
	/// Request code for the startup batch; onRequestPermissionsResultEvent uses it to tell startup
	/// results apart from single-permission results.
	/// </summary>
	private int INITIAL_PERMISSIONS_REQUEST_CODE = 100;
	/// <summary>
	/// Replaced by the caller's code on each requestThePermission call, so only the most recent
	/// single request's results are recognised.
	/// </summary>
	private int SINGLE_PERMISSIONS_REQUEST_CODE = 200;

	/// <summary>
	/// Set in Awake; because the object survives scene loads, other scenes reach the last-awakened
	/// instance through this field.
	/// </summary>
	public static EtcetraMarshMallowPermission instance;

	/// <summary>
	/// Native plugin singleton; it stays null until initTheNativeAndroid runs, and every dialog,
	/// settings and callback call goes through it.
	/// </summary>
	public AndroidJavaObject objNative=null;
	public AndroidJavaObject playerActivityContext=null;

	public GameObject realCarromGreedy;

	private string[] deniedInitialPermissions;
	private string singlePermissionCallBackGameobjectName, singlePermissionCallBackMethodName,singlePermissionPositiveButton, singlePermissionNegativeButton,singlePermission;
	/// <summary>
	/// Shared button labels: the native dialog returns the pressed label, and the click handlers
	/// compare it with these fields; showTheSettingScreenOnebyOne and requestThePermission
	/// overwrite them with "Settings" and "Cancel".
	/// </summary>
	private string positiveButton = "Ok";
	private string negativeButton = "Cancel";
	/// <summary>
	/// These three lists are parallel: the entry at one index in each belongs to the same
	/// permission, and lookups go through IndexOf on myDangerousPermissions.
	/// </summary>
	List<string> myDangerousPermissions = new List<string>();
	List<string> myExplanationToPermissions = new List<string>();
	List<string> mySettingMessages = new List<string>();



	/// <summary>
	/// Startup buckets filled by requestTheInitialPermissions; each index stays -1 while its bucket
	/// is empty, and the result handler reads that as nothing left to show.
	/// </summary>
	List<string> neededExplanationPermissions = new List<string>();
	List<string> neededSettingsScreenPermissions = new List<string>();
	List<string> normalRequestPermissions = new List<string>();
	int neededExplanationIndexe = -1;
	int neededSettingScreenIndexe = -1;

	/// <summary>
	/// Set only when the user opens settings from the startup flow, so OnApplicationPause rechecks
	/// permissions on resume only in that case.
	/// </summary>
	bool isFromSettingScreen=false;
	/// <summary>
	/// Guards the scene load, so repeated moveToNextScene calls load the next scene at most once.
	/// </summary>
	bool isAlreayGoToNextScene=false;
	void Awake()
	{
		loading.SetActive(true);
		// Kept alive across scene loads, so this object can still receive native callbacks by name
		// and serve requestThePermission later.
		DontDestroyOnLoad (this.gameObject);
		instance = this;
	}
	void Start()
	{
		initTheNativeAndroid ();
	
	}



	public void initTheNativeAndroid()
	{
		if(objNative ==null)
		{
			// The current Unity Android activity is handed to the plugin both as its context and
			// as its activity.
			AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			playerActivityContext = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

			AndroidJavaClass myClass = new AndroidJavaClass ("com.solvira.android.NativeAndroid");
			if((object)myClass!=null)
			{
				objNative = myClass.CallStatic<AndroidJavaObject>("instance");
				
				objNative.Call("setContext",playerActivityContext);
				
				objNative.Call("setActivity",playerActivityContext);
				
			}
		}

		// Below API 23 permissions are granted at install, so the game moves on without asking;
		// otherwise the result event is hooked before the first request is sent, so that request's
		// result is not missed.
		if (isMarshMallow()){

			EtceteraAndroidManager.onRequestPermissionsResultEvent += onRequestPermissionsResultEvent;

			requestTheInitialPermissions ();
		}else 
		{
            moveToNextScene();

		}
	}

	
	public bool isMarshMallow()
	{
		using(AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION"))
		{
			// SDK_INT 23 is Android 6.0, the first level with runtime permission prompts; for
			// example 22 returns false and 29 returns true.
			int sdkVersion = version.GetStatic<int>("SDK_INT");
			Debug.Log("sdkVersion :: "+sdkVersion);
			
			if(sdkVersion >=23)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	public void requestTheInitialPermissions()
	{
		
		myDangerousPermissions.Add("android.permission.READ_PHONE_STATE");
		myDangerousPermissions.Add("android.permission.WRITE_EXTERNAL_STORAGE");
		myDangerousPermissions.Add("android.permission.ACCESS_COARSE_LOCATION");
        myDangerousPermissions.Add("android.permission.RECORD_AUDIO");

        myExplanationToPermissions.Add("Phone state enables us to send and accept challenges and also allows you to receive push notifications on various updates & offers.");
        myExplanationToPermissions.Add("Read/Write permissions is needed to offers and caching ads.");
        myExplanationToPermissions.Add("Coarse location permission is needed to serve you location specific ads & offers.");
        myExplanationToPermissions.Add("To analyse offline media consumption and serve targeted ads.");


        mySettingMessages.Add("You have denied READ_PHONE_STATE permission, please enable it from settings.");
        mySettingMessages.Add("You have denied STORAGE permission, please enable it from settings.");
        mySettingMessages.Add("You have denied Access Location permission. Please enable it from the settings.");
        mySettingMessages.Add("You have denied RECORD_AUDIO permission, please enable it from settings.");

	

        List<string> normalPermisions = new List<string>();


		// Only permissions not yet granted go on; if all four are already granted, the game moves
		// on at once.
		for(byte i=0;i<myDangerousPermissions.Count;i++)
		{
			bool isAlreadyPermitted =EtceteraAndroid.checkSelfPermission(myDangerousPermissions[i]);
			if(!isAlreadyPermitted)
			{
				normalPermisions.Add(myDangerousPermissions[i]);
			}
		}
		if(normalPermisions.Count>0)
		{
			bool shouldShowExplanation = false;
			for(byte i=0;i<normalPermisions.Count;i++)
			{
				shouldShowExplanation = false;
				// Rationale is true when the user denied before without choosing never ask again;
				// such permissions get an explanation dialog first.
				shouldShowExplanation = EtceteraAndroid.shouldShowRequestPermissionRationale(normalPermisions[i]);

				
				if(shouldShowExplanation)
				{
					neededExplanationIndexe = 0;
					neededExplanationPermissions.Add(normalPermisions[i]);
				}
				else 
				{
					// No rationale plus a stored key means an explanation was shown earlier and
					// the system now refuses silently, so only the settings screen can grant it;
					// with no key this is a first-time request.
					if(PlayerPrefs.HasKey(normalPermisions[i]))
					{
						neededSettingScreenIndexe = 0;
						neededSettingsScreenPermissions.Add(normalPermisions[i]);
						
					}else{
						 normalRequestPermissions.Add(normalPermisions[i]);
						
					}
				}
				
			}
			// Only one bucket starts here, with the plain request first; the result handler then
			// walks the explanation and settings buckets, which were filled regardless.
			if(normalRequestPermissions.Count>0)
			{

                requestInitialPermissions(normalRequestPermissions.ToArray());

			}
			else if(neededExplanationPermissions.Count > 0)
			{

                showTheExplanationOnebyOne ();

			}
			else if(neededSettingsScreenPermissions.Count>0)
			{
				showTheSettingScreenOnebyOne();
			}
		}
		else{
			moveToNextScene();
		}
        normalPermisions = null;
	}

	void showTheExplanationOnebyOne()
	{
		// Shows the current explanation with one button; the index is not advanced here but in
		// initialRequestExplanationAlertClicked, once the request is sent.
		objNative.Call("showTheAlertDialog",new object[]{this.gameObject.name,
			"initialRequestExplanationAlertClicked","None",
			myExplanationToPermissions[myDangerousPermissions.IndexOf(neededExplanationPermissions[neededExplanationIndexe])],
			positiveButton,"None",true,"None"
		});
		// Marks the permission so that a later silent denial is routed to the settings screen.
		PlayerPrefs.SetString(neededExplanationPermissions[neededExplanationIndexe],"neveraskagain");
	}

	void showTheSettingScreenOnebyOne()
	{
		// Overwrites the shared labels, so later click checks compare against "Settings".
		positiveButton = "Settings";
		negativeButton = "Cancel";
		objNative.Call("showTheAlertDialog",new object[]{this.gameObject.name,
			"showTheInitialSettingScreen","None",
			mySettingMessages[myDangerousPermissions.IndexOf(neededSettingsScreenPermissions[neededSettingScreenIndexe])],
			positiveButton,negativeButton,true,"None"
		});
		// Advanced right after showing, so when the dialog answers, the index already points at
		// the next entry; for example, with two entries, showing entry 0 leaves the index at 1.
		neededSettingScreenIndexe++;
	}

	void requestInitialPermissions(string[] initialPermissionss)
	{
        this.deniedInitialPermissions = initialPermissionss;
        EtceteraAndroid.requestPermissions(this.deniedInitialPermissions, this.INITIAL_PERMISSIONS_REQUEST_CODE);
	}
    /// <summary>
    /// Single-permission request for other scripts. If the permission is held, or the device is
    /// below API 23, the named callback is invoked through the plugin. Otherwise it shows the
    /// caller's explanation, a settings prompt or the system request, using the same rationale and
    /// PlayerPrefs rules as startup.
    /// </summary>
    public void requestThePermission( string permission,string explanationString, string positiveButton, string negativeButton, bool isCancelable,int requestCode, string callBackGameObjectName, string callBackMethodName)
	{
		if (isMarshMallow ()) 
		{
			Debug.Log ("requestThePermission..km");
			this.singlePermission = permission;
			this.SINGLE_PERMISSIONS_REQUEST_CODE = requestCode;
            this.singlePermissionPositiveButton = positiveButton;
            this.singlePermissionNegativeButton = negativeButton;
            this.singlePermissionCallBackGameobjectName = callBackGameObjectName;
            this.singlePermissionCallBackMethodName = callBackMethodName;

            bool isAlreadyPermitted =EtceteraAndroid.checkSelfPermission(permission);
			Debug.Log ("requestThePermission..km1"+isAlreadyPermitted);
			if(!isAlreadyPermitted)
			{
				bool shouldShowExplanation = EtceteraAndroid.shouldShowRequestPermissionRationale(permission);
				Debug.Log ("requestThePermission..km4"+shouldShowExplanation);
				if(shouldShowExplanation)
				{
	
					Debug.Log ("requestThePermission..km5");
					objNative.Call ("showTheAlertDialog", new object[] {this.gameObject.name,
						"singleRequestExplanationAlertClicked","None",explanationString,
						positiveButton,"None",isCancelable,"None"
					});
					PlayerPrefs.SetString(permission,"neveraskagain");
				}else
				{
					Debug.Log ("requestThePermission..km6");
					if(PlayerPrefs.HasKey(permission))
					{
						this.positiveButton = "Settings";
						this.negativeButton = "Cancel";
                        // The caller's explanation is replaced by a fixed settings message here.
                        explanationString ="You have denied CONTACT, please enable it from setting!";
						objNative.Call ("showTheAlertDialog", new object[] {this.gameObject.name,
							"showTheSettingScreen","None",explanationString,
							this.positiveButton,this.negativeButton,isCancelable,"None"
						});
						
					}else{

						EtceteraAndroid.requestPermissions ( new string[]{permission}, this.SINGLE_PERMISSIONS_REQUEST_CODE);
					}
				}
			}else{
				Debug.Log ("requestThePermission..km2");
				// A granted permission clears its marker, so a later revocation starts over with a
				// plain request.
				if (PlayerPrefs.HasKey (permission)) {
					PlayerPrefs.DeleteKey (permission);
					PlayerPrefs.Save();
				}
                objNative.Call ("callTheUnityMethod", new object[] {
					callBackGameObjectName,
					callBackMethodName
				});
            }
						
        } else {
			Debug.Log ("requestThePermission..km3");
            objNative.Call ("callTheUnityMethod", new object[] {
				callBackGameObjectName,
				callBackMethodName
			});
		}

	}
		
	public void onRequestPermissionsResultEvent(EtceteraAndroidManager.PermissionsResult result)
	{
		Utils.logObject(result);
		int requestCode =result.requestCode;
		
		if(requestCode == INITIAL_PERMISSIONS_REQUEST_CODE)
		{
			// Both at -1 means the batch had no explanation or settings entries, so startup ends
			// whatever the user chose.
			if(neededExplanationIndexe ==-1 && neededSettingScreenIndexe == -1)
			{
				moveToNextScene();
			}
			else if (neededExplanationPermissions.Count > 0 && neededExplanationIndexe < neededExplanationPermissions.Count) {
			
				// Example with two explanation entries: tapping Ok on entry 0 sends its request
				// and raises the index to 1, so this result shows entry 1; after its result the
				// index is 2, and the settings bucket or moveToNextScene follows.
				showTheExplanationOnebyOne();
			}
			else if (neededSettingsScreenPermissions.Count > 0 && neededSettingScreenIndexe < neededSettingsScreenPermissions.Count) {
			    showTheSettingScreenOnebyOne();
			}else{
				moveToNextScene();
			}
		}
		else if(requestCode == SINGLE_PERMISSIONS_REQUEST_CODE)
		{
            // Only the first grant result is read, matching the one-permission arrays sent by
            // requestThePermission and singleRequestExplanationAlertClicked; a granted result
            // invokes the stored callback.
            if (result.grantResults[0])
			{
				// Permission Granted
				objNative.Call ("callTheUnityMethod", new object[] {
				     singlePermissionCallBackGameobjectName,
				     singlePermissionCallBackMethodName
			    });
			
			}else{
			    // Only a denied fine-location request gets a response: a popup on the main menu,
			    // and its loading view switched back to the home page; other denials end without a
			    // callback.
			    if (singlePermission.Equals("android.permission.ACCESS_FINE_LOCATION"))
		        {
					
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Sorry! \nThis contest is only available for residents of India.",0);
                    MainMenuUI.instance.obj_PopUp.isfromGameonPopup = true;
                    MainMenuUI.instance.isfromSettingScreen = true;
                    MainMenuUI.instance.gameOnHomepage.SetActive(true);
                    MainMenuUI.instance.gameOnLoading.SetActive(false);
                    MainMenuUI.instance.gameOnLoadingText.text = "";

                }
            }




		}
		
	}


	public void initialRequestExplanationAlertClicked(string result)
	{
		// Compared against the shared label, which reads "Ok" unless a settings prompt has
		// overwritten it; any other answer sends no request, so no result event follows.
		if(result.Equals(positiveButton))
		{
			requestInitialPermissions( new string[]{neededExplanationPermissions[neededExplanationIndexe]});
			// Raised after the request, so the result handler sees the next explanation entry.
			neededExplanationIndexe ++;
		}
	}

	public void singleRequestExplanationAlertClicked(string result)
	{
		// Uses the label the caller passed to requestThePermission.
		if(result.Equals(singlePermissionPositiveButton))
		{
            EtceteraAndroid.requestPermissions(new string[]{singlePermission}, this.SINGLE_PERMISSIONS_REQUEST_CODE);
		}
	}

	public void showTheSettingScreen(string result)
	{
		// Positive opens the app's settings page; cancel does nothing and invokes no callback.
		if(result.Equals(positiveButton))
		{
			objNative.Call ("showTheAppDetailSettings", new object[] {"this"});
        }
        else if(result.Equals(negativeButton))
		{
		}
	}

	void showTheInitialSettingScreen(string result)
	{
		if(result.Equals(positiveButton))
		{
			// Set before leaving the app, so OnApplicationPause resumes the walk when the user
			// returns.
			isFromSettingScreen = true;
			objNative.Call ("showTheAppDetailSettings", new object[] {"this"});


        }
		else if(result.Equals(negativeButton))
		{
			// The index was already advanced when the dialog was shown, so this checks the next
			// entry: cancel moves to it or, after the last one, lets the game proceed.
			if(neededSettingScreenIndexe < neededSettingsScreenPermissions.Count)
			{
				showTheSettingScreenOnebyOne();
			}
			else
			{
                moveToNextScene();
            }
		
		}
	}

	public bool isPermitted(string permission)
	{
		// Below API 23 permissions come with installation, so true is returned without asking the
		// system.
		if (isMarshMallow ()) {
			
			return EtceteraAndroid.checkSelfPermission (permission);
		} else {
			return true;
		}

	}
	public void moveToNextScene()
	{

        // Activated on every call, while the scene load below happens once, and only from the
        // scene named Preloader, loading build index 1.
        realCarromGreedy.SetActive(true);
        if (!isAlreayGoToNextScene){
            isAlreayGoToNextScene = true;
            Debug.Log("Name ::F DFD FDF ::");

            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Preloader"))
            {
                SceneManager.LoadScene(1);
            }

            Debug.Log("Name ::::WF RFDF");
        }


		if((object)objNative!=null)
		{
			// Runs on every call; a country name from the plugin is stored only when it has more
			// than one character, so null, empty or one-letter results keep any earlier value.
			string str=	objNative.Call<string>("getTheCountryName");
			Debug.Log("Name ::::"+str);
			
			if(str!=null && str!=string.Empty && str.Length>1)
			{
				PlayerPrefs.SetString("COUNTRY_NAME",str);
				Debug.Log("excetraCountryname====="+str);
				
			}
		}
		Debug.Log("Name ::::WF RFDF..1");
		

	 }
	void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus false means the app has regained focus, for example after returning from the
		// settings screen.
		if(!pauseStatus)
		{
			if(isFromSettingScreen)
			{
				isFromSettingScreen = false;
				bool movenext = true;
				// Skips entries granted since and stops at the first one still denied, prompting
				// again; for example, with three entries and the index at 1, if entry 1 is granted
				// and entry 2 is not, entry 2 is shown.
				while(neededSettingScreenIndexe < neededSettingsScreenPermissions.Count)
				{
					bool isSettingsPermitted = EtceteraAndroid.checkSelfPermission(neededSettingsScreenPermissions[neededSettingScreenIndexe]) ;
					if(isSettingsPermitted)
					{
						neededSettingScreenIndexe++;
					}
					else {
						movenext = false;
						showTheSettingScreenOnebyOne();
						break;
					}
				}

				if(movenext)
				{
					moveToNextScene();
				}
			}
		}
	}



	/// <summary>
	/// Generic dialog for other scripts with the caller's callback; the third argument is a tag
	/// passed to the plugin, and the positive label is the shared field's current value.
	/// </summary>
	public void displayAlertDialogBox(string gameObjectName,string callBackFunction,string explanationString,bool isCancelable)
	{
		objNative.Call("showTheAlertDialog",new object[]{gameObjectName,
			callBackFunction,"GameOn",
			explanationString,
			positiveButton,"cancel",isCancelable,"None"});
	}
    /// <summary>
    /// The same dialog with the LocalMultiplayer tag.
    /// </summary>
    public void displayAlertDialogBoxLocalMulti(string gameObjectName, string callBackFunction, string explanationString, bool isCancelable)
    {
        objNative.Call("showTheAlertDialog", new object[]{gameObjectName,
            callBackFunction,"LocalMultiplayer",
            explanationString,
            positiveButton,"cancel",isCancelable,"None"});
    }
}
