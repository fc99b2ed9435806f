/*
 * Runs the end-of-match result flow for solo, pass-and-play, multiplayer and tournament carrom
 * games. ShowTheResultScreen runs first: it clears saved game keys, picks win or loss text, and
 * starts the intro animation through StartTheAnim. It then either schedules ShowResultStatsScreen
 * three seconds later (wins and pass-and-play) or goes straight to the loss panel through
 * showLossScreen and offlineStats. ShowResultStatsScreen computes reward coins and XP from the
 * mode, the bonus flags held in CONTROLLER and a win streak kept in PlayerPrefs, writes them to
 * the labels and CONTROLLER totals, and starts the sync coroutine on MainMenuUI. The one-shot
 * flags ShowreultOnce and SetScoreOnce guard those two steps, and nothing in this class sets them
 * back. Update, automaticNextBoard and unfinishedTournament drive the ok button and tournament
 * board progression, while the won/loss methods send one analytics event chain per mode
 * combination.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;



/// <summary>
/// MonoBehaviour for the result page; every other method reaches shared game state through the
/// static CONTROLLER fields and MainMenuUI.instance, so the order those are set before a match ends
/// decides what this screen shows.
/// </summary>
public class ResultScreen : MonoBehaviour
{

    #region TournamentResume
    /// <summary>
    /// Panel content turned on only in the pass-and-play branch of ShowResultStatsScreen.
    /// </summary>
    public GameObject newResultScreenContent;
    /// <summary>
    /// Label that DisplayResumeTimer counts down from 10 to 0 while a multiplayer tournament waits
    /// to advance to the next board.
    /// </summary>
    public UILabel gameonTounementTimer;
    #endregion
    /// <summary>
    /// Assigned in Awake; if several ResultScreen components exist, the one that wakes last is the
    /// one other scripts reach through this field.
    /// </summary>
    public static ResultScreen instance;
    public UILabel ResultText;
    /// <summary>
    /// Each label here has a twin in the next line with the suffix Single, and every write in
    /// ShowResultStatsScreen copies the same text to both so either layout shows identical numbers.
    /// </summary>
    public UILabel UserPoints, WS, BS, PAC, KOC, CTQ, WonStreak; //for multiplayer //for single player..
    public UILabel UserPointsSingle, WSSingle, BSSingle, PACSingle, KOCSingle, CTQSingle, WonStreakSingle;
    /// <summary>
    /// UserXPS and UserCoins show the gained amounts with a leading plus, for example "+8 XP" and
    /// "+180 Coins"; TournamentContent holds the next-board prompt.
    /// </summary>
    public UILabel UserXPS, UserCoins, TournamentContent;
    public UILabel UserXPSSingle, UserCoinsSingle;
    /// <summary>
    /// WonScreen is used for multiplayer and pass-and-play results, WonScreenSinglePlayer for solo
    /// wins; ShowResultStatsScreen turns on one and off the other.
    /// </summary>
    public GameObject WonScreen, LostScreen, WonScreenSinglePlayer;
    /// <summary>
    /// GameController whose winner string, winnerScore, queenCoveredBy and pocket flags decide
    /// every branch of the result flow.
    /// </summary>
    public GameController Main;

    public MainMenuUI menuUI;

    /// <summary>
    /// Intro animation object; StartTheAnim rotates it 0 or 180 degrees about z depending on the
    /// pass-and-play outcome, and ShowResultStatsScreen resets it to 0 and hides it.
    /// </summary>
    public GameObject ResultAnim;
    public GameObject winningAnimation;

    public UILabel WonTxt;
    public UILabel TimerTxt;
    public UILabel animPlayagn;
    public UILabel TrickShotPlayagainTxt;
    /// <summary>
    /// Panel for the losing case, switched on by ShowTheResultScreen's loss branches and by
    /// offlineStats.
    /// </summary>
    public GameObject LoserPlayAgain;

    public GameObject TournamentTable;
    /// <summary>
    /// TournamentMode instance holding the points table labels, completion objects and the Userval
    /// score used for tournament rewards.
    /// </summary>
    public TournamentMode tournamentScript;
    /// <summary>
    /// bg1 and bg2 are the loss banners slid in by StartTheAnim; bg1 being active also lets Update
    /// pass its animation check while ResultAnim is still showing.
    /// </summary>
    public GameObject bg1;
    public GameObject bg2;
    public GameObject bg3;

    public GameObject TournamentPopup;

    /// <summary>
    /// Its active state is the main gate tested by Update and checkAndActivateOkBtn; most result
    /// paths switch it on or off explicitly.
    /// </summary>
    public GameObject okbtn;
    public GameObject Homebtn;
    public AnimationScript animScript;

    //for multiplayer


    public UILabel Winningtxt1, Winningtxt2;
    /// <summary>
    /// Update and checkAndActivateOkBtn read this label's text for the waiting-for-opponent
    /// messages, so the exact wording written here by other code controls whether the ok button
    /// appears.
    /// </summary>
    public UILabel playagainTxt;
    /// <summary>
    /// Cleared in ShowTheResultScreen when the user is the winner.
    /// </summary>
    public UILabel ResultReason;

    public UITexture userImage, oppImage;
    /// <summary>
    /// In each result, exactly one of userWinnerObj/userLoserObj and one of
    /// oppWinnerObj/oppLoserObj is switched on.
    /// </summary>
    public GameObject userWinnerObj, userLoserObj, oppWinnerObj, oppLoserObj;
    public UILabel username, oppName;

    /// <summary>
    /// Assigned only in the multiplayer branch of ShowResultStatsScreen, just before Stop is
    /// scheduled 0.8 seconds later.
    /// </summary>
    private ParticleSystem ps;
    public GameObject particleAnim;
    public GameObject resultHolder;

    /// <summary>
    /// Set true the first time ShowTheResultScreen runs its main body; later calls skip that body.
    /// </summary>
    public bool ShowreultOnce;
    public GameObject WinObj;

    /// <summary>
    /// Set true when ShowResultStatsScreen first computes the match rewards.
    /// </summary>
    public bool MatchCompleted;
    /// <summary>
    /// Starts true; the first ShowResultStatsScreen call clears it, so repeat calls only update the
    /// ok button and popup flags.
    /// </summary>
    public bool SetScoreOnce = true;
    /// <summary>
    /// Set true when the player chooses to continue an unfinished tournament in
    /// unfinishedTournament case 0.
    /// </summary>
    public bool isfromContinueTournament;

    public UILabel lossXp, lossCoins;
    /// <summary>
    /// Hidden at the start of every ShowTheResultScreen pass.
    /// </summary>
    public GameObject LossObj;
    public bool setlossScore;
    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        // Static handle so other scripts can reach this component without a scene lookup.
        instance = this;
    }

    /// <summary>
    /// Coroutine counting the label from 10 down to 0 once per second. WaitForSecondsRealtime
    /// ignores Time.timeScale, so the count keeps running while the game is paused.
    /// ShowTheResultScreen starts it next to the 10-second automaticNextBoard call for multiplayer
    /// tournaments, so the label reaches 0 about when the board advances.
    /// </summary>
    public IEnumerator DisplayResumeTimer()
    {
        gameonTounementTimer.text = "10";
        // Ten one-second waits separate the eleven label values, giving a ten-second countdown in
        // total.
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "9";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "8";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "7";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "6";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "5";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "4";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "3";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "2";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "1";
        yield return new WaitForSecondsRealtime(1f);
        gameonTounementTimer.text = "0";
    }
    /// <summary>
    /// Polls each frame for the moment the ok button may appear in multiplayer or fake-player
    /// matches that are not network multiplayer. It requires the button hidden, no waiting message
    /// in playagainTxt, the intro animation finished or the loss banner shown, and not the local
    /// multiplayer result screen.
    /// </summary>
    void Update()
    {
        if (!okbtn.activeSelf && !playagainTxt.text.Contains("Waiting for your Opponent's reply") && !playagainTxt.text.Contains("Waiting for Opponent's Reply..."))
        {
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                if (!PhotonBoltScript.isMultiplayer)
                {
                    if (!ResultAnim.activeSelf || bg1.activeSelf)
                    {
                        if (!CONTROLLER.IsFromlocalmultiResultScreen)
                        {
                            // In a tournament the button waits until TournamentCompleted is
                            // showing; in a game-on contest it waits until
                            // gameOnTournamentFinished is showing.
                            if (CONTROLLER.gameMode == "Tournament" && !CONTROLLER.isFromGameOn && !MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentCompleted.activeSelf)
                            {
                                return;
                            }
                            else if (CONTROLLER.isFromGameOn && !MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.gameOnTournamentFinished.activeSelf)
                            {
                                return;
                            }
                            else
                            {
                                // A new delayed call is queued on every frame these conditions
                                // hold; at 60 frames per second about 60 calls queue within the
                                // first second. Each call re-tests okbtn.activeSelf, so after the
                                // first one shows the button the rest fall through.
                                Invoke("checkAndActivateOkBtn", 1.0f);
                            }

                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Runs one second after Update queued it and rechecks a subset of Update's conditions at that
    /// moment. It tests only the first waiting message and does not repeat the animation or
    /// local-result checks.
    /// </summary>
    private void checkAndActivateOkBtn()
    {
        if (!okbtn.activeSelf && !playagainTxt.text.Contains("Waiting for your Opponent's reply"))
        {
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                if (!PhotonBoltScript.isMultiplayer)
                {
                    if (CONTROLLER.gameMode == "Tournament" && !CONTROLLER.isFromGameOn && !MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentCompleted.activeSelf)
                    {
                        return;
                    }
                    else if (CONTROLLER.isFromGameOn && !MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.gameOnTournamentFinished.activeSelf)
                    {
                        return;
                    }
                    else
                    {
                        Debug.Log("checkandActivateOkBtn==");
                        // The prompt is written before the button is shown, so the text is already
                        // in place when the button appears.
                        playagainTxt.text = "Do you want to play another match";
                        okbtn.SetActive(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Advances a multiplayer tournament to its next board, reached by the 10 or 15 second Invoke
    /// in ShowTheResultScreen. While the game is paused it reschedules itself once a second instead
    /// of acting. Once unpaused it continues the tournament only if the result page is still
    /// active, so leaving that page first means nothing happens.
    /// </summary>
    public void automaticNextBoard()
    {
        MainMenuUI.instance.gameonExit.SetActive(false);
        if (PhotonBoltScript.isPaused)
        {
            // Cancelling before re-invoking keeps at most one pending retry, however many times
            // the pause check repeats.
            CancelInvoke("automaticNextBoard");
            Invoke("automaticNextBoard", 1f);
            return;
        }
        // Red coin indicator is hidden whether or not the tournament continues.
        MainMenuUI.instance.UserRedCoin.SetActive(false);
        if (MainMenuUI.instance.obj_Result.activeSelf)
        {
            MainMenuUI.instance.MultiplayerTournamentContinue();
        }
    }
    /// <summary>
    /// Sends trick-shot loss analytics. Challenge-a-friend games log the general event and add the
    /// trick event only when MPGameMode is 5. Other games log TS_LOST and then at most one detailed
    /// event, chosen by difficulty or multiplayer kind; if no branch matches, only the general
    /// event is sent.
    /// </summary>
    public void lossResultstatisticsTrick()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_LOST");
            if (CONTROLLER.MPGameMode == 5)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_Trick_LOST");
                }
            }
        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("TS_LOST");
            // For home mode 3 in solo play (singleAndMultiplayerMode 1), gameModeIndex 0, 1 and 2
            // select the EASY, MED and HARD event names respectively.
            if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_EASY_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_MED_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_HARD_LOST");
            }

            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_LM_CRE_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_LM_JOIN_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_OM_LOST");
            }
        }
    }

    /// <summary>
    /// Logs TN_LOST, then one difficulty-specific parameter event when home mode 2 is played solo
    /// with gameModeIndex 0, 1 or 2.
    /// </summary>
    public void lossResultstatisticsTournamentSinglePlayer()
    {
        AnalyticsController.Instance.FirebaselogEventNew("TN_LOST");
        if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_E_LOST");
        }
        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_M_LOST");
        }
        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_H_LOST");
        }
    }

    /// <summary>
    /// Logs TN_LOST, then one of three multiplayer tournament event pairs. Every branch requires
    /// PhotonBoltScript.isMultiplayer, and the local branches split on localMultiplayerMode and
    /// isLocalMultiplayer as in the trick-shot method.
    /// </summary>
    public void lossResultstatisticsTournamentMultiPlayer()
    {
        AnalyticsController.Instance.FirebaselogEventNew("TN_LOST");
        if (PhotonBoltScript.isMultiplayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_CRE_LOST");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_LOST");
        }
        else if (PhotonBoltScript.isMultiplayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_JOIN_LOST");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_LOST");
        }
        else if (PhotonBoltScript.isMultiplayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_OM_LOST");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_OM_LOST");
        }
    }

    /// <summary>
    /// Sends Blitz loss analytics; ShowTheResultScreen calls it when a Timer-mode match is lost
    /// outside pass-and-play. Challenge-a-friend adds the Blitz event only for MPGameMode 4. The
    /// online branch here matches singleAndMultiplayerMode 2, while the local branches match 3.
    /// </summary>
    public void lossResultstatisticsBlitz()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_LOST");
            if (CONTROLLER.MPGameMode == 4)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_Blitz_LOST");
                }
            }
        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("BZ_LOST");
            // Each solo difficulty sends two events: a plain one with the full difficulty word and
            // a parameter event with a single-letter suffix.
            if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_EASY_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_E_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_MED_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_M_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_HARD_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_H_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_CRE_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_JOIN_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_OM_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_OM_LOST");
            }
        }
    }
    /// <summary>
    /// Sends quick-play loss analytics; ShowTheResultScreen calls it for non-Timer solo losses.
    /// Challenge-a-friend logs BW for MPGameMode 1 and FREESTYLE for 2, and any other value sends
    /// only the general event. A solo easy loss sends QP_LOST, QP_SP_LOST, QP_SP_EASY_LOST and a
    /// parameter event, four events in total.
    /// </summary>
    public void lossResultstatistics()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_LOST");
            if (CONTROLLER.MPGameMode == 1)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_BW_LOST");
                }
            }
            else if (CONTROLLER.MPGameMode == 2)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE_LOST");
                }
            }
        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("QP_LOST");
            if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_LOST");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_EASY_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_E_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_LOST");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_MED_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_M_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_LOST");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_HARD_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_H_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("QP_LM_CRE_LOST");
                AnalyticsController.Instance.FirebaselogEventNew("QP_LM_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("QP_LM_JOIN_LOST");
                AnalyticsController.Instance.FirebaselogEventNew("QP_LM_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_LOST");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("QP_OM_LOST");
                AnalyticsController.Instance.FirebaselogEventNew("QP_OM_LOST");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_OM_LOST");
            }
        }
    }


    public void ShowTheResultScreen()
    {

        // Everything before the ShowreultOnce test runs on every call: hiding the banner ad,
        // hiding the sync overlay, showing the toast, reverting temporary board and striker,
        // declining an invitation and hiding the pause screen.
        Singleton<AdIntegrate>.instance.HideBannerAd();
        MainMenuUI.instance.MainGameController.multiplayerSync.SetActive(false);
        MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...Synching", 0);

        // When the temporary board index matches CONTROLLER's temporary index, the board reverts
        // to index 0 and both indexes become -1. The comparison also holds when both are already
        // -1, so a later call applies board 0 again.
        if (MainMenuUI.instance.boardSelectionScript.tempSelectedBoaerdindex == CONTROLLER.tempTemporaryBoardIndex)
        {
            //board shouldbe reset to 0
            Debug.Log("ghghhghhghghhhghghghghghg1");
            MainMenuUI.instance.boardSelectionScript.tempSelectedBoaerdindex = -1;
            CONTROLLER.tempTemporaryBoardIndex = -1;
            MainMenuUI.instance.boardSelectionScript.selectedBoardIndex = 0;
            MainMenuUI.instance.boardSelectionScript.setTheBoardInRenderer();
        }
        //striker change
        if (MainMenuUI.instance.BuyStrike.tempSelectedstriker == CONTROLLER.tempTemporaryStrikerIndex)
        {
            Debug.Log("ghghhghhghghhhghghghghghg2");
            BuyStriker.SelectedStriker = 1;
            MainMenuUI.instance.BuyStrike.setTheGamePlayStriker();
            Debug.Log("setTheGamePlayStriker===");
            MainMenuUI.instance.SetTheStrikerHitBar();
        }
        if (CONTROLLER.isGameScreenInvitation)
        {
            MainMenuUI.instance.googlePlayScript.declineInvitationForGameScreen();
        }
        MainMenuUI.instance.obj_PauseScreen.SetActive(false);
        // The main body runs once per ShowreultOnce cycle.
        if (!ShowreultOnce)
        {
            Debug.Log("ShowTheResultScreen 11111111");

            if (Main.winner == "user")
            {
                ResultReason.text = string.Empty;
            }

            // Contains matches any mode name that includes these words; deleting the keys leaves
            // no saved state for the finished match under them.
            if (CONTROLLER.gameMode.Contains("BlackWhite"))
            {
                PlayerPrefs.DeleteKey("SavedGameDataBlackWhite");
                PlayerPrefs.DeleteKey("turnChangeBlackWhite");
                PlayerPrefs.DeleteKey("userCoinBlackWhite");
            }
            else if (CONTROLLER.gameMode.Contains("FreeStyle"))
            {
                PlayerPrefs.DeleteKey("SavedGameDataFreeStyle");
                PlayerPrefs.DeleteKey("turnChangeFreeStyle");
            }
            // Records the result object as the current page for code that reads
            // CONTROLLER.CurrentPage.
            CONTROLLER.CurrentPage = MainMenuUI.instance.obj_Result;

            TournamentPopup.SetActive(false);
            ShowreultOnce = true;
            MainMenuUI.instance.Obj_SettingsScreen.SetActive(false);
            MainMenuUI.instance.obj_HelpPage.SetActive(false);
            MainMenuUI.instance.isPlayagain = false;
            LossObj.SetActive(false);


            // Timer mode puts its countdown back to 16 seconds in white and marks the game as in
            // progress on the result screen.
            if (CONTROLLER.gameMode == "Timer")
            {
                CONTROLLER.isInGame = true;
                Debug.Log("isingame...12");
                Main.isCoinPockted = false;
                Main.timerScript.val = 1;
                Main.timerScript.timerval = 16;
                Main.timerScript.TimerTxt.gameObject.SetActive(true);
                Main.timerScript.TimerTxt.text = "16";
                Main.timerScript.TimerTxt.color = new Color32(255, 255, 255, 255);
            }
            Debug.Log("resultscreen..");

            if (!MainMenuUI.instance.isFrommpassandPlay)
            {
                animPlayagn.gameObject.SetActive(true);
            }
            // Buttons and panels are hidden here so that each branch below switches on only what
            // its outcome needs.
            okbtn.SetActive(false);
            Debug.Log("checkandActivateOkBtn==30");
            Debug.Log("bugFix===ar31");
            Homebtn.SetActive(false);
            Debug.Log("homebtn===ar");
            TournamentTable.SetActive(false);
            LoserPlayAgain.SetActive(false);
            WonScreen.SetActive(false);
            Debug.Log("ghghhghhghghhhghghghghghg4233");
            TournamentPopup.SetActive(false);

            ResultAnim.SetActive(false);
            // Non-tournament matches choose texts and the next step from Main.winner; tournaments
            // go to the points table in the else branch.
            if (CONTROLLER.gameMode != "Tournament")
            {
                Debug.Log("ShowTheResultScreen 22222222222");
                // Pass-and-play skips the intro animation here and waits for the stats screen.
                if (!MainMenuUI.instance.isFrommpassandPlay)
                {
                    ResultAnim.SetActive(true);
                    ResultAnim.transform.eulerAngles = new Vector3(0, 0, 0);
                }
                WonScreenSinglePlayer.SetActive(false);
                StartTheAnim();
                MainMenuUI.instance.obj_BGpanel.SetActive(false);

                // Random.Range with int arguments excludes the upper bound, so winTxtVal is 0 to
                // 3, and the four CONTROLLER text arrays need at least four entries each.
                int winTxtVal = UnityEngine.Random.Range(0, 4);
                // A winner of "user" schedules the stats screen in 3 seconds; "computer" sets
                // MATCHRESULT to "0" and shows the loss path. Any other winner string sets no text
                // and schedules nothing in this block.
                if (CONTROLLER.gameMode != "Timer")
                {
                    Main.Debug4.text = Main.winner;
                    if (Main.winner == "user")
                    {
                        Winningtxt1.text = CONTROLLER.WinningTxt1[winTxtVal];
                        Winningtxt2.text = CONTROLLER.WinningTxt2[winTxtVal];
                        Invoke("ShowResultStatsScreen", 3f);
                        wonResultstatisticsQuickPlay();
                    }
                    else if (Main.winner == "computer")
                    {
                        CONTROLLER.MATCHRESULT = "0";
                        Winningtxt1.text = CONTROLLER.LosingTxt1[winTxtVal];
                        Winningtxt2.text = CONTROLLER.LosingTxt2[winTxtVal];
                        LoserPlayAgain.SetActive(true);
                        if (!MainMenuUI.instance.isFrommpassandPlay)
                        {
                            okbtn.SetActive(true);
                            Homebtn.SetActive(true);
                        }

                        // Pass-and-play losses still go to ShowResultStatsScreen, which decides
                        // the winner by comparing the two players' points; solo losses show the
                        // loss panel at once and log analytics.
                        if (MainMenuUI.instance.isFrommpassandPlay)
                        {
                            Invoke("ShowResultStatsScreen", 3f);
                        }
                        else
                        {
                            showLossScreen();
                            lossResultstatistics();
                        }
                    }

                }
                else
                {
                    Main.Debug3.text = "TimerWinner==" + Main.winner + "==game=" + CONTROLLER.gameMode;
                    Debug.Log("TimerWinner==" + Main.winner);

                    if (Main.winner == "user")
                    {
                        Winningtxt1.text = CONTROLLER.WinningTxt1[winTxtVal];
                        Winningtxt2.text = CONTROLLER.WinningTxt2[winTxtVal];
                        Invoke("ShowResultStatsScreen", 3f);
                        wonResultstatisticsBlitz();
                    }
                    else if (Main.winner == "computer")
                    {
                        CONTROLLER.MATCHRESULT = "0";
                        Winningtxt1.text = CONTROLLER.LosingTxt1[winTxtVal];
                        Winningtxt2.text = CONTROLLER.LosingTxt2[winTxtVal];
                        LoserPlayAgain.SetActive(true);
                        if (!MainMenuUI.instance.isFrommpassandPlay)
                        {
                            okbtn.SetActive(true);
                            Homebtn.SetActive(true);
                        }

                        if (MainMenuUI.instance.isFrommpassandPlay)
                        {
                            Invoke("ShowResultStatsScreen", 3f);
                        }
                        else
                        {
                            showLossScreen();
                            lossResultstatisticsBlitz();
                        }

                    }
                }

                Debug.Log("ShowTheResultScreen 3333333333");
                // This block runs after, and in addition to, the winner branches above: it writes
                // loss wording, sets MATCHRESULT to "0" and shows the loser panel with both
                // buttons.
                if (CONTROLLER.gameMode == "TrickShot")
                {
                    CONTROLLER.MATCHRESULT = "0";
                    WonTxt.text = "YOU HAVE";
                    TimerTxt.text = "LOST THE";
                    LoserPlayAgain.SetActive(true);
                    okbtn.SetActive(true);
                    Homebtn.SetActive(true);
                }

            }
            else
            {
                // Tournament results show the points table and blank every play-again label,
                // including those reached through the GameController's references to this screen
                // and to Resultui.
                Debug.Log("tornamentresult==========1");
                Homebtn.SetActive(true);
                TournamentTable.SetActive(true);
                MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
                MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
                MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
                MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
                // Clearing updateonce and setting resultPage prepares TournamentMode for the point
                // update called next.
                tournamentScript.updateonce = false;
                tournamentScript.resultPage = true;
                // Multiplayer and fake-player boards use the multiplayer table update unless
                // isfromhardcodeAnnounceWinner is set. In that case the local update runs and the
                // flag is cleared, so it affects only one result.
                if ((CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) && !MainMenuUI.instance.MainGameController.isfromhardcodeAnnounceWinner)
                {
                    tournamentScript.updatePointInTableMulti();
                    if (CONTROLLER.isFromGameOn)
                    {
                        AnalyticsController.Instance.logEvent("Contest", "Contest_Action", "Contest_Board_Complete");
                    }
                }
                else
                {
                    MainMenuUI.instance.MainGameController.isfromhardcodeAnnounceWinner = false;
                    tournamentScript.updatePointInTable();
                    Debug.Log("localmultiplayer==updatepointsintable====1");
                }

                animPlayagn.text = string.Empty;
            }

            // A multiplayer or fake-player tournament whose result has not yet appeared advances
            // by itself. Real multiplayer waits 10 seconds and shows the countdown; fake-player
            // waits 15 seconds without it. The ok button stays hidden in both cases.
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                if (CONTROLLER.gameMode == "Tournament" && !tournamentScript.isResultAppeared)
                {
                    // The condition holds whether or not the match came from a game-on contest.
                    if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn)
                    {
                        if (CONTROLLER.isMultiPlayer)
                        {
                            Invoke("automaticNextBoard", 10);
                            okbtn.SetActive(false);
                            Debug.Log("checkandActivateOkBtn==31");
                            Debug.Log("bugFix===ar32");

                            StartCoroutine(DisplayResumeTimer());
                        }
                        else
                        {
                            Invoke("automaticNextBoard", 15);
                            okbtn.SetActive(false);
                            Debug.Log("checkandActivateOkBtn==32");
                            Debug.Log("bugFix===ar33");
                        }
                    }


                }

            }

        }
        // Ads are refreshed on every call, including calls that skip the guarded body.
        MainMenuUI.instance.RefreshAds();
    }

    /// <summary>
    /// Cancels a pending automaticNextBoard, including one rescheduled by the pause retry loop.
    /// </summary>
    public void CancelAutomaticCall()
    {
        CancelInvoke("automaticNextBoard");
    }

    /// <summary>
    /// Resets the result panels and shows the intro animation, then picks its rotation and the win
    /// or loss visuals. In pass-and-play mode 1 outside multiplayer, the two score labels decide
    /// the rotation: user 12 to AI 9 gives 0 degrees, 9 to 9 with the queen covered by "computer"
    /// gives 180, and 7 to 9 gives 180.
    /// </summary>
    public void StartTheAnim()
    {
        resultHolder.SetActive(false);
        WinObj.SetActive(false);
        bg1.SetActive(false);
        bg2.SetActive(false);
        MainMenuUI.instance.obj_BGpanel.SetActive(false);
        WonScreenSinglePlayer.SetActive(false);
        ResultAnim.SetActive(true);
        if (CONTROLLER.passAndPlayMode == 1 && MainMenuUI.instance.isFrommpassandPlay && (!CONTROLLER.isMultiPlayer))
        { // This for bug fix xp and coins scenario
            // int.Parse throws a FormatException if either score label holds non-numeric text,
            // which would stop the rest of this method.
            if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) > int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text))
            {
                ResultAnim.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "computer"))
            {
                ResultAnim.transform.eulerAngles = new Vector3(0, 0, 180);
            }
            else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "user"))
            {
                ResultAnim.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
                ResultAnim.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        else
            ResultAnim.transform.eulerAngles = new Vector3(0, 0, 0);

        // Pass-and-play always shows the win object, since both players are on the same device;
        // other modes show it only when the user won.
        if (MainMenuUI.instance.isFrommpassandPlay)
            WinObj.SetActive(true);
        else
        {
            if (Main.winner == "user")
            {
                WinObj.SetActive(true);
            }
            else
            {
                bg1.SetActive(true);
                bg2.SetActive(true);
                // bg1 slides from x -1150 to -415 at y 170, and bg2 from x 1150 to 275, both over
                // 0.5 seconds with a BounceIn curve and no delay.
                animScript.playTheAnimationByPosition(bg1, new Vector3(-1150f, 170f, 0f), new Vector3(-415f, 170f, 0f), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0f);
                animScript.playTheAnimationByPosition(bg2, new Vector3(1150f, 0, 0), new Vector3(275, 0, 0), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0f);
            }
        }

        // The ok button stays hidden after the animation starts; later steps in the result flow
        // decide when it appears.
        okbtn.SetActive(false);
        Debug.Log("checkandActivateOkBtn==33");
        Debug.Log("bugFix===ar34");

    }
    /// <summary>
    /// Downloads the user's picture from CONTROLLER.UserImageUrl with Unity's legacy WWW class; the
    /// yield resumes when the request finishes. On an error the user image is left unchanged. The
    /// 4x4 texture is only a holder, because LoadImageIntoTexture replaces its contents and size
    /// with the downloaded image.
    /// </summary>
    public IEnumerator LoadUserImage()
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);

        WWW www = new WWW(CONTROLLER.UserImageUrl);
        yield return www;

        if (www.isDone)
        {
            if ((www.error == null || www.error == string.Empty))
            {
                www.LoadImageIntoTexture(ProfilePic2D);

                // In pass-and-play the downloaded picture is used only when
                // GoogleRealTime.isSigned is true; otherwise the image copies the pass-and-play
                // in-game photo.
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    if (GoogleRealTime.isSigned)
                    {
                        userImage.mainTexture = ProfilePic2D;
                        MainMenuUI.instance.userPhotoInGamePassAndPlay.mainTexture = ProfilePic2D;
                    }
                    else
                    {
                        userImage.mainTexture = MainMenuUI.instance.userPhotoInGamePassAndPlay.mainTexture;
                    }
                }
                else
                    userImage.mainTexture = ProfilePic2D;

            }

        }
    }
    /// <summary>
    /// Downloads the opponent picture from FriendsListScript.opponentImageUrl the same way. In
    /// pass-and-play the downloaded texture is assigned and then at once replaced by the entry-fees
    /// photo, so only a successful download reaches that replacement.
    /// </summary>
    public IEnumerator LoadOppImage()
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(FriendsListScript.opponentImageUrl);
        yield return www;
        if (www.isDone)
        {
            if ((www.error == null || www.error == string.Empty))
            {
                www.LoadImageIntoTexture(ProfilePic2D);

                oppImage.mainTexture = ProfilePic2D;
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    oppImage.mainTexture = MainMenuUI.instance.oppPhotoEntryFeesPassAndPlay.mainTexture;
                }
            }

        }
    }





    /// <summary>
    /// Invoked 0.8 seconds after the multiplayer branch of ShowResultStatsScreen assigns and plays
    /// ps, so it depends on that assignment having happened first.
    /// </summary>
    private void Stop()
    {
        ps.Stop();
        particleAnim.SetActive(false);
    }

    /// <summary>
    /// Builds the reward panel, normally invoked 3 seconds after ShowTheResultScreen on a win or in
    /// pass-and-play. Each call clears multiplayer disconnect state, shows the result holder and
    /// reverts temporary board and striker. Only the first call after SetScoreOnce is true computes
    /// and stores coins and XP; later calls just handle the ok button and popup flags.
    /// </summary>
    public void ShowResultStatsScreen()
    {
        if (CONTROLLER.isMultiPlayer)
        {
            // For multiplayer, a disconnect reason of "-1" and a stopped timer are set before the
            // results are shown.
            MainMenuUI.instance.googlePlayScript.disconnectedReason = "-1";
            MainMenuUI.instance.googlePlayScript.timerOn = false;
        }
        MainMenuUI.instance.MainGameController.multiplayerSync.SetActive(false);
        MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...Synching", 0);

        resultHolder.SetActive(true);
        if (MainMenuUI.instance.boardSelectionScript.tempSelectedBoaerdindex == CONTROLLER.tempTemporaryBoardIndex)
        {
            //board shouldbe reset to 0
            Debug.Log("ghghhghhghghhhghghghghghg1");
            MainMenuUI.instance.boardSelectionScript.tempSelectedBoaerdindex = -1;
            CONTROLLER.tempTemporaryBoardIndex = -1;
            MainMenuUI.instance.boardSelectionScript.selectedBoardIndex = 0;
            MainMenuUI.instance.boardSelectionScript.setTheBoardInRenderer();
        }
        //striker change
        if (MainMenuUI.instance.BuyStrike.tempSelectedstriker == CONTROLLER.tempTemporaryStrikerIndex)
        {
            Debug.Log("ghghhghhghghhhghghghghghg2");
            BuyStriker.SelectedStriker = 1;
            MainMenuUI.instance.BuyStrike.setTheGamePlayStriker();
            Debug.Log("setTheGamePlayStriker===");
            MainMenuUI.instance.SetTheStrikerHitBar();
        }
        MainMenuUI.instance.obj_Result.SetActive(true);
        // The rotation is reset because StartTheAnim may have left the animation at 180 degrees.
        ResultAnim.transform.eulerAngles = new Vector3(0, 0, 0);
        Debug.Log("alex.r;;;..1");
        if (SetScoreOnce)
        {
            Debug.Log("alex.r;;;..1");
            Debug.Log("SetScoreOnce=======" + SetScoreOnce);

            MatchCompleted = true;
            MainMenuUI.instance.obj_BGpanel.SetActive(true);
            Homebtn.SetActive(true);

            if (SoundController.instance != null)
                SoundController.instance.PlaySound(6);
            SetScoreOnce = false;
            // All three values start at 0, and only the mode branches and bonuses below raise
            // them; an unlisted mode earns only bonuses.
            ObscuredInt winnerScore = 0;
            ObscuredInt coins = 0;
            ObscuredInt XP = 0;
            ResultAnim.SetActive(false);
            Debug.Log("alex.r;;;..2" + MainMenuUI.instance.isFrommpassandPlay + "/");
            // Solo play, including pass-and-play, takes the first branch; multiplayer, fake-player
            // and isfrompopupNew results take the second.
            if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && !MainMenuUI.instance.isfrompopupNew)
            {
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    Debug.Log("resultScreenpassAndPlay==" + MainMenuUI.instance.UserPointsPassAndplay.text + "/" + MainMenuUI.instance.AIPointsPassAndPlay.text);

                    WonScreen.SetActive(true);
                    newResultScreenContent.SetActive(true);
                    playagainTxt.text = string.Empty;
                    WonScreenSinglePlayer.SetActive(false);
                    username.text = MainMenuUI.instance.passAndPlayPlayer1Name.text;
                    oppName.text = MainMenuUI.instance.passAndPlayPlayer2Name.text;
                    okbtn.SetActive(true);
                    Homebtn.SetActive(true);
                    // TrickShot skips the winner marking, so the four winner and loser objects
                    // keep their previous states.
                    if (CONTROLLER.gameMode != "TrickShot")
                    {
                        // Example: 15 points to 12 marks the user as winner. A 12 to 12 tie is
                        // decided by queenCoveredBy, and a tie where it is neither "user" nor
                        // "computer" falls to the last branch, which marks the opponent as winner.
                        if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) > int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text))
                        {
                            userWinnerObj.SetActive(true);
                            userLoserObj.SetActive(false);
                            oppLoserObj.SetActive(true);
                            oppWinnerObj.SetActive(false);
                        }
                        else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "computer"))
                        {
                            userWinnerObj.SetActive(false);
                            userLoserObj.SetActive(true);
                            oppLoserObj.SetActive(false);
                            oppWinnerObj.SetActive(true);
                        }
                        else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "user"))
                        {
                            userWinnerObj.SetActive(true);
                            userLoserObj.SetActive(false);
                            oppLoserObj.SetActive(true);
                            oppWinnerObj.SetActive(false);
                        }
                        else
                        {
                            userWinnerObj.SetActive(false);
                            userLoserObj.SetActive(true);
                            oppLoserObj.SetActive(false);
                            oppWinnerObj.SetActive(true);
                        }
                    }
                }

                else
                {
                    Debug.Log("alex.r;;;..2");
                    WonScreenSinglePlayer.SetActive(true);
                    WonScreen.SetActive(false);
                    Debug.Log("wonscreensinglepalyer....");
                    playagainTxt.text = string.Empty;
                }
                // Clearing isFromPopup here means a popup flag raised during the match affects
                // only this one result.
                if (MainMenuUI.instance.isFromPopup)
                {
                    MainMenuUI.instance.isFromPopup = false;
                }
            }
            else
            {
                Debug.Log("alex.r;;;..3");
                Debug.Log("wonscreenmultiplayer....");
                // This branch marks the local user as winner unconditionally and fills in both
                // avatars and names.
                WonScreenSinglePlayer.SetActive(false);
                Debug.Log("ghghhghhghghhhghghghghghg45656");
                WonScreen.SetActive(true);
                userWinnerObj.SetActive(true);
                userLoserObj.SetActive(false);
                oppLoserObj.SetActive(true);
                oppWinnerObj.SetActive(false);


                StartCoroutine(LoadUserImage());
                // The opponent picture is copied from the menu's profile texture only when one
                // exists; otherwise oppImage keeps whatever it showed before.
                if (MainMenuUI.instance.OpponentProfileTexture.mainTexture != null)
                    oppImage.mainTexture = MainMenuUI.instance.OpponentProfileTexture.mainTexture;
                Debug.Log("fghgnurhfng=======" + oppImage.mainTexture);
                // Fallback names are applied; oppName itself is read from the OpponentplayerName
                // label, not from FriendsListScript.opponentName.
                if (CONTROLLER.UserName == string.Empty)
                    CONTROLLER.UserName = "USER";
                if (FriendsListScript.opponentName == null)
                    FriendsListScript.opponentName = "OPPONENT";
                username.text = CONTROLLER.UserName;
                oppName.text = MainMenuUI.instance.OpponentplayerName.text;
                particleAnim.SetActive(true);
                ps = particleAnim.GetComponent<ParticleSystem>();
                ps.Play();
                Invoke("Stop", 0.8f);
                okbtn.SetActive(true);
                // The analytics event for winning without the opponent getting a turn is sent only
                // when an internet connection is detected.
                if (MainMenuUI.instance.checkTheInternet() && !MainMenuUI.instance.MainGameController.opponentGettingChance)
                {
                    AnalyticsController.Instance.logEvent("Won", "Won_Fact", "Without_Opponent_Chance");
                }
                // Only UnityException is caught, so other exception types from the match status
                // call pass through and stop the method.
                try
                {
                    if (CONTROLLER.isMultiPlayer && (!PhotonBoltScript.isMultiplayer) && (!MainMenuUI.instance.isFromPopup))
                    {
                        if (MainMenuUI.instance.GameClientInstance.photonGui != null)
                        {
                            // rejoinVariable1 is set to 1 and then passed to
                            // SetMatchStatusAndDisconnect, unless the popup panel is open.
                            MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable1 = 1;
                            if (!MainMenuUI.instance.obj_PopUp.popupPanel.activeSelf)
                            {
                                MainMenuUI.instance.SetMatchStatusAndDisconnect(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable1);
                            }
                        }
                    }
                    else if (MainMenuUI.instance.isFromPopup)
                    {
                        MainMenuUI.instance.isFromPopup = false;
                    }

                }
                catch (UnityException e)
                {
                    Debug.Log("Error:+" + e);
                }
            }
            ResultText.text = " YOU HAVE WON THE GAME!!!"; //winner of the game
            // Base rewards depend on the game mode and apply only outside multiplayer and
            // fake-player matches; the multiplayer total is added further down.
            if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
            {
                Debug.Log("alex.r;;;..4");

                // BlackWhite: coins are ten per point plus 100, and XP equals the score. A score
                // of 8 gives 180 coins and 8 XP.
                if (CONTROLLER.gameMode == "BlackWhite")
                {
                    winnerScore = Main.winnerScore;
                    coins = (winnerScore) * 10;

                    if (!CONTROLLER.isMultiPlayer)
                    {
                        coins = 100 + coins;
                    }
                    XP = winnerScore;
                    Debug.Log("Robinachive000====" + coins + "==" + winnerScore);
                }
                else if (CONTROLLER.gameMode == "FreeStyle")
                {
                    if (Main.winnerScore < 0)
                        Main.winnerScore = 1;
                    Debug.Log("points==");
                    winnerScore = Main.winnerScore;
                    Debug.Log("points==" + Main.winnerScore);
                    coins = (winnerScore) * 4;

                    if (!CONTROLLER.isMultiPlayer)
                    {
                        coins = 150 + coins;
                    }
                    XP = winnerScore;
                    Debug.Log("points==" + XP);
                    XP = winnerScore / 2;
                    Debug.Log("points==" + XP);

                }
                else if (CONTROLLER.gameMode == "Tournament")
                {
                    winnerScore = tournamentScript.Userval;
                    coins = (tournamentScript.Userval - 25) * 20;
                    if (!CONTROLLER.isMultiPlayer)
                        coins = 300 + coins;

                    XP = (tournamentScript.Userval - 25) * 4;
                }
                else if (CONTROLLER.gameMode == "Timer")
                {
                    winnerScore = Main.winnerScore;
                    if (!CONTROLLER.isMultiPlayer)
                    {
                        coins = 250;
                        XP = 20;
                    }
                }
            }

            Debug.Log("====" + coins + "==" + winnerScore);
            Debug.Log("CONTROLLER.KINGCORNERBOOL=================" + CONTROLLER.KINGCORNERBOOL);
            // Each bonus below adds 25 coins and sets its label to "25" or "0". Each flag is
            // cleared as it is counted so it pays only once; the four pocket flags are cleared
            // whether or not all four were hit.
            if (CONTROLLER.KINGCORNERBOOL)
            {
                coins = coins + 25;
                CONTROLLER.KINGCORNER = "1";
                CONTROLLER.KINGCORNERBOOL = false;
                Main.kingcorner = string.Empty;
                Main.kingbool = false;
                KOC.text = "25";
                KOCSingle.text = KOC.text;
            }
            else
            {
                KOC.text = "0";
                KOCSingle.text = KOC.text;
            }
            // The all-pockets bonus needs all four of the left, right, bottom and top flags set.
            if (Main.lefthole && Main.righthole && Main.bottomhole && Main.tophole)
            {
                coins = coins + 25;
                CONTROLLER.ALLCORNER = "1";
                Main.lefthole = false;
                Main.righthole = false;
                Main.bottomhole = false;
                Main.tophole = false;
                PAC.text = "25";
                PACSingle.text = PAC.text;
            }
            else
            {
                PAC.text = "0";
                PACSingle.text = PAC.text;
                Main.lefthole = false;
                Main.righthole = false;
                Main.bottomhole = false;
                Main.tophole = false;
            }
            Debug.Log("CONTROLLER.COVERQUEENBOOL=================" + CONTROLLER.COVERQUEENBOOL);
            if (CONTROLLER.COVERQUEENBOOL)
            {
                CONTROLLER.COVERQUEENBOOL = false;
                CONTROLLER.COVERQUEEN = "1";
                CTQ.text = "25";
                CTQSingle.text = CTQ.text;
                coins = coins + 25;
            }
            else
            {
                CTQ.text = "0";
                CTQSingle.text = CTQ.text;
            }
            Debug.Log("CONTROLLER.WHITESLAMBOOL=================" + CONTROLLER.WHITESLAMBOOL);
            Debug.Log("CONTROLLER.gameModeL=================" + CONTROLLER.gameMode);
            // Timer mode zeroes both slam labels before the slam checks.
            if (CONTROLLER.gameMode == "Timer")
            {
                BS.text = "0";
                WS.text = "0";
                WSSingle.text = "0";
                BSSingle.text = "0";
            }
            // Slam bonuses apply only in BlackWhite, and their BOOL flags are cleared only inside
            // these branches.
            if (CONTROLLER.WHITESLAMBOOL && CONTROLLER.gameMode == "BlackWhite")
            {
                CONTROLLER.WHITESLAMBOOL = false;
                Debug.Log("whiteslambool.....=======7");
                CONTROLLER.WHITESLAM = "1";
                Main.whiteslam = false;
                WS.text = "25";
                BS.text = "0";
                WSSingle.text = WS.text;
                BSSingle.text = "0";
                coins = coins + 25;
            }
            else
            {
                WS.text = "0";
                WSSingle.text = WS.text;
            }
            Debug.Log("CONTROLLER.BLACKSLAMBOOL=================" + CONTROLLER.BLACKSLAMBOOL);
            if (CONTROLLER.BLACKSLAMBOOL && CONTROLLER.gameMode == "BlackWhite")
            {
                CONTROLLER.BLACKSLAM = "1";
                CONTROLLER.BLACKSLAMBOOL = false;
                Main.blackslam = false;
                BS.text = "25";
                WS.text = "0";
                BSSingle.text = BS.text;
                WSSingle.text = "0";
                coins = coins + 25;
                Debug.Log("RobinBLACKSLAMBOOL====" + coins + "==" + CONTROLLER.BLACKSLAM);
            }
            else
            {
                BS.text = "0";
                BSSingle.text = BS.text;
            }

            CONTROLLER.MATCHRESULT = "1";
            // Win streak: a missing key starts it at 1; otherwise it is incremented. At 5 or more
            // the player gets 25 coins and the key is deleted, so the next win starts again at 1.
            // A stored 4 becomes 5 and earns the bonus; offlineStats deletes the key on a loss.
            if (PlayerPrefs.HasKey("WinStreak"))
            {
                int WinStreak = PlayerPrefs.GetInt("WinStreak");
                WinStreak++;
                PlayerPrefs.SetInt("WinStreak", WinStreak);
                if (WinStreak >= 5)
                {
                    CONTROLLER.WINSTREAK = "1";
                    PlayerPrefs.DeleteKey("WinStreak");
                    WonStreak.text = "25";
                    WonStreakSingle.text = WonStreak.text;
                    coins = coins + 25;
                }
                else
                {
                    WonStreak.text = "0";
                    WonStreakSingle.text = WonStreak.text;
                }
            }
            else
            {
                PlayerPrefs.SetInt("WinStreak", 1);
                WonStreak.text = "0";
                WonStreakSingle.text = WonStreak.text;
            }

            // Multiplayer and fake-player wins take their points from Main.winnerScore, add both
            // stakes to the coins and fix XP at 2. Stakes of 100 and 100 plus a king-corner bonus
            // give 225 coins.
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
            {
                winnerScore = Main.winnerScore;
                // The opponent's stake is read back from PlayerPrefs into CONTROLLER before it is
                // added.
                CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                coins = coins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                XP = 2;
            }

            UserPoints.text = winnerScore.ToString();
            UserPointsSingle.text = UserPoints.text;
            UserXPS.text = "+" + XP.ToString() + " XP";
            UserXPSSingle.text = UserXPS.text;
            UserCoins.text = "+" + coins.ToString() + " Coins";
            UserCoinsSingle.text = UserCoins.text;


            Debug.Log("points====" + UserPoints.text + "/" + UserPointsSingle.text + "/" + UserXPS.text + "/" +
            UserXPSSingle.text + "/" + UserCoins.text + "/" + UserCoinsSingle.text + "/" + MainMenuUI.instance.UserPointsPassAndplay.text +
            "/" + MainMenuUI.instance.AIPointsPassAndPlay.text + "/" + MainMenuUI.instance.isFrommpassandPlay + "/" + Main.winner);

            // In pass-and-play, when player two wins on points or on a tie with the queen covered
            // by "computer", every reward shown and counted is zeroed, so the device owner earns
            // nothing for that match.
            if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) < int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text) && MainMenuUI.instance.isFrommpassandPlay)
            {
                UserPoints.text = "0";
                UserPointsSingle.text = "0";
                UserXPS.text = "+0 XP";
                UserXPSSingle.text = UserXPS.text;
                UserCoins.text = "+0 Coins";
                UserCoinsSingle.text = "0";
                coins = 0;
                winnerScore = 0;
                XP = 0;
                Debug.Log("points====" + UserPoints.text + "/" + UserPointsSingle.text + "/" + UserXPS.text + "/" +
                UserXPSSingle.text + "/" + UserCoins.text + "/" + UserCoinsSingle.text);
            }
            else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "computer"))
            {
                UserPoints.text = "0";
                UserPointsSingle.text = "0";
                UserXPS.text = "+0 XP";
                UserXPSSingle.text = UserXPS.text;
                UserCoins.text = "+0 Coins";
                UserCoinsSingle.text = "0";
                coins = 0;
                winnerScore = 0;
                XP = 0;
                Debug.Log("points====" + UserPoints.text + "/" + UserPointsSingle.text + "/" + UserXPS.text + "/" +
                UserXPSSingle.text + "/" + UserCoins.text + "/" + UserCoinsSingle.text);
            }
            else if ((int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) == int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) && MainMenuUI.instance.isFrommpassandPlay && (Main.queenCoveredBy == "user"))
            {
                Debug.Log("points====" + UserPoints.text + "/" + UserPointsSingle.text + "/" + UserXPS.text + "/" +
                UserXPSSingle.text + "/" + UserCoins.text + "/" + UserCoinsSingle.text);
            }

            // Pending play-again data is passed to MainMenuUI before the totals are updated.
            if (CONTROLLER.playagainData != string.Empty)
            {
                MainMenuUI.instance.Playagain(CONTROLLER.playagainData);
            }
            Debug.Log("ffhfhhf." + (string)CONTROLLER.xpValue + " " + (string)CONTROLLER.coinsValue);

            // The stored XP and coin totals are strings, so they are parsed, increased by this
            // match's rewards and written back as strings. A non-numeric stored value makes
            // int.Parse throw before anything is saved.
            ObscuredInt UserXpValue = int.Parse((string)CONTROLLER.xpValue);
            ObscuredInt UserCoinsValue = int.Parse((string)CONTROLLER.coinsValue);

            UserXpValue = UserXpValue + XP;
            UserCoinsValue = UserCoinsValue + coins;

            CONTROLLER.xpValue = UserXpValue.ToString();

            // Both branches store the same coin total; they differ only in clearing
            // isfrompopupNew.
            if (MainMenuUI.instance.isfrompopupNew)
            {
                MainMenuUI.instance.isfrompopupNew = false;
                CONTROLLER.coinsValue = UserCoinsValue.ToString();
            }
            else
            {
                CONTROLLER.coinsValue = UserCoinsValue.ToString();
            }
            // This match's coin reward alone, not the new total, is reported to
            // offlineEarnedCoins.
            MainMenuUI.instance.offlineEarnedCoins(coins);

            // The result sync is skipped only for a pass-and-play match outside multiplayer where
            // the user winner object is hidden, which is the case where rewards were zeroed above.
            if (!userWinnerObj.activeSelf && MainMenuUI.instance.isFrommpassandPlay && !CONTROLLER.isMultiPlayer)
            {
            }
            else
                StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(XP));

            // The totals are also written to PlayerPrefs so they persist locally alongside the
            // synced values.
            PlayerPrefs.SetString("coinsValue", (string)CONTROLLER.coinsValue);
            PlayerPrefs.SetString("xpValue", (string)CONTROLLER.xpValue);
            // isDeclined is used once: when set it hides the ok button for this result and is then
            // cleared.
            if (!MainMenuUI.instance.isDeclined)
            {
                okbtn.SetActive(true);
            }
            else
            {
                okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==34");
                Debug.Log("bugFix===ar35");
                MainMenuUI.instance.isDeclined = false;
            }
        }
        else
        {

            // Repeat calls after SetScoreOnce is cleared skip the rewards and only apply the same
            // one-shot isDeclined and isFromPopup handling.
            if (!MainMenuUI.instance.isDeclined)
            {
                okbtn.SetActive(true);
            }
            else
            {
                okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==35");
                Debug.Log("bugFix===ar36");
                MainMenuUI.instance.isDeclined = false;
            }
            if (MainMenuUI.instance.isFromPopup)
            {
                MainMenuUI.instance.isFromPopup = false;
            }
        }


        // A result-screen analytics event named after the game mode is sent only when an internet
        // connection is detected; multiplayer and fake-player share the multiplayer event name.
        if (MainMenuUI.instance.checkTheInternet())
        {
            if (CONTROLLER.isMultiPlayer)
            {
                AnalyticsController.Instance.LogEvent("MultiPlayerResultScreen- " + CONTROLLER.gameMode, " Finished");
            }
            else if (CONTROLLER.FakePlayer)
            {
                AnalyticsController.Instance.LogEvent("MultiPlayerResultScreen- " + CONTROLLER.gameMode, " Finished");
            }
            else
                AnalyticsController.Instance.LogEvent("SinglePlayerResultScreen- " + CONTROLLER.gameMode, " Finished");
        }
        MainMenuUI.instance.RefreshAds();
    }
    /// <summary>
    /// Hides the tournament panels, makes the result page current and then shows the next-board
    /// prompt. The popup is turned off before being turned on, so it is always active when the
    /// method returns.
    /// </summary>
    public void showTheTournamentpopup()
    {
        TournamentTable.SetActive(false);
        LoserPlayAgain.SetActive(false);
        WonScreen.SetActive(false);
        Debug.Log("ghghhghhghghhhghghghghghg48979");
        TournamentPopup.SetActive(false);
        MainMenuUI.instance.obj_LandingPage.SetActive(false);
        MainMenuUI.instance.obj_Result.SetActive(true);
        CONTROLLER.CurrentPage = MainMenuUI.instance.obj_Result;

        TournamentPopup.SetActive(true);
        TournamentContent.text = "DO YOU WANT TO PLAY THE NEXT BOARD?";
    }
    /// <summary>
    /// Hides the next-board prompt without changing any other panel.
    /// </summary>
    public void closeTheTournamentPopup()
    {
        TournamentPopup.SetActive(false);
    }


    /// <summary>
    /// Blanks all four play-again labels. Update stops showing the ok button while playagainTxt
    /// holds a waiting message, so clearing it lets that check pass again.
    /// </summary>
    void waitingForOpponentReply()
    {
        MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
        MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
        MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
        MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
    }



    /// <summary>
    /// Handles the buttons of an unfinished tournament by parsing the tag of
    /// UICamera.selectedObject, the object the player last clicked. A tag that is not an integer
    /// makes int.Parse throw; integers other than 0, 1 and 2 do nothing.
    /// </summary>
    public void unfinishedTournament()
    {
        switch (int.Parse(UICamera.selectedObject.tag))
        {
            // Continue: shows the points table, resets and resumes the game at normal time scale,
            // and restores the tournament coin stored in PlayerPrefs. It then sets up the
            // tournament game screen and refreshes the table.
            case 0:

                tournamentScript.gameOnTournamentFinished.SetActive(false);
                Debug.Log("tornamentresult==========");
                TournamentPopup.SetActive(false);
                LoserPlayAgain.SetActive(false);
                WonScreen.SetActive(false);
                Debug.Log("ghghhghhghghhhghghghghghg4656");
                TournamentTable.SetActive(true);
                tournamentScript.updateonce = false;
                tournamentScript.ResultTitle.text = "TOURNAMENT";
                // The board is reset and action set to -1 before time scale is restored to 1, so
                // play resumes from a fresh state.
                Main.ResetTheGame();
                Main.action = -1;
                Time.timeScale = 1;
                Debug.Log("13 13 13 Time.timescale is 1");
                Main._ResumeTheGame();
                Debug.Log("resumeGame..8");
                string storedCoins = PlayerPrefs.GetString("TournamentCoin");
                MainMenuUI.instance.SelectedCoin = storedCoins;
                MainMenuUI.instance.SelectedGameType = "Tournament";
                isfromContinueTournament = true;
                MainMenuUI.instance.SetUIForGameScreen("Tournament");
                Debug.LogError("SetUIForGameScreen");
                if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                {
                    tournamentScript.updatePointInTableMulti();
                }
                else
                {
                    tournamentScript.updatePointInTable();
                    Debug.Log("localmultiplayer==updatepointsintable====2");
                }
                // Tournament details are hidden in pass-and-play and shown otherwise.
                if (MainMenuUI.instance.isFrommpassandPlay)
                {
                    tournamentScript.TournamentDetails.SetActive(false);
                }
                else
                {
                    tournamentScript.TournamentDetails.SetActive(true);
                }
                ResultAnim.SetActive(false);
                animPlayagn.text = string.Empty;
                waitingForOpponentReply();
                break;
            // Starting a new tournament needs at least 150 coins to reach the confirmation popup.
            // A stored total of "149" shows the insufficient-coins popup instead.
            case 1:

                if (int.Parse((string)CONTROLLER.coinsValue) >= 150)
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Starting a new tournament will reset your current progress. Do you wish to continue?", 1);
                    MainMenuUI.instance.obj_PopUp.btn1.text = "OK";
                    MainMenuUI.instance.obj_PopUp.btn3.text = "CANCEL";
                }
                else
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Insufficient Coins Pro!", 0);
                }
                break;
            // Leaves the tournament: hides the prompt and result page and opens the single or
            // multiplayer play panel.
            case 2:
                TournamentPopup.SetActive(false);
                MainMenuUI.instance.obj_Result.SetActive(false);
                Debug.Log("obj_resultscreen===deactive====20");
                MainMenuUI.instance.showSIngleOrMultiPlayerPlayPanel();
                break;

        }



    }

    /// <summary>
    /// Clears eight board rows across the result, pause and game-screen tables, so each
    /// TournamentMode label array needs at least eight entries. It also blanks the totals and
    /// deletes the saved progress keys for both solo and pass-and-play tournaments.
    /// </summary>
    public void clearTheTournament()
    {
        for (int i = 0; i < 8; i++)
        {
            tournamentScript.AITournamentPoints[i].text = string.Empty;
            tournamentScript.AITournamentPointsPause[i].text = string.Empty;
            tournamentScript.UserTournamentPoints[i].text = string.Empty;
            tournamentScript.UserTournamentPointsPause[i].text = string.Empty;

            tournamentScript.UserTournamentGameScreen[i].text = string.Empty;
            tournamentScript.AITournamentGameScreen[i].text = string.Empty;
        }
        tournamentScript.UserTotal.text = string.Empty;
        tournamentScript.AITotal.text = string.Empty;
        tournamentScript.UserTotalpause.text = string.Empty;
        tournamentScript.AITotalpause.text = string.Empty;

        PlayerPrefs.DeleteKey("TournamentBoardNoPassandPlay");
        PlayerPrefs.DeleteKey("TournamentBoardNo");
        PlayerPrefs.DeleteKey("TournamentUserPtPassandPlay");
        PlayerPrefs.DeleteKey("TournamentUserPt");
        PlayerPrefs.DeleteKey("TournamentAIPtPassandPlay");
        PlayerPrefs.DeleteKey("TournamentAIPt");
        PlayerPrefs.DeleteKey("UserBoard");
        PlayerPrefs.DeleteKey("AIBoard");
        PlayerPrefs.DeleteKey("TournamentCoin");
        PlayerPrefs.DeleteKey("TournamentCoin");
    }
    /// <summary>
    /// Resets the coin-colour choice UI to its starting state, wipes tournament progress and hides
    /// the result page. It then plays one of two animations before showing the colour selection
    /// panel.
    /// </summary>
    public void StartNewTournament()
    {
        MainMenuUI.instance.blacklabel.color = MainMenuUI.instance.blackColor;
        MainMenuUI.instance.freestylelabel.color = MainMenuUI.instance.whiteColoralpha;
        MainMenuUI.instance.BlackCoinbtn.group = 1;
        MainMenuUI.instance.WhiteCoinbtn.group = 1;
        MainMenuUI.instance.ok1.SetState(UIButtonColor.State.Normal, true);
        MainMenuUI.instance.ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
        clearTheTournament();
        LoserPlayAgain.SetActive(false);
        WonScreen.SetActive(false);
        Debug.Log("ghghhghhghghhhghghghghghg457888");
        MainMenuUI.instance.obj_Result.SetActive(false);
        Debug.Log("obj_resultscreen===deactive====21");

        // Random.Range with int arguments excludes 2, so a is 0 or 1 with equal chance.
        int a = UnityEngine.Random.Range(0, 2);

        if (a == 1)
            MainMenuUI.instance.StartTheAnimSriptLeftCoin(MainMenuUI.instance.BlackCoinbtn.gameObject, MainMenuUI.instance.WhiteCoinbtn.gameObject);
        else
            MainMenuUI.instance.StartTheAnimSriptTopCoin(MainMenuUI.instance.BlackCoinbtn.gameObject, MainMenuUI.instance.WhiteCoinbtn.gameObject);

        MainMenuUI.instance.obj_BlackWhiteSelectionPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the loss panel and buttons; in multiplayer the ok button is left in whatever state it
    /// had. It deletes the win streak so the next win restarts at 1, marks MATCHRESULT as "0" and
    /// syncs the result with 0 XP.
    /// </summary>
    public void offlineStats()
    {

        MainMenuUI.instance.obj_BGpanel.SetActive(true);
        LoserPlayAgain.SetActive(true);
        Homebtn.SetActive(true);
        animPlayagn.gameObject.SetActive(true);
        if (CONTROLLER.isMultiPlayer)
        {

        }
        else
        {
            okbtn.SetActive(true);
        }
        PlayerPrefs.DeleteKey("WinStreak");
        CONTROLLER.MATCHRESULT = "0";
        StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(0));

    }

    /// <summary>
    /// The result holder is shown before offlineStats so the loss panel inside it is visible.
    /// </summary>
    public void showLossScreen()
    {
        resultHolder.SetActive(true);
        offlineStats();
    }


    /// <summary>
    /// Mirrors lossResultstatisticsTrick with WON event names: challenge-a-friend sends the trick
    /// event only for MPGameMode 5, and other games log TS_WON plus at most one detailed event.
    /// </summary>
    public void wonResultstatisticsTrick()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_WON");
            if (CONTROLLER.MPGameMode == 5)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_Trick_WON");
                }
            }

        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("TS_WON");
            if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_EASY_WON");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_MED_WON");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_SP_HARD_WON");
            }

            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_LM_CRE_WON");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_LM_JOIN_WON");
            }
            else if (CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Trick_OM_WON");
            }
        }
    }


    /// <summary>
    /// Logs TN_WON, then one difficulty-specific parameter event for a solo home mode 2 game with
    /// gameModeIndex 0, 1 or 2.
    /// </summary>
    public void wonResultstatisticsTournamentSinglePlayer()
    {
        AnalyticsController.Instance.FirebaselogEventNew("TN_WON");
        if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_E_WON");
        }
        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_M_WON");
        }
        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_SP_H_WON");
        }
    }
    /// <summary>
    /// The two local branches need PhotonBoltScript.isMultiplayer. The last branch accepts any
    /// remaining multiplayer tournament, with no home mode or localMultiplayerMode test, so it also
    /// catches combinations the earlier branches skipped.
    /// </summary>
    public void wonResultstatisticsTournamentMultiPlayer()
    {
        AnalyticsController.Instance.FirebaselogEventNew("TN_WON");
        if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_CRE_WON");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_WON");
        }
        else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_JOIN_WON");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_WON");
        }
        else if (CONTROLLER.isMultiPlayer)
        {
            AnalyticsController.Instance.FirebaselogEvent("Tourn_OM_WON");
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_OM_WON");
        }
    }

    /// <summary>
    /// ShowTheResultScreen calls this on a Timer-mode win; it uses the same branch structure as
    /// lossResultstatisticsBlitz, including singleAndMultiplayerMode 2 for the online branch.
    /// </summary>
    public void wonResultstatisticsBlitz()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_WON");
            if (CONTROLLER.MPGameMode == 4)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_Blitz_WON");
                }
            }
        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("BZ_WON");
            if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_EASY_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_E_WON");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_MED_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_M_WON");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_SP_HARD_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_SP_H_WON");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_CRE_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_WON");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_JOIN_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_WON");
            }
            else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                AnalyticsController.Instance.FirebaselogEvent("Blitz_OM_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_OM_WON");
            }
        }
    }


    /// <summary>
    /// ShowTheResultScreen calls this on a non-Timer win. Solo and local branches send three events
    /// each: a plain one, one through FirebaselogEventNew and a parameter event. An online win
    /// sends QP_OM_WON through both plain methods.
    /// </summary>
    public void wonResultstatisticsQuickPlay()
    {
        if (CONTROLLER.isFromChallengeAFriend)
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_WON");
            if (CONTROLLER.MPGameMode == 1)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_BW_WON");
                }
            }
            else if (CONTROLLER.MPGameMode == 2)
            {
                if (CONTROLLER.isFromChallengeAFriend)
                {
                    AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE_WON");
                }
            }
        }
        else
        {
            AnalyticsController.Instance.FirebaselogEventNew("QP_WON");
            if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                Debug.Log("QP_won==");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_EASY_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_E_WON");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                Debug.Log("QP_won==1");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_MED_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_M_WON");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && !CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend)
            {
                Debug.Log("QP_won==2");
                AnalyticsController.Instance.FirebaselogEvent("QP_SP_HARD_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_SP_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_SP_H_WON");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                Debug.Log("QP_won==3");
                AnalyticsController.Instance.FirebaselogEvent("QP_LM_CRE_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_LM_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_WON");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend && PhotonBoltScript.isMultiplayer)
            {
                Debug.Log("QP_won==4");
                AnalyticsController.Instance.FirebaselogEvent("QP_LM_JOIN_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_LM_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_WON");
            }
            else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2 && CONTROLLER.isMultiPlayer && !MainMenuUI.instance.isLocalMultiplayer && !CONTROLLER.isFromChallengeAFriend)
            {
                Debug.Log("QP_won==5");
                AnalyticsController.Instance.FirebaselogEvent("QP_OM_WON");
                AnalyticsController.Instance.FirebaselogEventNew("QP_OM_WON");
                AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_OM_WON");
            }
        }
    }
}
