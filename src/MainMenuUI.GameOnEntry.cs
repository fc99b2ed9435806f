/*
 * Runs the main menu's entry flow into an online contest mode. Before it opens the contest
 * homepage it checks connectivity, sign-in, forced-update flags and coin balance. It finds the
 * player's country from stored prefs, a native call, or a GPS or network location lookup. It talks
 * to one server endpoint through form posts that differ only in their "action" field: leaderboard,
 * tournament availability, match start and score update. Shared fields link the steps:
 * gameOnleaerBoardIndex remembers which screen the leaderboard covered (1 homepage, 2 result),
 * currentLocationCanCall lets only the first of a location callback or its timeout through, and
 * matchId carries the match start reply into the score post.
 */
using System.Collections;
using UnityEngine;
using SimpleJSON;

public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Coroutine behind the leaderboard buttons. The pressed button's tag picks the path: tag 1
    /// opens the winners view at once with no leaderboard post. Any other tag posts a leaderboard
    /// request and acts on the reply's status. Errors and empty results put back the screen that
    /// was hidden, using gameOnleaerBoardIndex.
    /// </summary>
    IEnumerator gameOnLeaderBoardRequest()
    {

        // int.Parse throws on any non-numeric tag, such as Unity's default "Untagged". So every
        // button that starts this coroutine must carry a numeric tag, or it fails before its first
        // yield.
        int buttonIndex = int.Parse(UICamera.selectedObject.tag);


        if (buttonIndex == 1)
        {
            // Records which screen is being covered, 1 for the homepage and 2 for the result
            // screen, so later failure paths know what to re-show. If neither is active, the index
            // keeps whatever value an earlier call left.
            if (gameOnHomepage != null && gameOnHomepage.activeSelf)
            {
                gameOnleaerBoardIndex = 1;
                gameOnHomepage.SetActive(false);
            }
            else if (obj_Result != null && obj_Result.activeSelf)
            {
                gameOnleaerBoardIndex = 2;
                obj_Result.SetActive(false);
            }

            gameOnLoading.SetActive(false);
            gameOnLoadingText.text = string.Empty;
            obj_LeaderBoardPage.SetActive(true);
            LeaderBoard.instance.backButton.SetActive(true);
            LeaderBoard.instance._clearScroll();
            LeaderBoard.instance.gameOnDuration.text = CONTROLLER.gameOnTournDuration;
            LeaderBoard.instance.daily.SetActive(false);
            LeaderBoard.instance.weekly.SetActive(false);
            LeaderBoard.instance.monthly.SetActive(false);
            // Later SetActive calls override earlier ones on the same object, so the net state is:
            // winner panel shown, tab hidden.
            LeaderBoard.instance.GameOnLeaderBoardTab.SetActive(true);
            LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive(true);
            LeaderBoard.instance.gps_leaderBoard.SetActive(false);
            LeaderBoard.instance.LoadingScreenObject.SetActive(true);
            LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive(true);
            LeaderBoard.instance.GameOnLeaderBoardTab.SetActive(false);
            // True marks the winners view on LeaderBoard; the ranked-list path below sets it
            // false.
            LeaderBoard.instance.gameonLeaderBoardIndex = true;
            LeaderBoard.instance.leaderBoardHeader.SetActive(false);
            LeaderBoard.instance.leaderBoardHeaderGameon.SetActive(false);
            LeaderBoard.instance.myrankContainer.SetActive(false);

            // The winners data comes from its own coroutine. yield break ends this one, so no
            // leaderboard post is sent for tag 1.
            StartCoroutine(gameOnWinnerRequest());
            yield break;
        }

        // GetString returns an empty string if no country was ever stored, and that empty value is
        // posted as is.
        countryname = PlayerPrefs.GetString("COUNTRY_NAME");

        WWWForm _form = new WWWForm();

        _form.AddField("action", "GameONLeaderboard");
        _form.AddField("user_id", CONTROLLER.solviraUserID);
        _form.AddField("username", CONTROLLER.UserName);
        _form.AddField("device_type", CONTROLLER.TargetPlatform);
        _form.AddField("country", countryname);

        // WWW sends a POST because a form is given. The yield suspends the coroutine until the
        // request finishes or fails.
        WWW _download = new WWW("https://203.0.113.40/Gameon/contest/unity/unitytophpjson.php", _form);
        yield return _download;

        // The reply is acted on only while the gameOnLoading overlay is still active. Otherwise it
        // is dropped with no popup and no screen restored.
        if (gameOnLoading.activeSelf)
        {

            // On a network error the overlay is cleared, a popup is shown, and the screen recorded
            // in gameOnleaerBoardIndex is re-shown. The index is then reset to 0, so a later
            // failure won't restore the same screen twice.
            if (!string.IsNullOrEmpty(_download.error))
            {
                LeaderBoard.instance.LoadingScreenObject.SetActive(false);
                gameOnLoadingText.text = string.Empty;
                gameOnLoading.SetActive(false);
                instance.obj_PopUp.ShowThePopup("No leaderboard to show!", 0);
                obj_PopUp.isfromGameonPopup = true;

                // An index of 0 restores nothing and leaves the player on whatever is active.
                if (gameOnleaerBoardIndex == 2)
                {
                    obj_Result.SetActive(true);
                    gameOnLoading.SetActive(false);
                    gameOnLoadingText.text = string.Empty;
                    gameOnleaerBoardIndex = 0;
                }
                else if (gameOnleaerBoardIndex == 1)
                {
                    gameOnHomepage.SetActive(true);
                    gameOnLoading.SetActive(false);
                    gameOnLoadingText.text = string.Empty;
                    gameOnleaerBoardIndex = 0;
                }
            }
            else
            {

                JSONNode jsonNode = JSONNode.Parse(_download.text);

                // The status sits inside a nested "GameONLeaderboard" object. With SimpleJSON a
                // missing key reads as 0 through AsInt, so it takes the "nothing to show" case.
                int leaderBoardStatus = jsonNode["GameONLeaderboard"]["status"].AsInt;
                switch (leaderBoardStatus)
                {
                    // Status 0 means nothing to show. The popup text depends on whether the
                    // contest has ended, and the popup appears only when objNative is set; the
                    // hidden screen is restored either way.
                    case 0:
                        gameOnLoadingText.text = string.Empty;
                        gameOnLoading.SetActive(false);
                        if (objNative != null)
                        {
                            if (CONTROLLER.gameonTournamentEnd)
                            {
                                instance.obj_PopUp.ShowThePopup("Contest has ended!", 0);
                                obj_PopUp.isfromGameonPopup = true;
                            }
                            else
                            {
                                instance.obj_PopUp.ShowThePopup("Play a match to check leaderboard!", 0);
                                obj_PopUp.isfromGameonPopup = true;
                            }
                        }
                        if (gameOnleaerBoardIndex == 2)
                        {
                            obj_Result.SetActive(true);
                            gameOnLoading.SetActive(false);
                            gameOnLoadingText.text = string.Empty;
                            gameOnleaerBoardIndex = 0;
                        }
                        else if (gameOnleaerBoardIndex == 1)
                        {
                            gameOnHomepage.SetActive(true);
                            gameOnLoading.SetActive(false);
                            gameOnLoadingText.text = string.Empty;
                            gameOnleaerBoardIndex = 0;
                        }

                        break;
                    // Status 1: the current screen is hidden and recorded in the same way as the
                    // tag 1 path, then the leaderboard page is set up and the view chosen from the
                    // button tag.
                    case 1:
                        if (gameOnHomepage != null && gameOnHomepage.activeSelf)
                        {
                            gameOnleaerBoardIndex = 1;
                            gameOnHomepage.SetActive(false);
                        }
                        else if (obj_Result != null && obj_Result.activeSelf)
                        {
                            gameOnleaerBoardIndex = 2;
                            obj_Result.SetActive(false);
                        }
                        obj_LeaderBoardPage.SetActive(true);
                        LeaderBoard.instance.backButton.SetActive(true);
                        LeaderBoard.instance._clearScroll();
                        LeaderBoard.instance.gameOnDuration.text = CONTROLLER.gameOnTournDuration;
                        LeaderBoard.instance.daily.SetActive(false);
                        LeaderBoard.instance.weekly.SetActive(false);
                        LeaderBoard.instance.monthly.SetActive(false);
                        LeaderBoard.instance.GameOnLeaderBoardTab.SetActive(true);
                        LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive(true);
                        LeaderBoard.instance.gps_leaderBoard.SetActive(false);
                        LeaderBoard.instance.LoadingScreenObject.SetActive(true);

                        // Tag 0 shows the ranked list, parsed from the same reply text, with its
                        // header and my-rank row. Any other tag here fetches winners instead.
                        // Statuses other than 0 and 1 match no case and change nothing.
                        if (buttonIndex == 0)
                        {
                            LeaderBoard.instance.GameOnLeaderBoardTab.SetActive(true);
                            LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive(false);
                            LeaderBoard.instance.gameonLeaderBoardIndex = false;
                            LeaderBoard.instance.leaderBoardHeader.SetActive(true);
                            LeaderBoard.instance.leaderBoardHeaderGameon.SetActive(false);
                            LeaderBoard.instance.myrankContainer.SetActive(true);
                            this._JsonParse_LeaderBoard(_download.text);
                        }
                        else
                        {
                            LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive(true);
                            LeaderBoard.instance.GameOnLeaderBoardTab.SetActive(false);
                            LeaderBoard.instance.gameonLeaderBoardIndex = true;
                            LeaderBoard.instance.leaderBoardHeader.SetActive(false);
                            LeaderBoard.instance.leaderBoardHeaderGameon.SetActive(false);
                            LeaderBoard.instance.myrankContainer.SetActive(false);
                            StartCoroutine(gameOnWinnerRequest());
                        }
                        gameOnLoadingText.text = string.Empty;
                        gameOnLoading.SetActive(false);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Runs when the player accepts the contest rules: it moves on to the homepage and enables the
    /// OK button only if the contest hasn't ended and GameOn reports it available to play.
    /// </summary>
    public void acceptGameonGeneralRules()
    {
        gameOnGeneralRules.SetActive(false);
        gameOnHomepage.SetActive(true);
        // showgameonhomepage2 checks only that this key exists, so the stored "0" is never read
        // here. Deleting the key brings the rules screen back.
        PlayerPrefs.SetString("gameonrules", "0");
        Singleton<AdIntegrate>.instance.ShowBannerAd();
        Debug.Log("showbannerAdCalled======18");
        if (CONTROLLER.gameonTournamentEnd||!GameOn.instanse.gameonAvailableToPlay)
        {
            gameonOkButton.SetActive(false);
        }
        else
        {
            gameonOkButton.SetActive(true);
        }

        AnalyticsController.Instance.logEvent("Contest", "Contest_Action", "Contest_Terms_Accept");
    }

    /// <summary>
    /// Declining stores no key, so the rules screen shows again on the next contest entry. It also
    /// clears isFromGameOn and returns to the landing page.
    /// </summary>
    public void declinetGameonGeneralRules()
    {
        gameOnGeneralRules.SetActive(false);
        CONTROLLER.isFromGameOn = false;
        obj_LandingPage.SetActive(true);
        instance.isFrommpassandPlay = false;

        AnalyticsController.Instance.logEvent("Contest", "Contest_Action", "Contest_Terms_Reject");
    }

    /// <summary>
    /// Final step of the homepage chain, reached by Invoke by name from showgameonhomepage.
    /// First-time players, who have no "gameonrules" key, get the rules screen instead and return
    /// before the banner is hidden.
    /// </summary>
    public void showgameonhomepage2()
    {
        AnalyticsController.Instance.logEvent("Contest", "Contest_Action", "Contest_Click");
        if (!PlayerPrefs.HasKey("gameonrules"))
        {
            gameOnGeneralRules.SetActive(true);
            gameOnLoading.SetActive(false);
            return;
        }
        gameOnHomepage.SetActive(true);
        gameOnLoading.SetActive(false);
        Singleton<AdIntegrate>.instance.HideBannerAd();
        Debug.Log("GAMEONHOMEPAGE=====FirestTIME=="+CONTROLLER.gameonTournamentEnd+"|"+ GameOn.instanse.gameonAvailableToPlay);

        // Same rule as in acceptGameonGeneralRules: OK is enabled only when the contest hasn't
        // ended and GameOn reports it available.
        if (CONTROLLER.gameonTournamentEnd||!GameOn.instanse.gameonAvailableToPlay)
        {
            gameonOkButton.SetActive(false);
        }
        else
        {
            gameonOkButton.SetActive(true);
        }
    }

    /// <summary>
    /// Invoked by name 2 seconds after EnterGameOn shows the "brought to you by" screen. It shows
    /// an interstitial, then waits 1 more second before showgameonhomepage2. Renaming either target
    /// method breaks the chain without a compile error.
    /// </summary>
    public void showgameonhomepage()
    {

        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
        gameOnLoadingText.text = "LOADING...";
        Invoke("showgameonhomepage2", 1f);
    }

    /// <summary>
    /// Shows the loading overlay with sponsor text. It stays up until showgameonhomepage2 hides it.
    /// </summary>
    public void showBroughtYouByScreen()
    {
        gameOnLoadingText.text = "BROUGHT TO YOU BY";
        gameOnLoading.SetActive(true);
    }

    /// <summary>
    /// Switches the menu into tournament board selection. It requires internet (unless already in
    /// multiplayer), no forced update, sign-in or multiplayer, and at least 200 coins. Each failing
    /// check puts the homepage back and clears the loading overlay.
    /// </summary>
    public void enterGameOnTournament()
    {
        // Tournament state is reset first, so the mode fields set below start from a clean state.
        resetTheTournament();
        if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet())
        {
            if (!CONTROLLER.isGameForcedUpdate)
            {
                // && binds tighter than ||, so this reads "signed in and not in multiplayer, or in
                // multiplayer". In effect it requires sign-in or an active multiplayer session.
                if (!PhotonBoltScript.isMultiplayer && GoogleRealTime.isSigned || PhotonBoltScript.isMultiplayer)
                {

                    // coinsValue is cast to string and parsed. For example "350" gives 350, which
                    // passes the 200 threshold; a non-numeric value throws.
                    if (int.Parse((string)CONTROLLER.coinsValue) >= 200)
                    {

                        if (!PhotonBoltScript.isMultiplayer)
                            mpScript.ExitmultiPlayer();
                        BuyStrike.SettinginitStrikerRef();
                        boardSelectionScript.setTheLastUsedBoard();
                        CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
                        CONTROLLER.MPGameMode = 3;
                        SelectedGameType = "Tournament";
                        obj_LandingPage.SetActive(false);
                        instance.mpScript.UserXp.text = (string)CONTROLLER.xpValue + " XP";

                        CONTROLLER.gameMode = "Tournament";
                        CONTROLLER.isMultiPlayer = true;
                        Debug.Log("ismultiplayermanoj..");

                        // Written only when absent, so a board number stored earlier is kept.
                        if (!PlayerPrefs.HasKey("TournamentBoardNoMulti"))
                        {
                            PlayerPrefs.SetInt("TournamentBoardNoMulti", 0);
                        }
                        Singleton<AdIntegrate>.instance.ShowBannerAd();
                        Debug.Log("showbannerAdCalled======19");
                        gameOnHomepage.SetActive(false);
                        boardSelectionScript.showTheBoardSelection();

                        // The unlock popup shows on every entry while this key is missing. Nothing
                        // in this file writes the key.
                        if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                        {
                            oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
                        }
                    }
                    else
                    {
                        // Too few coins opens the store popup over the restored homepage.
                        instance.StorePopup.SetActive(true);

                        gameOnHomepage.SetActive(true);
                        gameOnLoading.SetActive(false);
                        gameOnLoadingText.text = string.Empty;
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);

                    gameOnHomepage.SetActive(true);
                    gameOnLoading.SetActive(false);
                    gameOnLoadingText.text = string.Empty;
                }
            }
            else
            {
                instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);

                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);

            gameOnHomepage.SetActive(true);
            gameOnLoading.SetActive(false);
            gameOnLoadingText.text = string.Empty;
        }
    }

    /// <summary>
    /// Coroutine that asks the server whether a tournament is open, sending location and country.
    /// Status 1 goes straight into enterGameOnTournament. Any other status shows a contest-time or
    /// coming-soon popup and restores the homepage.
    /// </summary>
    public IEnumerator isTournamentAvailableToPlay()
    {
        string countryname = PlayerPrefs.GetString("COUNTRY_NAME");
        string latitude = PlayerPrefs.GetString("Latitude");
        string longitude = PlayerPrefs.GetString("Longitude");
        WWWForm form = new WWWForm();
        form.AddField("action", "GameOnTournaments");
        form.AddField("user_id", CONTROLLER.solviraUserID);
        form.AddField("username", CONTROLLER.UserName);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        form.AddField("latitude", latitude);
        form.AddField("longitude", longitude);
        form.AddField("country", countryname);

        WWW download = new WWW("https://203.0.113.40/Gameon/contest/unity/unitytophpjson.php", form);
        yield return download;

        // On a network error the homepage comes back with a connection popup flagged as a contest
        // popup.
        if (!string.IsNullOrEmpty(download.error))
        {
            instance.obj_PopUp.ShowThePopup("Connection Error!!!", 0);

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

            JSONNode jsonNode = JSONNode.Parse(download.text);
            // Unlike the other replies here, status is read from the top level of the JSON, not
            // from a nested object named after the action.
            int status = jsonNode["status"].AsInt;
            if (status == 1)
            {
                int comingend = jsonNode["end_time"].AsInt;
                enterGameOnTournament();
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
            }
            else
            {
                // Any non-empty duration text is shown after "CONTEST ". For example "ENDS IN 2H"
                // becomes "CONTEST ENDS IN 2H"; empty text falls back to the coming-soon message.
                if (tournDurationGameon.text != string.Empty || tournDurationGameon.text.Length >= 2)
                {
                    instance.obj_PopUp.ShowThePopup("CONTEST " + tournDurationGameon.text, 0);
                    obj_PopUp.isfromGameonPopup = true;
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("CONTEST COMING SOON...", 0);
                    obj_PopUp.isfromGameonPopup = true;
                }
                gameOnLoading.SetActive(false);
                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
            }
            // The contest-popup flag is set again for every non-1 status, even though each branch
            // above already set it.
            if (status != 1 && obj_PopUp != null)
            {
                obj_PopUp.isfromGameonPopup = true;
            }
        }
    }

    /// <summary>
    /// Coroutine that posts the contest score after a match and shows the server's bonus multiplier
    /// and total on the result screen. Score and timestamp are each sent plain and also passed
    /// through Encryption.encryptPointsSystem with a random key, which is sent alongside.
    /// </summary>
    public IEnumerator submitScoreGameOn(int score)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "GameONScoreUpdate");
        form.AddField("user_id", CONTROLLER.solviraUserID);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        // The score argument is replaced by GameOnGameXP, loaded here from prefs under "Black".
        // The value the caller passes is never sent.
        EncryptionService.instance.LoadFromPlayerPrefs("Black");
        score = EncryptionService.instance.GameOnGameXP;
        // Integer Random.Range excludes its upper bound, so the key is 1 to 9.
        int temp = UnityEngine.Random.Range(1, 10);
        form.AddField("escore", Encryption.encryptPointsSystem(score, temp));
        form.AddField("kscore", temp);
        // The timestamp from GlobalTimer is cast to int before it is sent and encrypted.
        int timeStamp = (int)GlobalTimer.instanse.getGameOnCurrentTimeStamp();
        temp = UnityEngine.Random.Range(1, 10);
        form.AddField("timestamp", timeStamp);
        form.AddField("etimestamp", Encryption.encryptPointsSystem(timeStamp, temp));
        form.AddField("ktimestamp", temp);

        form.AddField("score", score);
        form.AddField("oppname", CONTROLLER.OpponentName);
        // matchId comes from matchStartGameOn. If that post failed, whatever value the field
        // already held is sent.
        form.AddField("match_id", matchId);
        form.AddField("play_string", MainGameController.ResultScreenScript.tournamentScript.gameOnMatchStats);

        WWW download = new WWW("https://203.0.113.40/Gameon/contest/unity/unitytophpjson.php", form);
        yield return download;

        // On a network error nothing is shown, and the result screen keeps its previous multiplier
        // and total text.
        if (!string.IsNullOrEmpty(download.error))
        {
            yield break;
        }
        else
        {

            JSONNode jsonNode = JSONNode.Parse(download.text);

            int status = jsonNode["GameONScoreUpdate"]["status"].AsInt;

            string message = (string)jsonNode["GameONScoreUpdate"]["message"];

            string calcScore = (string)jsonNode["GameONScoreUpdate"]["calc"];
            // InvariantCulture makes "1.5" parse the same on every device. The concatenation below
            // formats with the current culture, so it shows "1.5x", or "1,5x" on comma-decimal
            // locales.
            float calc = float.Parse(calcScore, System.Globalization.CultureInfo.InvariantCulture);

            string cScore = (string)jsonNode["GameONScoreUpdate"]["current_score"];
            MainGameController.ResultScreenScript.tournamentScript.gameOnBonusmultifier.text = string.Empty + calc + "x";
            MainGameController.ResultScreenScript.tournamentScript.gameOnTotal.text = cScore + " XP";


            // Status 1 changes nothing more here. Status 2 shows the server's message as a contest
            // popup.
            if (status == 1)
            {
                string score1 = (string)jsonNode["GameONScoreUpdate"]["score"];
            }
            else if (status == 2)
            {

                instance.obj_PopUp.ShowThePopup(message, 0);
                obj_PopUp.isfromGameonPopup = true;
            }
        }
    }

    /// <summary>
    /// Pre-fills the registration page with the current user name before showing it.
    /// </summary>
    public void GameOnRegistration()
    {
        gameonRegistrationuserNameText.text = CONTROLLER.UserName;
        gameOnRegistrationpage.SetActive(true);
    }

    /// <summary>
    /// Handles the register or enter tap on the contest homepage. Checks run in order: the testing
    /// toggle skips all checks; a previous winner only refreshes details; then come internet,
    /// registration status, server play permission, forced update, sign-in, and a 500-coin
    /// threshold. Passing all of them starts GameOn's enter-tournament coroutine.
    /// </summary>
    public void initRegisterGameon()
    {
        // fortesting is flipped by resetPreference; while it is true, every check below is
        // skipped.
        if (fortesting)
        {
            enterGameOnTournament();
            return;
        }
        if (CONTROLLER.gameonUserPreviousWonStatus)
        {
            StartCoroutine(GameOn.instanse.gameonDetails());
            return;
        }
        if (instance.checkTheInternet())
        {
            // A registration status of "0" sends the player to the registration page instead of
            // entering.
            if (GameOn.instanse.userRegisterStatus == "0")
            {
                GameOnRegistration();
            }
            else if (!GameOn.instanse.canuserPlayGameon)
            {
                instance.obj_PopUp.ShowThePopup(GameOn.instanse.message, 0);
                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
                obj_PopUp.isfromGameonPopup = true;
            }
            else if (!CONTROLLER.isGameForcedUpdate)
            {
                if (!PhotonBoltScript.isMultiplayer && GoogleRealTime.isSigned || PhotonBoltScript.isMultiplayer)
                {

                    if (int.Parse((string)CONTROLLER.coinsValue) >= 500)
                    {
                        // Clearing isfromGPSEnabled keeps the "not available in your country"
                        // popup in currentLocationReceived from firing on this path.
                        isfromGPSEnabled = false;
                        gameOnHomepage.SetActive(false);
                        gameOnLoading.SetActive(true);
                        gameOnLoadingText.text = "LOADING...";
                        StartCoroutine(GameOn.instanse.gameonEnterTournament());
                    }
                    else
                    {
                        instance.StorePopup.SetActive(true);

                        gameOnHomepage.SetActive(true);
                        gameOnLoading.SetActive(false);
                        gameOnLoadingText.text = string.Empty;
                        obj_PopUp.isfromGameonPopup = true;
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);

                    gameOnHomepage.SetActive(true);
                    gameOnLoading.SetActive(false);
                    gameOnLoadingText.text = string.Empty;
                    obj_PopUp.isfromGameonPopup = true;
                }
            }
            else
            {
                instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);

                gameOnHomepage.SetActive(true);
                gameOnLoading.SetActive(false);
                gameOnLoadingText.text = string.Empty;
                obj_PopUp.isfromGameonPopup = true;
            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);

            gameOnHomepage.SetActive(true);
            gameOnLoading.SetActive(false);
            gameOnLoadingText.text = string.Empty;
            obj_PopUp.isfromGameonPopup = true;
        }


    }

    /// <summary>
    /// Coroutine that registers a match start with location and country. On status 1 it stores the
    /// match_id that submitScoreGameOn sends later.
    /// </summary>
    public IEnumerator matchStartGameOn()
    {

        string countryname = PlayerPrefs.GetString("COUNTRY_NAME");
        string latitude = PlayerPrefs.GetString("Latitude");
        string longitude = PlayerPrefs.GetString("Longitude");
        WWWForm form = new WWWForm();
        form.AddField("action", "GameONMatchStart");
        form.AddField("user_id", CONTROLLER.solviraUserID);
        form.AddField("username", CONTROLLER.UserName);
        form.AddField("device_type", CONTROLLER.TargetPlatform);
        form.AddField("latitude", latitude);
        form.AddField("longitude", longitude);
        form.AddField("country", countryname);

        WWW download = new WWW("https://203.0.113.40/Gameon/contest/unity/unitytophpjson.php", form);
        yield return download;

        // On a network error matchId is left unchanged.
        if (!string.IsNullOrEmpty(download.error))
        {
            yield break;
        }
        else
        {

            JSONNode jsonNode = JSONNode.Parse(download.text);
            int status = jsonNode["GameONMatchStart"]["status"].AsInt;
            if (status == 1)
            {
                System.TimeSpan diff = getTime(CONTROLLER.gameonStartOrEndTime) - getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp());
                matchId = (string)jsonNode["GameONMatchStart"]["match_id"];


            }
            else if (objNative != null)
            {
                // A failed start only shows a native toast, and only when objNative is set.
                instance.objNative.Call("showTheToast","GameOnMatchStartFailed");
            }
        }
    }

    /// <summary>
    /// Entry point from the landing page. After the internet, forced-update and sign-in checks it
    /// sets the tournament mode fields, then checks 500 coins and the server flags. With enough
    /// coins and no blocks it starts the sponsor screen and the timed homepage chain.
    /// </summary>
    public void EnterGameOn()
    {
        if (instance.checkTheInternet())
        {
            if (!CONTROLLER.isGameForcedUpdate)
            {
                if (GoogleRealTime.isSigned)
                {
                    obj_BoardSelection.SetActive(false);
                    gameModeSelectionpage.SetActive(false);
                    // These mode fields are set before the coin check, so they stay changed even
                    // when the store popup opens instead.
                    CONTROLLER.gameMode = "Tournament";
                    CONTROLLER.homePagegameMode = 2;
                    MenugameMode = 1;
                    CONTROLLER.tempismultiplayer = true;
                    CONTROLLER.isMultiPlayer = true;
                    Debug.Log("ismultiplayermanoj..");
                    instance.isLocalMultiplayer = false;

                    if (int.Parse((string)CONTROLLER.coinsValue) >= 500)
                    {
                        CONTROLLER.isFromGameOnRewardedVideo = false;
                        if (CONTROLLER.gameon_Rc_Servermaint == 1)
                        {
                            instance.obj_PopUp.ShowThePopup(CONTROLLER.gameon_Rc_message, 0);
                            obj_PopUp.isfromGameonPopup = true;
                            return;
                        }
                        else if (CONTROLLER.gameon_Rc_forceUpdateCheck == 1)
                        {
                            instance.obj_PopUp.ShowThePopup(CONTROLLER.gameon_Rc_Updatemessage, 0);
                            return;
                        }
                        else if (!PlayerPrefs.HasKey(GlobalTimer.SESSIONS.GameOnTime.ToString()) || gameonHomepagebannerText1.text.Contains("LOADING..."))
                        {
                            return;
                        }
                        else
                        {
                            CONTROLLER.isFromGameOn = true;
                            obj_LandingPage.SetActive(false);
                            showBroughtYouByScreen();
                            // Starts the delayed chain: 2 seconds to showgameonhomepage, then 1
                            // second more to showgameonhomepage2.
                            Invoke("showgameonhomepage", 2f);
                        }

                    }
                    else
                    {
                        instance.GameOnStorePopup.SetActive(true);
                    }

                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                }
            }
            else
            {
                instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
    }

    /// <summary>
    /// The rewarded-video flag is set only if a video is ready, but earnTheCoinsByRewardedVideo
    /// runs either way. The analytics event is logged only when online.
    /// </summary>
    public void enterGameOnByWatchVideo()
    {
        if (Singleton<AdIntegrate>.instance != null && Singleton<AdIntegrate>.instance.isRewardedVideoReadyToPlay())
        {
            CONTROLLER.isFromGameOnRewardedVideo = true;
        }

        earnTheCoinsByRewardedVideo();


        if (instance.checkTheInternet())
        {
            AnalyticsController.Instance.logEvent("RewardedVideoAds", "Ad_Network_Rewarded_Actions", "SPOT_GENERATED_ENTERGAMEON");
        }
    }

    /// <summary>
    /// Resolves the player's country, then enters the contest. It tries in order: a stored name
    /// longer than one character, the native country lookup, then a GPS fix if GPS is on and
    /// location is permitted. Otherwise it asks for permission, unless the player is returning from
    /// the settings screen.
    /// </summary>
    private void getLocationDetailsNContinue()
    {
        if (PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length > 1)
        {
            StartCoroutine(GameOn.instanse.gameonDetails());
            EnterGameOn();
        }
        else
        {
            // A country found by the native lookup is saved and marked detected, so later entries
            // take the first branch.
            string countryName = instance.objNative.Call<string>("getTheCountryName");
            if (countryName != null && countryName.Length > 1)
            {
                PlayerPrefs.SetString("COUNTRY_NAME", countryName);
                PlayerPrefs.SetInt("COUNTRY_NAME_DETECTED", 1);
            }

            if (PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length > 1)
            {
                StartCoroutine(GameOn.instanse.gameonDetails());
                EnterGameOn();
            }
            else
            {
                if (instance.objNative.Call<bool>("isGpsEnabled") == true && EtcetraMarshMallowPermission.instance.isPermitted("android.permission.ACCESS_FINE_LOCATION"))
                {
                    onGPSEnabled();
                }
                else
                {
                    // isfromSettingScreen, set by showTheSettingScreen, stops the permission
                    // request from being shown again after the player visited settings.
                    if (!isfromSettingScreen)
                    {
                        requestPermissionAndContinue();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Asks for fine location on Marshmallow and later; older versions go straight to the check.
    /// The result comes back by message to this GameObject's method "checkGPSPermissionNContinue",
    /// so that name must not change. If the permission helper instance is null, nothing happens.
    /// </summary>
    private void requestPermissionAndContinue()
    {
        if (EtcetraMarshMallowPermission.instance != null)
        {
            if (EtcetraMarshMallowPermission.instance.isMarshMallow())
            {
                EtcetraMarshMallowPermission.instance.requestThePermission("android.permission.ACCESS_FINE_LOCATION", "GameOn requires access to your location for registration.", "ok", "cancel", true, 200, gameObject.name, "checkGPSPermissionNContinue");
            }
            else
            {
                checkGPSPermissionNContinue();
            }
        }
    }

    /// <summary>
    /// Follows the permission answer. If the native lookup still finds no country and GPS is off or
    /// not permitted, an alert is shown whose reply goes to showTheSettingScreen.
    /// </summary>
    private void checkGPSPermissionNContinue()
    {
        string countryName = instance.objNative.Call<string>("getTheCountryName");
        if (countryName != null && countryName.Length > 1)
        {
            PlayerPrefs.SetString("COUNTRY_NAME", countryName);
        }
        if (PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length > 1)
        {
            StartCoroutine(GameOn.instanse.gameonDetails());
               EnterGameOn();
        }
        else
        {
            if (instance.objNative.Call<bool>("isGpsEnabled") == true && EtcetraMarshMallowPermission.instance.isPermitted("android.permission.ACCESS_FINE_LOCATION"))
            {
                onGPSEnabled();
            }
            else
            {
                EtcetraMarshMallowPermission.instance.displayAlertDialogBox(gameObject.name, "showTheSettingScreen", "GameOn requires access to your GPS for registration", true);
            }
        }
    }

    /// <summary>
    /// The reply strings are compared exactly: "Ok" opens the location settings and "cancel" shows
    /// the not-available popup. Any other value does nothing except set isfromSettingScreen.
    /// </summary>
    public void showTheSettingScreen(string result)
    {
        isfromSettingScreen = true;
        if (result.Equals("Ok"))
        {
            instance.objNative.Call("showTheSettingToEnableLocation");
        }
        else if (result.Equals("cancel"))
        {
            instance.obj_PopUp.ShowThePopup("This contest is not available in your country", 0);
            obj_PopUp.isfromGameonPopup = true;
        }
    }

    /// <summary>
    /// Starts a GPS location request. currentLocationCanCall is reset first so the reply, or the
    /// timeout 4 seconds later, is handled once.
    /// </summary>
    private void onGPSEnabled()
    {
        if (instance != null)
        {
            isfromGPSEnabled = true;
            currentLocationCanCall = false;
            instance.objNative.Call("getTheLocationByGpsProvider", gameObject.name, "currentLocationReceived");
            Invoke("currentLocationTimedOut", 4f);
        }
    }

    /// <summary>
    /// Passes null, which currentLocationReceived treats as "no data". If no reply arrived in time,
    /// this leads back into getLocationDetailsNContinue.
    /// </summary>
    private void currentLocationTimedOut()
    {
        currentLocationReceived(null);
    }

    /// <summary>
    /// The first call after a request sets the flag, and any later call returns early. So when the
    /// real reply comes first, the timeout scheduled by Invoke, which is not cancelled, is ignored.
    /// </summary>
    private void currentLocationReceived(string data)
    {
        if (currentLocationCanCall)
        {
            return;
        }
        currentLocationCanCall = true;
        if (data != null && data != "None" && data != string.Empty)
        {
            // Reply fields are colon-separated: 0 latitude, 1 longitude, 6 country. For example
            // "10.5:20.25:a:b:c:d:Examplia" stores Latitude "10.5" and Longitude "20.25", then
            // COUNTRY_NAME "Examplia". Field 6 overrides the name found from the coordinates.
            string[] dataSplit = data.Split(':');
            if (dataSplit != null && dataSplit.Length > 0)
            {
                if (dataSplit.Length > 0 && dataSplit[0] != "None")
                {
                    PlayerPrefs.SetString("Latitude", dataSplit[0]);
                }
                if (dataSplit.Length > 1 && dataSplit[1] != "None")
                {
                    PlayerPrefs.SetString("Longitude", dataSplit[1]);
                    // The coordinates are read back from the prefs just written and passed as
                    // doubles to the native reverse lookup.
                    string countryName = instance.objNative.Call<string>("getTheCountryNameByLL", double.Parse(PlayerPrefs.GetString("Latitude")), double.Parse(PlayerPrefs.GetString("Longitude")));
                    if (countryName != null && countryName.Length > 1)
                    {
                        PlayerPrefs.SetString("COUNTRY_NAME", countryName);
                        PlayerPrefs.SetInt("COUNTRY_NAME_DETECTED", 1);
                    }
                }
                if (dataSplit.Length > 6 && dataSplit[6] != "None")
                {
                    PlayerPrefs.SetString("COUNTRY_NAME", dataSplit[6]);
                    PlayerPrefs.SetInt("COUNTRY_NAME_DETECTED", 1);
                }
            }
            // When the request came through the GPS path and no country key exists, the
            // not-available popup ends the flow. Otherwise resolution runs again with the new
            // prefs.
            if (isfromGPSEnabled && !PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length < 1)
            {
                instance.obj_PopUp.ShowThePopup("This contest is not available in your country", 0);
                obj_PopUp.isfromGameonPopup = true;
                isfromGPSEnabled = false;
                return;
            }
            getLocationDetailsNContinue();
        }
        else
        {
            // No data, including a timeout, re-enters resolution, which may start another location
            // request.
            getLocationDetailsNContinue();
        }
    }

    /// <summary>
    /// Another way to resolve the country that falls back to the network location provider, not
    /// GPS. A country already stored goes straight to EnterGameOn without refreshing GameOn
    /// details; a newly found one refreshes them first.
    /// </summary>
    public void gettingLocationForGameOn()
    {
        if (PlayerPrefs.HasKey("COUNTRY_NAME") && PlayerPrefs.GetString("COUNTRY_NAME").Length > 1)
        {
            EnterGameOn();
        }
        else
        {
            string countryName = instance.objNative.Call<string>("getTheCountryName");
            if (countryName != null && countryName.Length > 1)
            {
                PlayerPrefs.SetString("COUNTRY_NAME", countryName);
                PlayerPrefs.SetInt("COUNTRY_NAME_DETECTED", 1);
                StartCoroutine(GameOn.instanse.gameonDetails());
                EnterGameOn();
            }
            else
            {
                // Same once-only guard and 4-second timeout as onGPSEnabled, with replies sent to
                // currentLocationReceived.
                currentLocationCanCall = false;
                objNative.Call("getTheLocationByNetworkProvider", gameObject.name, "currentLocationReceived");
                Invoke("currentLocationTimedOut", 4f);
            }
        }


    }

    /// <summary>
    /// Leaves the contest homepage for the landing page. It resets home-screen variables, clears
    /// the contest flags and shows the banner ad again.
    /// </summary>
    public void exitGameOnHomePage()
    {
        gameOnHomepage.SetActive(false);
        CONTROLLER.CurrentPage = instance.obj_LandingPage;
        instance.HomeScreenResetVariables();
        instance.obj_LandingPage.SetActive(true);
        instance.isFrommpassandPlay = false;
        CONTROLLER.isFromGameOn = false;
        Singleton<AdIntegrate>.instance.ShowBannerAd();
        Debug.Log("showbannerAdCalled======21");
    }

    /// <summary>
    /// Toggles the testing flag read by initRegisterGameon. The label reads "Hardcoded" while
    /// checks are skipped and "Normal" otherwise.
    /// </summary>
    public void resetPreference()
    {
        if (fortesting)
        {
            fortesting = false;
            fortestingText.text = "Normal";
        }
        else
        {
            fortesting = true;
            fortestingText.text = "Hardcoded";
        }

    }
}
