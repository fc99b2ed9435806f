/*
 * Drives the main menu's startup and the routes from the landing page into each game mode. Awake
 * seeds first-run PlayerPrefs, binds the Android plugin that every checkTheInternet call depends
 * on, restores settings and device ID, then picks an online, offline custom-login or delayed
 * sign-in path. The button handlers read a numeric tag from UICamera.selectedObject or a
 * ButtonPressedTag value and switch panels in and out through CONTROLLER.CurrentPage.
 * Single-player entry goes through either a rewarded video or a coin fee, and MenugameMode,
 * SelectedGameType and the two play-through flags carry the choice forward to later screens.
 */
using System;
using System.Collections;
using UnityEngine;
using Prime31;

public partial class MainMenuUI : MonoBehaviour
{
    public void entryForSinglePlayerMatch()
    {

        // The tag of the tapped widget must parse as an integer; Convert.ToInt32 throws
        // FormatException otherwise. 0 means pay by watching a video, 1 means pay with coins.
        switch (Convert.ToInt32(UICamera.selectedObject.tag))
        {
            case 0:
                // While either play-through flag is set, further taps are ignored, so a double tap
                // cannot start a second ad or charge a second fee.
                if (playSinglePlayerThroughSpendCoinsBool == true || playSinglePlayerThroughWatchADBool == true)
                    return;

                // Both flags are set only when a video can actually play; otherwise the user gets
                // an alert and a new video is requested, and both flags stay clear so the button
                // can be tapped again.
                if (Singleton<AdIntegrate>.instance != null && Singleton<AdIntegrate>.instance.isRewardedVideoReadyToPlay())
                {
                    playSinglePlayerThroughWatchADBool = true;
                    playSinglePlayerThroughSpendCoinsBool = false;

                    // Records which reward this video is for, so the handler that runs after the
                    // video knows to start a single-player game.
                    rewardedVideoCallKey = (int)RewardedVideoCallKey.VIDEO_CALL_SINGLE_PLAYER_GAME;

                    watchAD.GetComponent<UIToggle>().activeSprite.enabled = true;

                    earnTheCoinsByRewardedVideo();
                }
                else
                {
                    String message = "There are no videos available at the moment, please try again later.";
                    EtceteraAndroid.showAlert(string.Empty, message, "OK");

                    Singleton<AdIntegrate>.instance.requestRewardedVideo();
                }
                break;

            case 1:

                if (playSinglePlayerThroughWatchADBool == true || playSinglePlayerThroughSpendCoinsBool == true)
                    return;

                // The flags are set before the fee screen is prepared, so a repeat tap during the
                // two-second delay inside playSinglePlayerThroughSpendingCoins returns early.
                playSinglePlayerThroughSpendCoinsBool = true;
                playSinglePlayerThroughWatchADBool = false;

                playSinglePlayerThroughSpendingCoins();

                payCoins.GetComponent<UIToggle>().activeSprite.enabled = true;
                break;

        }

    }

    public void hideTheStarShineAnim()
    {
        // The loop counter is a byte, so it can only reach up to 255 stars.
        for (byte y = 0; y < animStarTextures.Length; y++)
        {
            animStarTextures[y].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// index must be less than animStarTextures.Length. tempFrameNo picks the sprite, so frame 3
    /// loads "Stars/star3" from Resources.
    /// </summary>
    public void showTheStarShineAnim(byte index, byte tempFrameNo)
    {

        // The home positions are captured once, on the first call. Each jitter below is then
        // measured from the original spot and does not build up from one cycle to the next.
        if (positions == null)
        {
            positions = new Vector3[animStarTextures.Length];
            for (byte x = 0; x < animStarTextures.Length; x++)
            {
                positions[x] = animStarTextures[x].transform.localPosition;
            }
        }

        animStarTextures[index].gameObject.SetActive(true);
        frameNo = tempFrameNo;
        animStarTextures[index].mainTexture = Resources.Load("Stars/star" + frameNo) as Texture2D;

        // The size is forced every frame because changing mainTexture on the widget does not keep
        // a fixed 100x100 size by itself.
        animStarTextures[index].width = 100;
        animStarTextures[index].height = 100;

        // The star is moved only on frame 0, so each shine cycle starts at a new random spot and
        // then stays put. The integer Random.Range excludes its maximum, so x shifts by -10..9 and
        // y by -20..19.
        if (tempFrameNo == 0)
        {
            animStarTextures[index].transform.localPosition = new Vector3(positions[index].x + UnityEngine.Random.Range(-10, 10), positions[index].y + UnityEngine.Random.Range(-20, 20), positions[index].z);
        }
    }


    public void LinkForLogo()
    {
        // Does nothing when offline, or when the native plugin was never bound.
        if (instance.checkTheInternet())
        {
            Application.OpenURL("https://www.site.example");
        }
    }

    /// <summary>
    /// Fire-and-forget: the coroutine runs on this MonoBehaviour and stops if the object is
    /// disabled or destroyed.
    /// </summary>
    public void UpdatePoints()
    {
        StartCoroutine(UpdateCoinsInServer());
    }

    public void updateBoardsOrStrikers(string type, int SelectedIndex, string data)
    {
        StartCoroutine(updateBoardsOrStrikersInServer(type, SelectedIndex, data));
    }

    /// <summary>
    /// Order matters. The plugin must be bound before any checkTheInternet call, and instance must
    /// be assigned before the instance.* calls below.
    /// </summary>
    void Awake()
    {
        initTheNativeAndroid();

        Application.targetFrameRate = 60;

        // Starting coins are granted only when neither NewUser nor coinsValue exists, meaning a
        // fresh install. SettingTheInitalPreferences then reads these saved values back into
        // CONTROLLER.
        if (!PlayerPrefs.HasKey("NewUser"))
        {
            if (!PlayerPrefs.HasKey("coinsValue"))
            {
                PlayerPrefs.SetInt("NewUser", 1);

                CONTROLLER.coinsValue = "500";
                CONTROLLER.xpValue = "0";
                PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
            }
        }

        instance = this;

        this.Version.text = "2.3.4";

        HomeScreenResetVariables();
        SettingTheInitalPreferences();

        if (PlayerPrefs.HasKey("signedBy"))
        {
            CONTROLLER.signedBy = PlayerPrefs.GetInt("signedBy");
        }

        // Online: sign in now. Offline with a saved custom login: restore that profile from
        // PlayerPrefs. Otherwise autoSignIn is retried once after 2 seconds, and it does nothing
        // if the device is still offline then.
        if (instance.checkTheInternet())
        {
            autoSignIn();
            HomeScreenResetVariables();
        }
        else if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_CUSTOM_ID)
        {
            initCustomLogin();
        }
        else
        {
            // Invoke finds the method by its name string, so renaming autoSignIn silently stops
            // this retry.
            Invoke("autoSignIn", 2f);
        }

        obj_BoardSelection.SetActive(false);

        // A non-empty daily bonus text means a bonus is pending. The double-up button is offered
        // only when no rewarded video is ready; otherwise the plain claim button is shown.
        if (googlePlayScript.DailyBonusTxt.text != string.Empty && instance.obj_LandingPage.activeSelf == true)
        {
            googlePlayScript.obj_DailyBonus.SetActive(true);

            if (Singleton<AdIntegrate>.instance != null && Singleton<AdIntegrate>.instance.isRewardedVideoReadyToPlay())
            {
                instance.googlePlayScript.doubleUp.SetActive(false);
                instance.googlePlayScript.claim.SetActive(true);
            }
            else
            {
                instance.googlePlayScript.doubleUp.SetActive(true);
                instance.googlePlayScript.claim.SetActive(false);
            }

            Debug.Log("UpdateCoinsInServer222===" + CONTROLLER.coinsValue);

            StartCoroutine(instance.UpdateCoinsInServer());
        }

        // Defaults to striker 1 when no striker choice was ever saved.
        if (PlayerPrefs.HasKey("StrikerIndex"))
        {
            int strikerIndex = PlayerPrefs.GetInt("StrikerIndex");
            CONTROLLER.currentStrikerMaterialUser = strikerIndex;
        }
        else
        {
            CONTROLLER.currentStrikerMaterialUser = 1;
        }

        signInWarningLabel.text = "Play after sign-in to sync your game progress and performance.";

        PlayerPrefs.SetInt("chat", 1);
    }

    /// <summary>
    /// SinginVar must exist next to the saved user ID; both keys are needed before a previous
    /// sign-in is resumed.
    /// </summary>
    void autoSignIn()
    {
        if (instance.checkTheInternet())
        {
            showTheToast("AutosignIn internet ok");

            if (PlayerPrefs.HasKey(CONTROLLER.kSolviraUserIDKey) && PlayerPrefs.HasKey("SinginVar"))
            {
                showTheToast("AutosignIn already you have solvirauserId");

                if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_GOOGLE)
                {
                    instance.signInToGoogle();
                }
                else if (CONTROLLER.signedBy == (int)SignedBy.LOGIN_BY_CUSTOM_ID)
                {
                    CONTROLLER.profileEmailId = PlayerPrefs.GetString("profileEmailId");
                    CONTROLLER.profileUserID = CONTROLLER.solviraUserID = PlayerPrefs.GetString("solviraUserID");
                    CONTROLLER.profileUserName = PlayerPrefs.GetString("profileUserName");

                    instance.googlePlayScript.SyncPoints();
                    instance.googlePlayScript.updateUserDataInCustomLogin();
                }
            }

            // CONTROLLER.isAdPurchased is a string flag, where "0" means ads were not removed.
            if (PlayerPrefs.HasKey("removeads_"))
            {
                CONTROLLER.isAdPurchased = PlayerPrefs.GetString("removeads_", "0");
            }
            else
            {
                CONTROLLER.isAdPurchased = "0";
            }

            // The isGetAdControlCalled check keeps the ad-control request to one run per session.
            if (!CONTROLLER.isGetAdControlCalled)
                StartCoroutine(GetAdControl());

            obj_BoardSelection.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the custom-login profile from PlayerPrefs without a network check, then asks the
    /// other scripts to sync points and user data.
    /// </summary>
    void initCustomLogin()
    {
        CONTROLLER.profileEmailId = PlayerPrefs.GetString("profileEmailId");
        CONTROLLER.profileUserID = CONTROLLER.solviraUserID = PlayerPrefs.GetString("solviraUserID");
        CONTROLLER.profileUserName = PlayerPrefs.GetString("profileUserName");

        instance.googlePlayScript.SyncPoints();
        instance.googlePlayScript.updateUserDataInCustomLogin();
        if (!CONTROLLER.isGetAdControlCalled)
            StartCoroutine(GetAdControl());
    }

    public void initTheNativeAndroid()
    {
        // Binds only once. Without objNative, checkTheInternet always returns false and the app
        // behaves as offline.
        if (objNative == null)
        {
            AndroidJavaClass jc31 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            playerActivityContext = jc31.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass player = new AndroidJavaClass("com.solvira.android.NativeAndroid");

            if (player != null)
            {
                objNative = player.CallStatic<AndroidJavaObject>("instance");
                objNative.Call("setContext", playerActivityContext);
                // The current Unity activity is passed as both the context and the activity of the
                // native singleton.
                objNative.Call("setActivity", playerActivityContext);
            }
        }
    }

    /// <summary>
    /// Each missing flag key (VibrationON, Guideline, Tutorial, DragHit, Bots) is written as 1 and
    /// mirrored into CONTROLLER. When the key already exists, the saved values are reloaded through
    /// settingScript.InitTheAudioValues instead.
    /// </summary>
    private void SettingTheInitalPreferences()
    {
        // The vibration option is shown first, then hidden when the device cannot vibrate.
        settingScript.VibrationOptn.SetActive(true);

        if (!SystemInfo.supportsVibration)
        {
            settingScript.VibrationOptn.SetActive(false);
        }

        if (!PlayerPrefs.HasKey("VibrationON"))
        {
            PlayerPrefs.SetInt("VibrationON", 1);
            CONTROLLER.vibrate = 1;
        }
        else
        {
            settingScript.InitTheAudioValues();
        }

        if (!PlayerPrefs.HasKey("Guideline"))
        {
            PlayerPrefs.SetInt("Guideline", 1);
            CONTROLLER.newGuideLine = 1;
        }
        else
        {
            settingScript.InitTheAudioValues();
        }

        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", 1);
            CONTROLLER.Tutorial = 1;
        }
        else
        {
            settingScript.InitTheAudioValues();
        }

        // On first run the drag-to-hit style is the default, so the hit button is hidden and the
        // slider bar sprites are applied.
        if (!PlayerPrefs.HasKey("DragHit"))
        {
            PlayerPrefs.SetInt("DragHit", 1);
            CONTROLLER.DragHit = 1;
            settingScript.HitBtn.SetActive(false);
            settingScript.ScrollBG.spriteName = "bar";
            settingScript.ScrollFore.spriteName = "roller";
            SetTheStrikerHitBar();
        }
        else
        {
            settingScript.InitTheAudioValues();
        }

        if (!PlayerPrefs.HasKey("Bots"))
        {
            PlayerPrefs.SetInt("Bots", 1);
            CONTROLLER.Bots = 1;
        }
        else
        {
            settingScript.InitTheAudioValues();
        }

        if (PlayerPrefs.HasKey("musicval"))
        {
            // Volumes are stored as whole numbers. A first run stores 50 for music and 70 for
            // effects, and later runs read those back as 50.0f and 70.0f.
            float vol = PlayerPrefs.GetInt("musicval");

            SoundController.bgmVolume = vol;
            settingScript.sliderscriptmusic.CustomStart(vol);

            if (SoundController.instance != null)
            {
                SoundController.instance.setBGVolume();
                SoundController.instance.SetGameSoundtrack(1);
            }
        }
        else
        {

            SoundController.bgmVolume = 50.0f;

            PlayerPrefs.SetInt("musicval", 50);

            settingScript.sliderscriptmusic.CustomStart(50.0f);
            if (SoundController.instance != null)
            {
                SoundController.instance.SetGameSoundtrack(1);
                SoundController.instance.setBGVolume();
            }
        }

        if (PlayerPrefs.HasKey("soundval"))
        {
            float vol1 = PlayerPrefs.GetInt("soundval");

            SoundController.effectVolume = vol1;
            if (SoundController.instance != null)
            {
                SoundController.instance.setEffectsVolume();
            }

            settingScript.sliderscriptSound.CustomStart(vol1);
        }
        else
        {

            SoundController.effectVolume = 70.0f;

            PlayerPrefs.SetInt("soundval", 70);

            settingScript.sliderscriptSound.CustomStart(70.0f);
            if (SoundController.instance != null)
            {

                SoundController.instance.setEffectsVolume();
            }
        }

        // The coin and XP values are restored only when the XP key exists. On a fresh install they
        // come from the seeding done in Awake.
        if (PlayerPrefs.HasKey("xpValue"))
        {
            CONTROLLER.xpValue = PlayerPrefs.GetString("xpValue");
            CONTROLLER.coinsValue = PlayerPrefs.GetString("coinsValue");
        }

        if (PlayerPrefs.HasKey("setdeviceid"))
        {
            CONTROLLER.DeviceID = PlayerPrefs.GetString("setdeviceid");
        }

        // Fetching through JNI happens only when the cache is empty, so most launches reuse the
        // stored ID.
        if (CONTROLLER.DeviceID == string.Empty)
        {
            GetDeviceId();
        }

        if (PlayerPrefs.HasKey("musicON"))
        {
            settingScript.InitTheAudioValues();
        }
        else
        {
            PlayerPrefs.SetInt("musicON", 1);
        }

        if (PlayerPrefs.HasKey("soundON"))
        {
            settingScript.InitTheAudioValues();
        }
        else
        {
            PlayerPrefs.SetInt("soundON", 1);
        }
    }

    /// <summary>
    /// Reads Settings.Secure ANDROID_ID through the activity's ContentResolver and caches it under
    /// "setdeviceid" so later launches skip this JNI call.
    /// </summary>
    public void GetDeviceId()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = jo.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
        CONTROLLER.DeviceID = settingsSecure.CallStatic<string>("getString", contentResolver, "android_id");
        PlayerPrefs.SetString("setdeviceid", CONTROLLER.DeviceID);
    }

    public void showTheLandingPage()
    {
        obj_ShareCoins.SetActive(true);
        obj_LandingPage.SetActive(true);
        CONTROLLER.CurrentPage = obj_LandingPage;
    }

    /// <summary>
    /// CONTROLLER.CurrentPage must already refer to a page, because it is deactivated before the
    /// landing page takes its place.
    /// </summary>
    public void goFromSplash()
    {
        googlePlayScript.SignoutFn.Popup.SetActive(false);
        CONTROLLER.CurrentPage.SetActive(false);
        obj_BGpanel.SetActive(true);
        obj_LandingPage.SetActive(true);
        CONTROLLER.CurrentPage = obj_LandingPage;
        // Resets the main scroll view so the landing page always opens scrolled to its start.
        obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();

        // Offline, the last saved coins and XP are shown; online, landing-page data is fetched
        // from the leaderboard service.
        if (!instance.checkTheInternet())
        {
            if (PlayerPrefs.HasKey("coinsValue"))
            {
                CONTROLLER.coinsValue = PlayerPrefs.GetString("coinsValue");
                CONTROLLER.xpValue = PlayerPrefs.GetString("xpValue");
            }

        }
        else
        {
            Debug.Log("PHPGetUIDRequest=1==57");
            googlePlayScript.getTheLBdataToLandingPage();
        }
    }

    /// <summary>
    /// Returns false both when the device is offline and when the native plugin was never bound.
    /// </summary>
    public bool checkTheInternet()
    {
        if (null != objNative)
        {
            bool internet = objNative.Call<bool>("isInternetOn");
            return internet;
        }

        return false;
    }

    public void actionsToNotSignedSignglePlayer(int buttonIndex)
    {
        // Clears any landing-page button remembered for replay after sign-in.
        savedBtnIndexLandingPage = -1;

        switch (buttonIndex)
        {
            case (int)ButtonPressedTag.SINGLE_PLAYER:
                // The integer Random.Range gives 0..99, so values 0..75 (76 of 100) slide the
                // buttons in from the left and values 76..99 (24 of 100) from the top.
                int randomValue = UnityEngine.Random.Range(0, 100);

                if (randomValue <= 75)
                {
                    StartTheAnimSriptLeft(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                }
                else
                {
                    StartTheAnimSriptTop(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                }

                BlackWhiteBtn.group = 1;
                FreeStyleBtn.group = 1;

                CONTROLLER.CurrentPage = obj_QuickPlayPanel;
                obj_LandingPage.SetActive(false);
                obj_QuickPlayPanel.SetActive(true);
                break;

            case (int)ButtonPressedTag.TOURNAMENT:
                MenugameMode = (byte)GameMode.Black_White;

                blacklabel.color = blackColor;
                freestylelabel.color = whiteColoralpha;

                BlackCoinbtn.group = 1;
                WhiteCoinbtn.group = 1;

                ok1.SetState(UIButtonColor.State.Normal, true);
                ok1.gameObject.GetComponent<BoxCollider>().enabled = true;

                CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
                obj_LandingPage.SetActive(false);
                obj_BlackWhiteSelectionPanel.SetActive(true);

                CONTROLLER.gameMode = "Tournament";
                this.SelectedGameType = "Tournament";

                SetUIForGameScreen(this.SelectedGameType);

                // Pass-and-play and normal play keep separate saved tournament keys. When the
                // matching key exists, a tournament is in progress, so the colour panel is closed
                // again and the resume popup is shown.
                if (isFrommpassandPlay == true)
                {
                    if (PlayerPrefs.HasKey("TournamentBoardNoPassandPlay"))
                    {
                        obj_BlackWhiteSelectionPanel.SetActive(false);
                        MainGameController.ResultScreenScript.showTheTournamentpopup();
                    }
                }
                else
                {
                    if (PlayerPrefs.HasKey("TournamentBoardNo"))
                    {
                        obj_BlackWhiteSelectionPanel.SetActive(false);
                        MainGameController.ResultScreenScript.showTheTournamentpopup();
                    }
                }


                break;

            case (int)ButtonPressedTag.TRICK_SHOT:
                MenugameMode = (byte)GameMode.TrickShot;
                ChangeStrikerScreen();
                break;

            case (int)ButtonPressedTag.BLITZKRIEG:
                MenugameMode = (byte)GameMode.Time;
                boardSelectionScript.showTheBoardSelection();

                // The unlock popup appears on every Blitzkrieg entry until the
                // oneTimeBoardAndStrikerUnlockPopup key exists.
                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                {
                    oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Posts action=deviceSpec to the server and waits until the request completes.
    /// </summary>
    public IEnumerator GetDeviceSpec()
    {
        WWWForm form = new WWWForm();

        form.AddField("action", "deviceSpec");

        WWW download = new WWW("https://www.site.example/minicarrom2/unity/unity.php", form);

        yield return download;
    }

    public void OpenFeedback()
    {
        string email = "feedback@mail.example";
        string subject = "RealCarrom-2.3.4-Feedback-" + CONTROLLER.TargetPlatform;
        string body = string.Empty;

        // The editor has no native composer, so it opens a mailto URL; devices use the email
        // composer from the plugin.
        if (Application.isEditor)
        {
            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + "Hi");
        }
        else
        {
            EtceteraAndroid.showEmailComposer(email, subject, body, false);
        }
    }

    private void checkTheLobbyAndGotoMultiplayer()
    {
        Debug.Log("CoinsCheck11 ===" + CONTROLLER.coinsValue);

        // There are two networking paths. The PhotonBoltScript path goes straight to multiplayer,
        // where the server shows its room and a client hides the IP label. The load-balancing path
        // moves on only once the client has joined the lobby.
        if (PhotonBoltScript.isMultiplayer)
        {
            if (PhotonBoltScript.isServer)
            {
                PhotonBoltScript.instance.showTheCreatedRoom();
            }
            else
            {
                connectingIpAddress.gameObject.SetActive(false);
            }

            netInfo.SetActive(false);
            PhotonBoltScript.instance.gotoMultiplayer();
        }
        else
        {
            connectingIpAddress.gameObject.SetActive(false);
            netInfo.SetActive(true);

            // When GameClientInstance is null, only the net info panel is shown and nothing else
            // happens.
            if (instance.GameClientInstance != null)
            {
                if (instance.GameClientInstance.State == ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby)
                {
                    gotoMuliplayerGame();
                }
                else
                {
                    // isShowToastToLobby marks that the lobby join is still pending while the
                    // connecting screen is shown.
                    instance.isShowToastToLobby = true;

                    obj_ConnectedToLobbyLabel.SetActive(false);
                    obj_ConnectingToLobbyLabel.SetActive(true);
                    obj_ConnectingToLobbyScreen.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// GameClientInstance must be non-null here, because photonGui is reached through it.
    /// </summary>
    public void gotoMuliplayerGame()
    {
        Debug.Log("CoinsCheck22 ===" + CONTROLLER.coinsValue);

        obj_ConnectingToLobbyScreen.SetActive(false);
        obj_MultiPlayerSelection.SetActive(true);

        if (CONTROLLER.isMultiPlayer == true)
        {
            // Keeps the screen awake during multiplayer so the device does not sleep mid-match.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        instance.GameClientInstance.photonGui.NewGameMsg();

        Debug.Log("CoinsCheck33 ===" + CONTROLLER.coinsValue);
    }

    public void gobackFromConnectingLobby()
    {
        // Cancels pending multiplayer Invoke calls so a late lobby join cannot push the user
        // forward after backing out.
        if (googlePlayScript.photonGui != null)
        {
            googlePlayScript.photonGui.cancelTheInvokeofMultiplayer();
        }

        obj_ConnectingToLobbyScreen.SetActive(false);
        obj_LandingPage.SetActive(true);
        HomeScreenResetVariables();
    }

    /// <summary>
    /// Each mode case opens the shared mode-selection page with exactly one OK button and one back
    /// button active, matching the chosen mode.
    /// </summary>
    public void gameModeSelectionPage()
    {
        switch (Convert.ToInt32(UICamera.selectedObject.tag))
        {
            case (int)ButtonPressedTag.SINGLE_PLAYER:

                if (CONTROLLER.isMultiPlayer == false)
                {
                    CONTROLLER.CurrentPage = gameModeSelectionpage;
                    obj_LandingPage.SetActive(false);
                    gameModeSelectionpage.SetActive(true);

                    obj_QuickPlayPanel.SetActive(false);

                    playModeBlitzOkBtn.SetActive(false);
                    playModeTrickshotOkBtn.SetActive(false);
                    playModeTournamentOkBtn.SetActive(false);
                    playModeBlackOrWhiteOkBtn.SetActive(true);

                    playModeBlackOrWhiteBackBtn.SetActive(true);
                    playModeTrickshotBackBtn.SetActive(false);
                    playModeTournamentBackBtn.SetActive(false);
                    playModeBlitzBackBtn.SetActive(false);
                }
                break;

            case (int)ButtonPressedTag.TOURNAMENT:

                if (CONTROLLER.isMultiPlayer == false)
                {
                    MenugameMode = (byte)GameMode.Black_White;

                    this.SelectedGameType = "Tournament";

                    CONTROLLER.CurrentPage = gameModeSelectionpage;
                    obj_LandingPage.SetActive(false);
                    gameModeSelectionpage.SetActive(true);

                    obj_QuickPlayPanel.SetActive(false);

                    playModeBlitzOkBtn.SetActive(false);
                    playModeTrickshotOkBtn.SetActive(false);
                    playModeTournamentOkBtn.SetActive(true);
                    playModeBlackOrWhiteOkBtn.SetActive(false);

                    playModeBlackOrWhiteBackBtn.SetActive(false);
                    playModeTrickshotBackBtn.SetActive(false);
                    playModeTournamentBackBtn.SetActive(true);
                    playModeBlitzBackBtn.SetActive(false);
                }

                break;

            case (int)ButtonPressedTag.TRICK_SHOT:

                if (CONTROLLER.isMultiPlayer == false)
                {
                    MenugameMode = (byte)GameMode.TrickShot;

                    obj_LandingPage.SetActive(false);
                    gameModeSelectionpage.SetActive(true);

                    obj_QuickPlayPanel.SetActive(false);

                    playModeBlitzOkBtn.SetActive(false);
                    playModeTrickshotOkBtn.SetActive(true);
                    playModeTournamentOkBtn.SetActive(false);
                    playModeBlackOrWhiteOkBtn.SetActive(false);

                    playModeBlackOrWhiteBackBtn.SetActive(false);
                    playModeTrickshotBackBtn.SetActive(true);
                    playModeTournamentBackBtn.SetActive(false);
                    playModeBlitzBackBtn.SetActive(false);
                }
                break;

            case (int)ButtonPressedTag.BLITZKRIEG:

                if (CONTROLLER.isMultiPlayer == false)
                {
                    MenugameMode = (byte)GameMode.Time;

                    obj_LandingPage.SetActive(false);
                    gameModeSelectionpage.SetActive(true);

                    obj_QuickPlayPanel.SetActive(false);

                    playModeBlitzOkBtn.SetActive(true);
                    playModeTrickshotOkBtn.SetActive(false);
                    playModeTournamentOkBtn.SetActive(false);
                    playModeBlackOrWhiteOkBtn.SetActive(false);

                    playModeBlackOrWhiteBackBtn.SetActive(false);
                    playModeTrickshotBackBtn.SetActive(false);
                    playModeTournamentBackBtn.SetActive(false);
                    playModeBlitzBackBtn.SetActive(true);
                }
                break;
        }

        // In multiplayer every tag ends on the landing page, and the single-player branches above
        // did nothing.
        if (CONTROLLER.isMultiPlayer == true)
        {

            obj_QuickPlayPanel.SetActive(false);

            CONTROLLER.CurrentPage = obj_LandingPage;
            HomeScreenResetVariables();
            obj_LandingPage.SetActive(true);
            gameModeSelectionpage.SetActive(false);
        }
    }

    /// <summary>
    /// SelectedGameType must be set before this runs. For a tournament, the first entry saves board
    /// 0 under the mode's key and opens the colour selection panel.
    /// </summary>
    public void playSinglePlayerThroughWatchAD()
    {
        if (SoundController.instance != null) SoundController.instance.playButtonSnd();

        if (SelectedGameType.Contains("BlackWhite"))
        {

        }
        else if (SelectedGameType.Contains("FreeStyle"))
        {

        }
        else if (SelectedGameType.Contains("Tournament"))
        {
            if (isFrommpassandPlay == true)
            {
                if (!PlayerPrefs.HasKey("TournamentBoardNoPassandPlay"))
                {
                    PlayerPrefs.SetInt("TournamentBoardNoPassandPlay", (int)0);
                    obj_BlackWhiteSelectionPanel.SetActive(true);
                }
            }
            else
            {
                if (!PlayerPrefs.HasKey("TournamentBoardNo"))
                {
                    PlayerPrefs.SetInt("TournamentBoardNo", (int)0);
                    obj_BlackWhiteSelectionPanel.SetActive(true);
                }
            }
        }

        // Runs for every game type, after any tournament setup above.
        SetTheGameScreen();
    }

    public void playSinglePlayerThroughSpendingCoins()
    {
        // The checks use Contains and run in order, with fees BlackWhite 50, FreeStyle 75,
        // Tournament 150, Timer 125 and TrickShot 25. Each match also counts one more paid game
        // for that mode.
        if (SelectedGameType.Contains("BlackWhite"))
        {
            MainGameController.AimTextCountForAGameBW += 1;
            googlePlayScript.EntryFeeScript.AICoin.text = "50";
        }
        else if (SelectedGameType.Contains("FreeStyle"))
        {
            MainGameController.AimTextCountForAGameFS += 1;
            googlePlayScript.EntryFeeScript.AICoin.text = "75";
        }
        else if (SelectedGameType.Contains("Tournament"))
        {
            MainGameController.AimTextCountForAGameTM += 1;
            googlePlayScript.EntryFeeScript.AICoin.text = "150";
        }
        else if (SelectedGameType.Contains("Timer"))
        {
            MainGameController.AimTextCountForAGameBZ += 1;
            googlePlayScript.EntryFeeScript.AICoin.text = "125";
        }
        else if (SelectedGameType.Contains("TrickShot"))
        {
            MainGameController.AimTextCountForAGameTS += 1;
            googlePlayScript.EntryFeeScript.AICoin.text = "25";
        }

        // The fee is parsed back from the label text, so the label is where the fee lives. If no
        // type matched, the fee from the previous entry is reused.
        googlePlayScript.EntryFeeScript.feeval = int.Parse(googlePlayScript.EntryFeeScript.AICoin.text);

        googlePlayScript.EntryFeeScript.UserCoins.text = CONTROLLER.coinsValue;
        // The heading defaults to the upper-cased type. For example, "Timer" charges 125 and is
        // replaced by "BLITZKRIEG".
        EntryFeeHeading.text = SelectedGameType.ToUpper();
        if (SelectedGameType.Contains("Timer"))
        {
            EntryFeeHeading.text = "BLITZKRIEG";
        }
        else if (SelectedGameType.Contains("BlackWhite"))
        {
            EntryFeeHeading.text = "BLACK OR WHITE";
        }
        else if (SelectedGameType.Contains("TrickShot"))
        {
            EntryFeeHeading.text = "TRICK SHOT";
        }
        // StrikerSelectionScreen is invoked by its name after a 2-second delay, so renaming that
        // method silently breaks the flow.
        Invoke("StrikerSelectionScreen", 2.0f);
    }

    public void hideGamemodePopup()
    {
        gamemodePopup.SetActive(false);
    }
}
