/*
 * Runs the per-turn countdown for the timer game mode. Each frame it drains a progress bar and
 * shows whole seconds, but only while the game is unpaused and the controller's action is 1, or 11
 * with a fake opponent. When the count falls to 1, online and fake-opponent games flip the shared
 * controlBy string, hand the strike over through the controller and refill the timer.
 * Pass-and-play swaps the striker and refills the timer 1.5 seconds later through resetTimer, and
 * any other game shows the result screen with the computer as winner. Pocketing a coin, signalled
 * through main.isCoinPockted, restarts the count at 16.
 */
using UnityEngine;

public class TimerBarScript : MonoBehaviour
{
    public GameController main;
    public UISprite foregroundSprite;
    public UIProgressBar scrollbarComponent;
    /// <summary>
    /// Seconds left in the turn; the first turn counts from 15, while every refill sets 16.
    /// </summary>
    public float timerval = 15.0f;
    /// <summary>
    /// Bar fill, counting down from 1; it is set back to 1 together with the timer when the turn
    /// expires.
    /// </summary>
    public float val = 1;
    public UILabel TimerTxt;
    public UILabel Timer;
    public GameObject ResultUI;
    public GameObject GameScreen;

    public GameObject BGpanel;

    public ResultScreen ResultScreenScript;
    /// <summary>
    /// A second GameController reference: Main is used for the strike hand-over and the winner,
    /// while main drives the action and coin checks.
    /// </summary>
    public GameController Main;
    /// <summary>
    /// Static guard shared by every instance; Update sets it and this class never clears it, so
    /// later expiries skip the hand-over unless it is reset.
    /// </summary>
    public static bool changeStrike;

    private void Start()
    {
        TimerTxt.color = new Color32(255, 255, 255, 255);
    }

    void Update()
    {
        if (!PhotonBoltScript.isPaused && CONTROLLER.isInGame)
        {
            if (main.action == 1 || (main.action == 11 && CONTROLLER.FakePlayer))
            {
                if (CONTROLLER.gameMode == "Timer")
                {
                    // Requiring an empty winner keeps the result screen from being triggered again
                    // on later frames once a winner is recorded.
                    if (MainMenuUI.instance.isFrommpassandPlay && CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.MainGameController.winner == string.Empty && !CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                    {
                        // Pass-and-play timer mode ends once the two players' combined points
                        // reach 30, and the player with more points is recorded as the winner.
                        if (MainMenuUI.instance.MainGameController.FreestyleUserPts + MainMenuUI.instance.MainGameController.FreestyleAIPts >= 30 && !CONTROLLER.isMultiPlayer)
                        {
                            // A tie goes to "user" because the comparison is strict, e.g. 15 to 15
                            // records the user with 15.
                            bool secondAhead = MainMenuUI.instance.MainGameController.FreestyleAIPts > MainMenuUI.instance.MainGameController.FreestyleUserPts;
                            MainMenuUI.instance.MainGameController.winner = secondAhead ? "computer" : "user";
                            MainMenuUI.instance.MainGameController.winnerScore = secondAhead ? MainMenuUI.instance.MainGameController.FreestyleAIPts : MainMenuUI.instance.MainGameController.FreestyleUserPts;
                            MainMenuUI.instance.SelectedGameType = "FreeStyle";
                            MainMenuUI.instance.obj_Result.SetActive(true);
                            MainMenuUI.instance.obj_GameScreen.SetActive(false);
                            MainMenuUI.instance.MainGameController.Resultui.ShowTheResultScreen();
                            Debug.Log("showtheresultscreen..");
                        }
                    }
                    // The countdown stops at 1 rather than 0, and the label truncates, so 1 is the
                    // last number shown.
                    if (timerval > 1)
                    {
                        TimerTxt.color = new Color32(255, 255, 255, 255);
                        timerval = timerval - Time.deltaTime;
                        var secs = timerval % 60;

                        #region colorControl

                        // Drains 1/16 of the bar per second, so the 15 seconds from a refill at 16
                        // down to 1 leave the bar at 1/16.
                        val = val - ((1.0f / 16.0f) * Time.deltaTime);
                        scrollbarComponent.value = val;
                        foregroundSprite.fillAmount = scrollbarComponent.value;

                        #endregion

                        TimerTxt.text = ((int)secs).ToString();
                        if (timerval <= 5)
                        {
                            TimerTxt.color = new Color32(233, 0, 0, 255);
                        }
                        // The flag is consumed here, so one pocketed coin grants one restart.
                        if (main.isCoinPockted)
                        {
                            main.isCoinPockted = false;
                            timerval = 16;
                        }
                    }
                    else
                    {
                        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                        {
                            if (!changeStrike)
                            {
                                // An empty controlBy is treated like "computer", so the first
                                // hand-over sets it to "user".
                                if (controlBy == "user")
                                {
                                    controlBy = "computer";
                                }
                                else
                                {
                                    controlBy = "user";
                                }
                                changeStrike = true;
                                // Action 111 is neither 1 nor 11, so this Update stops counting
                                // until the controller's action changes back.
                                main.action = 111;
                                Main.offtheGuide();
                                Main.ChangeStrikerScanReferences();
                                // Only for multiplayer sessions outside Photon with a real
                                // opponent. It packs the strike owner, board and shot state, the
                                // queen state, both point labels and both trick-shot values into a
                                // pipe-separated string led by "0", then hands it to
                                // SetMatchState.
                                if (!PhotonBoltScript.isMultiplayer && CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
                                {
                                    Debug.Log("checkcallStrikerReference==9" + MainMenuUI.instance.MainGameController.strikeBy);
                                    MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = "0" + "|" + MainMenuUI.instance.MainGameController.strikeBy + "|" + MainMenuUI.instance.MainGameController.boardAction + "|" + MainMenuUI.instance.MainGameController.shotNumber + "|" + MainMenuUI.instance.MainGameController.queenCoveredBy + "|" + MainMenuUI.instance.MainGameController.queenCoveringShot + "|" + MainMenuUI.instance.MainGameController.queenPocketedInThisTurn + "|" + MainMenuUI.instance.MainGameController.isQueenCoverd + "|" + MainMenuUI.instance.MainGameController.strikerAction + "|" + MainMenuUI.instance.UserPointsPassAndplay.text + "|" + MainMenuUI.instance.AIPointsPassAndPlay.text + "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser+ "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;
                                    MainMenuUI.instance.SetMatchState(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
                                }
                                Debug.Log("checkcallStrikerReference==8");
                            }
                            // Refilled on every expiry in these modes, even when changeStrike
                            // skipped the hand-over.
                            val = 1f;
                            timerval = 16;
                        }
                        else
                        {
                            // Only "user" and "computer" are swapped; any other value is left as
                            // is, though the striker references are still rescanned.
                            if (MainMenuUI.instance.isFrommpassandPlay && !timerReset)
                            {
                                if (MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "user")
                                {
                                    MainMenuUI.instance.MainGameController.strikeByForPassandPlay = "computer";
                                }
                                else if (MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer")
                                {
                                    MainMenuUI.instance.MainGameController.strikeByForPassandPlay = "user";
                                }
                                main.ChangeStrikerScanReferences();
                                if (MainMenuUI.instance.isFrommpassandPlay)
                                {
                                    // Setting timerReset makes the frames before the delayed
                                    // resetTimer return early at the branch below instead of
                                    // falling through to the result screen.
                                    Invoke("resetTimer", 1.5f);
                                    timerReset = true;
                                    return;
                                }
                                
                            }
                            else if (MainMenuUI.instance.isFrommpassandPlay && timerReset)
                            {
                                return;
                            }
                            // Only games that are neither online, fake-opponent nor pass-and-play
                            // reach this point; running out of time there is recorded as a
                            // computer win.
                            GameScreen.SetActive(false);
                            ResultUI.SetActive(true);
                            Main.winner = "computer";
                            TimerTxt.gameObject.SetActive(false);
                            ResultScreenScript.ShowTheResultScreen();
                            Debug.Log("showtheresultscreen..");
                        }
                    }
                }
            }
        }
    }

    private bool timerReset = false;
    /// <summary>
    /// Called by name through Invoke, so renaming it silently stops the delayed refill.
    /// </summary>
    private void resetTimer() {
        val = 1f;
        timerval = 16;
        timerReset = false;
    }

    /// <summary>
    /// Shared across instances and toggled only when the timer expires in online or fake-opponent
    /// games.
    /// </summary>
    public static string controlBy = string.Empty;

    /// <summary>
    /// For online and fake-opponent games, swaps the timer-mode panel for the opponent-side and
    /// coin widgets and shows the timer label; other games are left untouched.
    /// </summary>
    public void CheckForMultiplayerTimer()
    {
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            Debug.Log("nija111==");
            MainMenuUI.instance.TimerGameMode.SetActive(false);
            MainMenuUI.instance.passAndPlayOppSideUi.SetActive(true);
            MainMenuUI.instance.UserFreeStyleCoin.SetActive(true);
            MainMenuUI.instance.AIFreeStyleCoin.SetActive(true);
            TimerTxt.gameObject.SetActive(true);
        }
    }
}
