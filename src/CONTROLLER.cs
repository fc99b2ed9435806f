using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static holder of the game's state and constants, shared by every screen: mode and match
/// set-up, teams and coin colours, coins/XP/bets, player identity, striker and board choice,
/// achievement tallies, contest values, ad flags, page state and text tables.
/// </summary>
public static class CONTROLLER
{
	#region Game mode & match set-up
	public static int Bots;
	public static int currentTime;
	// Seconds before another challenge may be sent; the same start value as MainMenuUI.delayForChallenge.
	public static float delayChallenge = 3f;
	public static bool FakePlayer;
	public static List<string> FakePlayerName = new List<string>();
	public static int fakePlayerNumber;
	public static List<string> FakePlayerXP = new List<string>();
	// "BlackWhite", "FreeStyle", "Tournament", "TrickShot", "Timer"; empty until a game is chosen.
	public static string gameMode = string.Empty;
	// Difficulty: 0 easy, 1 medium, 2 hard.
	public static int gameModeIndex;
	public static int homePagegameMode;
	public static bool isCAF;
	// Online shots are acknowledged by shot number and the shooter sends the final coin vectors.
	public static bool isEligibleForHandshake = true;
	public static bool isFromChallengeAFriend;
	public static bool IsFromlocalmultiResultScreen;
	public static bool isFromPlayAgain;
	public static bool isGameScreenInvitation;
	public static bool isInGame;
	public static bool isLeaved;
	public static bool isMultiPlayer;
	public static bool isPaused;
	public static int isRejoin;
	public static int localMultiplayerMode;
	public static string MATCHRESULT = "0";
	public static int MPGameMode;
	public static int passAndPlayMode;
	public static string playagainData = string.Empty;
	public static bool readyToRejoinUpdate;
	public static int singleAndMultiplayerMode;
	public static bool tempismultiplayer;
	// Levels.SetTheLevelOfShot lays out levels 1 to 30, shown as three stages of ten.
	public static int TrickShotLevels = 30;
	public static int Tutorial;
	#endregion

	#region Teams, coins on board, strike input
	// Two sides of a match; online each device takes one and sends it as a number ("9|1|team").
	public const int USER = 1;
	public const int COMPUTER = 2;
	public static int MY_TEAM = USER;
	public static int YOUR_TEAM = COMPUTER;
	// Coin colours, spelt like GameController.userCoin/computerCoin.
	public const string WHITE = "white";
	public const string BLACK = "black";
	public static string USERCOIN = WHITE;
	public static string AICOIN = BLACK;
	public static int DragHit;
	public static bool guideLineOn = true;
	public static bool isDoubleTouched;
	public static bool isStrikerClicked;
	public static bool isStrikerDoubleClicked;
	// Scene measures are written in board units (striker baseline at z = +-165), so world = board units.
	public static float MinScaleRatio = 1f;
	public static int newGuideLine;
	public static int noOfPocketedMyCoins;
	public static int noOfPocketedMyCoinsByoppenent;
	public static int noOfPocketedOppCoins;
	public static string redCoinPocket = "0";
	public static int vibrate;
	#endregion

	#region Economy
	// Rewarded-video coins until the server's ad control sends its own amount.
	public static float AdCoinsValue = 50f;
	public static int BETAMOUNT;
	// Striker prices by 1-based striker id (1 is the free default striker).
	public static int[] coinsPrice = new int[] { 0, 0,
		1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500,
		6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500 };
	// Seeded ("500") and restored from PlayerPrefs by MainMenuUI.Awake.
	public static string coinsValue;
	public static string isAdPurchased = "0";
	public static int OpponentBETAMOUNT;
	public const string STORE = "googleplay";
	public static bool storeInit;
	public static string xpValue;
	#endregion

	#region Player / opponent identity
	public static string DeviceID = string.Empty;
	public static string deviceRegistrationID = string.Empty;
	public const string kSolviraUserIDKey = "solviraUserID";
	public static string OpponentName = string.Empty;
	public static Texture2D OpponentTexture;
	public static string profileEmailId = string.Empty;
	public static string profileUserID = string.Empty;
	public static string profileUserName = string.Empty;
	// Push sender (project number) handed to the registration plug-in.
	public static string senderID = "0";
	// 0 Google, 1 Facebook, 2 custom id (see SignedBy). Nothing in the scripts sets 0: Google is the default sign-in.
	public static int signedBy;
	public static string solviraUserID = string.Empty;
	public static string surpassedFriendname = string.Empty;
	public const string TargetPlatform = "android";
	public static string uniqueUserString = string.Empty;
	public static string UserImageUrl = string.Empty;
	public static string UserName = string.Empty;
	public static Texture2D UserTexture;
	#endregion

	#region Strikers & boards
	// Unix time (s) at which an offer unlock ends; -1 = no running offer.
	public static int boardOfferUnlockExpiryTime = -1;
	public static int strikerOfferUnlockExpiryTime = -1;
	// The computer plays with the default striker unless an online opponent sends its own.
	public static int currentStrikerMaterialOpponent = 1;
	public static int currentStrikerMaterialUser;
	public static bool isFromBoardUnlockREwardedVideo;
	public static bool isFromStrikerUnlockREwardedVideo;
	public static int temporaryBoardIndex = -1;
	public static int temporaryStrikerIndex = -1;
	public static int tempTemporaryBoardIndex = -1;
	public static int tempTemporaryStrikerIndex = -2;
	// One entry per striker id 1..21 (index = id - 1).
	public static string[] strikerName = new string[] {
		"CLASSIC", "OCEAN", "FLAME", "FOREST", "SUNSET", "FROST", "THUNDER", "DESERT", "NIGHT", "ROSE", "STEEL",
		"GALAXY", "EMERALD", "RUBY", "SAPPHIRE", "AMBER", "ONYX", "PEARL", "TITAN", "PHOENIX", "LEGEND" };
	public static string[] strikerImg = new string[] {
		"striker1", "striker2", "striker3", "striker4", "striker5", "striker6", "striker7", "striker8", "striker9", "striker10", "striker11",
		"striker12", "striker13", "striker14", "striker15", "striker16", "striker17", "striker18", "striker19", "striker20", "striker21" };
	public static string[] strikerDes = new string[] {
		"The standard striker.", "Smooth and steady.", "Hot on every shot.", "Calm and balanced.", "Warm glide.",
		"Cool under pressure.", "Strikes like lightning.", "Built for long shots.", "Silent and sharp.", "Elegant touch.",
		"Solid and heavy.", "Out of this world.", "Precious precision.", "Bold and bright.", "Deep blue control.",
		"Golden touch.", "Dark power.", "Rare and refined.", "Mighty strikes.", "Rises every game.", "For champions only." };
	#endregion

	#region Achievement / result tallies
	public static string ALLCORNER = "0";
	public static bool ALLCORNERBOOL;
	public static string ALLCORNERCount = "0";
	public static string BLACKSLAM = "0";
	public static bool BLACKSLAMBOOL;
	public static string BLACKSLAMCount = "0";
	public static string COVERQUEEN = "0";
	public static bool COVERQUEENBOOL;
	public static string COVERQUEENCount = "0";
	public static string GAMESWON = "0";
	public static bool GAMESWONBOOL;
	public static string KINGCORNER = "0";
	public static bool KINGCORNERBOOL;
	public static string KINGCORNERCount = "0";
	public static string WHITESLAM = "0";
	public static bool WHITESLAMBOOL;
	public static string WHITESLAMCount = "0";
	public static string WINSTREAK = "0";
	public static bool WINSTREAKBOOL;
	public static string WINSTREAKCount = "0";
	#endregion

	#region Contests, server version & forced update
	public static int gameon_Rc_forceUpdateCheck;
	public static string gameon_Rc_message = string.Empty;
	public static int gameon_Rc_Servermaint;
	public static string gameon_Rc_Updatemessage = string.Empty;
	public static int gameonENterStatus;
	public static int gameonStartOrEndTime;
	public static bool gameonTournamentEnd;
	public static string gameOnTournDuration = string.Empty;
	public static bool gameonUserPreviousWonStatus;
	public static bool isForcedUpdate;
	public static string isForcedUpdateString = string.Empty;
	public static bool isFromGameOn;
	public static bool isFromGameOnRewardedVideo;
	public static bool isGameForcedUpdate;
	public static int ServerVersion;
	#endregion

	#region Ads and third-party switches (set from the server's ad control)
	public static int adServingCount;
	public static bool adServingForMp;
	public static bool adServingForSp;
	public static bool enableZapr;
	public static bool fbBoardSelectionAD1;
	public static bool fbBoardSelectionAD2;
	public static bool fbBoardSelectionAD3;
	public static bool fbBoardSelectionAD4;
	public static bool fbCoinSelectionAD;
	public static bool fbMainMenuAd1;
	public static bool fbMainMenuAd2;
	public static bool fbMainMenuAd3;
	public static bool fbQuickPlayAD;
	public static bool fbStrikerSelectionAD1;
	public static bool fbStrikerSelectionAD2;
	public static bool fbStrikerSelectionAD3;
	public static bool fbStrikerSelectionAD4;
	public static bool fbStrikerSelectionAD5;
	public static bool fbStrikerSelectionAD6;
	// No in-house full-screen banner is configured (FullAdBanner checks for empty).
	public static string InGameFullAdBannerAppURL = string.Empty;
	public static string InGameFullAdBannerGATrackingID = string.Empty;
	public static string InGameFullAdBannerURL = string.Empty;
	public static bool isEveryplayenabled;
	public static bool isGetAdControlCalled;
	public static bool isOnAvaiableGreedy;
	public static bool mopubBannerAd;
	public static bool mopubInterstialAd;
	public static bool receivedAdEvent;
	public static int rewardedVideoType;
	#endregion

	#region UI navigation & text tables
	public static GameObject CurrentPage;
	public static GameObject PreviousPage;
	public static string pageStatus = "Home";
	// Tutorial steps 0..5 (MainMenuUI.startTutorialObj).
	public static string[] TutuTxt = new string[] {
		"Drag the striker along the baseline to place it.",
		"Move the striker left or right to choose where to shoot from.",
		"Pull back from the striker to aim, then release to strike.",
		"The further you pull, the harder the shot.",
		"Pocket your coins before your opponent does.",
		"Cover the queen by pocketing one of your coins right after it. Have fun!" };
	// Preset chat lines; the fake opponent sends indices 0, 1, 2 and 7.
	public static string[] msgString = new string[] {
		"Hi!", "Good luck!", "Nice shot!", "Well played!", "Oops!", "Hurry up!", "Thanks!", "Wow!", "Good game!", "Bye!" };
	// Random.Range(0, 4) picks a matching pair of lines.
	public static string[] WinningTxt1 = new string[] { "YOU WON!", "VICTORY!", "CHAMPION!", "WELL DONE!" };
	public static string[] WinningTxt2 = new string[] { "Great game!", "You are on fire!", "What a performance!", "Keep it up!" };
	public static string[] LosingTxt1 = new string[] { "YOU LOST!", "DEFEAT!", "SO CLOSE!", "BAD LUCK!" };
	public static string[] LosingTxt2 = new string[] { "Try again!", "Better luck next time!", "You almost had it!", "Practice makes perfect!" };
	public static string[] winText = new string[] { "EXCELLENT!", "GREAT SHOT!", "PERFECT!", "AWESOME!" };
	public static string[] lostText = new string[] { "TRY AGAIN!", "SO CLOSE!", "ALMOST!" };
	#endregion
}
