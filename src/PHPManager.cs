/*
 * Handles the client side of account syncing with a single web endpoint. Each public coroutine
 * posts a form whose action field names the operation, waits for the reply, parses it as JSON and
 * records a small integer result code for the caller to read after the coroutine ends. The codes
 * reset to -1 at the start of each call. They stay -1 when there is no connection, the reply is
 * empty or has an error, or the status is not one handled here. A successful create or fetch
 * writes the user's identity into CONTROLLER fields and PlayerPrefs, refreshes points and profile
 * data through MainMenuUI, and starts a separate download of the profile image.
 */
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class PHPManager : MonoBehaviour
{
    /// <summary>
    /// The first PHPManager to wake becomes Instance, and later ones leave it unchanged.
    /// OnlineSyncingPopup reaches this class only through this field.
    /// </summary>
    public static PHPManager Instance = null;
    public bool isOnlinePhpServer;

    public UITexture photo;
    
    /// <summary>
    /// Endpoint that every request in this class posts to; GetPHPURL exposes the same value to
    /// other code.
    /// </summary>
    private string PHPUri
    {
        get
        {
            if (isOnlinePhpServer)
                return "https://www.gameserver.example/minicarrom2/unity/unity.php";
            return "https://www.gameserver.example/minicarrom2/unity/unity.php";
        }
    }

    private bool _IsSetLeaderboardScoreSuccess;
    private bool _IsGetLeaderboardScoreSuccess;
    private bool _IsUserSyncInProgress;

    /// <summary>
    /// Result codes of the last call of each request, where -1 means unset or no handled answer.
    /// Each is read through its public property after the matching coroutine ends, so a caller must
    /// wait on the coroutine before reading it.
    /// </summary>
    private int _CreateUserType = -1;
    private int _FetchUserType = -1;
    private int _SendPasscodeType = -1;

    private void Awake()
    {
        if (Instance == null) Instance = this;
    }

    #region Create/Update User - For Registered & New Users

    public int CreateUserType
    {
        get { return _CreateUserType; }
    }

    /// <summary>
    /// Posts a CreateUser action and sets CreateUserType to 0 when the status is 1, or to 1 when
    /// the status is 2, meaning the email is already registered. On success it also shows any daily
    /// bonus and copies the new identity into CONTROLLER. It then syncs and saves that identity.
    /// </summary>
    public IEnumerator CreateUser(string Username, string EmailID)
    {
        print("user  ");
        // Reset before the connection check, so a caller never reads the code left by an earlier
        // call.
        _CreateUserType = -1;
        if (MainMenuUI.instance.checkTheInternet())
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "CreateUser");
            form.AddField("username", Username);
            form.AddField("emailid", EmailID);
            form.AddField("logintype", "cl");
            // Version, device id, region and store are sent the same way by every request in this
            // class.
            form.AddField("version", 50);
            form.AddField("deviceid", CONTROLLER.DeviceID);
            form.AddField("region", MainMenuUI.instance.connectRegion);
            form.AddField("store", CONTROLLER.TargetPlatform);
            Debug.Log("PHPUri::" + Username + "::" + EmailID + "::" + CONTROLLER.TargetPlatform + "::" + 50 + "::" + CONTROLLER.DeviceID);
            WWW download = new WWW(PHPUri, form);
        
            yield return download;
            Debug.Log("PHPUri::" + download.text);
            {
                // An empty body and a non-empty error both count as failure. The code then stays
                // -1 and nothing else changes.
                if (string.IsNullOrEmpty(download.text) || !(string.IsNullOrEmpty(download.error))) // Response not OK
                {
                }
                else // Response OK
                {
                    JSONNode response = JSON.Parse(download.text);

                    // Prefixing string.Empty turns each JSON node into its string value, so the
                    // status can be compared as text.
                    if (string.Empty + response["CreateUser"]["status"] == "1")
                    {
                        // The bonus label text is set whenever a bonus comes back, but the bonus
                        // popup opens only while the landing page is active. When a rewarded video
                        // is ready, the double-up button shows instead of the plain claim button.
                        if (string.Empty + response["CreateUser"]["bonus"] != "0" && string.Empty + response["CreateUser"]["bonustext"] != null)
                        {
                            MainMenuUI.instance.googlePlayScript.DailyBonusTxt.text = string.Empty + response["CreateUser"]["bonustext"] + " COINS!";
                            
                            if(MainMenuUI.instance.obj_LandingPage.activeSelf)
                            {
                                MainMenuUI.instance.googlePlayScript.obj_DailyBonus.SetActive(true);
                          
                                if (!Singleton<AdIntegrate>.instance.isRewardedVideoReadyToPlay())
                                {
                                    MainMenuUI.instance.googlePlayScript.doubleUp.SetActive(false);
                                    MainMenuUI.instance.googlePlayScript.claim.SetActive(true);
                                }
                                else
                                {
                                    MainMenuUI.instance.googlePlayScript.doubleUp.SetActive(true);
                                    MainMenuUI.instance.googlePlayScript.claim.SetActive(false);
                                }
                            }
                        }
                        // signedBy 2 marks this kind of sign-in; FetchUser sets the same value.
                        CONTROLLER.signedBy = 2;
                        CONTROLLER.solviraUserID = string.Empty + response["CreateUser"]["userid"];
                        CONTROLLER.profileUserName = Username;
                        CONTROLLER.profileEmailId = EmailID;
                        CONTROLLER.coinsValue = string.Empty + response["CreateUser"]["coins"];
                        CONTROLLER.xpValue = string.Empty + response["CreateUser"]["xp"];
                        
                        string playerImage = string.Empty + response["CreateUser"]["pimage"];
                        // The image download runs as its own coroutine and is not awaited.
                        // CreateUser can therefore finish, and the caller close the dialog, before
                        // the picture arrives.
                        StartCoroutine(LoadPlayerImage(playerImage));

                        // Returning the response type
                        _CreateUserType = 0; // User Created

                        // profileUserID must match solviraUserID before SyncPoints and
                        // updateUserDataInCustomLogin run, since both come after it.
                        CONTROLLER.profileUserID = CONTROLLER.solviraUserID;

                        MainMenuUI.instance.googlePlayScript.SyncPoints();
                        MainMenuUI.instance.googlePlayScript.updateUserDataInCustomLogin();

                        // Saves the identity to PlayerPrefs. Unlike FetchUser, this path writes no
                        // profileUserID key.
                        PlayerPrefs.SetString("solviraUserID", CONTROLLER.solviraUserID);
                        PlayerPrefs.SetString("profileUserName", CONTROLLER.profileUserName);
                        PlayerPrefs.SetString("profileEmailId", CONTROLLER.profileEmailId);
                        PlayerPrefs.SetInt("signedBy", CONTROLLER.signedBy);
                    }
                    else if (string.Empty + response["CreateUser"]["status"] == "2") // Error. Email ID Exists
                    {
                        _CreateUserType = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Downloads an image from url into a new texture. On success it stores it in
    /// CONTROLLER.UserTexture and puts it on every profile and game-screen UITexture of
    /// MainMenuUI's googlePlayScript. The url is stored first, so it is kept even if the download
    /// fails, in which case the textures stay as they were.
    /// </summary>
    public IEnumerator LoadPlayerImage(string url)
    {
        Debug.Log("Img===" + url);
        CONTROLLER.UserImageUrl = url;
        // A 4x4 placeholder; LoadImageIntoTexture resizes it to the downloaded image's size.
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);
        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                Debug.Log("Img==s=" + url);
                www.LoadImageIntoTexture(ProfilePic2D);
                CONTROLLER.UserTexture = ProfilePic2D;
                Debug.Log("Final ::" + CONTROLLER.UserTexture);
                
                for(int i=0;i<MainMenuUI.instance.googlePlayScript.GameScreenUserTexture.Length;i++)
                {
                    MainMenuUI.instance.googlePlayScript.GameScreenUserTexture[i].mainTexture = CONTROLLER.UserTexture;
                    Debug.Log("Final ::" + CONTROLLER.UserTexture);
                }

                MainMenuUI.instance.googlePlayScript.SignoutFn.userPhoto.mainTexture = CONTROLLER.UserTexture;
                MainMenuUI.instance.googlePlayScript.ProfileTexture.mainTexture = CONTROLLER.UserTexture;
                MainMenuUI.instance.googlePlayScript.InnerProfileTexture.mainTexture = CONTROLLER.UserTexture;
            }
        }

    }
    #endregion--------------------------------------------------------------------------

    #region Fetch User - For Returning Users

    public int FetchUserType
    {
        get { return _FetchUserType; }
    }

    /// <summary>
    /// Posts a FetchUser action with the email and passcode and sets FetchUserType from the nested
    /// response type. The codes are 0 for fetched, 1 for a wrong passcode and 2 for any other type.
    /// A status other than 1 leaves the code at -1.
    /// </summary>
    public IEnumerator FetchUser(string EmailID, string Passcode)
    {
        _FetchUserType = -1;
        if (MainMenuUI.instance.checkTheInternet())
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "FetchUser");
            form.AddField("emailid", EmailID);
            form.AddField("passcode", Passcode);
            form.AddField("logintype", "cl");
            form.AddField("version", 50);
            form.AddField("deviceid", CONTROLLER.DeviceID);
            form.AddField("region", MainMenuUI.instance.connectRegion);
            form.AddField("store", CONTROLLER.TargetPlatform);
            WWW download = new WWW(PHPUri, form);

            yield return download;

            {
                Debug.Log("Fetch User. PHP Request.===" + download.text);
                
                if (string.IsNullOrEmpty(download.text) || !(string.IsNullOrEmpty(download.error)))
                {
                }
                else // Response OK
                {
                    JSONNode response = JSON.Parse(download.text);

                    if (string.Empty + response["FetchUser"]["status"] == "1")
                    {
                        if (string.Empty + response["FetchUser"]["response"] != null && string.Empty + response["FetchUser"]["response"]["type"] != null)
                        {
                            if (string.Empty + response["FetchUser"]["response"]["type"] == "0") // User Fetched
                            {
                                // Follows the same sequence as CreateUser. The identity goes into
                                // CONTROLLER and the image download starts without waiting. The
                                // ids are then aligned and the result is saved and synced.
                                CONTROLLER.signedBy = 2;
                                _FetchUserType = 0;
                                CONTROLLER.profileEmailId = EmailID;
                                CONTROLLER.profileUserID = string.Empty + response["FetchUser"]["response"]["userid"];
                                CONTROLLER.profileUserName = string.Empty + response["FetchUser"]["response"]["username"];
                                string playerImage = string.Empty + response["FetchUser"]["response"]["pimage"];
                                StartCoroutine(LoadPlayerImage(playerImage));
                                // The returning user's server id becomes solviraUserID, keeping
                                // both ids equal as in CreateUser.
                                CONTROLLER.solviraUserID = CONTROLLER.profileUserID;

                                Debug.Log("Fetch :: " + CONTROLLER.profileEmailId + "::" + CONTROLLER.profileUserID + "::" + CONTROLLER.profileUserName);
                                // Saving the login to PlayerPrefs

                                CONTROLLER.solviraUserID = CONTROLLER.profileUserID;
                                
                                // This path saves profileUserID as well as solviraUserID, both
                                // holding the same server id.
                                PlayerPrefs.SetString("solviraUserID", CONTROLLER.solviraUserID);
                                PlayerPrefs.SetString("profileUserID", CONTROLLER.profileUserID);
                                PlayerPrefs.SetString("profileUserName", CONTROLLER.profileUserName);
                                PlayerPrefs.SetString("profileEmailId", CONTROLLER.profileEmailId);
                                PlayerPrefs.SetInt("signedBy", CONTROLLER.signedBy);

                                MainMenuUI.instance.googlePlayScript.SyncPoints();
                                MainMenuUI.instance.googlePlayScript.updateUserDataInCustomLogin();
                                
                            }
                            else if (string.Empty + response["FetchUser"]["response"]["type"] == "1") // Passcode incorrect
                            {
                                _FetchUserType = 1;
                            }
                            else
                            {
                                _FetchUserType = 2;
                            }
                        }
                    }

                }
            }
        }
    }

    #endregion--------------------------------------------------------------------------

    #region Particular Members methods

    /// <summary>
    /// Lets other code post to the same endpoint this class uses.
    /// </summary>
    public string GetPHPURL
    {
        get { return PHPUri; }
    }

    public int SendPasscodeType
    {
        get { return _SendPasscodeType; }
    }

    /// <summary>
    /// Posts a SendPasscode action for the email. It sets SendPasscodeType to 0 when the server
    /// sent a code, or to 1 when the email is not registered. Any other type, a failed reply or no
    /// connection leaves it at -1.
    /// </summary>
    public IEnumerator SendPasscode(string EmailID)
    {
        _SendPasscodeType = -1;
        if (MainMenuUI.instance.checkTheInternet())
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "SendPasscode");
            form.AddField("emailid", EmailID);
            form.AddField("logintype", "cl");
            form.AddField("version", 50);
            form.AddField("deviceid", CONTROLLER.DeviceID);
            form.AddField("region", MainMenuUI.instance.connectRegion);
            form.AddField("store", CONTROLLER.TargetPlatform);
            Debug.Log("check222");
            WWW download = new WWW(PHPUri, form);

            yield return download;
            {
                Debug.Log("SendPasscode :: " + download.text);
                if (string.IsNullOrEmpty(download.text) || !(string.IsNullOrEmpty(download.error)))
                {
                }
                else // Response OK
                {
                    JSONNode response = JSON.Parse(download.text);

                    if (string.Empty + response["SendPasscode"]["status"] == "1")
                    {
                        if (string.Empty + response["SendPasscode"]["response"] != null && string.Empty + response["SendPasscode"]["response"]["type"] != null)
                        {
                            if (string.Empty + response["SendPasscode"]["response"]["type"] == "0") // Code Sent
                            {
                                _SendPasscodeType = 0;
                            }
                            else if (string.Empty + response["SendPasscode"]["response"]["type"] == "1") // EmailID not found
                            {
                                _SendPasscodeType = 1;
                            }
                        }
                    }
                }
            }
        }
    }

    #region Phase3

    /// <summary>
    /// Each of these three coroutines yields one false value and changes no state.
    /// </summary>
    public IEnumerator UserSync()
    {
        yield return false;
    }

    public IEnumerator SetLeaderboardScore(int Score)
    {
        yield return false;
    }

    public IEnumerator GetLeaderboardScore()
    {
        yield return false;
    }
    #endregion
    #endregion
}
