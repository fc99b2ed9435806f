/*
 * A single MonoBehaviour holds the state of a carrom board game: scene references, per-coin
 * bookkeeping arrays, striker and aiming helpers, turn and side strings, and chat and tutorial UI
 * objects. Awake publishes the component through the static instance field and caches the screen
 * size. It then looks up scene objects by name, hides the aiming helpers once they have been
 * found, and scales every radius and distance by CONTROLLER.MinScaleRatio. After calling
 * GetCarromCoins and HideProgrammingRefs, it multiplies the GameHolder scale by that same ratio.
 */
using UnityEngine;
using System.Collections.Generic;

using Random = UnityEngine.Random;

public partial class GameController : MonoBehaviour
{
     /// <summary>
     /// Assigned in Awake, so it is null until the first GameController wakes. If a second
     /// GameController wakes, this reference moves to that one.
     /// </summary>
     public static GameController instance;
     public bool opponentAlive;
     public GameObject[] greedyBoardAd;
     public GameObject greedyFloatAd3593;
     public GameObject completeBoard;
     public GameObject gamescreenPauseBtn;
     /// <summary>
     /// Side whose turn it is in pass-and-play, stored as a string. It defaults to "user", the same
     /// default as strikeBy.
     /// </summary>
     public string strikeByForPassandPlay = "user";
     public GameObject passandPlaySameSideui;
     public GameObject passandPlayOppsideui;
     public UILabel passandPlayOppsideuiPlayer1Name;
     public UILabel passandPlayOppsideuiPlayer2Name;
     /// <summary>
     /// Empty until a pass-and-play toss result is stored here.
     /// </summary>
     public string passAndPlaytossWonBy = string.Empty;
     public GameObject multiplayerSync;
     public GameObject chatToggle;
     public bool opponentGettingChance;
     public GameObject BlitzTimerLabel;

     public UILabel passAndPlayGamescreenTrickUserName;
     public UILabel passAndPlayGamescreenTrickOppName;
     public GameObject passAndplayBoardCamera;
     public GameObject passAndPlayUiCamera;
     public UILabel gamescreenLog;
     //----------------------------New Chatui try--------------------------------------

     public GameObject[] tryChanceUser = new GameObject[3];
     public GameObject[] tryChanceAi = new GameObject[3];
     /// <summary>
     /// Starts true here, and Awake sets it to true again, so an Inspector value of false does not
     /// last past Awake.
     /// </summary>
     public bool emoji = true;
     public int resetChatValues = 0;
     public bool chat;
     public bool text;
     public GameObject chatTextBg;
     public GameObject chatEmojiBg;
     public GameObject chatIngamechatBg;
     public UILabel tempCheckingFreestyle;
     public UILabel tempCheckingFreestyle1;
     public UIGrid generalRulesGrid;//Ref
     public UIScrollView generalRulesScrollview;//Ref
     public GameObject generalRulesTutorial;


     #region ProgrammingReferences

     /// <summary>
     /// Per-coin position data. It has no initializer, so it is null until something assigns it.
     /// </summary>
     private int[] allCoinPosition;
     private bool centreBreakCheckBreak = false;
     public int centreBreakCounter = 0;
     private bool centreCoinTouch = false;
     public GameObject centreCircleRef1;
     public GameObject centreCircleRef2;




     public GameObject centreCircleRef3;
     public GameObject centreCircleRef4;
     public bool changeOfTurn = false;

     public GameObject cueBallRef;//Ref
     public GameObject targetBallRef;
     public GameObject redCircleRef1;
     public GameObject redCircleRef2;
     public GameObject redCircleRef3;
     public GameObject redCircleRef4;

     public int FreestyleUserPts = 0;
     public int FreestyleAIPts = 0;

     public bool firsthitPower;

     public GameObject pauseBtn;//Ref

     #endregion ProgrammingReferences

     #region CoinsData

     /// <summary>
     /// Degrees-to-radians factor, pi/180. For example, 90 degrees times this factor gives about
     /// 1.5708 radians.
     /// </summary>
     private float DEG2RAD = 0.017453292f;
     /// <summary>
     /// Radians-to-degrees factor, 180/pi. For example, 1.5708 radians times this factor gives
     /// about 90 degrees.
     /// </summary>
     private float RAD2DEG = 57.295776f;

     /// <summary>
     /// Pixel size of the screen, read once in Awake.
     /// </summary>
     private int screenWidth, screenHeight;
     /// <summary>
     /// Halves of the screen size, taken by integer division in Awake. An odd width such as 1081
     /// gives 540.
     /// </summary>
     private int screenWidthBy2, screenHeightBy2;

     private GameObject carromGameHolder;
     private GameObject coinsHolder;

     /// <summary>
     /// Count of board pieces. It matches the 20-slot coin array, so valid coin indices run from 0
     /// to 19.
     /// </summary>
     public int noOfCoins = 20;
     private int maxColoredCoins = 9;

     /// <summary>
     /// One CoinInfo per board piece, indexed in step with coinArray. The striker and the queen are
     /// picked out by strikerIndex and queenIndex.
     /// </summary>
     public CoinInfo[] coin = new CoinInfo[20];
     private GameObject[] coinArray = new GameObject[20];

     private int noOfPocketedWhiteCoins;
     private int noOfPocketedBlackCoins;
     public int noOfPocketedWhiteCoinsnew = 0;
     public int noOfPocketedBlackCoinsnew = 0;

     public int noOfPocketedWhiteCoinsUser = 0;
     public int noOfPocketedBlackCoinsUser = 0;

     public int noOfPocketedWhiteCoinsAI;
     public int noOfPocketedBlackCoinsAI;

     private int noOfPocketedFreeStyleCoinsByUser;
     private int noOfPocketedFreeStyleCoinsByAI;

     /// <summary>
     /// Per-coin scratch buffers for the computer's shot choice. Each has 21 entries, one more than
     /// the 20-slot coin array, so every coin index fits with one slot to spare.
     /// </summary>
     private float[] tempCompSelectedCoinPosition = new float[21];
     private float[] tempDistBtwCoinStriker = new float[21];

     private float[] tempDistBtwCoinHole = new float[21];

     private float[] tempAngleBtwHoleCoin = new float[21];

     private float[] tempAngleBtwCoinHole1 = new float[21];
     private float[] tempAngleBtwCoinHole2 = new float[21];

     private float[] compSelectedCoinDistTemp1 = new float[21];
     private float[] compSelectedCoinDistTemp2 = new float[21];

     private CoinInfo[] tempComputerCoinSelected1 = new CoinInfo[21];
     private CoinInfo[] tempComputerCoinSeleted2 = new CoinInfo[21];

     private int computerCoinIndex;

     private CoinInfo[] computerCoinArray = new CoinInfo[21];

     /// <summary>
     /// The default of 100 is replaced in Awake by 100 times CONTROLLER.MinScaleRatio.
     /// </summary>
     private float computerPullLength = 100f;

     private CoinInfo[] TemppocketedWhiteCoinsArray = new CoinInfo[21];
     private CoinInfo[] pocketedWhiteCoinsArray = new CoinInfo[21];
     private CoinInfo[] pocketedBlackCoinsArray = new CoinInfo[21];
     private CoinInfo[] pocketedUserCoinArray = new CoinInfo[21];
     private CoinInfo[] pocketedAICoinArray = new CoinInfo[21];

     private int noOfCoinsInTheCircle;
     /// <summary>
     /// Sized to 20 to match the coin array, so every coin can be listed at once.
     /// </summary>
     private CoinInfo[] coinsInTheCircleArray = new CoinInfo[20];
     /// <summary>
     /// One saved position per coin slot, parallel to the coin array.
     /// </summary>
     private Vector3[] savedCoinPosition = new Vector3[20];

     private float dueCoinDistanceFromCircle;
     private float dueCoinPreferredX;
     private float dueCoinPreferredZ;
     private float scanAngleForDueCoin;

     private int strikerIndex;
     private int queenIndex;

     private GameObject programmingReferences;

     #endregion CoinsData

     #region StrikerData
     public GameObject striker;//Ref
     public GameObject directionArrow;//Ref
     public GameObject HitScrollBar;
     private GameObject cueBallReflectionProjection;//Ref
     private GameObject ghostBall;
     private GameObject cueBallProjection;//Ref
     private GameObject targetBallReflectionProjection;//Ref

     private GameObject cueBallProjectionSkinGO;
     private GameObject cueBallReflectionProjectionSkinGO;
     private GameObject targetBallReflectionProjectionSkinGO;

     #endregion StrikerData

     #region Controller
     private GameObject ReferObj;

     private Vector3 touchWorldPos;

     private GameObject userLeftBoundary;
     private GameObject userRightBoundary;
     private GameObject computerLeftBoundary;
     private GameObject computerRightBoundary;
     private GameObject strikerPositionLeftBoundary;
     private GameObject strikerPositionRightBoundary;

     private GameObject boardLeftBottom;
     private GameObject boardLeftTop;
     private GameObject boardRightBottom;
     private GameObject boardRightTop;

     private GameObject leftBottomHole;
     private GameObject leftTopHole;
     private GameObject rightBottomHole;
     private GameObject rightTopHole;

     /// <summary>
     /// Starts at -1 before any action value is set.
     /// </summary>
     public int action = -1;
     private string rotationAction = string.Empty;
     public string strikerAction = string.Empty;
     /// <summary>
     /// The board state starts as the string "idle".
     /// </summary>
     public string boardAction = "idle";
     private float timeBetweenTheTurn = 1f;

     /// <summary>
     /// Coins use a uniform scale of 400 normally and 300 when zoomed out.
     /// </summary>
     private Vector3 coinNormalScale = new Vector3(400f, 400f, 400f);
     private Vector3 coinZoomOutScale = new Vector3(300f, 300f, 300f);
     /// <summary>
     /// The striker's normal scale is non-uniform, stretched to 600 on z, while its zoomed-out
     /// scale is a uniform 200.
     /// </summary>
     private Vector3 strikerNormalScale = new Vector3(350f, 350f, 600f);
     private Vector3 strikerZoomOutScale = new Vector3(200f, 200f, 200f);

     private float strikerAngle;
     private Vector3 strikerInitPosition;
     private Vector3 preferredStrikerPosition;
     private string preferredStrikerPositioningSide;
     private Vector2 strikerScanPointLeftTop;
     private Vector2 strikerScanPointRightBottom;

     private int coinIndexArrayLength;

     private int[] coinIndexArrayForStrikerPosition = new int[20];

     private float strikerOriginX;
     private int strikerTempX;

     private bool rightSideLimitReached, leftSideLimitReached;

     private Touch[] touchPhase;

     /// <summary>
     /// The radii below are set in Awake as base sizes (12, 14.5 and 16) multiplied by
     /// CONTROLLER.MinScaleRatio.
     /// </summary>
     private float carromMenRadius;
     private float strikerRadius;
     private float holeRadius;
     private float stayStartTime;

     private GameObject userCoinMenuPositionGO;
     private GameObject aiCoinMenuPositionGO;

     private float menuPositionGap;

     public int noOfCoinsPocketedInThisTurn;
     private int noOfWhitePocketedInThisTurn;
     private int noOfBlackPocketedInThisTurn;

     public bool whitePocketedInThisTurn;
     public bool blackPocketedInThisTurn;
     public bool queenPocketedInThisTurn;
     public bool strikerPocketedInThisTurn;

     private GameObject whiteCoinsMenuPositionGO;
     private GameObject blackCoinsMenuPositionGO;

     public bool queenCoveringShot;

     private float computerThinkingStartTime;

     public int winnerScore;

     private GameObject whiteCoinIndicator;
     private GameObject blackCoinIndicator;

     public GameObject rotationIndicator; //Ref
     private float rotationIndicatorStartingAngle;

     private int computerNoOfShot;

     private int coinSetRotationValue;

     private GameObject instructions;

     private float boardBoundaryRadius;

     /// <summary>
     /// Turn and side state kept as strings. The user strikes first with white coins, the computer
     /// plays black, and the queen cover and winner start empty.
     /// </summary>
     public string strikeBy = "user";
     public string userCoin = "white";
     public string computerCoin = "black";
     public string queenCoveredBy = string.Empty;
     public string winner = string.Empty;
     #endregion

     public Transform GameHolder;
     public ResultScreen ResultScreenScript;
     public bool isHittedInOneShot;
     public CameraController CameraScript;
     public UILabel UserNameText;
     public float adIntervalStartTime;
     public MainMenuUI ObjMainMenu;
     public TrickShotLevelUI TrickhotUI;
     public MeshRenderer guide1;
     public MeshRenderer guide2;
     public UIAnchor JitBarAnchor;
     public Material GhostStrikerMaterial;
     public GameObject chatTextPanel;
     public GameObject chatEmoticonsPanel;
     public GameObject chatIncomingEmoticons;
     public GameObject chatTutorial;
     public UISprite chatEmoticonsSprite;
     public UIScrollView chatTextScrollview;
     public UIScrollView chatEmoticonsScrollview;
     private bool isResetChat = false;
     public UIToggle textTabToggle;
     public UIToggle emoticonTabToggle;
     public UILabel StrikerSelectionCoinValue;

     public string tossWonBy = "user";
     public UILabel unFinishedMathStats;
     public UISprite pauseBGIcon;
     public GameObject UnFinishedMatch;
     private int coinonBoard;
     private int issueval;
     public GameObject coinReflectionProjectionSkin;
     public GameObject cointargetProjectionSkin;

     public GameObject boardDeflectionRef;
     public GameObject boardDeflectionSkin;
     public GameObject boardDeflectionProjectionSkin;

     /// <summary>
     /// Far-away park position at z 3000. Awake moves rotationIndicator here, and the instructions
     /// object is placed at the same depth.
     /// </summary>
     public Vector3 hideRotationIndicator = new Vector3(0, 0, 3000);

     private float percentageOfErrors;
     /// <summary>
     /// Set in Awake as carromMenRadius plus strikerRadius. With a ratio of 1 this is 26.5, the
     /// centre distance at which a coin and the striker just touch.
     /// </summary>
     private float sumOfCarromMenAndStrikerRadius;

     /// <summary>
     /// Interval in seconds, defaulting to 60.
     /// </summary>
     public float adDisplayInterval = 60f;

     private float strikerAngleMoveSpeed = 2.5f;

     private float strikercollisionX = 1.0f;
     private float strikercollisionZ = 1.2f;

     public UISprite UserTimerBar;
     public GameObject BoardDeflection;
     private string lastShownInstruction;

     public UILabel InsTxt;
     public GameObject ins;

     public CinematicAnim introanimScript;
     public GameObject BottomBG;
     public GameObject pausebox;

     public int anim = -1;


     private Color projectionColor = Color.white;

     /// <summary>
     /// A dark grey at about 8% brightness with alpha 135/255, roughly 0.53 opacity.
     /// </summary>
     private Color opponentTempColor = new Color32(21, 21, 21, 135);

     private List<string> CoinType = new List<string>();
     public int animval = -1;
     public float tutval = 20;
     public bool forFirstStrikeUser = false;
     public GameObject c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19;
     public Vector3 TrickCoin1 = new Vector3(0, 0, 0);
     public Vector3 TrickCoin2 = new Vector3(0, 0, 0);

     public bool firstHit = true;

     public GameObject Jitbar;
     private Vector3 target;
     public bool isMovementForHitBarReady;
     private bool forwardRotation = true;
     private byte animCounter;
     public GameObject[] AimGamTxt;

     private string UpdateCoinsVal = string.Empty;
     public string tempCheckTheCoinsData = string.Empty;
     public bool isCoinPockted;
     public bool isQueenCoverd;
     private List<Vector3> GameobjectList = new List<Vector3>();
     public List<Vector3> TrickShotCoinPos = new List<Vector3>();
     public List<Vector2> multiPlayerPos = new List<Vector2>();
     public List<Vector2> tempOfflineGasvePos = new List<Vector2>();
     private List<string> TempGameobjectList = new List<string>();

     private bool spinanim = true;
     private float heightval = 11f;
     private int cointoSpin = -1;

     public TimerBarScript timerScript;

     public SliderValuePrinter SliderScript;


     /// <summary>
     /// Static, so it is shared by all instances and is not reset by Awake.
     /// </summary>
     public static bool canTouchAndStartGame = false;
     private int askCounter = 0;
     private bool syncStart = false;
     private bool forHangCheck = false;
     public UIButton EarnBtn1;
     public UIButton EarnBtn2;
     private float checkforstop = 0.0f;

     public int AimTextCountForAGameBW = 0;
     public int AimTextCountForAGameFS = 0;
     public int AimTextCountForAGameBZ = 0;
     public int AimTextCountForAGameTS = 0;
     public int AimTextCountForAGameTM = 0;
     private bool isDontShowAimPopUpAgain = false;

     private bool TimerresBool = false;

     public UILabel Debug1, Debug2, Debug3, Debug4, Debug5, Debug6;
     private Vector3 strikerCollisionVector3 = new Vector3(0, 0, 0);
     private int computerScanStep = 1;
     private float catchTime = 0.3f;

     public int preAction = 0;

     public bool isAdditionalCoinMoved = false;
     public Levels TrickLevel = null;
     private Vector3 strikerPoint = new Vector3(0, 0, 0);
     private float rotationAngle;
     private float computerRotationVal;
     public bool hitit = false;

     public GameObject PullRefHolder;

     public string kingcorner = string.Empty;
     public float hSliderValue;
     public SliderValuePrinter sliderVal;
     private int a = 0;
     private float defYPos;
     private bool forLongPress = false;
     public GameObject[] chatButtons = new GameObject[3];
     private Vector3 tempPoint;
     private Vector3 tempAngPoint;
     public bool chatTouch = false;
     public static bool plsRecall = false;
     public int shotNumber = 0;
     public int ackNumber = 0;
     private bool resendrejoin = false;
     private bool sdsd = false;
     public string aPos = string.Empty;
     private string tempUserCoin = string.Empty;
     public string turnChange = string.Empty;
     private string tempShotMsg = string.Empty;
     public string rejoinTempShot = string.Empty;
     public string rejoinPostUpdate = string.Empty;
     private bool isNeed = true;
     private Vector2 tempPowerComp;
     private Vector3 trickPos;
     public int noOfItems = 0;

     #region NewVariables
     private bool isStrikerHit = false;
     #endregion

     private bool isTrackingGhostStrikerAppeared = false;
     private GameObject couplingObj2;
     private GameObject refPointC2;

     private GameObject Parentobj;
     public bool first = false;

     public int TrickShotNO = 0;
     public int TrickShotUserNO = 0;
     public int TrickShotAINO = 0;
     public int TrickShotPassPlayUser = 0;
     public int TrickShotPassPlayUser2 = 0;
     public TrickShotsMode TrickShotScript;
     private float spinval;
     private float xspinval;

     private bool isCoinSpinning = false;
     private GameObject animObj;
     private bool isSoundPlayed = false;
     public UnityEngine.Camera Cinematic;

     public bool kingbool;

     public bool lefthole;
     public bool righthole;
     public bool bottomhole;
     public bool tophole;

     public int tempNoCoin = 0;

     public bool ackFirstShot;

     private int aa;

     private bool coinSpeedExceeds;

     public float constantSpeed;


     public bool whiteslam = false;
     public bool blackslam = false;

     public bool TrickShotCoinDeflected;
     private CoinInfo gameVCtemp;
     public TrailRenderer trail;
     private bool canIsync;

     public bool proccedNext = false;

     private int randomComputerThinkingTime;
     private byte[] coinToCointFromIndex;
     private byte[] coinToCointToIndex;
     private byte noofCoinToCoins = 0;
     private bool isNeedCoinToCoin;
     private bool isDoLoseShot = false;
     private Vector3 selectedComputerCoinPosition;

     private Vector3 selectedHoleToPocketComputerCoinPosition;

     private int computerSelectedSpotToCoin;
     private GameObject SelectedCoin;

     private int fakeMoveCount = 0;
     private int tempCheck = 0;
     private float tempstrikerAngle;
     public bool hotspotOnForLocalMulti = false;
     public bool hotspotIntializing = false;
     public int greedyAdRefresh;
     public bool z = false;

     public UISprite userUI;
     public UISprite CompUI;
     public UISprite userTrickShotUi;
     public UISprite CompTrickShotUI;
     public UISprite TrickuserUI;
     public UISprite TrickCompUI;
     public UILabel userLabel;
     public UILabel compLabel;
     public MultiplayerTimerBar mptime;
     public bool nextturn = false;

     public ResultScreen Resultui;
     public bool isfromhardcodeAnnounceWinner = false;

     public GameObject PullRef;
     public Camera ThreeDCamera;

     private bool angleClick = false;
     private bool strikerClick = false;

     private float lastClickTime;
     public GameObject CameraHolder;

     private bool ghost;
     private bool firstTouch;
     private float firstTouchPoint;
     private float firstTouchTempPoint;
     private bool stikertutubool;
     public Camera TwoDCamera;

     private bool isUIHit = false;

     private bool iSGhostHit = false;

     public bool rayOnce = false;

     public GameObject Refernce;

     private int userTimeSync;
     private int AITimeSync;
     public bool dataPass = false;

     #region NewerVariables
     private float tempStrikerAnglePos;
     private bool touchUp;
     #endregion

     #region NewVariables
     public GameObject objChatPanel;
     public UIGrid objChatGrid;
     public GameObject chatListItemPrefab;
     public GameObject objChatIncomeMsgPanel;
     public UILabel labelSendMsg;
     public UILabel labelIncomMsg;

     public GameObject AngularRotationTutorial;
     #endregion
     // Use this for initialization

     void Awake()
     {
          emoji = true;
          instance = this;

          screenWidth = Screen.width;
          screenHeight = Screen.height;
          // Reads Jitbar's world position, so Jitbar must already be assigned in the Inspector
          // when Awake runs.
          target = Jitbar.transform.position;


          // GameObject.Find returns null for objects that are inactive or missing, so each named
          // object must be active in the scene at this point.
          SelectedCoin = GameObject.Find("SelectedCoinGhost");
          coinsHolder = GameObject.Find("CoinsHolder");

          carromGameHolder = GameObject.Find("CarromGameHolder");
          programmingReferences = GameObject.Find("ProgrammingReferences");
          // Overwrites any Inspector value for striker with the object named "Striker".
          striker = GameObject.Find("Striker");

          userLeftBoundary = GameObject.Find("User_LeftBoundary");
          userRightBoundary = GameObject.Find("User_RightBoundary");
          computerLeftBoundary = GameObject.Find("Computer_LeftBoundary");
          computerRightBoundary = GameObject.Find("Computer_RightBoundary");
          boardLeftBottom = GameObject.Find("BoardLeftBottom");
          boardLeftTop = GameObject.Find("BoardLeftTop");
          boardRightBottom = GameObject.Find("BoardRightBottom");
          boardRightTop = GameObject.Find("BoardRightTop");
          leftBottomHole = GameObject.Find("Hole_LeftBottom");
          leftTopHole = GameObject.Find("Hole_LeftTop");
          rightBottomHole = GameObject.Find("Hole_RightBottom");
          rightTopHole = GameObject.Find("Hole_RightTop");

          // One lookup fills two fields each, so the user/white menu positions share one object
          // and the AI/black menu positions share another.
          userCoinMenuPositionGO = whiteCoinsMenuPositionGO = GameObject.Find("UserCoin_MenuPosition");
          aiCoinMenuPositionGO = blackCoinsMenuPositionGO = GameObject.Find("AICoin_MenuPosition");

          // These lookups must run before the SetActive(false) calls below, because Find can no
          // longer locate these objects once they are inactive.
          directionArrow = GameObject.Find("DirectionArrow");
          cueBallReflectionProjection = GameObject.Find("CueBallReflectionProjection");
          ghostBall = GameObject.Find("GhostBall");
          ReferObj = GameObject.Find("Reference");
          cueBallProjection = GameObject.Find("Projection");
          targetBallReflectionProjection = GameObject.Find("TargetBallReflectionProjection");
          // Path-style names find the ProjectionSkin children under GameHolder/DirectionArrow.
          // They only resolve while DirectionArrow is still active, which is true until the line
          // that hides it.
          cueBallProjectionSkinGO = GameObject.Find("GameHolder/DirectionArrow/Projection/ProjectionSkin");
          cueBallReflectionProjectionSkinGO = GameObject.Find("GameHolder/DirectionArrow/CueBallReflectionProjection/ProjectionSkin");
          targetBallReflectionProjectionSkinGO = GameObject.Find("GameHolder/DirectionArrow/TargetBallReflectionProjection/ProjectionSkin");

          whiteCoinIndicator = GameObject.Find("_WhiteCoinIndicator");
          blackCoinIndicator = GameObject.Find("_BlackCoinIndicator");
          // Replaces any Inspector value of rotationIndicator with the scene object found by name.
          rotationIndicator = GameObject.Find("_RotationIndicator");

          instructions = GameObject.Find("Instructions");
          // Tilts the instructions object -75 degrees on x and 180 degrees on z, then places it at
          // z 3000, the same depth used to hide the rotation indicator.
          instructions.transform.eulerAngles = new Vector3(-75, 0, 180);
          instructions.transform.position = new Vector3(0.0f, 54.0f, 3000.0f);

          // Hides the aiming helpers only after every object under them has been looked up.
          // BoardDeflection and HitScrollBar come from the Inspector, not from Find.
          directionArrow.SetActive(false);
          BoardDeflection.SetActive(false);
          ghostBall.SetActive(false);
          HitScrollBar.SetActive(false);

          // Scales the striker's current world position by the ratio. For example, (0, 0, -200)
          // with a ratio of 0.5 gives (0, 0, -100). This is read before GameHolder is rescaled
          // below.
          strikerInitPosition = striker.transform.position * CONTROLLER.MinScaleRatio;
          // With a ratio of 0.8, the radii become 9.6 for coins, 11.6 for the striker and 12.8 for
          // holes.
          carromMenRadius = 12.0f * CONTROLLER.MinScaleRatio;
          strikerRadius = 14.5f * CONTROLLER.MinScaleRatio;
          holeRadius = 16.0f * CONTROLLER.MinScaleRatio;

          // Runs after the three radii are scaled but before the boundary radius and computer pull
          // length are, so at this call those two still hold their unscaled values.
          GetCarromCoins();
          HideProgrammingRefs();

          // Base lengths of 240 and 34 scaled by the ratio. A ratio of 0.5 gives 120 and 17.
          boardBoundaryRadius = 240.0f * CONTROLLER.MinScaleRatio;
          menuPositionGap = 34.0f * CONTROLLER.MinScaleRatio;

          // Replaces the field default. It is unchanged only when the ratio is 1.
          computerPullLength = 100.0f * CONTROLLER.MinScaleRatio;

          // Integer halves of the sizes cached above.
          screenWidthBy2 = screenWidth / 2;
          screenHeightBy2 = screenHeight / 2;

          // Computed only after both radii have been scaled, so the sum is in the same scaled
          // units.
          sumOfCarromMenAndStrikerRadius = carromMenRadius + strikerRadius;

          // Multiplies the existing holder scale rather than setting it, so an Inspector scale of
          // 2 with a ratio of 0.75 becomes 1.5.
          GameHolder.transform.localScale = GameHolder.transform.localScale * CONTROLLER.MinScaleRatio;
          anim = 5;
          // Moves the rotation indicator to the far-away hide position, so it is not visible when
          // play begins.
          rotationIndicator.transform.position = hideRotationIndicator;
     }
}
