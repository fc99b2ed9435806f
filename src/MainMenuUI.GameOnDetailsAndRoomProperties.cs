/*
 * Drives the home-screen tournament banner and the registration flow, and reads and writes shared
 * multiplayer room properties. Tournament schedules come either from a downloaded JSON document
 * (tournamentDetails) or from built-in defaults (tournamentDetailsWithoutInternet). Both paths
 * store up to four qualifier records in PlayerPrefs. gameonBannerUpdate then reads those records
 * back, compares them with CONTROLLER.currentTime, and picks the textures, date text and countdown
 * target. Registration checks the form fields in submitUserDetailsToServerForGameon before
 * registergameOnNew posts them, and on success starts GameOn.instanse.gameonEnterTournament. The
 * room-property methods are Set/Get pairs over the current room's custom properties, all gated by
 * the same three checks, and each getter returns -1 or "-1" when nothing can be read.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public partial class MainMenuUI : MonoBehaviour
{
    public static double timeAtPause = 0;

    #region GameOn

    /// <summary>
    /// Offline path for the schedule. It waits one frame, then acts only if the GameOn timer
    /// session key exists in PlayerPrefs. It seeds default qualifier records only when none are
    /// stored, so a schedule saved earlier by tournamentDetails survives. It then takes the current
    /// time from GlobalTimer and redraws the banner. Without the session key, the banner textures
    /// and texts are blanked instead.
    /// </summary>
    public IEnumerator tournamentDetailsWithoutInternet()
    {
        // Yielding null defers the rest of the coroutine to the next frame, so it runs after the
        // caller's current frame work.
        yield return null;
        if (PlayerPrefs.HasKey(GlobalTimer.SESSIONS.GameOnTime.ToString()))
        {
            // The presence of qualifier1Duration stands for the whole set, so qualifier2–4 are
            // seeded only together with it.
            if ((!PlayerPrefs.HasKey("qualifier1Duration")))
            {
                // Each Duration value is two integers joined by '|': a start and an end that
                // gameonBannerUpdate splits and compares with CONTROLLER.currentTime. The
                // StartDate and EndDate strings are display text only and take no part in the
                // comparisons.
                PlayerPrefs.SetString("qualifier1Duration", "1542911401|1543861799");
                PlayerPrefs.SetString("qualifier1Round", "1");
                PlayerPrefs.SetString("qualifier1StartDate", "NOV 23");
                PlayerPrefs.SetString("qualifier1EndDate", "DEC 3");
                PlayerPrefs.SetString("qualifier2Duration", "1544121001|1545071399");
                PlayerPrefs.SetString("qualifier2Round", "2");
                PlayerPrefs.SetString("qualifier2StartDate", "DEC 7");
                PlayerPrefs.SetString("qualifier2EndDate", "DEC 17");
                PlayerPrefs.SetString("qualifier3Duration", "1545330601|1546280999");
                PlayerPrefs.SetString("qualifier3Round", "3");
                PlayerPrefs.SetString("qualifier3StartDate", "DEC 21");
                PlayerPrefs.SetString("qualifier3EndDate", "DEC 31");
                PlayerPrefs.SetString("qualifier4Duration", "1546540201|1547490599");
                PlayerPrefs.SetString("qualifier4Round", "4");
                PlayerPrefs.SetString("qualifier4StartDate", "JAN 04");
                PlayerPrefs.SetString("qualifier4EndDate", "JAN 14");
            }
            // This must come before gameonBannerUpdate, which reads CONTROLLER.currentTime to
            // choose the banner state. The cast to int truncates the timer value.
            CONTROLLER.currentTime = (int)GlobalTimer.instanse.getGameOnCurrentTimeStamp();
            gameonBannerUpdate();
            
        }
        else
        {
            gameonHomepageBannerTextureComingSoon.mainTexture = null;
            gameonHomepageBannerTexturepart.mainTexture = null;
            gameonHomepagebannerText.text = string.Empty;
            gameonHomepagebannerText1.text = string.Empty;
        }
    }

    /// <summary>
    /// Polling callback that cancels its own repeated Invoke by method name as soon as
    /// checkTheInternet reports a connection. As a result, checkforTournamentWinner is started only
    /// once per scheduled run. The string passed to CancelInvoke must keep matching this method's
    /// name.
    /// </summary>
    private void repeatCheckingForBannerupdate()
    {
        if (checkTheInternet())
        {
            CancelInvoke("repeatCheckingForBannerupdate");
            StartCoroutine(checkforTournamentWinner());
        }
    }

    /// <summary>
    /// Online path for the schedule. It downloads the JSON document, copies the maintenance fields
    /// into CONTROLLER, and writes the first four entries of the "gameon" array into the same
    /// qualifier1–4 keys that the offline defaults use. It then redraws the banner from those keys.
    /// On a download error the branch is empty, so PlayerPrefs and the banner are left as they
    /// were.
    /// </summary>
    public IEnumerator tournamentDetails()
    {
        WWWForm form = new WWWForm();
        WWW download = new WWW("http://assets.gamehost.example/gameon_rc.json");
        yield return download;
        if (!string.IsNullOrEmpty(download.error))
        {
        }
        else
        {
            JSONNode N = JSONNode.Parse(download.text);
            // The number of entries in the "gameon" array sizes the four parallel arrays and
            // bounds the loop.
            int q1 = N["gameon"].Count;

            // maintenance_rc, its message and gameon_version_rc are only handed to CONTROLLER
            // here; this file does not read them back.
            int maintenance_rc = N["maintenance_rc"].AsInt;
            CONTROLLER.gameonENterStatus = maintenance_rc;

            string maintenance_rc_msg = (string)N["maintenance_rc_message"];
            CONTROLLER.gameon_Rc_message = maintenance_rc_msg;

            int gameon_Rc_forceUpdateCheck = N["gameon_version_rc"].AsInt;
            CONTROLLER.gameon_Rc_forceUpdateCheck = gameon_Rc_forceUpdateCheck;

            string[] tournDuration = new string[q1];
            string[] tournRound = new string[q1];
            string[] tournStart = new string[q1];
            string[] tournEnd = new string[q1];

            // Only indexes 0–3 are persisted. With five entries, the fifth is read into the arrays
            // but never stored. With three entries, qualifier4 keeps its earlier value (a default
            // seed or an older download), and gameonBannerUpdate still parses it.
            for (int i = 0; i < q1; i++)
            {
                tournDuration[i] = (string)N["gameon"][i]["duration"];
                tournRound[i] = (string)N["gameon"][i]["round"];
                tournStart[i] = (string)N["gameon"][i]["start_date"];
                tournEnd[i] = (string)N["gameon"][i]["end_date"];
                if (i == 0)
                {
                    PlayerPrefs.SetString("qualifier1Duration", tournDuration[i]);
                    PlayerPrefs.SetString("qualifier1Round", tournRound[i]);
                    PlayerPrefs.SetString("qualifier1StartDate", tournStart[i]);
                    PlayerPrefs.SetString("qualifier1EndDate", tournEnd[i]);
                }
                else if (i == 1)
                {
                    PlayerPrefs.SetString("qualifier2Duration", tournDuration[i]);
                    PlayerPrefs.SetString("qualifier2Round", tournRound[i]);
                    PlayerPrefs.SetString("qualifier2StartDate", tournStart[i]);
                    PlayerPrefs.SetString("qualifier2EndDate", tournEnd[i]);
                }
                else if (i == 2)
                {
                    PlayerPrefs.SetString("qualifier3Duration", tournDuration[i]);
                    PlayerPrefs.SetString("qualifier3Round", tournRound[i]);
                    PlayerPrefs.SetString("qualifier3StartDate", tournStart[i]);
                    PlayerPrefs.SetString("qualifier3EndDate", tournEnd[i]);
                }
                else if (i == 3)
                {
                    PlayerPrefs.SetString("qualifier4Duration", tournDuration[i]);
                    PlayerPrefs.SetString("qualifier4Round", tournRound[i]);
                    PlayerPrefs.SetString("qualifier4StartDate", tournStart[i]);
                    PlayerPrefs.SetString("qualifier4EndDate", tournEnd[i]);
                }
            }
            gameonBannerUpdate();
        }
    }

    /// <summary>
    /// Turns the stored qualifier records into banner state. It parses each "start|end" pair,
    /// stores the start and end back as int keys together with a "start - end" date caption, then
    /// walks the time ranges in order. Example: with currentTime between q1EndTime and q2StartTime,
    /// the third branch runs. That branch shows coming-soon texture 4, part texture 1 and the
    /// qualifier2 caption, with countdown target q2StartTime and tagText "STARTS IN ".
    /// </summary>
    void gameonBannerUpdate()
    {
        string q1 = PlayerPrefs.GetString("qualifier1Duration");
        string q2 = PlayerPrefs.GetString("qualifier2Duration");
        string q3 = PlayerPrefs.GetString("qualifier3Duration");
        string q4 = PlayerPrefs.GetString("qualifier4Duration");

        // Each record must hold two '|'-separated integers. A missing key reads as an empty
        // string, which splits into one empty element, and int.Parse then throws FormatException.
        // A record without '|' instead fails on the [1] index.
        string[] result1 = q1.Split(new char[] { '|' });
        string[] result2 = q2.Split(new char[] { '|' });
        string[] result3 = q3.Split(new char[] { '|' });
        string[] result4 = q4.Split(new char[] { '|' });

        // Parsed as int, so the start and end values must fit in 32 bits.
        int q1StartTime = int.Parse(result1[0]);
        int q1EndTime = int.Parse(result1[1]);
        string q1StartDate = PlayerPrefs.GetString("qualifier1StartDate");
        string q1EndDate = PlayerPrefs.GetString("qualifier1EndDate");
        // The caption is built from the two display strings, e.g. "A" and "B" become "A - B".
        string q1DateText = string.Concat(q1StartDate, " - ", q1EndDate);
        PlayerPrefs.SetInt("qualifier1TournStartTime", q1StartTime);
        PlayerPrefs.SetInt("qualifier1TournEndTime", q1EndTime);
        PlayerPrefs.SetString("qualifier1DateText", q1DateText);

        int q2StartTime = int.Parse(result2[0]);
        int q2EndTime = int.Parse(result2[1]);
        string q2StartDate = PlayerPrefs.GetString("qualifier2StartDate");
        string q2EndDate = PlayerPrefs.GetString("qualifier2EndDate");
        string q2DateText = string.Concat(q2StartDate, " - ", q2EndDate);
        PlayerPrefs.SetInt("qualifier2TournStartTime", q2StartTime);
        PlayerPrefs.SetInt("qualifier2TournEndTime", q2EndTime);
        PlayerPrefs.SetString("qualifier2DateText", q2DateText);

        int q3StartTime = int.Parse(result3[0]);
        int q3EndTime = int.Parse(result3[1]);
        string q3StartDate = PlayerPrefs.GetString("qualifier3StartDate");
        string q3EndDate = PlayerPrefs.GetString("qualifier3EndDate");
        string q3DateText = string.Concat(q3StartDate, " - ", q3EndDate);
        PlayerPrefs.SetInt("qualifier3TournStartTime", q3StartTime);
        PlayerPrefs.SetInt("qualifier3TournEndTime", q3EndTime);
        PlayerPrefs.SetString("qualifier3DateText", q3DateText);

        int q4StartTime = int.Parse(result4[0]);
        int q4EndTime = int.Parse(result4[1]);
        string q4StartDate = PlayerPrefs.GetString("qualifier4StartDate");
        string q4EndDate = PlayerPrefs.GetString("qualifier4EndDate");
        string q4DateText = string.Concat(q4StartDate, " - ", q4EndDate);
        PlayerPrefs.SetInt("qualifier4TournStartTime", q4StartTime);
        PlayerPrefs.SetInt("qualifier4TournEndTime", q4EndTime);
        PlayerPrefs.SetString("qualifier4DateText", q4DateText);

        int currentTime = CONTROLLER.currentTime;
        // Texture 6 is the default homepage banner. Only the branch for after the last qualifier
        // replaces it, with texture 7.
        gameonHomepageBanner.mainTexture = gameonTextureSource[6];
        // The branches alternate between two states. A "before start" branch uses texture 4,
        // targets the start time and sets "STARTS IN ". A "running" branch uses texture 5, targets
        // the end time and sets "ENDS IN ". Part textures 0–3 select qualifier 1–4.
        if (currentTime < q1StartTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[4];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[0];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier1DateText");
            CONTROLLER.gameonStartOrEndTime = q1StartTime;
            tagText = "STARTS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q1StartTime && currentTime < q1EndTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[5];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[0];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier1DateText");
            CONTROLLER.gameonStartOrEndTime = q1EndTime;
            tagText = "ENDS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q1EndTime && currentTime < q2StartTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[4];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[1];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier2DateText");
            CONTROLLER.gameonStartOrEndTime = q2StartTime;
            tagText = "STARTS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q2StartTime && currentTime < q2EndTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[5];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[1];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier2DateText");
            CONTROLLER.gameonStartOrEndTime = q2EndTime;
            tagText = "ENDS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q2EndTime && currentTime < q3StartTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[4];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[2];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier3DateText");
            CONTROLLER.gameonStartOrEndTime = q3StartTime;
            tagText = "STARTS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q3StartTime && currentTime < q3EndTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[5];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[2];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier3DateText");
            CONTROLLER.gameonStartOrEndTime = q3EndTime;
            tagText = "ENDS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q3EndTime && currentTime < q4StartTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[4];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[3];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier4DateText");
            CONTROLLER.gameonStartOrEndTime = q4StartTime;
            tagText = "STARTS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q4StartTime && currentTime < q4EndTime)
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTextureComingSoon.mainTexture = gameonTextureSource[5];
            gameonHomepageBannerTexturepart.mainTexture = gameonTextureSource[3];
            gameonHomepagebannerText.text = PlayerPrefs.GetString("qualifier4DateText");
            CONTROLLER.gameonStartOrEndTime = q4EndTime;
            tagText = "ENDS IN ";
            gameonHomepagebannerText1.text = string.Empty;
        }
        else if (currentTime > q4EndTime)
        {
            CONTROLLER.gameonTournamentEnd = true;
            CONTROLLER.gameOnTournDuration = string.Empty;
            tagText = string.Empty;
            tournDurationGameon.text = string.Empty;
            gameonHomepageBanner.mainTexture = gameonTextureSource[7];
            gameonHomepageBannerTextureComingSoon.mainTexture = null;
            gameonHomepageBannerTexturepart.mainTexture = null;
            gameonHomepagebannerText.text = string.Empty;
            gameonHomepagebannerText1.text = string.Empty;
        }
        else
        {
            CONTROLLER.gameonTournamentEnd = false;
            gameonHomepageBannerTexturepart.mainTexture = null;
            gameonHomepagebannerText.text = string.Empty;
        }
    }
    public void gameOnExitClose()
    {
        gameonExit.SetActive(false);
    }

    /// <summary>
    /// Fills COUNTRY_NAME. A stored name longer than one character ends the method at once.
    /// Otherwise the country is requested from objNative. A reply longer than one character is
    /// stored along with a detected flag. A shorter or null reply falls back to a location request.
    /// </summary>
    public void gettingCountryName()
    {
        if (PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length > 1)
        {
        }
        else if ((!PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length < 1))
        {
            
            // The native method is chosen by the string passed to Call, so the name must match the
            // method exposed on the native side.
            string countryname = instance.objNative.Call<string>("getTheCountryName");
            
            if (countryname != null && countryname.Length > 1)
            {
                PlayerPrefs.SetString("COUNTRY_NAME", countryname);
                PlayerPrefs.SetInt("COUNTRY_NAME_DETECTED", 1);
            }
            else
            {
                // Cleared before the location request is made.
                currentLocationCanCall = false;

                // The native side is given this GameObject's name and the callback name
                // "currentLocationReceived" to call back on.
                objNative.Call("getTheLocationByNetworkProvider", gameObject.name, "currentLocationReceived");
                // Schedules the same callback method to run after 4 seconds, whether or not the
                // native reply has arrived by then.
                Invoke("currentLocationReceived", 4f);
            }
        }
    }

    /// <summary>
    /// isGettingIPAddress stops a second lookup from starting while one is in flight.
    /// getIpAddressss sets the flag before its download and clears it after.
    /// </summary>
    public void callGetIpAddressss()
    {
        Debug.Log("countryname====" + instance.countryname);
        
        if (!isGettingIPAddress)
        {
            Debug.Log("countryname====" + instance.countryname);
          
            StartCoroutine(getIpAddressss());
        }
    }

    /// <summary>
    /// Online lookup of the country code, done only when connected and COUNTRY_NAME is not yet
    /// stored. Otherwise it goes straight on to GameOn.instanse.gameonDetails. If the lookup leaves
    /// no stored country, the banner is reset to texture 6.
    /// </summary>
    IEnumerator getIpAddressss()
    {
        Debug.Log("countryname====" + instance.countryname);
      
        if (instance.checkTheInternet() && !PlayerPrefs.HasKey("COUNTRY_NAME"))
        {
            Debug.Log("countryname====" + instance.countryname);
            
            isGettingIPAddress = true;
            string str = "https://api.myip.com";
            WWW download = new WWW(str);
            Debug.Log("countryname====" + instance.countryname);
            yield return download;
            // Any exception while parsing or storing is caught and logged. Execution then
            // continues, so isGettingIPAddress is still cleared below.
            try
            {
                if (!string.IsNullOrEmpty(download.text))
                {
                    Debug.Log("download.text IP =======" + download.text);
                    JSONNode N = JSONNode.Parse(download.text);
                    
                    // The "cc" field of the response becomes the stored country value.
                    string countryName = (string)N["cc"];
                    // Checked again because COUNTRY_NAME can be written by other code while this
                    // coroutine waits on the download.
                    if (!PlayerPrefs.HasKey("COUNTRY_NAME"))
                    {
                        PlayerPrefs.SetString("COUNTRY_NAME", countryName);
                    }

                    // In the lookup branch, gameonDetails starts only after a non-empty response.
                    // An empty response starts nothing.
                    StartCoroutine(GameOn.instanse.gameonDetails());
                    Debug.Log("download.text IP =======1" + PlayerPrefs.GetString("COUNTRY_NAME"));
                }
                else
                {
                    Debug.Log("download.text IP =======" + download.text);
                }
            }
            catch (System.Exception)
            {
                Debug.Log("countryname====" + instance.countryname);
            }

            isGettingIPAddress = false;
            Debug.Log("countryname====" + instance.countryname);
            if (!PlayerPrefs.HasKey("COUNTRY_NAME"))
            {
                Debug.Log("countryname====" + instance.countryname);
                gameonHomepageBanner.mainTexture = gameonTextureSource[6];
            }
        }
        else
        {
            Debug.Log("countryname====" + instance.countryname);
            StartCoroutine(GameOn.instanse.gameonDetails());
        }
    }
   

    /// <summary>
    /// Posts the registration form. It reloads country, latitude and longitude from PlayerPrefs
    /// into fields, and sends user_id -1 when CONTROLLER.solviraUserID is null, empty or the
    /// literal "null". It then branches on the JSON status: 1 continues to tournament entry, 0
    /// shows a generic failure, 2 shows the server's message.
    /// </summary>
    public IEnumerator registergameOnNew()
    {
        isFromRegisterGameon = true;
        countryname = PlayerPrefs.GetString("COUNTRY_NAME");
        latitude = PlayerPrefs.GetString("Latitude");
        longitude = PlayerPrefs.GetString("Longitude");
        WWWForm form = new WWWForm();
        form.AddField("action", "GameONRegister");
        if (CONTROLLER.solviraUserID == null || CONTROLLER.solviraUserID == string.Empty || CONTROLLER.solviraUserID == "null")
        {
            form.AddField("user_id", -1);
        }
        else
        {
            form.AddField("user_id", CONTROLLER.solviraUserID);
        }

        form.AddField("username", CONTROLLER.UserName);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        form.AddField("email", qualifierWinnerEmailadressText.text);
        form.AddField("mobile", qualifierWinnerPhonenumberText.text);
        form.AddField("country", countryname);
        WWW download = new WWW("https://203.0.113.40/Gameon/GORC2019/unity/unitytophpjson.php", form);
        yield return download;
        // On a network error, the failure popup is shown, the loading view is hidden and the
        // GameOn homepage is reactivated.
        if (!string.IsNullOrEmpty(download.error))
        {
            instance.obj_PopUp.ShowThePopup("Game on registration failed!", 0);

            gameOnLoading.SetActive(false);
            if (obj_PopUp != null)
            {
                obj_PopUp.isfromGameonPopup = true;
            }
            
			gameOnHomepage.SetActive(true);
            gameOnLoading.SetActive(false);
            gameOnLoadingText.text = string.Empty;
            
        }
        else
        {
            JSONNode N = JSONNode.Parse(download.text);
            // A missing or non-numeric status can come back from AsInt as some other number. Such
            // a value matches none of the three branches, and only the block after them runs.
            int registerStatus = N["GameONRegister"]["status"].AsInt;
            if (registerStatus == 1)
            {
                gameOnRegistrationpage.SetActive(false);
                // StartCoroutine runs gameonEnterTournament up to its first yield before
                // returning, so that part still sees the old userRegisterStatus. The value "1" is
                // assigned only after that.
                StartCoroutine(GameOn.instanse.gameonEnterTournament());
                GameOn.instanse.userRegisterStatus = "1";
            }
            else if (registerStatus == 0)
            {
                instance.obj_PopUp.ShowThePopup("Game on registration failed!", 0);
                gameOnLoading.SetActive(false);
                if (obj_PopUp != null)
                {
                    obj_PopUp.isfromGameonPopup = true;
                }
                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
            }
            else if (registerStatus == 2)
            {
                string gameon_status = (string)N["GameONRegister"]["msg"];
                instance.obj_PopUp.ShowThePopup(gameon_status, 0);
               
                gameOnLoading.SetActive(false);
                if (obj_PopUp != null)
                {
                    obj_PopUp.isfromGameonPopup = true;
                }
                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
            }
            // Any status other than 1, including unrecognised ones, marks the popup as coming from
            // GameOn.
            if (registerStatus != 1)
            {

                if (obj_PopUp != null)
                {
                    obj_PopUp.isfromGameonPopup = true;
                }
            }
        }
    }


    /// <summary>
    /// Each call flips the age-agreement flag, so two calls leave it where it started.
    /// submitUserDetailsToServerForGameon refuses to submit while the flag is false.
    /// </summary>
    public void agreedGameonAgeRestriction()
    {
        if (!ageAgreedGameon)
        {
            ageAgreedGameon = true;
        }
        else
        {
            ageAgreedGameon = false;
        }
    }

    public void closeGameonRegistarationPage()
    {
        gameOnRegistrationpage.SetActive(false);
    }

    public void submitGameonRegistration()
    {
        submitUserDetailsToServerForGameon();
    }

    public void submitUserDetailsToServerForGameon()
    {

        if (checkTheInternet())
        {
            // The e-mail rule only requires a non-empty value that contains both '@' and '.'.
            if (qualifierWinnerEmailadressText.text == null || qualifierWinnerEmailadressText.text == string.Empty ||
                !qualifierWinnerEmailadressText.text.Contains("@") || !qualifierWinnerEmailadressText.text.Contains("."))
            {
                instance.obj_PopUp.ShowThePopup("Please enter a valid E-mail.", 0);
                obj_PopUp.isfromGameonPopup = true;
                return;
            }
            if(qualifierWinnerEmailadressText.text != qualifierWinnerEmailadressTextConfirm.text)
            {
                instance.obj_PopUp.ShowThePopup("E-mails do not match.", 0);
                obj_PopUp.isfromGameonPopup = true;
                return;
            }
            // Only the length is checked: any 10 characters pass, digits or not.
            if (qualifierWinnerPhonenumberText.text.Length != 10)
            {
                instance.obj_PopUp.ShowThePopup("Please enter a valid 10 digit Phone number.", 0);
                obj_PopUp.isfromGameonPopup = true;
                return;
            }
            if (!ageAgreedGameon)
            {
                instance.obj_PopUp.ShowThePopup("You must be above 18 years to participate!", 0);
                obj_PopUp.isfromGameonPopup = true;
                return;
            }
            // Registration is posted only when every check above has passed.
            StartCoroutine(registergameOnNew());
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
            obj_PopUp.isfromGameonPopup = true;
        }
    }
    #endregion

    /// <summary>
    /// Alternates the value sent to SetMatchStatus on each call. If the counter starts at 0, the
    /// first call makes it 1 (odd) and sends 0, and the second makes it 2 (even) and sends 1.
    /// </summary>
    public void TempCheckSetMatchStatus()
    {
        TempCheckSetMatchStatusCount++;
        if (TempCheckSetMatchStatusCount % 2 == 0)
        {
            SetMatchStatus(1);
        }
        else
        {
            SetMatchStatus(0);
        }
    }

    /// <summary>
    /// Writes the "MTS" room property. Like every method below, it acts only when
    /// CONTROLLER.isMultiPlayer is set, PhotonBoltScript.isMultiplayer is not, and the popup panel
    /// is hidden. Otherwise the call does nothing.
    /// </summary>
    public void SetMatchStatus(int value)
    {
        if(CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            // The "KEYNAME" entry is nulled by assigning straight into the room's CustomProperties
            // table, not through SetCustomProperties.
            if(GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "MTS", value } };
                ExitGames.Client.Photon.LoadBalancing.WebFlags webFlags = new ExitGames.Client.Photon.LoadBalancing.WebFlags(10);
                // Passing null as the expected properties makes the update unconditional on the
                // current server values. Passing null web flags adds no web-forwarding options.
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Sends the same "MTS" update as SetMatchStatus and performs no disconnect itself.
    /// </summary>
    public void SetMatchStatusAndDisconnect(int value)
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "MTS", value } };
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Reads "MTS" back from the current room. The cast unboxes the stored object, so the stored
    /// value must be a boxed int. The method returns -1 when the guard fails, when there is no
    /// room, or when the key is absent. Example: after SetMatchStatus(1), once the property shows
    /// in the room, it returns 1.
    /// </summary>
    public int GetMatchStatus()
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["MTS"] != null)
            {
                return (int)GameClientInstance.CurrentRoom.CustomProperties["MTS"];
            }
            else
                return -1;

        }
        else
            return -1;

    }

    #region COINPOSITION

    /// <summary>
    /// Writes value under "SCPR" using the same guard and "KEYNAME" clearing as SetMatchStatus.
    /// </summary>
    public void SetCoinPositionInRoom(string value)
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "SCPR", value} };
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Returns the "SCPR" property as text via ToString, or "-1" when it cannot be read. A stored
    /// "-1" is therefore indistinguishable from the not-available result.
    /// </summary>
    public string GetCoinPositionInRoom()
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["SCPR"] != null)
            {
                return GameClientInstance.CurrentRoom.CustomProperties["SCPR"].ToString();
            }
            else
                return "-1";

        }
        else
            return "-1";

    }

    #endregion

    #region GETTING POINTS FROM ROOM
    /// <summary>
    /// Writes value under "SPIR" using the same guard and "KEYNAME" clearing as SetMatchStatus.
    /// </summary>
    public void SetPointsInRoom(string value)
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "SPIR", value } };
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Returns the "SPIR" property as text, or "-1" when the guard fails, there is no room, or the
    /// key is absent.
    /// </summary>
    public string GetPointsInRoom()
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["SPIR"] != null)
            {
                return GameClientInstance.CurrentRoom.CustomProperties["SPIR"].ToString();
            }
            else
                return "-1";

        }
        else
            return "-1";
    }
    #endregion

    #region STATE OF MATCH
    /// <summary>
    /// Writes value under "SMT" using the same guard and "KEYNAME" clearing as SetMatchStatus.
    /// </summary>
    public void SetMatchState(string value)
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "SMT", value } };
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Returns the "SMT" property as text, or "-1" when it cannot be read. The guard depends on the
    /// popup panel, so this returns "-1" while a popup is showing even if the room has a value.
    /// </summary>
    public string GetMatchState()
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["SMT"] != null)
            {
                return GameClientInstance.CurrentRoom.CustomProperties["SMT"].ToString();
            }
            else
                return "-1";

        }
        else
            return "-1";

    }

    #endregion

    #region Timer value
    /// <summary>
    /// Writes value under "STV" using the same guard and "KEYNAME" clearing as SetMatchStatus.
    /// </summary>
    public void SetTImerValue(string value)
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] != null)
            {
                GameClientInstance.CurrentRoom.CustomProperties["KEYNAME"] = null;
            }

            if (GameClientInstance.CurrentRoom != null)
            {
                ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties = new ExitGames.Client.Photon.Hashtable { { "STV", value } };
                GameClientInstance.CurrentRoom.SetCustomProperties(expectedCustomRoomProperties, null, null);
            }
        }
    }

    /// <summary>
    /// Returns the "STV" property as text, or "-1" when the guard fails, there is no room, or the
    /// key is absent.
    /// </summary>
    public string GetTImerValue()
    {
        if (CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer && !obj_PopUp.popupPanel.activeSelf)
        {
            if (GameClientInstance.CurrentRoom != null && GameClientInstance.CurrentRoom.CustomProperties["STV"] != null)
            {
                return GameClientInstance.CurrentRoom.CustomProperties["STV"].ToString();
            }
            else
                return "-1";

        }
        else
            return "-1";

    }
    #endregion
}
