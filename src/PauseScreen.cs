/*
 * Drives the in-game pause overlay: the pause panel, the quit confirmation, the help and settings
 * hand-offs, the recording toggle and leaving a match. The UI calls setPauseScreen or quitScreen
 * to lay the overlay out. Every button then routes through actionsToPauseScreen, which reads the
 * pressed object's numeric tag and switches on it. Mode state lives in the static CONTROLLER
 * fields and in MainMenuUI.instance, which this class reads and writes on nearly every path.
 * Leaving a match (tag 0) notifies the network layer, resets the home screen, may refund the bet
 * and shows an interstitial ad. On the landing page the same tag quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using valbeliaCrypto.PackData;

/// <summary>
/// Holds scene references assigned in the Inspector and a static instance for other scripts. Most
/// methods only toggle GameObjects and set transforms, so the referenced objects must all be
/// assigned before any button is pressed.
/// </summary>
public class PauseScreen : MonoBehaviour
{

    /// <summary>
    /// Game controller whose _ResumeTheGame is called whenever a button leaves the pause state in
    /// single-player, and always when quitting a match.
    /// </summary>
    public GameController Main;
    public UILabel Title;
    public GameObject Obj_PauseScreen;
    public GameObject Obj_LandingScreen;
    public GameObject Obj_GameScreen;
    public GameObject Obj_BGScreen;
    public Transform RecordTransform;
    /// <summary>
    /// Recording options panel for non-tournament modes; tag 4 shows and hides it, together with
    /// recordTournament for tournament mode.
    /// </summary>
    public GameObject RecordOptions;
    public GameObject recordTournament;

    Vector3 RecordPos;
    /// <summary>
    /// Toggle state for the record button: false means the next tag-4 press shows the options
    /// panel, and true means it hides it. It persists across presses and is never reset by the
    /// other buttons.
    /// </summary>
    bool isRecordClicked;

    public GameObject Obj_SettingsScreen;
    public GameObject Obj_HelpScreen;
    public MainMenuUI mainmenu;

    /// <summary>
    /// PauseObj and QuitObj are the pause and quit panels used outside tournament mode. othermodes
    /// and tournamentmode are their parent containers, and exactly one of them is shown by
    /// setPauseScreen.
    /// </summary>
    public GameObject PauseObj;
    public GameObject QuitObj;
    public GameObject othermodes;
    public GameObject tournamentmode;

    /// <summary>
    /// Tournament versions of the pause and quit panels, selected when CONTROLLER.gameMode equals
    /// "Tournament".
    /// </summary>
    public GameObject PauseObjtour;
    public GameObject quittour;

    /// <summary>
    /// Set in Awake, so it is null for any caller that runs before this component has awoken.
    /// </summary>
    static public PauseScreen instance;

    /// <summary>
    /// Supplies the four 8-slot image arrays whose colors setPauseScreen rewrites to highlight the
    /// current tournament board.
    /// </summary>
    public TournamentMode TournamentScript;

    public GameObject RecordingAssets;

    /// <summary>
    /// Extra quit notice, shown only in multiplayer or fake-player games while the game screen is
    /// active.
    /// </summary>
    public GameObject mpQuitText;

    public UILabel quitPopupText;
    /// <summary>
    /// NGUI anchors whose container is switched between the two pause backgrounds, so the record
    /// button, timer, content and record options follow whichever background is in use.
    /// </summary>
    public UIAnchor recordBtn, TimerTxt, content, recordOptions;

    /// <summary>
    /// The two anchor targets: othermodepausebg for ordinary modes and TournamentPauseBg for
    /// tournament mode.
    /// </summary>
    public GameObject othermodepausebg, TournamentPauseBg;

    /// <summary>
    /// Publishes this component as PauseScreen.instance; a second PauseScreen would overwrite the
    /// reference.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region QUIT SCREEN
    /// <summary>
    /// Shows the overlay in quit-confirmation form. The pause root is switched on through
    /// MainMenuUI, the non-tournament container is forced visible, and the pause panels are hidden
    /// so only QuitObj remains.
    /// </summary>
    public void quitScreen()
    {
        quitPopupText.text = "Do you want to quit the game?";
        RecordingAssets.SetActive(false);

        MainMenuUI.instance.obj_PauseScreen.SetActive(true);
        tournamentmode.SetActive(false);
        othermodes.SetActive(true);
        // Clears any 180-degree pass-and-play flip left on the container by an earlier tag-6
        // press.
        othermodes.transform.eulerAngles = new Vector3(0, 0, 0);
        PauseObj.SetActive(false);
        PauseObjtour.SetActive(false);

        QuitObj.SetActive(true);
        Title.text = "QUIT";

    }
    #endregion

    #region SET PAUSE SCREEN
    /// <summary>
    /// Lays out the pause panel for the current mode. Everything is hidden first and then the set
    /// for the mode is shown, so calling it twice or after quitScreen leaves one consistent layout.
    /// In tournament mode it also recolors the board indicators.
    /// </summary>
    public void setPauseScreen()
    {

        Title.text = "GAME PAUSED";

        // Hide both quit panels and both pause panels before choosing, so nothing stays visible
        // from a previous quit or pause layout.
        QuitObj.SetActive(false);
        quittour.SetActive(false);

        PauseObj.SetActive(false);
        PauseObjtour.SetActive(false);

        tournamentmode.SetActive(false);
        othermodes.SetActive(false);

        // The anchors must be re-targeted before the container is activated so the widgets lay out
        // against the visible background.
        if (CONTROLLER.gameMode == "Tournament")
        {
            recordBtn.container = TournamentPauseBg;
            TimerTxt.container = TournamentPauseBg;
            content.container = TournamentPauseBg;
            recordOptions.container = TournamentPauseBg;
            tournamentmode.SetActive(true);
            PauseObjtour.SetActive(true);
        }
        else
        {
            recordBtn.container = othermodepausebg;
            TimerTxt.container = othermodepausebg;
            content.container = othermodepausebg;
            recordOptions.container = othermodepausebg;
            othermodes.SetActive(true);
            // Resets a flip that tag 6 may have applied for the pass-and-play opponent.
            othermodes.transform.eulerAngles = new Vector3(0, 0, 0);
            PauseObj.SetActive(true);
        }


        // Highlights the current board across the eight slots of four image arrays. The slot at
        // index board number is set to (234, 0, 1) and every other slot to (63, 67, 79). The board
        // number comes from one of three PlayerPrefs keys, picked by game type.
        if (CONTROLLER.gameMode == "Tournament")
        {
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                // Multiplayer and fake-player games keep their own board counter.
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first slot is highlighted
                // when nothing was stored.
                int aiTournBoardNo = PlayerPrefs.GetInt("TournamentBoardNoMulti");
                // k runs from 1 to 8 and writes index k - 1, so each array needs at least 8
                // entries. For example, a stored value of 2 matches k = 3, so index 2 is
                // highlighted and indices 0-1 and 3-7 are dimmed. A stored value outside 0..7
                // matches no k, and all eight slots are dimmed.
                for (int k = 1; k <= 8; k++)
                {
                    if (k != aiTournBoardNo + 1)
                    {
                        TournamentScript.AICurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                        TournamentScript.AICurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                        TournamentScript.UserCurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                        TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                    }
                    else
                    {
                        TournamentScript.AICurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                        TournamentScript.AICurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                        TournamentScript.UserCurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                        TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                    }

                }
            }
            else
            {
                // Both single-device keys are read up front; isFrommpassandPlay decides which one
                // drives the loop.
                int aiTournBoardNo = PlayerPrefs.GetInt("TournamentBoardNo");

                int aiTournBoardNoPassPlay = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");
                // Pass-and-play tournaments track their board under a separate key from solo
                // tournaments, so the two never overwrite each other's progress.
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    for (int k = 1; k <= 8; k++)
                    {
                        if (k != aiTournBoardNoPassPlay + 1)
                        {
                            TournamentScript.AICurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.AICurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.UserCurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                        }
                        else
                        {
                            TournamentScript.AICurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.AICurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.UserCurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                        }

                    }
                }
                else
                {
                    for (int k = 1; k <= 8; k++)
                    {
                        if (k != aiTournBoardNo + 1)
                        {
                            TournamentScript.AICurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.AICurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.UserCurrentBG[k - 1].color = new Color32(63, 67, 79, 255);
                            TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(63, 67, 79, 255);
                        }
                        else
                        {
                            TournamentScript.AICurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.AICurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.UserCurrentBG[k - 1].color = new Color32(234, 0, 1, 255);
                            TournamentScript.UserCurrentBGPause[k - 1].color = new Color32(234, 0, 1, 255);
                        }

                    }
                }

            }
        }
    }
    #endregion

    /// <summary>
    /// Single handler for every pause-screen button. The button is identified by the numeric tag on
    /// UICamera.selectedObject, not by a parameter. Tags 0-6 and 8 have cases; any other numeric
    /// tag only plays the sound and resets Time.timeScale.
    /// </summary>
    public void actionsToPauseScreen()
    {

        // The sound controller may be absent, in which case the click is silent but the action
        // still runs.
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }

        Debug.Log("12 12 12 Time.timescale is 1");
        // The tag string is parsed as an int, so a button routed here with a non-numeric tag makes
        // int.Parse throw a FormatException before any action happens.
        int buttonTag = int.Parse(UICamera.selectedObject.tag);
        // Time.timeScale is reset to 1 before the switch. In multiplayer or fake-player games this
        // holds for every tag. In single-player, tag 5 leaves the time scale as it is, so closing
        // the overlay that way does not restart time.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            Time.timeScale = 1f;
        }
        else
        {
            if (buttonTag != 5)
            {
                Time.timeScale = 1f;
            }

        }


        // Tags: 0 quit match or app, 1 help, 2 settings, 3 resume, 4 recording, 5 close overlay, 6
        // quit prompt, 8 resume from the game-screen pause.
        switch (buttonTag)
        {
            // Quit. First one analytics path runs: GameOn contest, challenge-a-friend, or the
            // home-mode groups. Then the cameras are reset and the game is resumed. Finally the
            // match is left if the landing page is hidden, or the app quits if it is shown.
            case 0:
                {
                    // The GameOn flag is cleared here, so a later quit from another mode does not
                    // submit again.
                    if (CONTROLLER.isFromGameOn)
                    {
                        CONTROLLER.isFromGameOn = false;
                        int submitScoreForGameOnColor;
                        submitScoreForGameOnColor = -150;
                        // The same value is written to the encrypted pref under "Black" and passed
                        // to the score-submission coroutine, which runs on this component.
                        EncryptionService.instance.SaveToPlayerPrefs(new PackData(submitScoreForGameOnColor), "Black");
                        StartCoroutine(MainMenuUI.instance.submitScoreGameOn(submitScoreForGameOnColor));
                        AnalyticsController.Instance.logEvent("Contest", "Contest_Action", "Contest_Board_Abandon");
                    }
                    else if (CONTROLLER.isFromChallengeAFriend)
                    {
                        // Challenge-a-friend logs a generic quit, then one forfeit event picked by
                        // CONTROLLER.MPGameMode; values other than 1, 2, 4 and 5 log nothing
                        // further.
                        AnalyticsController.Instance.FirebaselogEventNew("CAF_QUIT");
                        if (CONTROLLER.MPGameMode == 1 && CONTROLLER.isFromChallengeAFriend)
                        {
                            AnalyticsController.Instance.FirebaselogEvent("CF_BW_FORFEIT");
                        }
                        else if (CONTROLLER.MPGameMode == 2 && CONTROLLER.isFromChallengeAFriend)
                        {
                            AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE_FORFEIT");
                        }
                        else if (CONTROLLER.MPGameMode == 4 && CONTROLLER.isFromChallengeAFriend)
                        {
                            AnalyticsController.Instance.FirebaselogEvent("CF_Blitz_FORFEIT");
                        }
                        else if (CONTROLLER.MPGameMode == 5 && CONTROLLER.isFromChallengeAFriend)
                        {
                            AnalyticsController.Instance.FirebaselogEvent("CF_Trick_FORFEIT");
                        }

                    }
                    else
                    {
                        //quickplay
                        if (CONTROLLER.homePagegameMode == 1)
                        {

                            // Generic per-mode quit event; home mode 3 logs none here and only its
                            // detailed event below.
                            AnalyticsController.Instance.FirebaselogEventNew("QP_QUIT");

                        }
                        else if (CONTROLLER.homePagegameMode == 2)
                        {
                            AnalyticsController.Instance.FirebaselogEventNew("TN_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 3)
                        {

                        }
                        else if (CONTROLLER.homePagegameMode == 4)
                        {
                            AnalyticsController.Instance.FirebaselogEventNew("BZ_QUIT");
                        }




                        //quickplay


                        if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//quickplay SPE forfeit
                            // Each home mode (1 quick play, 2 tournament, 3 trick shot, 4 blitz)
                            // has its own if/else-if chain. Every condition also tests
                            // homePagegameMode, so at most one event set fires in total.
                            // Single-player is split by gameModeIndex 0-2, local multiplayer by
                            // localMultiplayerMode 1 or 2, and online play by
                            // singleAndMultiplayerMode 2.
                            AnalyticsController.Instance.FirebaselogEvent("QP_SP_EASY_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_QUIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_E_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//quickplay SPM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("QP_SP_MED_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_QUIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_M_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//quickplay SPH forfeit
                            AnalyticsController.Instance.FirebaselogEvent("QP_SP_HARD_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_QUIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_H_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//quickplay LMCRE forfeit
                            AnalyticsController.Instance.FirebaselogEvent("QP_LM_CRE_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_QUIT");
                            AnalyticsController.Instance.FirebaselogEventNew("QP_LM_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//quickplay LMJOIN forfeit
                            AnalyticsController.Instance.FirebaselogEvent("QP_LM_JOIN_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_QUIT");
                            AnalyticsController.Instance.FirebaselogEventNew("QP_LM_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
                        {//quickplay OM forfeit
                            AnalyticsController.Instance.FirebaselogEventNew("QP_OM_QUIT");
                            AnalyticsController.Instance.FirebaselogEvent("QP_OM_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_OM_QUIT");
                        }

                        //tournament

                        if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//tournament SPE forfeit
                            // Tournament single-player quits log only the parameterised event,
                            // with no separate forfeit event.
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_E_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//tournament SPM forfeit
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_M_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//tournament SPH forfeit
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_H_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//tournament LMCRE forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_CRE_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_QUIT");

                        }
                        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//tournament LMJOIN forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_JOIN_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_QUIT");

                        }
                        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
                        {//tournament OM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Tourn_OM_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_OM_QUIT");
                        }

                        //trickshot

                        if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//trickshot SPE forfeit
                            // Trick shot logs only forfeit events, with no parameterised quit
                            // event.
                            AnalyticsController.Instance.FirebaselogEvent("Trick_SP_EASY_FORFEIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//trickshot SPM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Trick_SP_MED_FORFEIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//trickshot SPH forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Trick_SP_HARD_FORFEIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//trickshot LMCRE forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Trick_LM_CRE_FORFEIT");

                        }
                        else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//trickshot LMJOIN forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Trick_LM_JOIN_FORFEIT");

                        }
                        else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
                        {//trickshot OM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Trick_OM_FORFEIT");
                        }

                        //blitz
                        if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//blitz SPE forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_EASY_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_E_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//blitz SPM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_MED_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_M_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
                        {//blitz SPH forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_HARD_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_H_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//blitz LMCRE forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_CRE_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
                        {//blitz LMJOIN forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_JOIN_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_QUIT");
                        }
                        else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
                        {//blitz OM forfeit
                            AnalyticsController.Instance.FirebaselogEvent("Blitz_OM_FORFEIT");
                            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_OM_QUIT");
                        }


                    }

                    // Puts pass-and-play state back on the user's side and un-rotates its UI
                    // camera, so the next match starts unflipped.
                    if (GameController.instance != null)
                    {
                        GameController.instance.strikeByForPassandPlay = "user";
                        GameController.instance.passAndPlayUiCamera.transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    if (CameraController.instance != null)
                    {
                        // The 3D camera holder is snapped to an X angle of 49 degrees while its
                        // current Y and Z are kept. The tween then turns Y to 0 over 1.5 seconds
                        // at linear speed, so the reset finishes after the screens have switched.
                        CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49f, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                        iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                    }

                    // Resumes before the screens are torn down, so the match leaves its paused
                    // state whichever branch follows.
                    Main._ResumeTheGame();
                    Debug.Log("resumeGame..4");
                    // A hidden landing page means a match is running: leave it and return home. A
                    // visible landing page means the player is already home, so this tag quits the
                    // application.
                    if (!MainMenuUI.instance.obj_LandingPage.activeSelf)
                    {
                        CONTROLLER.isInGame = false;
                        // Calls releaseTheWakeLock on the native object once the player is out of
                        // the match.
                        MainMenuUI.instance.objNative.Call("releaseTheWakeLock");

                        // In multiplayer, event 3 is raised only when a game client and its room
                        // both exist. The connection is then closed through the game client, or
                        // through mpScript when PhotonBoltScript.isMultiplayer is set.
                        if (CONTROLLER.isMultiPlayer)
                        {
                            if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
                            {
                                if (MainMenuUI.instance.GameClientInstance != null && MainMenuUI.instance.GameClientInstance.CurrentRoom != null)
                                {
                                    MainMenuUI.instance.GameClientInstance.raiseTheEvent(3);
                                }
                            }
                            if (!PhotonBoltScript.isMultiplayer)
                            {
                                if (MainMenuUI.instance.GameClientInstance != null)
                                {
                                    MainMenuUI.instance.GameClientInstance.disconnectTheGame(true);
                                    Debug.Log("rejoin==disconnect====20");
                                }
                            }
                            else
                            {
                                MainMenuUI.instance.mpScript.exitNow();
                            }

                        }

                        // Pass-and-play is cleared before HomeScreenResetVariables runs, so the
                        // reset sees a normal single-device session.
                        MainMenuUI.instance.isFrommpassandPlay = false;

                        mainmenu.HomeScreenResetVariables();

                        MainMenuUI.instance.MultiplayerTossScreen.SetActive(false);

                        // Switches from game to home: landing and background on, pause and game
                        // screens off. The trick-shot deflection flag is cleared so it does not
                        // carry into the next match.
                        Obj_LandingScreen.SetActive(true);
                        MainMenuUI.instance.MainGameController.TrickShotCoinDeflected = false;
                        Obj_PauseScreen.SetActive(false);
                        Obj_BGScreen.SetActive(true);
                        Obj_GameScreen.SetActive(false);

                        QuitObj.SetActive(false);
                        quittour.SetActive(false);

                        MainMenuUI.instance.playerRejoinCheck = false;

                        // Restores the pause panel for the mode, so the next time the overlay
                        // opens it starts in pause form rather than quit form.
                        if (CONTROLLER.gameMode == "Tournament")
                        {
                            PauseObjtour.SetActive(true);
                        }
                        else
                        {
                            PauseObj.SetActive(true);
                        }
                        // If the rejoin screen is showing, or a Bolt multiplayer game is paused,
                        // the bet is returned to the player.
                        if (MainMenuUI.instance.obj_RejoinScreen.activeSelf || (PhotonBoltScript.isMultiplayer && PhotonBoltScript.isPaused))
                        {
                            Debug.Log("obj_RejoinScreen sam9");
                            // coinsValue is kept as a string, so it is parsed, increased and
                            // written back. For example, "500" with a BETAMOUNT of 100 becomes
                            // "600". A non-numeric string makes int.Parse throw before anything is
                            // saved.
                            CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT).ToString();
                            MainMenuUI.instance.offlineEarnedCoins((int)CONTROLLER.BETAMOUNT);

                            // Persists the refunded balance to ObscuredPrefs. The server points
                            // update is attempted only when checkTheInternet reports a connection.
                            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);

                            if (MainMenuUI.instance.checkTheInternet())
                            {
                                MainMenuUI.instance.UpdatePoints();
                            }
                        }

                        // Plays the challenge-invitation tween backwards to take it off the game
                        // screen.
                        MainMenuUI.instance.googlePlayScript.gameScreenChallengeInvitation.PlayReverse();



                        Debug.Log("showTheInterestialAd..8");

                        // The interstitial is requested on every quit back home. The analytics
                        // event is logged only when online.
                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        if (MainMenuUI.instance.checkTheInternet())
                        {
                            AnalyticsController.Instance.logEvent("InterstitialAds", "Ad_Network_Interstitial_Actions", "SPOT_GENERATED_QUIT_MATCH");
                        }





                        if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                        {
                            Main._ResumeTheGame();
                            Debug.Log("resumeGame..5");
                        }
                    }
                    else
                    {
                        // Already on the landing page: the stored sign-in method is copied into
                        // CONTROLLER if present, then the wake lock is released and
                        // Application.Quit is called.
                        if (PlayerPrefs.HasKey("signedBy"))
                        {
                            CONTROLLER.signedBy = PlayerPrefs.GetInt("signedBy");
                        }
                        MainMenuUI.instance.objNative.Call("releaseTheWakeLock");
                        Application.Quit();
                    }

                    // Runs after both branches: the in-game pause widget is hidden and the wake
                    // lock is released again.
                    MainMenuUI.instance.GamePauseObj.SetActive(false);
                    MainMenuUI.instance.objNative.Call("releaseTheWakeLock");
                    break;
                }
            // Help. The pause overlay is swapped for the help screen, and the help screen is
            // recorded as CurrentPage with its home button drawn as "back". The game-pause UI is
            // shown only in single-player, where time is not shared with another device.
            case 1:
                {
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                    { }
                    else
                    {
                        MainMenuUI.instance.ShowTheGamePauseUI();
                    }
                    Obj_PauseScreen.SetActive(false);
                    Obj_BGScreen.SetActive(true);
                    Obj_GameScreen.SetActive(false);
                    Obj_HelpScreen.SetActive(true);

                    // In local pass-and-play the help screen is turned 180 degrees about Z when
                    // the computer side is striking, and otherwise drawn upright.
                    if (CONTROLLER.passAndPlayMode == 1 && MainMenuUI.instance.isFrommpassandPlay && !CONTROLLER.isMultiPlayer)
                    {
                        Debug.Log("pausescreen====7");
                        if (MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer")
                        {
                            Obj_HelpScreen.transform.eulerAngles = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            Obj_HelpScreen.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    else
                    {
                        Obj_HelpScreen.transform.eulerAngles = new Vector3(0, 0, 0);
                    }

                    // CurrentPage lets other navigation code know which screen is open.
                    CONTROLLER.CurrentPage = Obj_HelpScreen;
                    mainmenu.helpScript.Home.spriteName = "back";
                    break;
                }
            // Settings. This follows the same pattern as help, plus refreshing the tutorial button
            // and enabling the guideline collider.
            case 2:
                {
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                    { }
                    else
                    {
                        MainMenuUI.instance.ShowTheGamePauseUI();
                    }
                    Obj_PauseScreen.SetActive(false);
                    Obj_BGScreen.SetActive(true);
                    Obj_GameScreen.SetActive(false);
                    Obj_SettingsScreen.SetActive(true);

                    if (CONTROLLER.passAndPlayMode == 1 && MainMenuUI.instance.isFrommpassandPlay && !CONTROLLER.isMultiPlayer)
                    {
                        if (MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer")
                        {
                            Obj_SettingsScreen.transform.eulerAngles = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            Obj_SettingsScreen.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    else
                    {
                        Obj_SettingsScreen.transform.eulerAngles = new Vector3(0, 0, 0);
                    }

                    MainMenuUI.instance.settingScript.setTutorialBtn();
                    CONTROLLER.CurrentPage = Obj_SettingsScreen;
                    mainmenu.settingScript.Home.spriteName = "back";
                    MainMenuUI.instance.settingScript.guideLineCollider.SetActive(true);
                    break;
                }
            // Resume. The game is resumed only in single-player; in multiplayer the overlay is
            // simply hidden and the game screen shown.
            case 3:
                {
                    if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                    {
                        Main._ResumeTheGame();
                        Debug.Log("resumeGame..6");
                    }
                    Obj_PauseScreen.SetActive(false);
                    MainMenuUI.instance.obj_GameScreen.SetActive(true);
                    break;
                }
            // Recording. Devices with CONTROLLER.isEveryplayenabled toggle the recording options;
            // others get a popup. The panel used depends on whether the mode is Tournament at the
            // time of each press.
            case 4:
                {
                    if (CONTROLLER.isEveryplayenabled)
                    {
                        // First press shows the panel and second press hides it. If the mode
                        // changed between presses, the second press hides the other mode's panel.
                        if (!isRecordClicked)
                        {
                            isRecordClicked = true;
                            if (CONTROLLER.gameMode == "Tournament")
                            {
                                recordTournament.SetActive(true);

                            }
                            else
                            {
                                RecordOptions.SetActive(true);

                            }
                        }
                        else
                        {
                            isRecordClicked = false;
                            if (CONTROLLER.gameMode == "Tournament")
                            {
                                recordTournament.SetActive(false);

                            }
                            else
                            {
                                RecordOptions.SetActive(false);

                            }
                        }
                    }
                    else
                    {
                        MainMenuUI.instance.obj_PopUp.ShowThePopup("Sorry Pro! Your device does not support Recording.", 0);
                    }
                    break;
                }
            // Close. In-game, both quit panels and the mode container are also hidden, so the next
            // open starts from a cleared state. On the landing page only the overlay root is
            // turned off.
            case 5:
                {
                    if (!MainMenuUI.instance.obj_LandingPage.activeSelf)
                    {
                        QuitObj.SetActive(false);
                        quittour.SetActive(false);
                        othermodes.SetActive(false);
                        Obj_PauseScreen.SetActive(false);
                    }
                    else
                    {
                        Obj_PauseScreen.SetActive(false);
                    }


                    break;
                }
            // Quit prompt inside the pause overlay. It switches the pause panel for the quit panel
            // and, in pass-and-play, turns it toward the player who is striking.
            case 6:
                {
                    // The extra multiplayer quit notice appears only while the game screen is
                    // active. Single-player instead shows the game-pause UI.
                    if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                    {
                        if (MainMenuUI.instance.obj_GameScreen.activeSelf)
                        {
                            mpQuitText.SetActive(true);
                        }
                        else
                        {
                            mpQuitText.SetActive(false);
                        }

                    }
                    else
                    {
                        mpQuitText.SetActive(false);
                        MainMenuUI.instance.ShowTheGamePauseUI();
                    }
                    RecordingAssets.SetActive(false);
                    othermodes.SetActive(true);

                    // Unlike help and settings, this check does not exclude multiplayer; it
                    // depends only on passAndPlayMode and isFrommpassandPlay.
                    if (CONTROLLER.passAndPlayMode == 1 && MainMenuUI.instance.isFrommpassandPlay)
                    {
                        if (MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer")
                        {
                            othermodes.transform.eulerAngles = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            othermodes.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    else
                    {
                        othermodes.transform.eulerAngles = new Vector3(0, 0, 0);
                    }


                    // Both mode branches turn off PauseObj and turn on QuitObj, so tournament
                    // games also get the non-tournament quit panel here.
                    MainMenuUI.instance.obj_PauseScreen.SetActive(true);
                    if (CONTROLLER.gameMode == "Tournament")
                    {
                        PauseObj.SetActive(false);

                        QuitObj.SetActive(true);
                    }
                    else
                    {
                        PauseObj.SetActive(false);

                        QuitObj.SetActive(true);
                    }

                    break;
                }
            // Resume from the in-game pause. Nothing happens on the landing page. In single-player
            // the game resumes and the hit bar and pause widget are hidden.
            case 8:
                {
                    if (!MainMenuUI.instance.obj_LandingPage.activeSelf)
                    {
                        // Multiplayer and fake-player games are not resumed here.
                        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                        {

                        }
                        else
                        {
                            Main._ResumeTheGame();

                            Debug.Log("resumeGame..7");
                            MainMenuUI.instance.hitBarWidget.SetActive(false);
                            MainMenuUI.instance.GamePauseObj.SetActive(false);
                            // The opponent-side UI is shown again only for local pass-and-play,
                            // and hidden otherwise.
                            if (CONTROLLER.passAndPlayMode == 1 && MainMenuUI.instance.isFrommpassandPlay)
                            {
                                MainMenuUI.instance.passAndPlayOppSideUi.SetActive(true);
                            }
                            else
                            {
                                MainMenuUI.instance.passAndPlayOppSideUi.SetActive(false);
                            }
                        }
                        // Forwards to the game-screen button handler only when pauseDoubleClick
                        // (set by pauseanimend) and ispauseopen are both true.
                        if (MainMenuUI.instance.pauseDoubleClick && MainMenuUI.instance.ispauseopen)
                        {
                            MainMenuUI.instance.actionsToGameScreenButtons();
                        }

                    }

                    break;
                }
        }

    }

    /// <summary>
    /// Opens the quit prompt like tag 6 but always upright, with no pass-and-play flip. The
    /// multiplayer quit notice is shown only while the game screen is active.
    /// </summary>
    public void HomeActionforMp()
    {
        Debug.Log("HomeActionforMp===" + CONTROLLER.FakePlayer);

        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            if (MainMenuUI.instance.obj_GameScreen.activeSelf)
            {
                mpQuitText.SetActive(true);
            }
            else
            {
                mpQuitText.SetActive(false);
            }

        }
        else
        {
            mpQuitText.SetActive(false);
            MainMenuUI.instance.ShowTheGamePauseUI();
        }
        RecordingAssets.SetActive(false);
        othermodes.SetActive(true);
        // Always resets any earlier 180-degree flip to upright.
        othermodes.transform.eulerAngles = new Vector3(0, 0, 0);
        MainMenuUI.instance.obj_PauseScreen.SetActive(true);
        if (CONTROLLER.gameMode == "Tournament")
        {
            PauseObj.SetActive(false);

            QuitObj.SetActive(true);
        }
        else
        {
            PauseObj.SetActive(false);

            QuitObj.SetActive(true);
        }
    }

    /// <summary>
    /// Sets pauseDoubleClick to true; nothing in this class sets it back, so once set it stays
    /// enabled for tag 8 until other code clears it.
    /// </summary>
    public void pauseanimend()
    {
        MainMenuUI.instance.pauseDoubleClick = true;
    }

}
