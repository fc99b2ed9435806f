/*
 * Holds the main menu's scene references and shared state as one MonoBehaviour, and adds a few
 * start-up and connection helpers. On Start it turns off Unity logging and starts the
 * DeeplinkingBanner and carromOffer coroutines of googlePlayScript when the internet check passes.
 * It then resets the landing page scroll view and deactivates the Firebase object. initGameon
 * either starts GameOn's gameonDetails coroutine from a stored country name or calls
 * callGetIpAddressss, and hides the contest panel when offline. connectinglobby disconnects the
 * Photon client, marks the session as a rejoin and connects it to the region master again, but
 * only while a multiplayer match or toss screen is showing and the client is no longer joined.
 */
using UnityEngine;
using System;
using ExitGames.Client.Photon.LoadBalancing;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public partial class MainMenuUI : MonoBehaviour
{
    public GameObject passandUiPlayer1;
    public GameObject passandUiPlayer2;
    public GameObject passandPlayVS;
    public bool rejoinStarted;

    #region Variables

    bool ageAgreedGameon = false;
    public UILabel qualifierWinnerPhonenumberText;
    public UILabel gameonRegistrationuserNameText;
    public GameObject gameOnRegistrationpage;
    public GameObject passAndPlayPlayer1EntryField;
    public GameObject passAndPlayPlayer1EntryFieldOpp;
    public UITexture userPhotoInGamePassAndPlay;
    public UITexture oppPhotoInGamePassAndPlay;

    public GameObject userPhotoInGamePassAndPlayForOnline;
    public GameObject oppPhotoInGamePassAndPlayForOnline;
    public GameObject userPhotoInGamePassAndPlayHolder;
    public GameObject oppPhotoInGamePassAndPlayForHolder;

    public UITexture userPhotoInGameTrickPassAndPlay;
    public UITexture oppPhotoInGameTrickPassAndPlay;
    public UITexture userPhotoEntryFeesPassAndPlay;
    public UITexture oppPhotoEntryFeesPassAndPlay;
    public UILabel passAndPlayPlayer1Name;
    public UILabel passAndPlayPlayer2Name;
    public GameObject passAndPlayOppSideUi;
    public GameObject newPointsUi;
    public GameObject passAndPlaymenuScreen;
    public bool isFrommpassandPlay = false;

    public GameObject TrickShotModeSidePassAnsPlay;

    public GameObject UserWhiteCoinPassplay;
    public GameObject UserBlackCoinPassplay;
    public GameObject AIWhiteCoinPassplay;
    public GameObject AIBlackCoinPassplay;
    public GameObject UserRedCoinpassAndPlay;
    public GameObject AIRedCoinPassAndPlay;
    public GameObject UserFreeStyleCoinPAssAndPlay;
    public GameObject AIFreeStyleCoinPAssAndPlay;

    public GameObject UserTrickShotPAssAndPlay;
    public GameObject AITrickShotCoinPAssAndPlay;


    public UILabel UserPointsPassAndplay;
    public UILabel AIPointsPassAndPlay;

    public UILabel UserPointsPassAndplaySide;
    public UILabel AIPointsPassAndPlaySide;


    public UILabel NoOfUserPocketedCoinsPassAndPlay;
    public UILabel NoOfAIPocketedCoinsPassAndPlay;



    public UILabel fortestingText;
    public UILabel tournDurationGameon;
    public string tagText;
    public GameObject gameonExit;
    public GameObject gameonOkButton;
    public UILabel gameOnClaimPrizeTitle;
    public GameObject gameOnContest;
    public UITexture gameonHomepagePrizeTexture;
    public UITexture gameonHomepageBannerTexturepart;
    public UITexture gameonHomepageBannerTextureComingSoon;
    public UITexture gameonHomepageBanner;
    public UILabel gameonHomepagebannerText;
    public UILabel gameonHomepagebannerText1;
    /// <summary>
    /// loadDefaultgameonTile reads this array at index 6, so it needs at least seven entries
    /// assigned in the Inspector or that call throws IndexOutOfRangeException.
    /// </summary>
    public Texture2D[] gameonTextureSource;
    public Texture2D[] gameonprizeTextureSource;
    public UILabel qualifierWinnerEmailadressText;
    public GameObject gameonClaimprizePopup;
    public UILabel gameonClaimprizePopuptext;
    public UILabel qualifierWinnerEmailadressTextConfirm;
    public GameObject gameOnGeneralRules;
    public GameObject gameOnHomepage;
    public GameObject GameOnStorePopup;
    public int gameOnleaerBoardIndex;
    public GameObject gameOnLoading;
    public UILabel gameOnLoadingText;
    public GameObject gameOnLeaderBoardButton;

    public UIToggle onlinemultiplayerYellowselection;

    #endregion Variables

    public GameObject Firebase;

    public UIToggle createToggle;
    public UIToggle joinToggle;
    public UIToggle passAndPlaySidePlayToggle;
    public UIToggle passAndPlayOppPlayToggle;

    public bool isFromChallengeAlerts;

    /// <summary>
    /// Static, so one value is shared by every MainMenuUI object and is kept across scene loads
    /// within a run, unlike the instance fields around it.
    /// </summary>
    private static int isFirstTime;
    public bool isfromAndroidback;

    public bool watchVideoButton;
    public bool isFromCreateOrJoinRoom;
    public bool isFromlocalmultiplayer;

    public GameObject createOrJoinPanel;
    public GameObject localMultimodesPanel;

    private int askForReviewCount;

    public int rewardedVideoCallKey;
    public GameObject watchAD;
    public GameObject payCoins;
    public GameObject oneTimeBoardAndStrikerUnlockPopup;
    public bool playSinglePlayerThroughWatchADBool;
    public bool playSinglePlayerThroughSpendCoinsBool;

    public UISprite easy;
    public UISprite medium;
    public UISprite hard;
    public UISprite singlePlayerSprite;
    public UISprite multiplayerSprite;
    public UISprite localMultiplayerSprite;
    public UISprite createRoomSprite;
    public UISprite joinRoomSprite;
    public UISprite passAndPlaySprite;
    public UISprite passAndPlaySidePlaySprite;
    public UISprite passAndPlayOppPlaySprite;
    public UISprite localMultiMode1Sprite;
    public UISprite localMultiMode2Sprite;
    public UILabel easyText;
    public UILabel mediumText;
    public UILabel hardText;
    public UILabel singlePlayerText;
    public UILabel multiPlayerText;
    public UILabel localMultiplayerText;
    public UILabel createRoomText;
    public UILabel joinRoomText;
    public UILabel passAndPlayText;
    public UILabel passAndPlaySidePlayText;
    public UILabel passAndPlayOppPlayText;
    public UILabel localMultiMode1Text;
    public UILabel localMultiMode2Text;

    public bool isLobbyDisconnected;
    public bool isfrompopupNew;
    public bool isLocalMultiplayer;

    public GameObject tournamentResult;

    public bool isFromPopup;
    private int generalRulesPreference;


    public UILabel contentRematch;

    public GameController MainGameController;
    public SplashScript splashScript;

    public GameObject obj_BGpanel, obj_LandingPage, obj_QuickPlayPanel, obj_SinglePlayerQuickPlayBackBtn, obj_MultiPlayerQuickPlaybackBtn;
    public GameObject obj_SIngleOrMultiPlayerPlayPanel, obj_BlackWhiteSelectionPanel, obj_GameScreen, obj_Result, obj_MultiPlayerSelection, obj_LossResultScreen, obj_PauseScreen, Obj_TossWonScreen;
    public GameObject Obj_SettingsScreen, obj_LeaderBoardPage, obj_AchivementPage, obj_StorePage, obj_TrickShotPage, obj_HelpPage, obj_EarnCoins, obj_ShareCoins;
    public GameObject obj_BoardSelection;
    public BoardselectionScript boardSelectionScript;
    public StrikerSelectionScript strikerselectionRef;
    public GameObject obj_StrikerSelection,Obj_EntryFee;
    public GameObject obj_InvitePage, obj_ChalengeFriendModeSelection,Obj_AboutScreen;
    public PopUPScript obj_PopUp;
    public AchievementsScript achivementScript;
    public UILabel Freestyle1, Freestyle2, BlackWhite, connectingIpAddress;
    public GameObject netInfo;
    //Coin selection Panel
    public UILabel BlackCoin, WhiteCoin;
    public GameObject BlackBorderBG, WhiteBorderBG;
    public GameObject UserWhiteCoin, UserBlackCoin,UserRedCoin,AIWhiteCoin,AIBlackCoin,AIRedCoin, UserFreeStyleCoin, AIFreeStyleCoin;

    public UILabel UserPoints, AIPoints;
    public UILabel NoOfUserPocketedCoins, NoOfAIPocketedCoins;
    public UIToggle BlackWhiteBtn, FreeStyleBtn, singlePlayerBtn, multiPlayerBtn, BlackCoinbtn, WhiteCoinbtn, CAFBW, CAFFS, CAFTS, CAFTN, CAFBZ;

    //Other Mode
    public GameObject OtherGameMode, TimerGameMode, TrickShotMode;
    public UILabel TimerUserPoints, TimerNoOfUserPocketedWhiteCoins, TimerNoOfUserPocketedBlackCoins;
    public GameObject UserTimerRedCoin;
    public UILabel uiConnectionText;

    /// <summary>
    /// Static access point that most methods here use instead of this, so fields and calls written
    /// as instance.x act on whatever object this reference holds, which need not be the component
    /// running the method.
    /// </summary>
    [HideInInspector]
    public static MainMenuUI instance = null;

    public GoogleRealTime googlePlayScript;

    /// <summary>
    /// connectinglobby reads State from this client and calls disconnectTheGame and
    /// ConnectToRegionMaster on it, so it has to be assigned before that method can reach its
    /// reconnect branch.
    /// </summary>
    protected internal PhotonClient GameClientInstance { get; set; }


    public GameObject GooglePlay;
    
    [HideInInspector]
    public UILabel OpponentplayerName;
    public UITexture OpponentProfileTexture;

    public GameObject LossScreenBlackCoin, LossScreenWhiteCoin;
    public UILabel LossScreenText;

    public UISprite blacklabel, freestylelabel;
    public MultiPlayerScript mpScript;
    public AndroidJavaObject objNative;
    public AndroidJavaObject playerActivityContext;
    public GameObject ChatBtn;
    public SettingsScript settingScript;
    public GameObject PleaseWait;
    public UILabel CoinVal, XPVal, AIName, Version;
    public HelpContentLoader helpScript;
    public BuyStriker BuyStrike;
    public PauseScreen pauseScript;
    public UIButton ok1, ok2;
    public TweenPosition scorecard;
    public UILabel score;
    public UISprite scoreTexture;


    public SignOutScript signOutFn;
    public GameObject AimCard;
    public UILabel AimText;

    public UILabel EntryFeeHeading;

    public UILabel EntryFeeCoin;
    public UILabel EntryFeeCoin1;

    //-------Nick Name Picker-----
    public GameObject objPhotonGUI;
    public GameObject objNickNamePickerGUI;
    public NamepickerGui namePickerScript;
    public GameObject friendsListUi;
    public FBManager fbManager;
    public ShareApp share_Invite;
    public UIButton[] challengeAFriendButton;
    public GameObject obj_RejoinScreen;

    public GameObject obj_FBSharePreview;
    public UIInput fbShareText;
    public ShareTheScreenShot shareScreeshot;

    public int RejoinRandomCount;

    public bool playerRejoinCheckIfInternetOn=false;
    public bool playerRejoinCheck = false;

    //connecting to LOBBY *********
    public bool isComingFromCAF;
    public GameObject obj_ConnectingToLobbyScreen, obj_ConnectingToLobbyLabel, obj_ConnectedToLobbyLabel;
    public bool onlyone;
    /// <summary>
    /// connectinglobby sets this back to zero each time it starts a disconnect-and-reconnect cycle.
    /// </summary>
    private float timeTaken;
    //**********************************

    public UILabel signInWarningLabel;
    
    public GameObject infoToLocalMultiplayer;
    public GameObject surpassedYourFriend;

    //------ Alert System --------
    public string buddyIds;
    public string buddyName;
    public string buddyUrl;
    public string buddyXP;
    public GameObject userPrefab;
    public GameObject buddyPrefab;
    public UILabel alertContent;
    public GameObject alertPrefab;
    public UIGrid alertGrid;
    public GameObject challengeAlertpanel;
    public UILabel alertCount;
    public UILabel noAlerts;
    private bool timerOn;
    public bool timerOn1;
    public String[] ntype, mtype, ctype, name, aID, currentTimeInServer, friendID, friendSignedBy, friendsNwid;
    public GameObject alertCircle, clearAll;
    public int aCount;
    public string referalId;
    //----------------------------
    public GameObject particleAnim;
    private ParticleSystem ps;
    public Transform tweenObject;
    public List<GameObject> alertGridItems = new List<GameObject>();
    public bool rematchAccept;
    //-------- Multiplayer(Rematch popup negative case)-----
    public GameObject declinePopup;
    public UILabel declinePopupText;
    //**********************************

    //-----------------GameOn------------------------

    public GameObject gameModeSelectionpage;
    public GameObject playModeBlackOrWhiteOkBtn;
    public GameObject playModeTrickshotOkBtn;
    public GameObject playModeTournamentOkBtn;
    public GameObject playModeBlitzOkBtn;
    public GameObject playModeBlackOrWhiteBackBtn;
    public GameObject playModeTrickshotBackBtn;
    public GameObject playModeTournamentBackBtn;
    public GameObject playModeBlitzBackBtn;
    public GameObject gamemodePopup;

    public string SelectedGameType = string.Empty;
    public string SelectedCoin = string.Empty;
    /// <summary>
    /// Region code passed to ConnectToRegionMaster when connectinglobby reconnects; with the
    /// default value that call asks for the "in" region.
    /// </summary>
    public String connectRegion = "in";
    public float timer = 120f;
    public bool test = true;

    private float loadingTimeForGameOn;
    /// <summary>
    /// Cleared at the top of connectinglobby on every call, whether or not a reconnect follows.
    /// </summary>
    private bool forFirst;
    /// <summary>
    /// Cleared by checkRoomCount, which changes nothing else.
    /// </summary>
    private bool forFirstCheckRoomCount;
    private bool forcall;
    private float checkforstop;
    public static bool isPaused = false;
    public bool isGamePausedByMe;
    private bool isLocked;
    private int tempcount;
    private bool isCheckWithVersion;
    public bool isOpponentLeftInRejoin;
    public byte frameNo;
    public UITexture[] animStarTextures;
    private Vector3[] positions;
    public bool isShowToastToLobby;
    private string tempFid, tempFsignby, tempfname;

    public string gameOnCountryDetectMessage;
    //-----------------GameOn------------------------
    private int modeselected;
    int AiFakeListCount;
    float timerGameOn;
    public GameScreen StrikerSelectionScript;
    public UIScrollView strikerselect;
    public GameObject MultiplayerTossScreen;
    public bool isAimCardOpen;
    private bool isDontShowAimPopUpAgain;
    private bool isDontShowgeneralRulesPopupAgain;
    private bool oneTimeBoardAndStrikerUnlockPopupBool;
    public GameObject TournamentScoreBoard;
    public int tutvald;
    //GOODIE POPUP
    bool AimBw;
    bool AimFS;
    bool AimTR;
    bool AimTS;
    bool AimBZ;
    int r;
    public UIScrollView scrollviewComponent;
    public StoreScript store;
    public GameObject chooseMode;
    public GameObject chooseCoin;
    public bool ispauseopen;
    public GameObject GamePauseObj;

    //New Min Max Bar Timer Script
    public GameObject hitBarWidget;

    //--Play Again Or Decline
    public bool isDeclined;
    public bool isPlayagain;
    public bool isInterested;

    private bool tossres;


    public int trickRandomval;

    private bool tempResult;


    //---Betting -----
    public GameObject FBGoogleSignInPopUp;
    int coutTemp;
    byte tempFlag;
    int countval;
    public UILabel OpponentBet;
    public int conformFromPlayers;
    public int oppoBet;
    public GameObject StorePopup;
    //---------------------

    public GameObject[] tutorialObj;
    public GameObject TutTxtHolder;
    public UILabel TutTxt;
    public GameObject TutScene;
    public int TutorialScene = -1;

    int strikeno;//internet check

    public List<GameObject> gameonWinnersHeader = new List<GameObject>();
    public List<GameObject> gameonWinnersHeaderList = new List<GameObject>();
    public string countryname;
    public string latitude;
    public string longitude;
    public bool fortesting = false;
    bool isFromRegisterGameon;
    string matchId = string.Empty;
    public bool isfromSettingScreen;
    public bool isfromGPSEnabled;
    bool currentLocationCanCall = false;

    private string animname = string.Empty;
    public int savedBtnIndexLandingPage = -1;

    //-----Checks the single player button only once for Internet is ON/OFF detection-----
    public bool singlePlayerOnceTemp = true;
    float yval = 40f;
    bool isGettingIPAddress=false;
    //-----Global variable to fake quickplay partner
    public int MenugameMode = -1;
    public float delayForChallenge = 3;

    private int TempCheckSetMatchStatusCount;
    public Color blackColor = new Color(0f, 0f, 0f);
    public Color whiteColor = new Color(1f, 1f, 1f);
    /// <summary>
    /// Color32 channels run from 0 to 255, so alpha 150 gives white at about 59 percent opacity
    /// (150 / 255 ≈ 0.59).
    /// </summary>
    public Color32 whiteColoralpha = new Color32(255, 255, 255, 150);
    public Color yellow = new Color(255f, 255f, 255f, 255f);
    public string gameStateForNative = string.Empty;

    /// <summary>
    /// Zeroes googlePlayScript's slide counter and then starts two coroutines; Start calls it only
    /// after the internet check passes.
    /// </summary>
    public void deeplinkPopup()
    {
        UnityEngine.Debug.Log("MAInmenu=======Start======"+obj_LandingPage.activeSelf);
            UnityEngine.Debug.Log("MAInmenu=======Start======");
            // Zeroed before the banner coroutine is started, so each run begins from this value
            // rather than from whatever an earlier run left.
            googlePlayScript.slidemovement = 0;
            // These coroutines are started through this component's StartCoroutine, so Unity stops
            // them if this GameObject is deactivated or destroyed. The two run side by side and
            // neither waits for the other to finish.
            StartCoroutine(instance.googlePlayScript.DeeplinkingBanner());

            StartCoroutine(instance.googlePlayScript.carromOffer()); 
        
    }


    public void loadDefaultgameonTile()
    {
        // Index 6 of gameonTextureSource is the default tile, so the array must have at least
        // seven entries.
        instance.gameonHomepageBanner.mainTexture = instance.gameonTextureSource[6];
    }

    public bool pauseDoubleClick=true;

    /// <summary>
    /// Does nothing when GoogleRealTime.isSigned is true. Otherwise it picks the contest set-up
    /// path from the internet check and from whether a country name is already saved in
    /// PlayerPrefs.
    /// </summary>
    public void initGameon()
    {
        UnityEngine.Debug.Log("initGameon=======1" + GoogleRealTime.isSigned);
        UnityEngine.Debug.Log("ismultiplayerjordan..");

        // The early return skips both the internet check and the contest panel update, so the
        // panel keeps its current active state.
        if (GoogleRealTime.isSigned)
            return;
        
        if (instance.checkTheInternet() )
        {
            UnityEngine.Debug.Log("goodieaonenable=======1");
            UnityEngine.Debug.Log("countryname====" + instance.countryname);

            // A saved COUNTRY_NAME key goes straight to the details coroutine. Without one,
            // callGetIpAddressss runs first. The test only checks that the key exists, so an empty
            // stored value still takes the first branch.
            if (PlayerPrefs.HasKey("COUNTRY_NAME"))
            {
                UnityEngine.Debug.Log("countryname====2323" + instance.countryname);
                StartCoroutine(GameOn.instanse.gameonDetails());
            }
            else
            {
                UnityEngine.Debug.Log("countryname====" + instance.countryname);
                instance.callGetIpAddressss();
            }

        }
        else
        {
            // With no connection the contest panel is hidden and no request is started.
            instance.gameOnContest.SetActive(false);
            UnityEngine.Debug.Log("goodieaonenable=======2");
        }

    }

    // Use this for initialization
    void Start()
    {
       
        // Turns off Unity's global logger, so every Debug.Log call after this point, in this class
        // and elsewhere, produces no output.
        Debug.unityLogger.logEnabled = false;
        // The deep-link and offer coroutines start only when the internet check passes at launch;
        // nothing here retries them later.
        if (instance.checkTheInternet())
        {
            deeplinkPopup();
        }
        isFrommpassandPlay = false;
        // Transform.Find with a plain name searches only direct children of the landing page, so
        // the scroll view must sit directly under it with this exact name, or Find returns null
        // and GetComponent throws.
        obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();

        instance.isfromSettingScreen = false;
        // The Firebase object is deactivated at the end of Start, after the landing page set-up.
        this.Firebase.SetActive(false);
        
    }

    /// <summary>
    /// Converts a count of seconds since the Unix epoch into a DateTime. For example, 86400 gives
    /// exactly one day after the epoch at midnight. Negative values give times before the epoch.
    /// AddSeconds throws ArgumentOutOfRangeException if the result falls outside the DateTime
    /// range.
    /// </summary>
    public DateTime getTime(double seconds)
    {
        // This constructor leaves the DateTime Kind as Unspecified, so the result carries no UTC
        // or local marker even though the epoch it counts from is UTC.
        DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dtDateTime = dtDateTime.AddSeconds(seconds);
        return dtDateTime;
    }

    /// <summary>
    /// Restarts the network connection only for a player in an online match who has dropped out of
    /// the room. It acts only when the internet check passes, multiplayer is active, no popup is
    /// open, one of the match screens is visible and the client state is not Joined.
    /// </summary>
    void connectinglobby()
    {
        forFirst = false;
        // An open popup panel blocks the reconnect entirely, as does a failed internet check or a
        // non-multiplayer session.
        if (checkTheInternet() && CONTROLLER.isMultiPlayer && !obj_PopUp.popupPanel.activeSelf)
        {
            // Only the game screen, the toss declaration page, the toss win screen or the betting
            // assets count as being inside a match; from any other menu screen nothing happens.
            if (obj_GameScreen.activeSelf || mpScript.obj_TossDeclarationPage.activeSelf || mpScript.obj_TossWinScreen.activeSelf || mpScript.BettingAssets.activeSelf)
            {
                // Any client state other than Joined, including states where a connection is still
                // in progress, triggers the reconnect.
                if (instance.GameClientInstance.State != ClientState.Joined)
                {
                    timeTaken = 0;
                    // The old connection is closed first, then CONTROLLER.isRejoin is set to 1,
                    // and only then is the region master connection requested, so the rejoin flag
                    // is already raised when the new connection begins.
                    GameClientInstance.disconnectTheGame(true);
                    CONTROLLER.isRejoin = 1;
                    Debug.Log("Isrejoin===Finder===1");
                    GameClientInstance.ConnectToRegionMaster(instance.connectRegion);
                }
            }
        }
    }

    /// <summary>
    /// Only resets the room count flag to false and performs no room or network query itself.
    /// </summary>
    private void checkRoomCount() {
        forFirstCheckRoomCount = false;
    }
}
