using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class MainMenuUI : MonoBehaviour {
    //---------------------------------------------------------
    //------------------------- Actions -----------------------
    //---------------------------------------------------------
    public void actionsToLandingPageButtons() {
        CONTROLLER.isRejoin = 0;
        if (!obj_StrikerSelection.activeSelf) {
            CONTROLLER.isMultiPlayer = false;
        }
        MainGameController.preAction = -1;
        int currentSelectedFunction = 0;
        PhotonBoltScript.instance.isExitNow = false;
        PhotonBoltScript.instance.onlineMultiplayerSearching.SetActive(true);
        PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
        
        MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
        PhotonBoltScript.instance.startTimer = false;
        PhotonBoltScript.timeAtPause = 0;
        PhotonBoltScript.instance.isForceToClose = false;
        mpScript.Timer.gameObject.SetActive(true);
        Debug.Log("actionsToLandingPageButtons===1");
        if (PhotonBoltScript.isMultiplayer&& PhotonBoltScript.selectedIndex > 0)
        {
            Debug.Log("actionsToLandingPageButtons===2");
            if (rematchAccept)
            {
                currentSelectedFunction = 18;
                rematchAccept = false;
            }
            else
            {
                currentSelectedFunction = PhotonBoltScript.selectedIndex;
            }
        }
        else
        {
            Debug.Log("actionsToLandingPageButtons===3");

            if (rematchAccept) {
                Debug.Log("actionsToLandingPageButtons===4");

                rematchAccept = false;
                currentSelectedFunction = 18;
            } else if (CONTROLLER.singleAndMultiplayerMode == 2 && obj_SIngleOrMultiPlayerPlayPanel.activeSelf)
            {
                Debug.Log("actionsToLandingPageButtons===5");

                if (CONTROLLER.homePagegameMode == 1)
                {
                    Debug.Log("actionsToLandingPageButtons===5");

                    currentSelectedFunction = 6;
                    if (checkTheInternet())
                    {
                        AnalyticsController.Instance.FirebaselogEvent("QP_OM");
                    }
                }
                else if (CONTROLLER.homePagegameMode == 2)
                {
                    Debug.Log("actionsToLandingPageButtons===5");

                    currentSelectedFunction = 7;
                    if (checkTheInternet())
                    {
                        AnalyticsController.Instance.FirebaselogEvent("Tourn_OM");
                    }
                }
                else if (CONTROLLER.homePagegameMode == 3)
                {
                    Debug.Log("actionsToLandingPageButtons===5");

                    currentSelectedFunction = 8;
                    if (checkTheInternet())
                    {
                        AnalyticsController.Instance.FirebaselogEvent("Trick_OM");
                    }
                }
                else if (CONTROLLER.homePagegameMode == 4)
                {
                    Debug.Log("actionsToLandingPageButtons===5");

                    currentSelectedFunction = 9;
                    if (checkTheInternet())
                    {
                        AnalyticsController.Instance.FirebaselogEvent("Blitz_OM");
                    }
                }
            }
            else if (isFromCreateOrJoinRoom) {
                isFromCreateOrJoinRoom = false;
                if (CONTROLLER.homePagegameMode == 1) {
                    currentSelectedFunction = 6;
                }
                else if (CONTROLLER.homePagegameMode == 2) {
                    currentSelectedFunction = 7;
                }
                else if (CONTROLLER.homePagegameMode == 3) {
                    currentSelectedFunction = 8;
                }
                else if (CONTROLLER.homePagegameMode == 4) {
                    currentSelectedFunction = 9;
                }
            }
            else
            {
                currentSelectedFunction = int.Parse(UICamera.selectedObject.tag);
            }
        }
        savedBtnIndexLandingPage = currentSelectedFunction;
        if (SoundController.instance != null) {
            SoundController.instance.playButtonSnd();
        }
        MainGameController.TrickShotScript.stats.SetActive(false);
        mpScript.tosscript.lastRaisedBetValue = 0;

        MainGameController.Debug5.text = string.Empty;
        MainGameController.Debug6.text = string.Empty;

        if (currentSelectedFunction >= 2 && currentSelectedFunction <= 5) {
            MainGameController.hideTheChatPanel();
            CONTROLLER.isMultiPlayer = false;
            CONTROLLER.isCAF = false;
            CONTROLLER.FakePlayer = false;
            ChatBtn.SetActive(false);
            MainGameController.firsthitPower = true;
            if (GameClientInstance != null) {
                GameClientInstance.permanentlyDisonnect();
            }
        }
        else if (currentSelectedFunction >= 6 && currentSelectedFunction <= 9) {
            if (!CONTROLLER.isGetAdControlCalled && instance.checkTheInternet())
            {
                StartCoroutine(GetAdControl());
            }
            friendsListUi.SetActive(false);
            instance.onlyone = false;
            googlePlayScript.gameScreenChallengeInvitation.PlayReverse();
            if (instance.checkTheInternet() && !CONTROLLER.isGameForcedUpdate && !PhotonBoltScript.isMultiplayer) {
                if (GoogleRealTime.isSigned) {

                    string connnectionClass = "null";
                    if (objNative != null) {
                        connnectionClass = objNative.Call<string>("getNetworkClass");
                        if (connnectionClass.Contains("2G") || (connnectionClass.Contains("?"))) {
                            connectRegion = "in";
                        }
                        else {
                            connectRegion = "in";
                        }
                    }

                    UpdatePoints();
                    CONTROLLER.FakePlayer = false;
                    if (instance.GameClientInstance != null) {
                        if (instance.GameClientInstance.State != ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby) {
                            isShowToastToLobby = true;
                        }
                        else if (!instance.GameClientInstance.IsConnected) {
                            instance.GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                        }
                    }
                    else {
                        showTheToast("GameClientInstance is null!");
                        showTheToast("Please wait...connecting to lobby");
                        againConnectWithPhoton();
                    }
                }
            }
        }
        BuyStrike.SettinginitStrikerRef();
        boardSelectionScript.setTheLastUsedBoard();
        if (!obj_StrikerSelection.activeSelf) {
            CONTROLLER.isMultiPlayer = false;
        }
        if (CONTROLLER.UserName != string.Empty) {
            MainGameController.UserNameText.text = CONTROLLER.UserName;
        }
        else {
            MainGameController.UserNameText.text = "USER";
            if (isFrommpassandPlay) {
                MainGameController.UserNameText.text = passAndPlayPlayer1Name.text;
            }
        }
        switch (currentSelectedFunction) {
            case 0:
                if (instance.checkTheInternet()) {
                    CONTROLLER.CurrentPage = obj_StorePage;
                    obj_LandingPage.SetActive(false);
                    obj_StorePage.SetActive(true);
                    Analytics.gua.sendEventHit("Click", "Store", null, -1);
                    if (instance.checkTheInternet()) {
                        AnalyticsController.Instance.LogEvent("Store", "Click");
                        AnalyticsController.Instance.FirebaselogEvent("Store");
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 1:
                if (instance.checkTheInternet()) {
                    if (GoogleRealTime.isSigned) {
                        AnalyticsController.Instance.FirebaselogEvent("Achieve");
                        if (CONTROLLER.signedBy == 0  && CONTROLLER.STORE.Equals("googleplay"))
                        {
                            achivementScript.ShowGPSAchievements();
                        }
                        else
                        {
                            CONTROLLER.CurrentPage = obj_AchivementPage;
                            obj_LandingPage.SetActive(false);
                            obj_AchivementPage.SetActive(true);
                            googlePlayScript.checkAndSyncOfflineData();
                            StartCoroutine(SynchUserStatistics());

                            Analytics.gua.sendEventHit("Click", "Statistics", null, -1);
                            if (instance.checkTheInternet())
                            {
                                AnalyticsController.Instance.LogEvent("Statistics", "Click");
                            }
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 2:
                if (CONTROLLER.gameModeIndex == -1) {
                    gamemodePopup.SetActive(true);
                    return;
                }
                else {
                    if (!CONTROLLER.isMultiPlayer) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            if (checkTheInternet ())
                            {
                                AnalyticsController.Instance.FirebaselogEvent ("QP_SP_EASY");
                            }
                        } else if (CONTROLLER.gameModeIndex == 1) {
                            if (checkTheInternet ())
                            {
                                AnalyticsController.Instance.FirebaselogEvent ("QP_SP_MED");
                            }
                        } else if (CONTROLLER.gameModeIndex == 2) {
                            if (checkTheInternet ())
                            {
                                AnalyticsController.Instance.FirebaselogEvent ("QP_SP_HARD");
                            }
                        }
                    }
                    CONTROLLER.MPGameMode = 0;
                    if (!GoogleRealTime.isSigned) {
                        if (!singlePlayerOnceTemp) {
                            singlePlayerOnceTemp = true;
                            instance.obj_PopUp.ShowThePopup("Sign in to enjoy awesome powerup privileges!", 1);
                            instance.obj_PopUp.btn1.text = "SIGN IN";
                            instance.obj_PopUp.btn3.text = "LATER";
                        }
                        else {
                            int val = Random.Range(0, 100);
                            if (val <= 75) {
                                StartTheAnimSriptLeft(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                            }
                            else {
                                StartTheAnimSriptTop(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                            }
                            BlackWhiteBtn.group = 1;
                            FreeStyleBtn.group = 1;
                            CONTROLLER.CurrentPage = obj_QuickPlayPanel;
                            obj_LandingPage.SetActive(false);
                            obj_QuickPlayPanel.SetActive(true);
                            gameModeSelectionpage.SetActive(false);
                        }
                    }
                    else {
                        int val = Random.Range(0, 100);
                        if (val <= 75) {
                            StartTheAnimSriptLeft(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                        }
                        else {
                            StartTheAnimSriptTop(BlackWhiteBtn.gameObject, FreeStyleBtn.gameObject);
                        }
                        BlackWhiteBtn.group = 1;
                        FreeStyleBtn.group = 1;
                        CONTROLLER.CurrentPage = obj_QuickPlayPanel;
                        obj_LandingPage.SetActive(false);
                        obj_QuickPlayPanel.SetActive(true);
                        gameModeSelectionpage.SetActive(false);
                    }
                    if (SelectedGameType  != "BlackWhite" || SelectedGameType != "FreeStyle")
                    {
                        if (blacklabel.color == blackColor)
                        {
                            SelectedGameType = "BlackWhite";
                        }
                        else { if (freestylelabel.color == blackColor) {
                            SelectedGameType = "FreeStyle";
                            }
                        }
                    }
                    if (SelectedGameType == "BlackWhite")
                    {
                        selecttheBlackOrWhite();
                    }
                    else if (SelectedGameType == "FreeStyle")
                    {
                        selecttheFreeStyle();
                    }
                }
                break;
            case 3:
                if (CONTROLLER.gameModeIndex == -1) {
                    gamemodePopup.SetActive(true);
                    return;
                }
                else {
                    if (!CONTROLLER.isMultiPlayer) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            if (checkTheInternet()) {
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            if (checkTheInternet()) {
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            if (checkTheInternet()) {
                            }
                        }
                    }
                    gameModeSelectionpage.SetActive(false);
                    CONTROLLER.MPGameMode = 0;
                    if (!GoogleRealTime.isSigned) {
                        CONTROLLER.gameMode="Tournament";
                        SelectedGameType = "Tournament";
                        if (!singlePlayerOnceTemp) {
                            singlePlayerOnceTemp = true;
                            instance.obj_PopUp.ShowThePopup("Sign in to enjoy awesome powerup privileges!", 1);
                            instance.obj_PopUp.btn1.text = "SIGN IN";
                            instance.obj_PopUp.btn3.text = "LATER";
                        }
                        else {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 150){
                                CONTROLLER.gameMode = "Tournament";
                                MenugameMode = 1;
                                blacklabel.color = blackColor;
                                freestylelabel.color = whiteColoralpha;
                                BlackCoinbtn.group = 1;
                                WhiteCoinbtn.group = 1;
                                ok1.SetState(UIButtonColor.State.Normal, true);
                                ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
                                CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
                                obj_LandingPage.SetActive(false);
                                obj_BlackWhiteSelectionPanel.SetActive(true);

                                if (!isFrommpassandPlay) {
                                    if (PlayerPrefs.HasKey("TournamentBoardNo")) {
                                        obj_BlackWhiteSelectionPanel.SetActive(false);
                                        MainGameController.ResultScreenScript.showTheTournamentpopup();
                                    }
                                }
                                else {
                                    if (PlayerPrefs.HasKey("TournamentBoardNoPassandPlay")) {
                                        obj_BlackWhiteSelectionPanel.SetActive(false);
                                        MainGameController.ResultScreenScript.showTheTournamentpopup();
                                    }
                                }
                                CONTROLLER.gameMode = "Tournament";
                                SelectedGameType = "Tournament";
                                SetUIForGameScreen(SelectedGameType);
                            }
                        }
                    }
                    else {
                        if (int.Parse ((string)CONTROLLER.coinsValue) >= 150 && !PlayerPrefs.HasKey ("TournamentBoardNo") || isFrommpassandPlay) {
                            CONTROLLER.gameMode = "Tournament";
                            MenugameMode = 1;
                            blacklabel.color = blackColor;
                            freestylelabel.color = whiteColoralpha;
                            BlackCoinbtn.group = 1;
                            WhiteCoinbtn.group = 1;
                            ok1.SetState (UIButtonColor.State.Normal, true);
                            ok1.gameObject.GetComponent<BoxCollider> ().enabled = true;
                            CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
                            obj_LandingPage.SetActive (false);
                            obj_BlackWhiteSelectionPanel.SetActive (true);
                            if (!isFrommpassandPlay) {
                                if (PlayerPrefs.HasKey ("TournamentBoardNo")) {
                                    obj_BlackWhiteSelectionPanel.SetActive (false);
                                    MainGameController.ResultScreenScript.showTheTournamentpopup ();
                                }
                            } else {
                                if (PlayerPrefs.HasKey ("TournamentBoardNoPassandPlay")) {
                                    obj_BlackWhiteSelectionPanel.SetActive (false);
                                    MainGameController.ResultScreenScript.showTheTournamentpopup ();
                                }
                            }
                            CONTROLLER.gameMode = "Tournament";
                            SelectedGameType = "Tournament";
                            SetUIForGameScreen(SelectedGameType);
                        } else {
                            CONTROLLER.gameMode = "Tournament";
                            if (isFrommpassandPlay) {

                                if (PlayerPrefs.HasKey ("TournamentBoardNoPassandPlay")) {
                                    obj_BlackWhiteSelectionPanel.SetActive (false);
                                    MainGameController.ResultScreenScript.showTheTournamentpopup ();
                                } else {
                                    instance.StorePopup.SetActive (true);
                                    gameModeSelectionpage.SetActive (true);
                                }
                            } else {
                                if (PlayerPrefs.HasKey ("TournamentBoardNo")) {
                                    obj_BlackWhiteSelectionPanel.SetActive (false);
                                    MainGameController.ResultScreenScript.showTheTournamentpopup ();
                                } else {
                                    instance.StorePopup.SetActive (true);
                                    gameModeSelectionpage.SetActive (true);
                                }
                            }
                        }
                    }
                    if (instance.checkTheInternet())
                    {
                    }
                }
                obj_BGpanel.SetActive(true);
                boardSelectionScript.setTheLastUsedBoard();
                break;
            case 4:
                if (CONTROLLER.gameModeIndex == -1) {
                    gamemodePopup.SetActive(true);
                    return;
                }
                else {
                    if (!CONTROLLER.isMultiPlayer) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_EASY");
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_MED");
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_HARD");
                            }
                        }
                    }
                    gameModeSelectionpage.SetActive(false);
                    CONTROLLER.MPGameMode = 0;
                    if (!GoogleRealTime.isSigned) {
                        if (!singlePlayerOnceTemp) {
                            singlePlayerOnceTemp = true;
                            instance.obj_PopUp.ShowThePopup("Sign in to enjoy awesome powerup privileges!", 1);
                            instance.obj_PopUp.btn1.text = "SIGN IN";
                            instance.obj_PopUp.btn3.text = "LATER";
                        }
                        else {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 25) {
                                if (instance.checkTheInternet()) {
                                    SelectedGameType = "TrickShot";
                                    MenugameMode = 3;
                                    boardSelectionScript.showTheBoardSelection();
                                    if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                    { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                                }
                                else {
                                    instance.obj_PopUp.ShowThePopup("You have to be connected to the internet to play this mode.", 0);
                                    gameModeSelectionpage.SetActive(true);
                                }
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                                gameModeSelectionpage.SetActive(true);
                            }
                        }
                    }
                    else {
                        if (int.Parse((string)CONTROLLER.coinsValue) >= 25) {
                            if (instance.checkTheInternet()) {
                                SelectedGameType = "TrickShot";
                                MenugameMode = 3;
                                boardSelectionScript.showTheBoardSelection();
                                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                            }
                            else {
                                instance.obj_PopUp.ShowThePopup("You have to be connected to the internet to play this mode.", 0);
                                gameModeSelectionpage.SetActive(true);
                            }
                        }
                        else {
                            instance.StorePopup.SetActive(true);
                            gameModeSelectionpage.SetActive(true);
                        }
                    }
                }
                break;
            case 5:
                if (CONTROLLER.gameModeIndex == -1) {
                    gamemodePopup.SetActive(true);
                    return;
                }
                else {
                    if (!CONTROLLER.isMultiPlayer) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_EASY");
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_MED");
                            }
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            if (checkTheInternet()) {
                                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_HARD");
                            }
                        }
                    }
                    gameModeSelectionpage.SetActive(false);
                    CONTROLLER.MPGameMode = 0;
                    if (!GoogleRealTime.isSigned) {
                        if (!singlePlayerOnceTemp) {
                            singlePlayerOnceTemp = true;
                            instance.obj_PopUp.ShowThePopup("Sign in to enjoy awesome powerup privileges!", 1);
                            instance.obj_PopUp.btn1.text = "SIGN IN";
                            instance.obj_PopUp.btn3.text = "LATER";
                        }
                        else {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 125) {
                                SelectedGameType = "Timer";
                                MenugameMode = 5;
                                boardSelectionScript.showTheBoardSelection();
                                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                    }
                    else {
                        if (int.Parse((string)CONTROLLER.coinsValue) >= 125) {
                            SelectedGameType = "Timer";
                            MenugameMode = 5;
                            boardSelectionScript.showTheBoardSelection();
                            if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                            { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                        }
                        else {
                            instance.StorePopup.SetActive(true);
                            gameModeSelectionpage.SetActive(true);
                        }
                    }
                }
                break;
            case 6:
                if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet()) {
                    if (!CONTROLLER.isGameForcedUpdate) {
                        if (PhotonBoltScript.isMultiplayer || GoogleRealTime.isSigned) {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 200) {
                                
                                if (!PhotonBoltScript.isMultiplayer) {
                                    mpScript.ExitmultiPlayer();
                                }
                                BlackWhiteBtn.group = 1;
                                FreeStyleBtn.group = 1;

                                CONTROLLER.CurrentPage = obj_QuickPlayPanel;
                                obj_LandingPage.SetActive(false);
                                obj_QuickPlayPanel.SetActive(true);
                                if (CONTROLLER.isMultiPlayer) {
                                    obj_SinglePlayerQuickPlayBackBtn.SetActive(false);
                                    obj_MultiPlayerQuickPlaybackBtn.SetActive(true);
                                }
                                else {
                                    obj_SinglePlayerQuickPlayBackBtn.SetActive(true);
                                    obj_MultiPlayerQuickPlaybackBtn.SetActive(false);
                                }

                                CONTROLLER.isMultiPlayer = true;
                                Debug.Log("ismultiplayerdev..");
                                BlackWhiteBtn.transform.localPosition = new Vector3(-171.07f, yval, 0);
                                FreeStyleBtn.transform.localPosition = new Vector3(171.98f, yval, 0);
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                        else {
                            instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                obj_BGpanel.SetActive(true);
                if (CONTROLLER.isMultiPlayer)
                {
                    obj_SinglePlayerQuickPlayBackBtn.SetActive(false);
                    obj_MultiPlayerQuickPlaybackBtn.SetActive(true);
                }
                else
                {
                    obj_SinglePlayerQuickPlayBackBtn.SetActive(true);
                    obj_MultiPlayerQuickPlaybackBtn.SetActive(false);
                }
                if (instance.checkTheInternet()) {
                    Analytics.gua.sendEventHit("Click", "Multiplayer-QuickPlay", null, -1);
                    AnalyticsController.Instance.LogEvent("Multiplayer- QuickPlay", "Click");
                }
                break;
            case 7:
                resetTheTournament();
                if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet()) {
                    if (!CONTROLLER.isGameForcedUpdate) {
                        if (PhotonBoltScript.isMultiplayer || GoogleRealTime.isSigned) {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 200) {
                                
                                if (!PhotonBoltScript.isMultiplayer) {
                                    mpScript.ExitmultiPlayer();
                                }
                                CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
                                CONTROLLER.MPGameMode = 3;
                                SelectedGameType = "Tournament";
                                obj_LandingPage.SetActive(false);
                                instance.mpScript.UserXp.text = (string)CONTROLLER.xpValue + " XP";
                                CONTROLLER.gameMode = "Tournament";
                                CONTROLLER.isMultiPlayer = true;
                                Debug.Log("ismultiplayerdev..");

                                if (PlayerPrefs.HasKey("TournamentBoardNoMulti")) {
                                }
                                else {
                                    PlayerPrefs.SetInt("TournamentBoardNoMulti", 0);
                                }
                                gameOnHomepage.SetActive(false);
                                boardSelectionScript.showTheBoardSelection();
                                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                        else {
                            instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                if (instance.checkTheInternet()) {
                    Analytics.gua.sendEventHit("Click", "Multiplayer-" + CONTROLLER.gameMode, null, -1);
                    AnalyticsController.Instance.LogEvent("Multiplayer-" + CONTROLLER.gameMode, "Click");
                }
                break;
            case 8:
                if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet()) {
                    if (!CONTROLLER.isGameForcedUpdate) {
                        if (PhotonBoltScript.isMultiplayer || GoogleRealTime.isSigned) {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 200) {
                                MainGameController.TrickShotScript.UserPoints = 0;
                                MainGameController.TrickShotScript.AiPoints = 0;
                                if (!PhotonBoltScript.isMultiplayer) {
                                    mpScript.ExitmultiPlayer();
                                }
                                CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
                                CONTROLLER.MPGameMode = 5;
                                SelectedGameType = "TrickShot";
                                obj_LandingPage.SetActive(false);
                                obj_QuickPlayPanel.SetActive(false);
                                instance.mpScript.UserXp.text = (string)CONTROLLER.xpValue + " XP";
                                CONTROLLER.gameMode = "TrickShot";
                                CONTROLLER.isMultiPlayer = true;
                                boardSelectionScript.showTheBoardSelection();
                                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                        else {
                            instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                if (instance.checkTheInternet()) {
                    Analytics.gua.sendEventHit("Click", "Multiplayer-" + CONTROLLER.gameMode, null, -1);
                    AnalyticsController.Instance.LogEvent("Multiplayer-" + CONTROLLER.gameMode, "Click");
                }
                break;
            case 9:
                if (PhotonBoltScript.isMultiplayer || instance.checkTheInternet()) {
                    if (!CONTROLLER.isGameForcedUpdate) {
                        if (PhotonBoltScript.isMultiplayer || GoogleRealTime.isSigned) {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 200) {
                                
                                if (!PhotonBoltScript.isMultiplayer) {
                                    mpScript.ExitmultiPlayer();
                                }
                                CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
                                CONTROLLER.MPGameMode = 4;
                                SelectedGameType = "Timer";
                                obj_LandingPage.SetActive(false);
                                obj_QuickPlayPanel.SetActive(false);
                                instance.mpScript.UserXp.text = (string)CONTROLLER.xpValue + " XP";
                                CONTROLLER.gameMode = "Timer";
                                CONTROLLER.isMultiPlayer = true;
                                Debug.Log("ismultiplayerdev..");
                                boardSelectionScript.showTheBoardSelection();
                                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                                { oneTimeBoardAndStrikerUnlockPopup.SetActive(true); }
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                        else {
                            instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                if (instance.checkTheInternet()) {
                    Analytics.gua.sendEventHit("Click", "Multiplayer-" + CONTROLLER.gameMode, null, -1);
                    AnalyticsController.Instance.LogEvent("Multiplayer-" + CONTROLLER.gameMode, "Click");
                }
                break;
            case 10:
                if (instance.checkTheInternet()) {
                    if (GoogleRealTime.isSigned) {
                        AnalyticsController.Instance.FirebaselogEvent("Leader");
                        AnalyticsController.Instance.FirebaselogEventNew("LB_Click");
                        showTheLeaderBoard();
                        CONTROLLER.isFromGameOn = false;
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 11:
                if (instance.checkTheInternet()) {
                    AnalyticsController.Instance.FirebaselogEvent("fb_like");
                    Application.OpenURL("https://www.facebook.com/realcarrom");
                    AnalyticsController.Instance.FirebaselogEventNew("FBLIKE_Click");
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 12:
                CONTROLLER.CurrentPage = Obj_SettingsScreen;
                obj_LandingPage.SetActive(false);
                Obj_SettingsScreen.SetActive(true);
                Obj_SettingsScreen.transform.eulerAngles = new Vector3(0, 0, 0);
                settingScript.setTutorialBtn();
                if (CONTROLLER.pageStatus == "INGAME") {
                    settingScript.Home.spriteName = "back";
                    settingScript.guideLineCollider.SetActive(true);
                }
                else {
                    settingScript.Home.spriteName = "HOMEColor";
                    settingScript.guideLineCollider.SetActive(false);
                }
                break;
            case 13:
                CONTROLLER.CurrentPage = obj_HelpPage;
                obj_LandingPage.SetActive(false);
                obj_HelpPage.SetActive(true);
                obj_HelpPage.transform.eulerAngles = new Vector3(0, 0, 0);
                if (checkTheInternet()) {
                    AnalyticsController.Instance.FirebaselogEvent("help");
                    AnalyticsController.Instance.FirebaselogEventNew("HELP_Click");
                }
                if (CONTROLLER.pageStatus == "INGAME") {
                    helpScript.Home.spriteName = "back";
                }
                else {
                    helpScript.Home.spriteName = "HOMEColor";
                }
                break;
            case 14:
                break;
            case 15:
                if (checkTheInternet()) {
                    rewardedVideoCallKey = 5;
                    earnTheCoinsByRewardedVideo();
                    if (instance.checkTheInternet())
                    {
                        AnalyticsController.Instance.logEvent("RewardedVideoAds",
                            new string[] {"Ad_Network_Rewarded_Actions","SPOT_GENERATED_"});
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 17:
                if (instance.checkTheInternet()) {
                    AnalyticsController.Instance.FirebaselogEvent("rate");
                    AnalyticsController.Instance.FirebaselogEventNew("RATE_Click");
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.solvira.realcarrom");
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                break;
            case 18:
                watchAD.GetComponent<UIToggle>().activeSprite.enabled = false;
                payCoins.GetComponent<UIToggle>().activeSprite.enabled = false;
                playSinglePlayerThroughWatchADBool = false;
                playSinglePlayerThroughSpendCoinsBool = false;
                MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive(false);
                if (PhotonBoltScript.isMultiplayer) {
                    if (Network.player.ipAddress.StartsWith("0")) {
                        instance.obj_PopUp.ShowThePopup("Please check your local network connection.", 0);
                        return;
                    }
                }
                if (CONTROLLER.isFromStrikerUnlockREwardedVideo) {
                    CONTROLLER.isFromStrikerUnlockREwardedVideo = false;
                    Invoke("applyStriker", 3);
                }
                else {
                    updateBoardsOrStrikers("s", BuyStriker.SelectedStriker, PlayerPrefs.GetString("StrikerMaterial"));
                }
                googlePlayScript.EntryFeeScript.clBox1.SetActive(false);
                googlePlayScript.EntryFeeScript.clBox2.SetActive(false);
                if (!PhotonBoltScript.isClient) {
                    if (SelectedGameType.Contains("BlackWhite")) {
                        if (int.Parse((string)CONTROLLER.coinsValue) < 50) {
                            instance.StorePopup.SetActive(true);
                            return;
                        }
                    }
                    else if (SelectedGameType.Contains("FreeStyle")) {
                        if (int.Parse((string)CONTROLLER.coinsValue) < 75) {
                            instance.StorePopup.SetActive(true);
                            return;
                        }
                    }
                    else if (SelectedGameType.Contains("Tournament")) {
                        if (int.Parse((string)CONTROLLER.coinsValue) < 150) {
                            instance.StorePopup.SetActive(true);
                            return;
                        }
                    }
                    else if (SelectedGameType.Contains("Timer")) {
                        if (int.Parse((string)CONTROLLER.coinsValue) < 125) {
                            instance.StorePopup.SetActive(true);
                            return;
                        }
                    }
                    else if (SelectedGameType.Contains("TrickShot")) {
                        if (int.Parse((string)CONTROLLER.coinsValue) < 25) {
                            instance.StorePopup.SetActive(true);
                            return;
                        }
                    }
                }

                googlePlayScript.EntryFeeScript.coinAnim = true;
                EntryFeeCoin.text = string.Empty;
                EntryFeeCoin1.text = string.Empty;
                googlePlayScript.EntryFeeScript.initval = 0;
                if (CONTROLLER.UserName != string.Empty) {
                    googlePlayScript.EntryFeeScript.UserName.text = CONTROLLER.UserName;
                    if (isFrommpassandPlay)
                    {
                        googlePlayScript.EntryFeeScript.userNamePassAndPlay.text = passAndPlayPlayer1Name.text;
                        googlePlayScript.EntryFeeScript.oppNamePassAndPlay.text = passAndPlayPlayer2Name.text;
                    }
                    else
                    {
                        googlePlayScript.EntryFeeScript.userNamePassAndPlay.text = CONTROLLER.UserName;
                        googlePlayScript.EntryFeeScript.oppNamePassAndPlay.text = "MOBILE";
                    }
                }
                else {
                    googlePlayScript.EntryFeeScript.UserName.text = "USER";
                    if (isFrommpassandPlay)
                    {
                        googlePlayScript.EntryFeeScript.userNamePassAndPlay.text = passAndPlayPlayer1Name.text;
                        googlePlayScript.EntryFeeScript.oppNamePassAndPlay.text = passAndPlayPlayer2Name.text;
                    }
                    else
                    {
                        googlePlayScript.EntryFeeScript.userNamePassAndPlay.text = "USER";
                        googlePlayScript.EntryFeeScript.oppNamePassAndPlay.text = "MOBILE";
                    }
                }
                obj_StrikerSelection.SetActive(false);
                obj_LandingPage.SetActive(false);
                obj_BlackWhiteSelectionPanel.SetActive(false);
                obj_QuickPlayPanel.SetActive(false);
                if (!CONTROLLER.isMultiPlayer) {
                    if (PlayerPrefs.HasKey("FakePlayerPhotoUrl")) {
                    }
                    else {
                        StartCoroutine(AiFakeList());
                    }
                    Obj_EntryFee.SetActive(true);
                    CONTROLLER.CurrentPage = Obj_EntryFee;
                    if (!CONTROLLER.isMultiPlayer) {
                        if (SelectedGameType.Contains("BlackWhite")) {
                            MainGameController.AimTextCountForAGameBW = MainGameController.AimTextCountForAGameBW + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "50";
                        }
                        else if (SelectedGameType.Contains("FreeStyle")) {
                            MainGameController.AimTextCountForAGameFS = MainGameController.AimTextCountForAGameFS + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "75";
                        }
                        else if (SelectedGameType.Contains("Tournament")) {
                            MainGameController.AimTextCountForAGameTM = MainGameController.AimTextCountForAGameTM + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "150";
                        }
                        else if (SelectedGameType.Contains("Timer")) {
                            MainGameController.AimTextCountForAGameBZ = MainGameController.AimTextCountForAGameBZ + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "125";
                        }
                        else if (SelectedGameType.Contains("TrickShot")) {
                            MainGameController.AimTextCountForAGameTS = MainGameController.AimTextCountForAGameTS + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "25";
                        }
                        
                        
                        googlePlayScript.EntryFeeScript.feeval =
                            int.Parse(googlePlayScript.EntryFeeScript.AICoin.text);
                        googlePlayScript.EntryFeeScript.UserCoins.text = (string) CONTROLLER.coinsValue;

                        EntryFeeHeading.text = SelectedGameType.ToUpper();
                        if (SelectedGameType.Contains("Timer")) {
                            EntryFeeHeading.text = "BLITZKRIEG";
                        }
                        else if (SelectedGameType.Contains("BlackWhite")) {
                            EntryFeeHeading.text = "BLACK OR WHITE";
                        }
                        else if (SelectedGameType.Contains("TrickShot")) {
                            EntryFeeHeading.text = "TRICK SHOT";
                        }
                        if (SelectedGameType != "Timer" && SelectedGameType != "TrickShot") {
                            if (isFrommpassandPlay) {
                                Invoke ("entryScreenUserPic", 1);
                            } else {
                                userPhotoEntryFeesPassAndPlay.mainTexture = null;
                                oppPhotoEntryFeesPassAndPlay.mainTexture = null;
                            }
                        }
                        else {
                            if (isFrommpassandPlay) {
                                googlePlayScript.EntryFeeScript.clBox1.SetActive(true);
                                googlePlayScript.EntryFeeScript.clBox2.SetActive(false);
                                googlePlayScript.EntryFeeScript.AiObject.SetActive(true);
                                googlePlayScript.EntryFeeScript.user1Obj.SetActive(true);
                                googlePlayScript.EntryFeeScript.user2Obj.SetActive(false);
                                Invoke ("entryScreenUserPic", 1);
                            } else {
                                googlePlayScript.EntryFeeScript.clBox1.SetActive(false);
                                googlePlayScript.EntryFeeScript.clBox2.SetActive(true);
                                googlePlayScript.EntryFeeScript.AiObject.SetActive(false);
                                googlePlayScript.EntryFeeScript.user1Obj.SetActive(false);
                                googlePlayScript.EntryFeeScript.user2Obj.SetActive(true);
                                userPhotoEntryFeesPassAndPlay.mainTexture = null;
                                oppPhotoEntryFeesPassAndPlay.mainTexture = null;
                            }
                        }
                        if (isFrommpassandPlay) {
                            googlePlayScript.EntryFeeScript.clBox1.SetActive(true);
                            googlePlayScript.EntryFeeScript.clBox2.SetActive(false);
                            googlePlayScript.EntryFeeScript.stopAnim = false;
                            googlePlayScript.EntryFeeScript.AiObject.SetActive(true);
                            googlePlayScript.EntryFeeScript.user1Obj.SetActive(true);
                            googlePlayScript.EntryFeeScript.user2Obj.SetActive(false);

                            googlePlayScript.EntryFeeScript.AIAnimFn();
                            googlePlayScript.EntryFeeScript.AnimFn();
                        }
                        else {
                            googlePlayScript.EntryFeeScript.clBox1.SetActive(false);
                            googlePlayScript.EntryFeeScript.clBox2.SetActive(true);
                            googlePlayScript.EntryFeeScript.AiObject.SetActive(false);
                            googlePlayScript.EntryFeeScript.user1Obj.SetActive(false);
                            googlePlayScript.EntryFeeScript.user2Obj.SetActive(true);
                            googlePlayScript.EntryFeeScript.stopAnim = false;
                            googlePlayScript.EntryFeeScript.AnimFnTrick();
                        }

                        Invoke("playSinglePlayerThroughSpendingCoins", 0.5f);
                        return;
                    }

                    else {
                        if (SelectedGameType.Contains("BlackWhite")){
                            MainGameController.AimTextCountForAGameBW = MainGameController.AimTextCountForAGameBW + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "50";
                        }
                        else if (SelectedGameType.Contains("FreeStyle")){
                            MainGameController.AimTextCountForAGameFS = MainGameController.AimTextCountForAGameFS + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "75";
                        }
                        else if (SelectedGameType.Contains("Tournament")){
                            MainGameController.AimTextCountForAGameTM = MainGameController.AimTextCountForAGameTM + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "150";
                        }
                        else if (SelectedGameType.Contains("Timer")){
                            MainGameController.AimTextCountForAGameBZ = MainGameController.AimTextCountForAGameBZ + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "125";
                        }
                        else if (SelectedGameType.Contains("TrickShot")){
                            MainGameController.AimTextCountForAGameTS = MainGameController.AimTextCountForAGameTS + 1;
                            googlePlayScript.EntryFeeScript.AICoin.text = "25";
                        }
                        googlePlayScript.EntryFeeScript.feeval =
                            int.Parse(googlePlayScript.EntryFeeScript.AICoin.text);
                        googlePlayScript.EntryFeeScript.UserCoins.text = (string) CONTROLLER.coinsValue;

                        EntryFeeHeading.text = SelectedGameType.ToUpper();
                        if (SelectedGameType.Contains("Timer")) {
                            EntryFeeHeading.text = "BLITZKRIEG";
                        }
                        else if (SelectedGameType.Contains("BlackWhite")) {
                            EntryFeeHeading.text = "BLACK OR WHITE";
                        }
                        else if (SelectedGameType.Contains("TrickShot")) {
                            EntryFeeHeading.text = "TRICK SHOT";
                        }
                    
                        if (SelectedGameType != "Timer" && SelectedGameType != "TrickShot") {
                            googlePlayScript.EntryFeeScript.clBox1.SetActive(true);
                            googlePlayScript.EntryFeeScript.clBox2.SetActive(false);
                            googlePlayScript.EntryFeeScript.stopAnim = false;
                            googlePlayScript.EntryFeeScript.AiObject.SetActive(true);
                            googlePlayScript.EntryFeeScript.user1Obj.SetActive(true);
                            googlePlayScript.EntryFeeScript.user2Obj.SetActive(false);

                            googlePlayScript.EntryFeeScript.AIAnimFn();
                            googlePlayScript.EntryFeeScript.AnimFn();
                        }
                        else {
                            googlePlayScript.EntryFeeScript.clBox1.SetActive(false);
                            googlePlayScript.EntryFeeScript.clBox2.SetActive(true);
                            googlePlayScript.EntryFeeScript.AiObject.SetActive(false);
                            googlePlayScript.EntryFeeScript.user1Obj.SetActive(false);
                            googlePlayScript.EntryFeeScript.user2Obj.SetActive(true);
                            googlePlayScript.EntryFeeScript.stopAnim = false;
                            googlePlayScript.EntryFeeScript.AnimFnTrick();
                        }
                    }
                }
                else {
                    checkTheLobbyAndGotoMultiplayer();
                }
                break;
            case 233:
                passAndPlayOppSideUi.SetActive(false);
                isFrommpassandPlay = false;
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                UIAnchor labelAnchor1 = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                labelAnchor1.pixelOffset = new Vector2(47, 315);
                MainGameController.BlitzTimerLabel.transform.localEulerAngles = new Vector3(0, 0, 0);
                CAFBW.group = 0;
                CAFBW.value = false;
                CAFFS.group = 0;
                CAFFS.value = false;
                CAFTS.group = 0;
                CAFTS.value = false;
                CAFTN.group = 0;
                CAFTN.value = false;
                CAFBZ.group = 0;
                CAFBZ.value = false;
                if (mpScript != null) {
                    mpScript.BettingAssets.SetActive(false);
                    mpScript.BettingOkBtn.gameObject.SetActive(false);
                }
                if (instance.checkTheInternet()) {
                    MainGameController.TrickShotScript.UserPoints = 0;
                    MainGameController.TrickShotScript.AiPoints = 0;
                    if (!CONTROLLER.isGameForcedUpdate) {
                        if (GoogleRealTime.isSigned) {
                            if (int.Parse((string)CONTROLLER.coinsValue) >= 200) {
                                CONTROLLER.isCAF = true;
                                obj_LandingPage.SetActive(false);
                                CONTROLLER.CurrentPage = obj_ChalengeFriendModeSelection;
                                actionsToChallengeAFriendModeSelection();
                                CONTROLLER.PreviousPage = obj_LandingPage;
                                CAFBW.group = 1;
                                CAFFS.group = 1;
                                CAFTS.group = 1;
                                CAFTN.group = 1;
                                CAFBZ.group = 1;
                            }
                            else {
                                instance.StorePopup.SetActive(true);
                            }
                        }
                        else {
                            instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else {
                        instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
                    }
                }
                else {
                    instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                }
                if (instance.checkTheInternet()) {
                    Analytics.gua.sendEventHit("Click", "ChallengeAFriend", null, -1);
                    AnalyticsController.Instance.LogEvent("ChallengeAFriend-", "Click");
                    AnalyticsController.Instance.FirebaselogEvent("CF");
                }
                break;
            case 255:
                OpenFeedback();
                if (checkTheInternet()) {
                    AnalyticsController.Instance.FirebaselogEventNew("FEEDBACK_Click");
                }
                break;
        }

        if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF || CONTROLLER.FakePlayer) {
            ChatBtn.SetActive(true);
            CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
            CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
        }
        else {
            ChatBtn.SetActive(false);
        }

        if (!googlePlayScript.isOfflineSynching) {
            googlePlayScript.checkAndSyncOfflineData();
        }
    }
}
