/*
 * Turns the result of each finished board into updated tournament standings, and at the end of a
 * tournament into a winner, rewards and follow-up screens. updatePointInTable serves single-player
 * and pass-and-play, and updatePointInTableMulti serves multiplayer. Both follow the same path:
 * highlight the board's row, rebuild Userval and AIVal by summing the '|'-separated per-board
 * points stored in PlayerPrefs, then either end the tournament (a side reaches the point target,
 * or eight boards are done) or prompt for the next board. After eight boards the side with more
 * board wins, counted under PlayerPrefs keys, takes the tournament, with total points as the
 * tiebreak. Rewards are added to the string balances on CONTROLLER, saved with ObscuredPrefs and
 * handed to MainMenuUI, while ContinueMatch swaps coin colours and first striker for the next
 * board and cleartheTournamentData wipes the tables and the non-multiplayer keys.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using valbeliaCrypto.PackData;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// State that carries from one board to the next lives in two places: fields here (Userval, AIVal,
/// the updateonce and resultPage flags, the reward amounts) and PlayerPrefs keys. The keys come in
/// three sets: plain names for single-player, names ending in PassandPlay for pass-and-play, and
/// names ending in Multi for multiplayer. A method reads only the set for its own mode, so the
/// three modes keep separate standings.
/// </summary>
public class TournamentMode : MonoBehaviour {
    //ScoreScreen side
    public UILabel gameOnScoreDiff;
    /// <summary>
    /// This label, gameOnScoreDiff above and the total, coins and finished-panel fields below make
    /// up the panel shown when a GameOn tournament ends. The difference label gets the user's total
    /// minus the opponent's, and the boards-left label gets 8 minus the board number. For example,
    /// a 17 to 9 finish after board 5 shows 8 and 3.
    /// </summary>
    public UILabel gameOnBoardsLeft;
    public UILabel gameOnBonusmultifier;
    public UILabel gameOnTotal;
    public UILabel gameOncoins;
    public GameObject gameOnTournamentFinished;

    /// <summary>
    /// Per-board point slots on the result screen, where slot i holds board i+1. The fill loops
    /// index these arrays by position in the stored '|'-separated string, and
    /// cleartheTournamentData clears eight slots, so each array needs at least eight elements.
    /// </summary>
    public UILabel[] UserTournamentPoints;
    /// <summary>
    /// Row backgrounds, one per board. The board being reported gets the highlight colour (234, 0,
    /// 1) and every other row gets the neutral colour (63, 67, 79), on both the result table and
    /// the pause table.
    /// </summary>
    public UISprite[] UserCurrentBG;
    public UILabel[] AITournamentPoints;
    public UISprite[] AICurrentBG;


    /// <summary>
    /// The GameController's winner string ("user", "computer" or empty) is read as the winner of
    /// the board just played. The branches that end a tournament then overwrite it with the
    /// tournament winner. Its winnerScore supplies the board's own points for the EarnedPoints
    /// label.
    /// </summary>
    public GameController main;

    public UILabel UserTotal, AITotal;
    /// <summary>
    /// Running totals of the user's and the opponent's board points. They are built with += over
    /// the stored per-board values, so they must be zero when a report starts. updatePointInTable
    /// and updatePointInTableMulti set them back to zero at the end of each run.
    /// </summary>
    public int Userval, AIVal;
    /// <summary>
    /// ResultText names the board just finished, EarnedPoints the points shown for it, and
    /// GainPoints how far the user is from the point target. The fields ending in Gameon carry the
    /// same text for the GameOn layout.
    /// </summary>
    public UILabel ResultText, EarnedPoints, GainPoints;
    public UILabel ResultTextGameon, EarnedPointsGameon, GainPointsGameon;
    public UILabel ResultTitle, content;
    /// <summary>
    /// TournamentCompleted is the end-of-tournament panel. TournamentDetails and
    /// TournamentDetailsGameon show the standings between boards; the multiplayer report uses the
    /// Gameon one when CONTROLLER.isMultiPlayer is set. Each report hides all three first and then
    /// switches on the one it needs.
    /// </summary>
    public GameObject TournamentCompleted;
    public GameObject TournamentDetails;
    public GameObject TournamentDetailsGameon;
    public GameObject TournamentTable;
    /// <summary>
    /// Pause-menu copies of the per-board slots, row backgrounds and totals. Every report writes
    /// these alongside the result-screen copies so both menus show the same standings.
    /// </summary>
    public UILabel[] UserTournamentPointsPause;
    public UISprite[] UserCurrentBGPause;
    public UILabel[] AITournamentPointsPause;
    public UISprite[] AICurrentBGPause;
    /// <summary>
    /// Coins and xp show the reward just granted, formatted as "+ N Coins" and "+ N XP".
    /// </summary>
    public UILabel UserTotalpause, AITotalpause, Coins, xp;
    /// <summary>
    /// Reward amounts for the current report, held as ObscuredInt so the anti-cheat library keeps
    /// them encoded in memory. They are added to the balances on CONTROLLER and set back to zero at
    /// the end of each completed report.
    /// </summary>
    ObscuredInt gamecoins = 0, gamexps = 0;
    /// <summary>
    /// Contest score for GameOn. A win shows it as a positive number; a loss saves, submits and
    /// shows its negation.
    /// </summary>
    ObscuredInt gameOnGamexps = 0;

    /// <summary>
    /// ResultScreen whose panels, buttons and statistics methods each report drives. Its okbtn and
    /// Homebtn are switched off while a finished tournament offers a new one, and switched back on
    /// once the result is settled.
    /// </summary>
    public ResultScreen resultscript;

    /// <summary>
    /// In-game scoreboard slots, one per board, written together with the result and pause copies.
    /// </summary>
    public UILabel[] UserTournamentGameScreen;
    public UILabel[] AITournamentGameScreen;
    /// <summary>
    /// Set true once a tournament result (win, loss or draw) has been shown. No method in this
    /// class sets it back to false.
    /// </summary>
    public bool isResultAppeared;

    //For Rescheduling the Match
    public bool updateonce;
    /// <summary>
    /// When true, the next report reads the stored per-board points without first checking that the
    /// key exists, and then clears the flag. When false, totals are rebuilt only if the key is
    /// present. updateonce, just above, lets each report run its main body once: it is set true on
    /// entry, and no method here clears it.
    /// </summary>
    public bool resultPage;

    /// <summary>
    /// Pass-and-play name labels, copied from MainMenuUI when a board ends. passAndPlayContent
    /// carries the pass-and-play board message and is blanked whenever that message does not apply.
    /// </summary>
    public UILabel player1Name, player2Name, passAndPlayContent;

    /// <summary>
    /// Copy of GameController.tossWonBy, set by ContinueMatch for the next board.
    /// </summary>
    public string tempTossWonBY;

    /// <summary>
    /// GameOn per-board statistics: one record per board, made of five '|'-separated fields and
    /// ended by '*'. Records are appended, and nothing in this class clears the string, so it grows
    /// across the boards of a tournament.
    /// </summary>
    public string gameOnMatchStats = string.Empty;

    /// <summary>
    /// Point target used by updatePointInTableMulti: 15 under GameOn, 25 otherwise.
    /// updatePointInTable uses a fixed 25 instead.
    /// </summary>
    private int maxPoints;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    //Score Table Calculation Update
    public void updatePointInTable() {
        // Reports the board just played in a single-player or pass-and-play tournament and decides
        // whether the tournament is over. The order is fixed: hide the won screens, highlight the
        // board row, rebuild Userval and AIVal, write the board messages, then take one of three
        // branches. The branches are: a side has 25 points, eight boards are done, or the
        // tournament goes on. A call made while updateonce is already true only hides the two won
        // screens.
        Debug.Log("updatepointinTable" + Userval + "/" + UserTotal.text);
        MainMenuUI.instance.MainGameController.ResultScreenScript.WonScreen.SetActive(false);
        Debug.Log("ghghhghhghghhhghghghghghg4354646");
        MainMenuUI.instance.MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive(false);
        // Runs the report once. Setting the flag at the top means a second call that arrives
        // before the screen closes does not credit the board or pay rewards twice.
        if (updateonce == false) {
            updateonce = true;
            // Puts the result screen back into a neutral state (play-again animation and buttons
            // on, loss and result animations off) before a branch below switches on what it needs.
            resultscript.animPlayagn.gameObject.SetActive(true);
            resultscript.LossObj.SetActive(false);
            resultscript.ResultAnim.SetActive(false);
            MainMenuUI.instance.MainGameController.ResultScreenScript.ShowreultOnce = false;
            MainMenuUI.instance.obj_BGpanel.SetActive(true);
            resultscript.WonScreen.SetActive(false);
            Debug.Log("ghghhghhghghhhghghghghghg476868");

            // All three tournament panels start hidden, and only the branch that fits switches one
            // back on.
            TournamentCompleted.SetActive(false);
            TournamentDetails.SetActive(false);
            TournamentDetailsGameon.SetActive(false);

            resultscript.animPlayagn.gameObject.SetActive(true);
            resultscript.okbtn.SetActive(true);
            resultscript.Homebtn.SetActive(true);

            // Board numbers are 1-based. GetInt returns 0 when the key is missing, which means no
            // board has finished yet and leads to the "have to play board 1" message.
            // Pass-and-play keeps its own counter under a separate key, and that counter replaces
            // the single-player one here.
            int boardCount = PlayerPrefs.GetInt("TournamentBoardNo");
            int boardCountPassandPlay = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");
            if (MainMenuUI.instance.isFrommpassandPlay) {
                boardCount = boardCountPassandPlay;
            }
            Debug.Log("tournamentboardnoPassandplay===" + boardCountPassandPlay);
            // Highlights the row of the current board and greys the rest. The loop index i is the
            // 1-based board number, so slot i-1 is coloured. A board number of 0 or above 8 leaves
            // every row grey. The two loops differ only in the stored number they compare against,
            // and both equal boardCount at this point.
            if (MainMenuUI.instance.isFrommpassandPlay) {
                for (int i = 1; i <= 8; i++) {
                    if (i != boardCountPassandPlay) {
                        AICurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                        AICurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                        UserCurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                        UserCurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                        continue;
                    }
                    else {
                        AICurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                        AICurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                        UserCurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                        UserCurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                        continue;
                    }
                }

            }
            else {
                for (int i = 1; i <= 8; i++) {
                    if (i != boardCount) {
                        AICurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                        AICurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                        UserCurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                        UserCurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                        continue;
                    }
                    else {
                        AICurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                        AICurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                        UserCurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                        UserCurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                        continue;
                    }
                }
            }

            // Rebuilds the totals from the stored per-board points. Each key holds one number per
            // finished board joined by '|', so "5|0|9" gives 14. The two strings are walked
            // together by index, so the user string needs at least as many entries as the opponent
            // string. Every entry must parse as an int; a missing key reads as an empty string,
            // which int.Parse rejects with a FormatException.
            if (resultPage) {
                resultPage = false;
                //User Total points
                string Usertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                string[] userTournamentPointSplit = Usertourn.Split('|');
                //Opponent Total points
                string OppTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                string[] oppTournamentPointSplit = OppTourn.Split('|');
                if (oppTournamentPointSplit.Length > 0) {
                    for (int i = 0; i < oppTournamentPointSplit.Length; i++) {
                        Userval = Userval + int.Parse(userTournamentPointSplit[i]);
                        AIVal = AIVal + int.Parse(oppTournamentPointSplit[i]);
                    }
                }
                else {
                    Userval = int.Parse(OppTourn);
                    AIVal = int.Parse(Usertourn);
                }
                // Totals go to both the result table and the pause table.
                UserTotal.text = Userval.ToString();
                UserTotalpause.text = Userval.ToString();

                AITotal.text = AIVal.ToString();
                AITotalpause.text = AIVal.ToString();
            }
            else {
                // Outside the resultPage case the totals are rebuilt only when this mode's user
                // key exists. Before the first board is stored they stay at zero, and the total
                // labels keep whatever text they had.
                if (MainMenuUI.instance.isFrommpassandPlay) {
                    if (PlayerPrefs.HasKey("TournamentUserPtPassandPlay")) {
                        string Usertourn = PlayerPrefs.GetString("TournamentUserPtPassandPlay");
                        string[] userTournamentPointSplit = Usertourn.Split('|');
                        string OppTourn = PlayerPrefs.GetString("TournamentAIPtPassandPlay");
                        string[] oppTournamentPointSplit = OppTourn.Split('|');
                        if (oppTournamentPointSplit.Length > 0) {
                            for (int i = 0; i < oppTournamentPointSplit.Length; i++) {
                                Userval = Userval + int.Parse(userTournamentPointSplit[i]);
                                AIVal = AIVal + int.Parse(oppTournamentPointSplit[i]);
                            }
                        }
                        else {
                            Userval = int.Parse(OppTourn);
                            AIVal = int.Parse(Usertourn);
                        }
                        UserTotal.text = Userval.ToString();
                        UserTotalpause.text = Userval.ToString();

                        AITotal.text = AIVal.ToString();
                        AITotalpause.text = AIVal.ToString();
                    }
                }
                else {
                    // Single-player rebuild under the plain keys. isFrommpassandPlay is false in
                    // this branch, so the ternaries below always pick the plain keys.
                    if (PlayerPrefs.HasKey("TournamentUserPt")) {

                        //User Total points
                        string Usertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                        string[] userTournamentPointSplit = Usertourn.Split('|');
                        //Opponent Total points
                        string OppTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                        string[] oppTournamentPointSplit = OppTourn.Split('|');
                        if (oppTournamentPointSplit.Length > 0) {
                            for (int i = 0; i < oppTournamentPointSplit.Length; i++) {
                                Userval = Userval + int.Parse(userTournamentPointSplit[i]);
                                AIVal = AIVal + int.Parse(oppTournamentPointSplit[i]);
                            }
                        }
                        else {
                            Userval = int.Parse(OppTourn);
                            AIVal = int.Parse(Usertourn);
                        }
                        UserTotal.text = Userval.ToString();
                        UserTotalpause.text = Userval.ToString();

                        AITotal.text = AIVal.ToString();
                        AITotalpause.text = AIVal.ToString();
                    }
                }
            }

            // Board 0 means nothing has been played yet. Otherwise the label names the finished
            // board, and boards 1, 3 and 6 send a progress event chosen by
            // CONTROLLER.gameModeIndex 0, 1 or 2; any other index sends nothing.
            if (boardCount == 0) {
                ResultText.text = "YOU HAVE \nTO PLAY\nBOARD 1";
                ResultTextGameon.text = "YOU HAVE \nTO PLAY\nBOARD 1";
            }
            else {
                ResultText.text = "YOU HAVE \nCOMPLETED\nBOARD " + boardCount;
                ResultTextGameon.text = "YOU HAVE \nCOMPLETED\nBOARD " + boardCount;

                if (boardCount == 1) {
                    if (CONTROLLER.gameModeIndex == 0) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 1) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 2) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                    }
                }
                else if (boardCount == 3) {
                    if (CONTROLLER.gameModeIndex == 0) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 1) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 2) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                    }
                }
                else if (boardCount == 6) {
                    if (CONTROLLER.gameModeIndex == 0) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 1) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                    }
                    else if (CONTROLLER.gameModeIndex == 2) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                    }
                }
            }

            // Shows the summed points and the gap to 25. For example, Userval 18 produces "Gain 7
            // more points to win the tournament".
            EarnedPoints.text = "YOU EARNED : " + Userval.ToString() + " POINTS";
            if (Userval < 26) {
                GainPoints.text = "Gain " + (25 - Userval) + " more points to \nwin the tournament";
                GainPointsGameon.text = "Gain " + (25 - Userval) + " more points to \nwin the tournament";
            }
            else {
                GainPoints.text = "Tournament Won";
                GainPointsGameon.text = "Tournament Won";
            }

            // First end condition: either side reaching 25 total points ends the tournament at
            // once, whatever the board number. The user is tested first, so if both reach 25 on
            // the same board the user wins.
            if (Userval >= 25 || AIVal >= 25) {
                // The between-board panels and both buttons are hidden, and the prompt offers a
                // new tournament. When CONTROLLER.FakePlayer is set, the prompt instead reports
                // that the opponent left.
                passAndPlayContent.text = string.Empty;
                TournamentDetails.SetActive(false);
                TournamentDetailsGameon.SetActive(false);
                resultscript.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==36");
                Debug.Log("bugFix===km37");
                resultscript.Homebtn.SetActive(false);
                Debug.Log("homebtn===km2");
                content.gameObject.SetActive(true);
                content.text = "DO YOU WANT TO START A NEW TOURNAMENT ?";
                if (CONTROLLER.FakePlayer) {
                    content.text = "Opponent has left the game.";
                }
                if (Userval >= 25) {
                    // Interstitial check used at every result. When the "spmatchrewardedvideo" key
                    // already exists, the ad is shown and a banner-ads event is logged; otherwise
                    // only the key is created. So the first result that reaches this check after
                    // the key is absent skips the ad, and later ones show it. The key stays in
                    // PlayerPrefs between sessions.
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }

                    // MATCHRESULT "1" and winner "user" record the tournament win. The winner
                    // value also steers the table block further down.
                    CONTROLLER.MATCHRESULT = "1";
                    main.winner = "user";
                    // Pass-and-play puts player 1's name, upper-cased, in the title; otherwise the
                    // title addresses the user directly.
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS WON THE TOURNAMENT";
                        TournamentCompleted.SetActive(true);
                    }
                    else {
                        ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                        TournamentCompleted.SetActive(true);
                    }

                    // Records won statistics on the result screen before the reward is worked out.
                    resultscript.wonResultstatisticsTournamentSinglePlayer();

                    // Rewards apply only when CONTROLLER.gameMode is "Tournament". Coins start at
                    // 20 per point above 25. Against a real or fake opponent both stakes are added
                    // and XP is a flat 5; alone, 300 coins are added and XP is 4 per point above
                    // 25. Example: Userval 28 alone gives 3 × 20 + 300 = 360 coins and 12 XP; with
                    // stakes of 100 each it gives 60 + 200 = 260 coins and 5 XP.
                    if (CONTROLLER.gameMode == "Tournament") {
                        gamecoins = (Userval - 25) * 20;
                        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                            CONTROLLER.OpponentBETAMOUNT = ObscuredPrefs.GetInt("OpponentBETAMOUNT");
                            gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                            gamexps = 5;
                        }
                        else {
                            gamecoins = 300 + gamecoins;
                            gamexps = (Userval - 25) * 4;
                        }

                        Coins.text = "+ " + gamecoins + " Coins";
                        xp.text = "+ " + gamexps + " XP";
                        // Balances are stored as decimal strings on CONTROLLER. Each one is
                        // parsed, raised by the reward, written back, and saved under "coinsValue"
                        // or "xpValue". A balance that is not numeric makes int.Parse throw before
                        // anything is saved.
                        ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                        ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                        CONTROLLER.xpValue = xps.ToString();
                        CONTROLLER.coinsValue = coins.ToString();
                        ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                        ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                        // The coin amount goes to offlineEarnedCoins and the XP to the
                        // SyncMatchResultFinal coroutine. That coroutine is hosted by this
                        // component, so it stops if this GameObject is deactivated or destroyed.
                        MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                        StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                        Debug.Log("tournamentResultPoints====7");
                    }

                    // Buttons come back once the reward is settled. isResultAppeared and
                    // resultscript.MatchCompleted mark the tournament as finished.
                    resultscript.animPlayagn.gameObject.SetActive(true);
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
                else {
                    // The opponent reached 25 first. After the same ad check, the loss title names
                    // player 2 in pass-and-play and addresses the user otherwise.
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS WON THE TOURNAMENT";
                    }
                    else {
                        ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                    }

                    // winner becomes "computer", so the table block below credits the board to the
                    // opponent. The loss screen appears only when GoogleRealTime.isSigned holds
                    // and the game is not pass-and-play.
                    resultscript.lossResultstatisticsTournamentSinglePlayer();

                    main.winner = "computer";
                    TournamentCompleted.SetActive(false);

                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;

                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);

                    if (GoogleRealTime.isSigned) {
                        if (!MainMenuUI.instance.isFrommpassandPlay) {
                            resultscript.showLossScreen();
                        }
                    }
                }
                // Fills all three tables from the stored strings and credits the board to
                // whichever side main.winner now names. The loop is bounded by the user string and
                // reads the opponent array at the same position. The opponent string therefore
                // needs at least as many entries, and neither string may have more entries than
                // the label arrays.
                if (main.winner == "user") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string playertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];

                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                    }

                    gameOnTournamentFinished.SetActive(false);
                    // The board messages change from "completed" to "won" in this block.
                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nWON\nBOARD " + boardCount;

                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    // EarnedPoints now shows the board's own score from main.winnerScore instead
                    // of the running total written earlier.
                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";

                    // UserBoard counts boards credited to the user, starting at 1 when the key is
                    // missing. Together with AIBoard it decides the tournament after eight boards.
                    if (PlayerPrefs.HasKey("UserBoard")) {
                        int userboard = PlayerPrefs.GetInt("UserBoard");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoard", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoard", 1);
                    }
                }
                else if (main.winner == "computer") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];

                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];

                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];

                    }
                    gameOnTournamentFinished.SetActive(false);
                    // Only ResultText gets the lost-board message here; ResultTextGameon keeps the
                    // "completed" text set earlier.
                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    if (PlayerPrefs.HasKey("AIBoard")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoard");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoard", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoard", 1);
                    }
                }
            }
            else if (boardCount >= 8) {
                passAndPlayContent.text = string.Empty;
                if (main.winner == "user") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string playertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];
                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }
                    // In pass-and-play the board message goes to passAndPlayContent under player
                    // 1's name; a board number of 0 would blank it. Outside pass-and-play,
                    // ResultText carries the message instead.
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        if (boardCount != 0) {
                            passAndPlayContent.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS \nWON\nBOARD " + boardCount;
                        }
                        else {
                            passAndPlayContent.text = string.Empty;
                        }
                    }
                    else {
                        ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    }

                    gameOnTournamentFinished.SetActive(false);
                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    // The board's own score from main.winnerScore replaces the running total in
                    // EarnedPoints before the user's board counter goes up.
                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    if (PlayerPrefs.HasKey("UserBoard")) {
                        int userboard = PlayerPrefs.GetInt("UserBoard");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoard", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoard", 1);
                    }
                }
                else if (main.winner == "computer") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }

                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];

                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];

                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];

                    }

                    gameOnTournamentFinished.SetActive(false);
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        if (boardCount != 0) {
                            passAndPlayContent.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS \nLOST\nBOARD " + boardCount;
                        }
                        else {
                            passAndPlayContent.text = string.Empty;
                        }
                    }
                    else {
                        ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    }
                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    if (PlayerPrefs.HasKey("AIBoard")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoard");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoard", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoard", 1);
                    }
                }
                else {
                    TournamentDetails.SetActive(false);
                    TournamentDetailsGameon.SetActive(false);

                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    for (int i = 0; i < playerTournArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }
                }

                // Whatever the last board's result, the tournament is now over. The between-board
                // panels and both buttons are hidden, and a new tournament is offered, unless
                // CONTROLLER.FakePlayer replaces the prompt with the opponent-left message.
                TournamentDetails.SetActive(false);
                TournamentDetailsGameon.SetActive(false);
                resultscript.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==37");
                Debug.Log("bugFix===km38");
                Debug.Log("homebtn===km3");
                resultscript.Homebtn.SetActive(false);
                content.gameObject.SetActive(true);
                content.text = "DO YOU WANT TO START A NEW TOURNAMENT ?";
                if (CONTROLLER.FakePlayer) {
                    content.text = "Opponent has left the game.";
                }

                // Decision after eight boards: the side with more board wins takes the tournament.
                // Equal board counts fall back to total points, and equal points give a draw.
                // Missing counters read as 0. Example: boards 4 to 4 with totals 20 to 17 gives
                // the user the tournament.
                int UserBoard = PlayerPrefs.GetInt("UserBoard");
                int AIBoard = PlayerPrefs.GetInt("AIBoard");
                if (UserBoard == AIBoard) {
                    // A draw is stored as winner "user". In Tournament mode it pays a flat 150
                    // coins and 2 XP through the same balance update as a win.
                    if (Userval == AIVal) {
                        ResultTitle.text = "DRAW";
                        main.winner = "user";
                        TournamentCompleted.SetActive(true);
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        if (CONTROLLER.gameMode == "Tournament") {
                            gamecoins = 150;
                            gamexps = 2;

                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                            ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                            ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                            CONTROLLER.xpValue = xps.ToString();
                            CONTROLLER.coinsValue = coins.ToString();
                            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                            ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                            MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                            StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                        }
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                    }
                    else if (Userval > AIVal) {
                        if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                            Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                            AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                        }
                        else {
                            PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                        }
                        CONTROLLER.MATCHRESULT = "1";
                        main.winner = "user";
                        // In pass-and-play the title names player 1. TournamentCompleted is
                        // switched on a few steps later in both cases.
                        if (MainMenuUI.instance.isFrommpassandPlay) {
                            ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS WON THE TOURNAMENT";
                            TournamentCompleted.SetActive(false);
                        }
                        else {
                            ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                            TournamentCompleted.SetActive(true);
                        }
                        resultscript.wonResultstatisticsTournamentSinglePlayer();
                        TournamentCompleted.SetActive(true);
                        gameOnTournamentFinished.SetActive(false);
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        if (CONTROLLER.gameMode == "Tournament") {
                            gamecoins = 300;
                            gamexps = 4;

                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                            ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                            ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                            CONTROLLER.xpValue = xps.ToString();
                            CONTROLLER.coinsValue = coins.ToString();
                            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                            ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                            MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                            StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                            Debug.Log("tournamentResultPoints====8");
                        }
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                    }
                    else if (Userval < AIVal) {
                        if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                            Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                            AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                        }
                        else {
                            PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                        }
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        if (MainMenuUI.instance.isFrommpassandPlay) {
                            ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS WON THE TOURNAMENT";
                        }
                        else {
                            ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                        }
                        resultscript.lossResultstatisticsTournamentSinglePlayer();
                        main.winner = "computer";
                        TournamentCompleted.SetActive(false);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                        if (!MainMenuUI.instance.isFrommpassandPlay) {
                            resultscript.showLossScreen();
                        }
                    }
                }
                else if (UserBoard > AIBoard) {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS WON THE TOURNAMENT";
                        TournamentCompleted.SetActive(true);
                    }
                    else {
                        ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                        TournamentCompleted.SetActive(true);
                    }
                    resultscript.wonResultstatisticsTournamentSinglePlayer();
                    TournamentCompleted.SetActive(true);
                    gameOnTournamentFinished.SetActive(false);
                    CONTROLLER.MATCHRESULT = "1";
                    main.winner = "user";
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    if (CONTROLLER.gameMode == "Tournament") {
                        if (Userval >= 25) {
                            gamecoins = (Userval - 25) * 20;
                            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                                // This branch reads the opponent's stake from PlayerPrefs, while
                                // the first end condition reads it from ObscuredPrefs.
                                CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                                gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                                gamexps = 5;
                            }
                            else {
                                gamecoins = 300 + gamecoins;
                                gamexps = (Userval - 25) * 4;
                            }
                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                        }
                        else {
                            gamecoins = 300;
                            gamexps = 4;
                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                        }
                        ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                        ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                        CONTROLLER.xpValue = xps.ToString();
                        CONTROLLER.coinsValue = coins.ToString();
                        ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                        ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                        MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                        StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                        Debug.Log("tournamentResultPoints====9");
                    }
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
                else {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    if (MainMenuUI.instance.isFrommpassandPlay) {
                        ResultTitle.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS WON THE TOURNAMENT";
                    }
                    else {
                        ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                    }
                    resultscript.lossResultstatisticsTournamentSinglePlayer();
                    main.winner = "computer";
                    TournamentCompleted.SetActive(false);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                    if (!MainMenuUI.instance.isFrommpassandPlay) {
                        resultscript.showLossScreen();
                    }
                }

                // main.winner now names the tournament winner. The tables are refilled from the
                // stored strings, and that side's board counter is increased.
                if (main.winner == "user") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string playertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];
                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    gameOnTournamentFinished.SetActive(false);
                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    if (PlayerPrefs.HasKey("UserBoard")) {
                        int userboard = PlayerPrefs.GetInt("UserBoard");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoard", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoard", 1);
                    }
                }
                else if (main.winner == "computer") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] playerTournArray = playerTourn.Split('|');
                    string[] AITournArray = AItourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }

                    gameOnTournamentFinished.SetActive(false);
                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    if (boardCount == 1) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board1completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board1completed" });
                        }
                    }
                    else if (boardCount == 3) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board3completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board3completed" });
                        }
                    }
                    else if (boardCount == 6) {
                        if (CONTROLLER.gameModeIndex == 0) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 1) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_MED", new string[] { "Tourn_SP_MED_Action", "Tourn_SP_MED_Board6completed" });
                        }
                        else if (CONTROLLER.gameModeIndex == 2) {
                            AnalyticsController.Instance.logEvent("Tourn_SP_HARD", new string[] { "Tourn_SP_HARD_Action", "Tourn_SP_HARD_Board6completed" });
                        }
                    }

                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    if (PlayerPrefs.HasKey("AIBoard")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoard");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoard", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoard", 1);
                    }
                }
            }
            else {

                TournamentCompleted.SetActive(false);
                content.text = "DO YOU WANT TO PLAY THE NEXT BOARD?";
                if (CONTROLLER.FakePlayer) {
                    content.text = "Opponent has left the game.";
                }
                if (!MainMenuUI.instance.isFrommpassandPlay) {
                    passAndPlayContent.text = string.Empty;
                    if (PlayerPrefs.HasKey("TournamentUserPt")) {
                        TournamentDetails.SetActive(true);
                    }
                }
                else if (MainMenuUI.instance.isFrommpassandPlay) {
                    // Pass-and-play picks the board winner by comparing the two point labels on
                    // MainMenuUI, not main.winner. A higher user label credits player 1 and
                    // UserBoard; anything else, including a tie, credits player 2 and AIBoard.
                    // Both labels must hold integers, or int.Parse throws.
                    player1Name.text = MainMenuUI.instance.passAndPlayPlayer1Name.text;
                    player2Name.text = MainMenuUI.instance.passAndPlayPlayer2Name.text;
                    if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) > int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text)) {
                        string playertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                        string[] playerTournamentArray = playertourn.Split('|');
                        string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                        string[] AITournArray = AItourn.Split('|');
                        for (int i = 0; i < playerTournamentArray.Length; i++) {
                            UserTournamentPoints[i].text = playerTournamentArray[i];
                            UserTournamentPointsPause[i].text = playerTournamentArray[i];
                            UserTournamentGameScreen[i].text = playerTournamentArray[i];

                            AITournamentPoints[i].text = AITournArray[i];
                            AITournamentPointsPause[i].text = AITournArray[i];
                            AITournamentGameScreen[i].text = AITournArray[i];

                        }
                        if (boardCount != 0) {
                            passAndPlayContent.text = player1Name.text + "\nWON\nBOARD " + boardCount;
                        }
                        else {
                            passAndPlayContent.text = string.Empty;
                        }

                        if (PlayerPrefs.HasKey("UserBoard")) {
                            int userboard = PlayerPrefs.GetInt("UserBoard");
                            userboard++;
                            PlayerPrefs.SetInt("UserBoard", userboard);
                        }
                        else {
                            PlayerPrefs.SetInt("UserBoard", 1);
                        }

                    }
                    else {
                        string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                        string[] AITournArray = AItourn.Split('|');

                        string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                        string[] playerTournArray = playerTourn.Split('|');

                        for (int i = 0; i < AITournArray.Length; i++) {
                            AITournamentPoints[i].text = AITournArray[i];

                            AITournamentPointsPause[i].text = AITournArray[i];
                            AITournamentGameScreen[i].text = AITournArray[i];

                            UserTournamentPoints[i].text = playerTournArray[i];

                            UserTournamentPointsPause[i].text = playerTournArray[i];
                            UserTournamentGameScreen[i].text = playerTournArray[i];

                        }
                        if (boardCount != 0) {
                            passAndPlayContent.text = player2Name.text + "\nWON\nBOARD " + boardCount;
                        }
                        else {
                            passAndPlayContent.text = string.Empty;
                        }
                        if (PlayerPrefs.HasKey("AIBoard")) {
                            int aiboard = PlayerPrefs.GetInt("AIBoard");
                            aiboard++;
                            PlayerPrefs.SetInt("AIBoard", aiboard);
                        }
                        else {
                            PlayerPrefs.SetInt("AIBoard", 1);
                        }
                    }
                }

                // Next, main.winner, as set by the game for this board, refreshes the tables and
                // the board counters in the same way as the other branches. Progress events for
                // boards 1, 3 and 6 use the easy-mode event names here, whatever the difficulty.
                if (main.winner == "user") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string playertourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];

                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                    }

                    gameOnTournamentFinished.SetActive(false);
                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    if (boardCount == 1) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                    }
                    else if (boardCount == 3) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                    }
                    else if (boardCount == 6) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                    }

                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    if (PlayerPrefs.HasKey("UserBoard")) {
                        int userboard = PlayerPrefs.GetInt("UserBoard");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoard", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoard", 1);
                    }
                }
                else if (main.winner == "computer") {
                    if (PlayerPrefs.HasKey("spmatchrewardedvideo")) {

                        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
                        AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_SINGLEPLAYER_ENDMATCH" });
                    }
                    else {
                        PlayerPrefs.SetString("spmatchrewardedvideo", "none");
                    }
                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];

                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];

                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];

                    }

                    gameOnTournamentFinished.SetActive(false);
                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    if (boardCount == 1) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board1completed" });
                    }
                    else if (boardCount == 3) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board3completed" });
                    }
                    else if (boardCount == 6) {
                        AnalyticsController.Instance.logEvent("Tourn_SP_EASY", new string[] { "Tourn_SP_EASY_Action", "Tourn_SP_EASY_Board6completed" });
                    }

                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    if (PlayerPrefs.HasKey("AIBoard")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoard");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoard", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoard", 1);
                    }
                }
                else {

                    // No winner is set for the board. Both between-board panels are hidden, and
                    // the tables are refreshed without crediting anyone.
                    TournamentDetails.SetActive(false);
                    TournamentDetailsGameon.SetActive(false);

                    string AItourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentAIPtPassandPlay") : PlayerPrefs.GetString("TournamentAIPt");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = (MainMenuUI.instance.isFrommpassandPlay) == true ? PlayerPrefs.GetString("TournamentUserPtPassandPlay") : PlayerPrefs.GetString("TournamentUserPt");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    for (int i = 0; i < playerTournArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }

                }

                // Next-board prompt. With a real or fake opponent it is blank under GameOn and
                // otherwise announces that board N+1 will start on its own; alone, it asks whether
                // to play board N+1. After board 3 that reads "DO YOU WANT TO PLAY BOARD 4 ?".
                if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                    if (CONTROLLER.isFromGameOn) {
                        content.text = string.Empty;
                    }
                    else {
                        content.text = "Board " + (boardCount + 1) + " will start in few seconds...";
                    }
                }
                else {
                    content.text = "DO YOU WANT TO PLAY BOARD " + (boardCount + 1) + " ?";
                }

            }

            // Clears the per-report state so the next report starts with zero totals, no winner
            // and no pending reward. The stored per-board strings and board counters stay in
            // PlayerPrefs.
            main.winner = string.Empty;
            Userval = 0;
            AIVal = 0;
            gamecoins = 0;
            gamexps = 0;
        }

    }

    /// <summary>
    /// Returns facno! by repeated multiplication. Any facno of 0 or below returns 1, because the
    /// loop does not run. The GameOn formulas pass 8 minus the board number minus 1 or 2, so after
    /// board 5 a win uses Factorial(2) = 2. int arithmetic is unchecked by default, so results past
    /// 12! would wrap around.
    /// </summary>
    public int Factorial(int facno) {
        int Result = 1;
        for (int counter = 1; counter <= facno; counter++)
            Result = Result * counter;

        return Result;
    }

    #region Tournament

    /// <summary>
    /// Logs, then asks the AdIntegrate singleton to show an interstitial.
    /// </summary>
    private void callInterstialAd() {
        Debug.Log("showTheInterestialAd..10");
        Singleton<AdIntegrate>.instance.DisplayInterestialAd();
    }

    /// <summary>
    /// Prepares the next board. It sets the aiming aids and speed for the difficulty, resets the
    /// board through GameController, swaps the user's coin colour and the first striker, and sets
    /// the pass-and-play camera. It clears main.winner, which the report methods read, so the
    /// board's result has to be reported before this runs.
    /// </summary>
    public void ContinueMatch() {
        // Difficulty, chosen by CONTROLLER.gameModeIndex outside multiplayer: 0 shows the target
        // and reflection aids at speed 30; 1 keeps the target aid and board deflection at speed
        // 12; 2 hides all three at speed 12. Multiplayer, or any other index, shows all three at
        // speed 12. Index 0 leaves the board deflection aid as it was.
        if (CONTROLLER.gameModeIndex == 0 && !CONTROLLER.isMultiPlayer) {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 30;
        }
        else if (CONTROLLER.gameModeIndex == 1 && !CONTROLLER.isMultiPlayer) {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(false);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 12;
        }
        else if (CONTROLLER.gameModeIndex == 2 && !CONTROLLER.isMultiPlayer) {
            GameController.instance.cointargetProjectionSkin.SetActive(false);
            GameController.instance.coinReflectionProjectionSkin.SetActive(false);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(false);
            GameController.instance.constantSpeed = 12;
        }
        else {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(true);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 12;
        }

        // The red coin markers are hidden and the winner is cleared before ResetTheGame, so the
        // fresh board starts with no result showing.
        MainMenuUI.instance.UserRedCoin.SetActive(false); MainMenuUI.instance.AIRedCoin.SetActive(false);
        main.winner = string.Empty;
        //restarts the game
        main.ResetTheGame();
        // Multiplayer clears both first-shot flags and sets tempNoCoin to -1; other modes set
        // firsthitPower to true.
        if (CONTROLLER.isMultiPlayer) {
            main.firsthitPower = false;
            main.ackFirstShot = false;
            main.tempNoCoin = -1;
        }
        else {
            main.firsthitPower = true;
        }
        main.pauseBtn.SetActive(true);
        Debug.Log("tournamentContinuematch===" + MainMenuUI.instance.SelectedCoin + "/" + MainMenuUI.instance.MainGameController.strikeBy);
        // Colours alternate every board: a SelectedCoin containing "Black" becomes "White", and
        // anything else becomes "Black". The side holding white then gets the toss and strikes
        // first, so the opening shot alternates too. Example: a user on black for board 2 plays
        // white on board 3, with tossWonBy and strikeBy set to "user".
        if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
            if (MainMenuUI.instance.SelectedCoin.Contains("Black")) {
                Debug.Log("tournamentContinuematch===1" + MainMenuUI.instance.SelectedCoin);
                MainMenuUI.instance.SelectedCoin = "White";

            }
            else {
                Debug.Log("tournamentContinuematch===2" + MainMenuUI.instance.SelectedCoin);
                MainMenuUI.instance.SelectedCoin = "Black";
            }
            // User on black: black markers for the user and white for the opponent, in both the
            // normal and the pass-and-play HUDs. The opponent becomes MY_TEAM and strikes first.
            if (MainMenuUI.instance.SelectedCoin.Contains("Black")) {
                Debug.Log("tournamentContinuematch===3" + MainMenuUI.instance.SelectedCoin);
                MainMenuUI.instance.UserBlackCoin.SetActive(true);
                MainMenuUI.instance.AIWhiteCoin.SetActive(true);

                MainMenuUI.instance.UserBlackCoinPassplay.SetActive(true);
                MainMenuUI.instance.AIWhiteCoinPassplay.SetActive(true);

                MainMenuUI.instance.AIBlackCoin.SetActive(false);
                MainMenuUI.instance.UserWhiteCoin.SetActive(false);
                MainMenuUI.instance.AIBlackCoinPassplay.SetActive(false);
                MainMenuUI.instance.UserWhiteCoinPassplay.SetActive(false);

                MainMenuUI.instance.MainGameController.tossWonBy = "computer";
                Debug.Log("osswonby====3456....19");
                tempTossWonBY = MainMenuUI.instance.MainGameController.tossWonBy;
                CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
                CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
                CONTROLLER.USERCOIN = CONTROLLER.BLACK;
                CONTROLLER.AICOIN = CONTROLLER.WHITE;

                MainMenuUI.instance.MainGameController.userCoin = "black";
                MainMenuUI.instance.MainGameController.computerCoin = "white";
                MainMenuUI.instance.MainGameController.strikeBy = "computer";
            }
            else {
                // User on white: the mirror image, with the user as MY_TEAM, holding the toss and
                // striking first.
                Debug.Log("tournamentContinuematch===4" + MainMenuUI.instance.SelectedCoin);
                MainMenuUI.instance.AIBlackCoin.SetActive(true);
                MainMenuUI.instance.UserWhiteCoin.SetActive(true);

                MainMenuUI.instance.AIBlackCoinPassplay.SetActive(true);
                MainMenuUI.instance.UserWhiteCoinPassplay.SetActive(true);

                MainMenuUI.instance.UserBlackCoin.SetActive(false);
                MainMenuUI.instance.AIWhiteCoin.SetActive(false);
                MainMenuUI.instance.UserBlackCoinPassplay.SetActive(false);
                MainMenuUI.instance.AIWhiteCoinPassplay.SetActive(false);


                MainMenuUI.instance.MainGameController.tossWonBy = "user";
                Debug.Log("osswonby====3456....20");
                tempTossWonBY = MainMenuUI.instance.MainGameController.tossWonBy;


                CONTROLLER.MY_TEAM = CONTROLLER.USER;
                CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
                CONTROLLER.USERCOIN = CONTROLLER.WHITE;
                CONTROLLER.AICOIN = CONTROLLER.BLACK;
                MainMenuUI.instance.MainGameController.userCoin = "white";
                MainMenuUI.instance.MainGameController.computerCoin = "black";
                MainMenuUI.instance.MainGameController.strikeBy = "user";
            }
        }
        //Pass and play mode
        Debug.Log("tournamentcontinuematch====passandplay" + MainMenuUI.instance.isFrommpassandPlay);
        // Pass-and-play camera. Mode 1 sets the holder's pitch to 90 degrees and keeps yaw and
        // roll. Mode 2 sets the pitch to 49 and then turns the yaw to 0 over 1.5 seconds with a
        // linear iTween. Any other mode leaves the camera as it is.
        if (MainMenuUI.instance.isFrommpassandPlay) {
            Debug.Log("tournamentcontinuematch====passandplay===1");
            if (CONTROLLER.passAndPlayMode == 1) {
                Debug.Log("tournamentcontinuematch====passandplay===2");
                MainMenuUI.instance.SetTheGameScreenForPassAndPlay();
                Debug.LogError("setthegamescreenforpassandplay==");
                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                MainMenuUI.instance.passAndPlayOppSideUi.SetActive(true);
            }
            else if (CONTROLLER.passAndPlayMode == 2) {
                Debug.Log("tournamentcontinuematch====passandplay===3");
                MainMenuUI.instance.SetTheGameScreenForPassAndPlay();
                Debug.LogError("setthegamescreenforpassandplay==");
                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                MainMenuUI.instance.passAndPlayOppSideUi.SetActive(true);
            }
        }
    }

    //Score Table Update Inspite of left the game
    public void updatePointsWhenopponentleftInGameOn() {
        // Ends a multiplayer tournament as a user win when the opponent leaves, whatever the
        // scores. Unlike the two table reports it has no updateonce guard and does not reset
        // Userval or the reward fields, so each call grants the reward. Setting isInGame to false
        // first marks play as over.
        CONTROLLER.isInGame = false;
        int boardCount;
        // The board number comes from the multiplayer counter, or 0 if it is absent. Boards left
        // is 8 minus it, so 3 boards played leaves "5".
        if (PlayerPrefs.HasKey("TournamentBoardNoMulti")) {
            boardCount = PlayerPrefs.GetInt("TournamentBoardNoMulti");
        }
        else {
            boardCount = 0;
        }
        Debug.Log("updatepointsmultigameon..1" + CONTROLLER.isFromGameOn);
        ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
        CONTROLLER.MATCHRESULT = "1";
        main.winner = "user";

        //Fill the empty board scores with a dash
        for (int i = 0; i < 8; i++) {
            if (UserTournamentPoints[i].text == string.Empty || UserTournamentPoints[i].text == null) {
                UserTournamentPoints[i].text = "-";
            }
            if (AITournamentPoints[i].text == string.Empty || AITournamentPoints[i].text == null) {
                AITournamentPoints[i].text = "-";
            }
        }
        UserTotal.text = "-";
        AITotal.text = "-";

        string gameOnDiff = "-";
        string gameOnleft = (8 - boardCount).ToString();

        // GameOn shows only its finished panel, with "-" as the score difference and the number of
        // boards left.
        if (CONTROLLER.isFromGameOn) {
            gameOnTournamentFinished.SetActive(true);
            TournamentCompleted.SetActive(false);
            TournamentDetails.SetActive(false);
            TournamentDetailsGameon.SetActive(false);
            gameOnScoreDiff.text = gameOnDiff;//Difference
            gameOnBoardsLeft.text = gameOnleft;
        }

        Debug.Log("updatepointsmultigameon..2" + CONTROLLER.isFromGameOn);

        // Reward in Tournament mode. Against a real or fake opponent the user takes both stakes,
        // so stakes of 100 and 100 give 200 coins. Under GameOn the contest score is a fixed 250
        // and normal XP is 0; otherwise XP is 5. Alone, it pays 300 coins plus 4 XP per point
        // above 25, using whatever Userval holds at the time.
        if (CONTROLLER.gameMode == "Tournament") {
            gamecoins = 0;
            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                if (CONTROLLER.isFromGameOn) {
                    gameOnGamexps = 250;
                    // The contest score is saved through EncryptionService, wrapped in a PackData
                    // under the given key, and then shown on the GameOn panel.
                    EncryptionService.instance.SaveToPlayerPrefs(new PackData(gameOnGamexps), "Black");
                    gameOnTotal.text = gameOnGamexps.ToString() + " XP";
                    gameOncoins.text = "+" + gamecoins + " Coins";
                    gamexps = 0;
                }
                else {
                    gamexps = 5;
                }
            }
            else {
                gamecoins = 300 + gamecoins;
                gamexps = (Userval - 25) * 4;
            }
            Debug.Log("updatepointsmultigameon..3" + CONTROLLER.isFromGameOn);

            Coins.text = "+ " + gamecoins + " Coins";
            xp.text = "+ " + gamexps + " XP";
            // The same balance update as the single-player rewards: parse, add, write back, save,
            // then pass the coins to offlineEarnedCoins.
            ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
            ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
            CONTROLLER.xpValue = xps.ToString();
            CONTROLLER.coinsValue = coins.ToString();
            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
            ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
            MainMenuUI.instance.offlineEarnedCoins(gamecoins);
            // GameOn submits the contest score and logs a contest win; other multiplayer records
            // won statistics. SyncMatchResultFinal runs in both cases, with 0 XP under GameOn.
            if (CONTROLLER.isFromGameOn) {
                Debug.Log("tournamentResultPoints====");
                StartCoroutine(MainMenuUI.instance.submitScoreGameOn(gameOnGamexps));
                AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Win" });
            }
            else
                resultscript.wonResultstatisticsTournamentMultiPlayer();
            Debug.Log("tournamentResultPoints====1");
            StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
        }
        Debug.Log("updatepointsmultigameon..4" + CONTROLLER.isFromGameOn);

        // Only the home button is switched on. isResultAppeared and MatchCompleted mark the
        // tournament as finished.
        resultscript.Homebtn.SetActive(true);
        isResultAppeared = true;
        resultscript.MatchCompleted = true;
    }

    //For Multiplayer
    public void updatePointInTableMulti() {

        // Multiplayer counterpart of updatePointInTable. It uses the Multi keys and a point target
        // of 15 under GameOn or 25 otherwise. The GameOn statistics append and the won-screen
        // hiding run on every call, while the report itself runs once while updateonce is false.
        // The closing GameOn check after the report also runs on every call.
        if (CONTROLLER.isFromGameOn) {
            // Appends one record for the board: "1" when the user is MY_TEAM and "0" otherwise,
            // then the user's pocketed coins, the opponent's pocketed coins, the user's coins
            // pocketed by the opponent, and redCoinPocket. An example record is "1|5|3|1|2*". The
            // first two counters and redCoinPocket are then reset before the next board.
            if (CONTROLLER.MY_TEAM == CONTROLLER.USER) {
                gameOnMatchStats += "1" + "|" + CONTROLLER.noOfPocketedMyCoins +
                    "|" + CONTROLLER.noOfPocketedOppCoins + "|" + CONTROLLER.noOfPocketedMyCoinsByoppenent +
                    "|" + CONTROLLER.redCoinPocket + "*";
                CONTROLLER.noOfPocketedMyCoins = 0;
                CONTROLLER.noOfPocketedOppCoins = 0;
                CONTROLLER.redCoinPocket = "2";
                Debug.Log("matchstatus=====ddbwufuwhfhwhfuwhfu" + gameOnMatchStats);
            }
            else {
                gameOnMatchStats += "0" + "|" + CONTROLLER.noOfPocketedMyCoins + "|" +
                    CONTROLLER.noOfPocketedOppCoins + "|" + CONTROLLER.noOfPocketedMyCoinsByoppenent +
                    "|" + CONTROLLER.redCoinPocket + "*";
                CONTROLLER.noOfPocketedMyCoins = 0;
                CONTROLLER.noOfPocketedOppCoins = 0;
                CONTROLLER.redCoinPocket = "2";
                Debug.Log("matchstatus=====ddbwufuwhfhwhfuwhfu" + gameOnMatchStats);
            }
        }

        Debug.Log("updatepointsmultigameon.." + CONTROLLER.isFromGameOn);
        MainMenuUI.instance.MainGameController.ResultScreenScript.WonScreen.SetActive(false);
        Debug.Log("ghghhghhghghhhghghghghghg4799700");
        MainMenuUI.instance.MainGameController.ResultScreenScript.WonScreenSinglePlayer.SetActive(false);

        // The target drops to 15 for GameOn and stays at 25 otherwise. The gain label and both end
        // checks below use it.
        if (CONTROLLER.isFromGameOn) //Quick start needed board size 15
        {
            maxPoints = 15;
        }
        else {
            maxPoints = 25;
        }

        // The report body runs once. The flag is set after the result screen reset, so a second
        // call skips everything down to the closing GameOn check.
        if (updateonce == false) {
            Debug.Log("updatePointInTableMulti 000::");
            resultscript.animPlayagn.gameObject.SetActive(true);
            MainMenuUI.instance.obj_BGpanel.SetActive(true);
            resultscript.LossObj.SetActive(false);
            resultscript.ResultAnim.SetActive(false);
            resultscript.WonScreen.SetActive(false);
            Debug.Log("ghghhghhghghhhghghghghghg4121213");
            updateonce = true;
            TournamentCompleted.SetActive(false);
            gameOnTournamentFinished.SetActive(false);
            TournamentDetails.SetActive(false);
            TournamentDetailsGameon.SetActive(false);

            resultscript.okbtn.SetActive(true);
            resultscript.Homebtn.SetActive(true);

            // The board number comes from TournamentBoardNoMulti, 0 if absent, and drives the row
            // highlight just as in single-player.
            int boardCount = PlayerPrefs.GetInt("TournamentBoardNoMulti");
            Debug.Log("updatePointInTableMulti BoardNo::" + boardCount);
            for (int i = 1; i <= 8; i++) {
                if (i != boardCount) {
                    AICurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                    AICurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                    UserCurrentBG[i - 1].color = new Color32(63, 67, 79, 255);
                    UserCurrentBGPause[i - 1].color = new Color32(63, 67, 79, 255);

                    continue;
                }
                else {
                    AICurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                    AICurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                    UserCurrentBG[i - 1].color = new Color32(234, 0, 1, 255);
                    UserCurrentBGPause[i - 1].color = new Color32(234, 0, 1, 255);

                    continue;
                }
            }

            // Rebuilds the totals from the Multi keys in the same '|'-separated format. With
            // resultPage set the keys are read without checking, so an absent key makes int.Parse
            // throw; otherwise the totals stay at zero until the user key exists.
            if (resultPage) {
                resultPage = false;
                //User Total points
                string Usertourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                string[] userTournamentPointSplit = Usertourn.Split('|');
                //Opponent Total points
                string OppTourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                string[] oppTournamentPointSplit = OppTourn.Split('|');
                if (oppTournamentPointSplit.Length > 0) {
                    for (int i = 0; i < oppTournamentPointSplit.Length; i++) {
                        Userval = Userval + int.Parse(userTournamentPointSplit[i]);
                        AIVal = AIVal + int.Parse(oppTournamentPointSplit[i]);
                    }
                }
                else {
                    Userval = int.Parse(OppTourn);
                    AIVal = int.Parse(Usertourn);
                }
                UserTotal.text = Userval.ToString();
                UserTotalpause.text = Userval.ToString();

                AITotal.text = AIVal.ToString();
                AITotalpause.text = AIVal.ToString();
            }
            else {
                if (PlayerPrefs.HasKey("TournamentUserPtMulti")) {

                    //User Total points
                    string Usertourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] userTournamentPointSplit = Usertourn.Split('|');
                    //Opponent Total points
                    string OppTourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] oppTournamentPointSplit = OppTourn.Split('|');
                    if (oppTournamentPointSplit.Length > 0) {
                        for (int i = 0; i < oppTournamentPointSplit.Length; i++) {
                            Userval = Userval + int.Parse(userTournamentPointSplit[i]);
                            AIVal = AIVal + int.Parse(oppTournamentPointSplit[i]);
                        }
                    }
                    else {
                        Userval = int.Parse(OppTourn);
                        AIVal = int.Parse(Usertourn);
                    }
                    UserTotal.text = Userval.ToString();
                    UserTotalpause.text = Userval.ToString();

                    AITotal.text = AIVal.ToString();
                    AITotalpause.text = AIVal.ToString();
                }
            }

            // The gap is measured against maxPoints, so under GameOn, Userval 9 produces "Gain 6
            // more points to win the tournament".
            EarnedPoints.text = "YOU EARNED : " + Userval.ToString() + " POINTS";
            if (Userval < 26) {
                GainPoints.text = "Gain " + (maxPoints - Userval) + " more points to \nwin the tournament";
                GainPointsGameon.text = "Gain " + (maxPoints - Userval) + " more points to \nwin the tournament";
            }
            else {
                GainPoints.text = "Tournament Won";
                GainPointsGameon.text = "Tournament Won";
            }
            Debug.Log("updatePointInTableMulti Userval::" + Userval + "::" + AIVal);
            // Reaching the point target ends the tournament for either side. The user is tested
            // first, so the user wins if both reach it on the same board.
            if (Userval >= maxPoints || AIVal >= maxPoints) {
                TournamentDetails.SetActive(false);
                TournamentDetailsGameon.SetActive(false);
                content.gameObject.SetActive(true);
                content.text = "DO YOU WANT TO PLAY AGAIN?";
                if (Userval >= maxPoints) {
                    ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                    CONTROLLER.MATCHRESULT = "1";
                    main.winner = "user";
                    // difference is the user's total minus the opponent's, negative on a loss, and
                    // boards left is 8 minus the board number. Under GameOn both fill the finished
                    // panel; otherwise TournamentCompleted is shown instead.
                    string difference = (Userval - AIVal).ToString();
                    string gameOnleft = (8 - boardCount).ToString();
                    if (CONTROLLER.isFromGameOn) {
                        gameOnTournamentFinished.SetActive(true);
                        TournamentCompleted.SetActive(false);
                        gameOnScoreDiff.text = difference;//Difference
                        gameOnBoardsLeft.text = gameOnleft;
                    }
                    else {
                        TournamentCompleted.SetActive(true);
                        gameOnTournamentFinished.SetActive(false);
                    }

                    // Coins are 20 per point above 25, plus both stakes for a real or fake
                    // opponent. Under GameOn the contest score is (Userval − 14) × 4 + Factorial(8
                    // − board − 1) × 12.5, cast to int, and normal XP is 0. Example: Userval 16
                    // after board 5 gives 8 + 2 × 12.5 = 33. Outside GameOn, XP is a flat 5;
                    // alone, the single-player formula applies.
                    if (CONTROLLER.gameMode == "Tournament") {
                        gamecoins = (Userval - 25) * 20;

                        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                            CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                            gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                            if (CONTROLLER.isFromGameOn) {
                                int factoBoardcout = Factorial(8 - boardCount - 1);
                                double result = ((Userval - 14) * 4) + (factoBoardcout * 12.5f);
                                gameOnGamexps = (int)result;
                                EncryptionService.instance.SaveToPlayerPrefs(new PackData(gameOnGamexps), "Black");
                                gameOnTotal.text = gameOnGamexps.ToString() + " XP";
                                gameOncoins.text = "+" + gamecoins + " Coins";
                                gamexps = 0;
                            }
                            else {
                                gamexps = 5;
                            }
                        }
                        else {
                            gamecoins = 300 + gamecoins;
                            gamexps = (Userval - 25) * 4;
                        }


                        Coins.text = "+ " + gamecoins + " Coins";
                        xp.text = "+ " + gamexps + " XP";

                        ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                        ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                        CONTROLLER.xpValue = xps.ToString();
                        CONTROLLER.coinsValue = coins.ToString();
                        ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                        ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                        MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                        // GameOn submits the contest score and logs a contest win; otherwise won
                        // statistics are recorded. SyncMatchResultFinal runs either way with
                        // gamexps, which is 0 under GameOn.
                        if (CONTROLLER.isFromGameOn) {
                            Debug.Log("tournamentResultPoints====");
                            StartCoroutine(MainMenuUI.instance.submitScoreGameOn(gameOnGamexps));
                            AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Win" });
                        }
                        else
                            resultscript.wonResultstatisticsTournamentMultiPlayer();
                        Debug.Log("tournamentResultPoints====1");
                        StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                    }
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
                else {
                    // The opponent reached the target first. The title, winner and GameOn panel
                    // are set just as for a win, but with the difference negative.
                    content.text = "DO YOU WANT TO PLAY AGAIN?";
                    ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                    main.winner = "computer";
                    string difference = (Userval - AIVal).ToString();
                    string gameOnleft = (8 - boardCount).ToString();
                    if (CONTROLLER.isFromGameOn) {
                        gameOnTournamentFinished.SetActive(true);
                        TournamentCompleted.SetActive(false);
                        gameOnScoreDiff.text = difference;//Difference
                        gameOnBoardsLeft.text = gameOnleft;
                    }
                    else {
                        TournamentCompleted.SetActive(false);
                        gameOnTournamentFinished.SetActive(false);
                    }
                    // Loss handling runs only when GoogleRealTime.isSigned holds. The loss screen
                    // is shown, and under GameOn a penalty of (AIVal − Userval) × 2 + Factorial(8
                    // − board − 2) × 12.5 is cast to int, then saved, submitted and shown as a
                    // negative number with no coins. Example: 15 to 9 after board 5 gives 12 +
                    // 12.5 = 24.5, recorded as −24.
                    if (GoogleRealTime.isSigned) {
                        resultscript.showLossScreen();
                        if (CONTROLLER.isFromGameOn) {
                            int factoBoardcout = Factorial(8 - boardCount - 2);
                            double result = ((AIVal - Userval) * 2) + (factoBoardcout * 12.5);
                            gameOnGamexps = (int)result;
                            EncryptionService.instance.SaveToPlayerPrefs(new PackData(-(gameOnGamexps)), "Black");
                            StartCoroutine(MainMenuUI.instance.submitScoreGameOn(-(gameOnGamexps)));
                            AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Lose" });
                            gameOnTotal.text = (-(gameOnGamexps)).ToString() + " XP";
                            gameOncoins.text = "+0 Coins";
                        }
                        else
                            resultscript.lossResultstatisticsTournamentMultiPlayer();
                    }
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
                // Refills the tables with the tournament winner now in main.winner and credits
                // that side's multiplayer board counter. The earned-points labels for both layouts
                // show main.winnerScore for a win and 0 for a loss.
                if (main.winner == "user") {
                    string playertourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];
                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nWON\nBOARD " + boardCount;

                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";

                    if (PlayerPrefs.HasKey("UserBoardMulti")) {
                        int userboard = PlayerPrefs.GetInt("UserBoardMulti");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoardMulti", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoardMulti", 1);
                    }
                }
                else if (main.winner == "computer") {
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    string playerTourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournArray = playerTourn.Split('|');
                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }

                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + "0" + " POINTS";

                    if (PlayerPrefs.HasKey("AIBoardMulti")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoardMulti");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoardMulti", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoardMulti", 1);
                    }
                }
            }
            else if (boardCount >= 8) {

                if (main.winner == "user") {
                    string playertourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];
                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nWON\nBOARD " + boardCount;

                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";

                    if (PlayerPrefs.HasKey("UserBoardMulti")) {
                        int userboard = PlayerPrefs.GetInt("UserBoardMulti");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoardMulti", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoardMulti", 1);
                    }
                }
                else if (main.winner == "computer") {
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');

                    string playerTourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournArray = playerTourn.Split('|');

                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }

                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + "0" + " POINTS";

                    if (PlayerPrefs.HasKey("AIBoardMulti")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoardMulti");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoardMulti", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoardMulti", 1);
                    }
                }

                Debug.Log("updatePointInTableMulti BoardNo Ctd::" + Userval + "::" + AIVal);
                TournamentDetails.SetActive(false);
                TournamentDetailsGameon.SetActive(false);
                content.gameObject.SetActive(true);
                content.text = "DO YOU WANT TO PLAY AGAIN?";

                // Decision after eight boards: board wins first, then totals. Missing counters
                // read as 0.
                int UserBoard = PlayerPrefs.GetInt("UserBoardMulti");
                int AIBoard = PlayerPrefs.GetInt("AIBoardMulti");
                Debug.Log("updatePointInTableMulti Userwinning Ctd::" + UserBoard + "::" + AIBoard);
                if (UserBoard == AIBoard) {
                    Debug.Log("updatePointInTableMulti Userwinning Ctd111::" + Userval + "::" + Userval);
                    // A draw is stored as winner "user". In Tournament mode the user's own stake,
                    // BETAMOUNT, is added to gamecoins (which each completed report sets back to
                    // zero) and XP is 5. Example: a stake of 100 shows "+ 100 Coins" and "+ 5 XP".
                    if (Userval == AIVal) {
                        ResultTitle.text = "DRAW";
                        main.winner = "user";
                        TournamentCompleted.SetActive(true);
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        if (CONTROLLER.gameMode == "Tournament") {
                            CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                            gamecoins = gamecoins + CONTROLLER.BETAMOUNT;
                            gamexps = 5;

                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                            ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                            ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                            CONTROLLER.xpValue = xps.ToString();
                            CONTROLLER.coinsValue = coins.ToString();
                            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                            ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                            MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                            StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                        }
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                    }
                    else if (Userval > AIVal) {
                        ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                        CONTROLLER.MATCHRESULT = "1";
                        main.winner = "user";
                        string difference = (Userval - AIVal).ToString();
                        string gameOnleft = (8 - boardCount).ToString();
                        if (CONTROLLER.isFromGameOn) {
                            gameOnTournamentFinished.SetActive(true);
                            TournamentCompleted.SetActive(false);
                            gameOnScoreDiff.text = difference;//Difference
                            gameOnBoardsLeft.text = gameOnleft;
                        }
                        else {
                            TournamentCompleted.SetActive(true);
                            gameOnTournamentFinished.SetActive(false);
                        }
                        if (CONTROLLER.gameMode == "Tournament") {
                            gamecoins = (Userval - 25) * 20;

                            if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                                CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                                gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                                if (CONTROLLER.isFromGameOn) {
                                    int factoBoardcout = Factorial(8 - boardCount - 1);
                                    double result = ((Userval - 24) * 4) + (factoBoardcout * 12.5f);
                                    gameOnGamexps = (int)result;
                                    EncryptionService.instance.SaveToPlayerPrefs(new PackData(gameOnGamexps), "Black");
                                    gameOnTotal.text = gameOnGamexps.ToString() + " XP";
                                    gameOncoins.text = "+" + gamecoins + " Coins";
                                    Debug.Log("tournamentResultPoints====2");
                                    gamexps = 0;
                                }
                                else {
                                    gamexps = 5;
                                    Debug.Log("tournamentResultPoints====3");
                                    resultscript.wonResultstatisticsTournamentMultiPlayer();
                                }
                            }
                            else {
                                gamecoins = 300 + gamecoins;
                                gamexps = (Userval - 25) * 4;
                            }

                            Coins.text = "+ " + gamecoins + " Coins";
                            xp.text = "+ " + gamexps + " XP";
                            ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                            ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                            CONTROLLER.xpValue = xps.ToString();
                            CONTROLLER.coinsValue = coins.ToString();
                            ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                            ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                            MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                            if (CONTROLLER.isFromGameOn) {
                                StartCoroutine(MainMenuUI.instance.submitScoreGameOn(gameOnGamexps));
                                AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Win" });
                            }
                            StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                        }
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                    }
                    else if (Userval < AIVal) {
                        ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                        main.winner = "computer";
                        string difference = (Userval - AIVal).ToString();
                        string gameOnleft = (8 - boardCount).ToString();
                        if (CONTROLLER.isFromGameOn) {
                            gameOnTournamentFinished.SetActive(true);
                            TournamentCompleted.SetActive(false);
                            gameOnScoreDiff.text = difference;//Difference
                            gameOnBoardsLeft.text = gameOnleft;
                        }
                        else {
                            TournamentCompleted.SetActive(false);
                            gameOnTournamentFinished.SetActive(false);
                        }
                        if (GoogleRealTime.isSigned) {
                            resultscript.showLossScreen();
                            if (CONTROLLER.isFromGameOn) {
                                int factoBoardcout = Factorial(8 - boardCount - 2);
                                double result = ((AIVal - Userval) * 2) + (factoBoardcout * 12.5);
                                gameOnGamexps = (int)result;
                                EncryptionService.instance.SaveToPlayerPrefs(new PackData(-(gameOnGamexps)), "Black");
                                StartCoroutine(MainMenuUI.instance.submitScoreGameOn(-(gameOnGamexps)));
                                AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Lose" });
                                gameOnTotal.text = (-(gameOnGamexps)).ToString() + " XP";
                                gameOncoins.text = "+0 Coins";
                            }
                            else
                                resultscript.lossResultstatisticsTournamentMultiPlayer();
                        }
                        resultscript.animPlayagn.gameObject.SetActive(true);
                        resultscript.okbtn.SetActive(true);
                        resultscript.Homebtn.SetActive(true);
                        isResultAppeared = true;
                        resultscript.MatchCompleted = true;
                    }
                }
                else if (UserBoard > AIBoard) {
                    Debug.Log("updatePointInTableMulti Userwinning Ctd222::" + Userval + "::" + Userval);
                    ResultTitle.text = "YOU HAVE WON THE TOURNAMENT";
                    CONTROLLER.MATCHRESULT = "1";
                    main.winner = "user";
                    string difference = (Userval - AIVal).ToString();
                    string gameOnleft = (8 - boardCount).ToString();
                    if (CONTROLLER.isFromGameOn) {
                        gameOnTournamentFinished.SetActive(true);
                        TournamentCompleted.SetActive(false);
                        gameOnScoreDiff.text = difference;//Difference
                        gameOnBoardsLeft.text = gameOnleft;
                    }
                    else {
                        TournamentCompleted.SetActive(true);
                        gameOnTournamentFinished.SetActive(false);
                    }
                    if (CONTROLLER.gameMode == "Tournament") {
                        gamecoins = (Userval - 25) * 20;

                        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                            CONTROLLER.OpponentBETAMOUNT = PlayerPrefs.GetInt("OpponentBETAMOUNT");
                            gamecoins = gamecoins + (CONTROLLER.BETAMOUNT + CONTROLLER.OpponentBETAMOUNT);
                            if (CONTROLLER.isFromGameOn) {
                                int factoBoardcout = Factorial(8 - boardCount - 1);
                                double result = ((Userval - 24) * 4) + (factoBoardcout * 12.5f);
                                gameOnGamexps = (int)result;
                                EncryptionService.instance.SaveToPlayerPrefs(new PackData(gameOnGamexps), "Black");
                                gameOnTotal.text = gameOnGamexps.ToString() + " XP";
                                gameOncoins.text = "+" + gamecoins + " Coins";
                                gamexps = 0;
                                Debug.Log("tournamentResultPoints====4");
                            }
                            else {
                                gamexps = 5;
                                Debug.Log("tournamentResultPoints====5");
                            }
                        }
                        else {
                            gamecoins = 300 + gamecoins;
                            gamexps = (Userval - 25) * 4;
                        }

                        Coins.text = "+ " + gamecoins + " Coins";
                        xp.text = "+ " + gamexps + " XP";
                        ObscuredInt xps = int.Parse(CONTROLLER.xpValue) + gamexps;
                        ObscuredInt coins = int.Parse(CONTROLLER.coinsValue) + gamecoins;
                        CONTROLLER.xpValue = xps.ToString();
                        CONTROLLER.coinsValue = coins.ToString();
                        ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
                        ObscuredPrefs.SetString("xpValue", CONTROLLER.xpValue);
                        MainMenuUI.instance.offlineEarnedCoins(gamecoins);
                        if (CONTROLLER.isFromGameOn) {
                            StartCoroutine(MainMenuUI.instance.submitScoreGameOn(gameOnGamexps));
                            AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Win" });
                        }
                        else
                            resultscript.wonResultstatisticsTournamentMultiPlayer();
                        StartCoroutine(MainMenuUI.instance.SyncMatchResultFinal(gamexps));
                    }
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
                else {
                    // The user won fewer boards. Loss statistics are recorded exactly once: right
                    // away when not signed in or under GameOn, otherwise in the signed-in branch
                    // below. Outside GameOn, TournamentCompleted is shown for this loss.
                    Debug.Log("updatePointInTableMulti Userwinning Ctd333::" + Userval + "::" + Userval);
                    ResultTitle.text = "YOU HAVE LOST THE TOURNAMENT";
                    if (!GoogleRealTime.isSigned || CONTROLLER.isFromGameOn)
                        resultscript.lossResultstatisticsTournamentMultiPlayer();
                    main.winner = "computer";
                    string difference = (Userval - AIVal).ToString();
                    string gameOnleft = (8 - boardCount).ToString();
                    if (CONTROLLER.isFromGameOn) {
                        gameOnTournamentFinished.SetActive(true);
                        TournamentCompleted.SetActive(false);
                        gameOnScoreDiff.text = difference;//Difference
                        gameOnBoardsLeft.text = gameOnleft;
                    }
                    else {
                        TournamentCompleted.SetActive(true);
                        gameOnTournamentFinished.SetActive(false);
                    }
                    if (GoogleRealTime.isSigned) {
                        resultscript.showLossScreen();
                        if (CONTROLLER.isFromGameOn) {
                            int factoBoardcout = Factorial(8 - boardCount - 2);
                            double result = ((AIVal - Userval) * 2) + (factoBoardcout * 12.5);
                            gameOnGamexps = (int)result;
                            EncryptionService.instance.SaveToPlayerPrefs(new PackData(-(gameOnGamexps)), "Black");
                            StartCoroutine(MainMenuUI.instance.submitScoreGameOn(-(gameOnGamexps)));
                            AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Sync_Lose" });
                            gameOnTotal.text = (-(gameOnGamexps)).ToString() + " XP";
                            gameOncoins.text = "+0 Coins";
                        }
                        else
                            resultscript.lossResultstatisticsTournamentMultiPlayer();
                    }
                    resultscript.animPlayagn.gameObject.SetActive(true);
                    resultscript.okbtn.SetActive(true);
                    resultscript.Homebtn.SetActive(true);
                    isResultAppeared = true;
                    resultscript.MatchCompleted = true;
                }
            }
            else {
                // The tournament goes on. Once the Multi user key exists, a real opponent gets
                // TournamentDetailsGameon and a fake one gets TournamentDetails with the
                // pass-and-play message blanked.
                TournamentCompleted.SetActive(false);
                if (PlayerPrefs.HasKey("TournamentUserPtMulti")) {
                    if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
                        if (CONTROLLER.isMultiPlayer) {
                            TournamentDetailsGameon.SetActive(true);
                        }
                        else {
                            passAndPlayContent.text = string.Empty;
                            TournamentDetails.SetActive(true);
                        }
                    }
                }

                // The board just played is credited to its winner from main.winner, and the
                // messages and earned points for both layouts are updated. With no winner set,
                // only the tables are refreshed.
                if (main.winner == "user") {
                    string playertourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournamentArray = playertourn.Split('|');
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < playerTournamentArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournamentArray[i];
                        UserTournamentPointsPause[i].text = playerTournamentArray[i];
                        UserTournamentGameScreen[i].text = playerTournamentArray[i];

                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }

                    ResultText.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nWON\nBOARD " + boardCount;
                    EarnedPoints.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + main.winnerScore.ToString() + " POINTS";
                    if (PlayerPrefs.HasKey("UserBoardMulti")) {
                        int userboard = PlayerPrefs.GetInt("UserBoardMulti");
                        userboard++;
                        PlayerPrefs.SetInt("UserBoardMulti", userboard);
                    }
                    else {
                        PlayerPrefs.SetInt("UserBoardMulti", 1);
                    }
                }
                else if (main.winner == "computer") {
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    string playerTourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournArray = playerTourn.Split('|');
                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];

                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }
                    ResultText.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    ResultTextGameon.text = "YOU HAVE \nLOST\nBOARD " + boardCount;
                    EarnedPoints.text = "YOU EARNED : " + "0" + " POINTS";
                    EarnedPointsGameon.text = "YOU EARNED : " + "0" + " POINTS";
                    if (PlayerPrefs.HasKey("AIBoardMulti")) {
                        int aiboard = PlayerPrefs.GetInt("AIBoardMulti");
                        aiboard++;
                        PlayerPrefs.SetInt("AIBoardMulti", aiboard);
                    }
                    else {
                        PlayerPrefs.SetInt("AIBoardMulti", 1);
                    }
                }
                else {
                    TournamentDetails.SetActive(false);
                    TournamentDetailsGameon.SetActive(false);
                    string AItourn = PlayerPrefs.GetString("TournamentAIPtMulti");
                    string[] AITournArray = AItourn.Split('|');
                    for (int i = 0; i < AITournArray.Length; i++) {
                        AITournamentPoints[i].text = AITournArray[i];
                        AITournamentPointsPause[i].text = AITournArray[i];
                        AITournamentGameScreen[i].text = AITournArray[i];
                    }
                    string playerTourn = PlayerPrefs.GetString("TournamentUserPtMulti");
                    string[] playerTournArray = playerTourn.Split('|');
                    for (int i = 0; i < playerTournArray.Length; i++) {
                        UserTournamentPoints[i].text = playerTournArray[i];
                        UserTournamentPointsPause[i].text = playerTournArray[i];
                        UserTournamentGameScreen[i].text = playerTournArray[i];
                    }
                }
                // Next-board prompt. A real multiplayer opponent leaves it blank, a fake opponent
                // announces that board N+1 will start on its own, and a game with neither asks
                // whether to play board N+1.
                if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
                    if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn) {
                        if (CONTROLLER.isMultiPlayer) {
                            content.text = string.Empty;
                        }
                        else {
                            content.text = "Board " + (boardCount + 1) + " will start in few seconds...";
                        }
                    }
                    else {
                        content.text = "Board " + (boardCount + 1) + " will start in few seconds...";
                    }
                }
                else {
                    content.text = "DO YOU WANT TO PLAY BOARD " + (boardCount + 1) + " ?";
                }

            }
            Debug.Log("updatePointInTableMulti Userwinning END::" + Userval + "::" + Userval);
            // Clears the per-report state for the next board. The stored strings, board counters
            // and gameOnMatchStats are kept.
            main.winner = string.Empty;
            Userval = 0;
            AIVal = 0;
            gamecoins = 0;
            gamexps = 0;
        }


        // This runs on every call, with or without the guard. While the GameOn finished panel is
        // up, the tournament prompt and play-again text are blanked and the ok button is hidden.
        if (CONTROLLER.isFromGameOn) {
            if (gameOnTournamentFinished.activeSelf) {
                ResultScreen.instance.TournamentContent.text = string.Empty;
                ResultScreen.instance.playagainTxt.text = string.Empty;
                MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(false);
                Debug.Log("checkandActivateOkBtn==37");
                Debug.Log("bugFix===km39");
            }
        }
    }

    //Tournament Clear The Data for Opponent Confidentiality
    public void cleartheTournamentData() {
        // Wipes the displayed standings and the stored single-player and pass-and-play tournament
        // state, so the next tournament starts at board 0. The loop clears eight slots, so every
        // per-board label array must hold at least eight elements. Keys ending in Multi are not
        // touched.
        for (int i = 0; i < 8; i++) {
            AITournamentPoints[i].text = string.Empty;
            AITournamentPointsPause[i].text = string.Empty;
            AITournamentGameScreen[i].text = string.Empty;

            UserTournamentPoints[i].text = string.Empty;
            UserTournamentPointsPause[i].text = string.Empty;
            UserTournamentGameScreen[i].text = string.Empty;
        }

        UserTotal.text = string.Empty;
        AITotal.text = string.Empty;
        UserTotalpause.text = string.Empty;
        AITotalpause.text = string.Empty;


        // After these deletes, later reads fall back to defaults: board numbers read 0, point
        // strings read empty, and the board-win counters restart at 1 the next time a board is
        // credited.
        PlayerPrefs.DeleteKey("TournamentUserPtPassandPlay");
        PlayerPrefs.DeleteKey("TournamentBoardNoPassandPlay");
        PlayerPrefs.DeleteKey("TournamentBoardNo");
        PlayerPrefs.DeleteKey("TournamentUserPt");
        PlayerPrefs.DeleteKey("TournamentAIPtPassandPlay");
        PlayerPrefs.DeleteKey("TournamentAIPt");
        PlayerPrefs.DeleteKey("UserBoard");
        PlayerPrefs.DeleteKey("AIBoard");
        PlayerPrefs.DeleteKey("TournamentCoin");
    }

    #endregion
}
