/*
 * Runs the pre-match betting and matchmaking screen. Each frame, Update counts down the opponent
 * search when Photon is not in use, refreshes the bet buttons from the bet label and mirrors the
 * coin balance. If the search passes a random cutoff, a fake opponent is set up from name, photo
 * and XP lists in PlayerPrefs, and the BetbyFake coroutine simulates its bets after a five-second
 * wait. RaisingStakes turns a button press into doubling, halving or confirming the bet, and
 * SubmitTheBetAmount records the confirmed amount. BetTxt's text holds the working bet and is
 * parsed as an int in several places, so it must always contain a plain integer.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class TossScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so scripts that read it during their own Awake can find no
    /// value yet.
    /// </summary>
    public static TossScript instance;
    public MultiPlayerScript mpscript;
    public MainMenuUI obj_MainMenu;
    public UILabel BetTxt;
    public UILabel coins;
    public UIButton minus;
    public UIButton plus;
    public UIButton RaiseBtn;
    /// <summary>
    /// The bet being edited in RaisingStakes; it is reloaded from BetTxt at each press, so the
    /// label, not this field, carries the value between presses.
    /// </summary>
    public ObscuredInt betamt = 0;
    public bool isPlayersConnected;
    public bool CallAiOnce;
    public UIButton testRaise;
    public UIButton testRaise2;
    private int t;
    private bool blink;
    /// <summary>
    /// The last submitted bet: halving may not go below it, and fake-opponent bets above it are cut
    /// to twice its value.
    /// </summary>
    public int lastRaisedBetValue;
    private int raiseTimer;
    private bool raiseBtnBlink;
    /// <summary>
    /// Seconds-left cutoff for switching to a fake opponent; -1 stays below the 0 at which the
    /// search gives up, so no fake opponent is chosen.
    /// </summary>
    private int ran = -1;

    void Start()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // With isFromGameOn the bet is fixed at 500 and the raise buttons are hidden; otherwise
        // the bet starts at 200 with those buttons shown.
        if (CONTROLLER.isFromGameOn)
        {
            BetTxt.text = "500";
            MainMenuUI.instance.OpponentBet.text = "500";
            testRaise.enabled = false;
            testRaise2.enabled = false;
            RaiseBtn.enabled = false;
            testRaise.gameObject.SetActive(false);
            testRaise2.gameObject.SetActive(false);
            RaiseBtn.gameObject.SetActive(false);
        }
        else
        {
            BetTxt.text = "200";
            MainMenuUI.instance.OpponentBet.text = "200";
            testRaise.enabled = true;
            testRaise2.enabled = true;
            RaiseBtn.enabled = true;
            testRaise.gameObject.SetActive(true);
            testRaise2.gameObject.SetActive(true);
            RaiseBtn.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        // The countdown only runs without Photon; bet button states and the coin label are
        // refreshed every frame regardless.
        if (!PhotonBoltScript.isMultiplayer)
        {
            StartTheTimer();
        }
        checkTheBet();
        coins.text = CONTROLLER.coinsValue;
    }

    public void StartTheTimer()
    {

        // Once an opponent is set, isPlayersConnected stops the countdown and every fake-player
        // check.
        if (!isPlayersConnected)
        {
            mpscript.timer -= Time.deltaTime;
            var minute = Mathf.Floor(mpscript.timer / 60);
            var secondss = (int)(mpscript.timer % 60);
            // Rebuilds whole seconds from the minutes and the remainder, e.g. a timer of 75.4
            // gives minute 1 and 15, so 75 is shown.
            var totalKSeconds = (minute * 60) + secondss;
            mpscript.Timer.text = totalKSeconds.ToString();
            if (!PhotonBoltScript.isMultiplayer)
            {
                // CallAiOnce starts the fake-list coroutine only on the first frame of the search.
                if (!CallAiOnce)
                {
                    CallAiOnce = true;
                    StartCoroutine(MainMenuUI.instance.AiFakeList());
                }
                // While onlyone is false the cutoff is chosen again each frame. With bots enabled
                // it is drawn once, from 10 to 24 because the int Range excludes 25, and onlyone
                // then locks it.
                if (!MainMenuUI.instance.onlyone)
                {
                    if (CONTROLLER.Bots == 0)
                    {
                        ran = -1;
                    }
                    else
                    {
                        ran = (UnityEngine.Random.Range(10, 25));
                        MainMenuUI.instance.onlyone = true;
                    }
                }
                // TrickShot and CAF games never fall back to a fake opponent. With the purchase
                // popup open, the switch waits for a later frame, though the zero check below
                // still ends the search.
                if (totalKSeconds <= ran && CONTROLLER.gameMode != "TrickShot" && !CONTROLLER.isCAF)
                {
                    if (MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
                    {
                    }
                    else
                    {
                        CONTROLLER.FakePlayer = true;
                        MainMenuUI.instance.MainGameController.firsthitPower = true;
                        // The live client, if there is one, is disconnected before the fake
                        // opponent takes over.
                        if (MainMenuUI.instance.GameClientInstance != null)
                        {
                            MainMenuUI.instance.GameClientInstance.permanentlyDisonnect();
                        }
                        IntializeTheFakePlayer(true);
                        isPlayersConnected = true;
                    }
                    
                }
            }
            // At zero seconds with no opponent, a popup explains why and ExitmultiPlayer leaves
            // the search.
            if (totalKSeconds <= 0)
            {
                if (!PhotonBoltScript.isMultiplayer)
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("The opponent is not available at the moment, please try again later!", 0);
                }
                else
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Opponent not available right now.\nPlease check your local network!", 0);
                }
                mpscript.ExitmultiPlayer();
            }
        }
    }

    /// <summary>
    /// With res true it picks the next fake profile from PlayerPrefs; with false it uses a fixed
    /// name. Either way the user side becomes MY_TEAM, betting is shown and the opponent's bet is
    /// reset to 200.
    /// </summary>
    public void IntializeTheFakePlayer(bool res)
    {
        mpscript.scrollView.gameObject.SetActive(false);
        CONTROLLER.isMultiPlayer = false;
        if (res)
        {
            var players = PlayerPrefs.GetString("FakePlayerName");
            var playerNames = players.Split('|');
            var urls = PlayerPrefs.GetString("FakePlayerPhotoUrl");
            var playerURLS = urls.Split('|');
            var xps = PlayerPrefs.GetString("FakePlayerxp");
            var playersxp = xps.Split('|');
            var i = 0;
            // Profiles rotate through FakePlayerNumber, wrapping to 0 at
            // CONTROLLER.fakePlayerNumber; e.g. a stored 4 with a count of 5 gives 5, which wraps
            // to 0. The first use stores 0 and picks index 0.
            if (PlayerPrefs.HasKey("FakePlayerNumber"))
            {
                i = PlayerPrefs.GetInt("FakePlayerNumber");
                i++;
                if (i >= CONTROLLER.fakePlayerNumber)
                {
                    i = 0;
                }
                PlayerPrefs.SetInt("FakePlayerNumber", i);
                i = PlayerPrefs.GetInt("FakePlayerNumber");
            }
            else
            {
                PlayerPrefs.SetInt("FakePlayerNumber", 0);
            }
            
            // The name, photo and XP lists must each have an entry at index i, or indexing throws.
            StartCoroutine(MainMenuUI.instance.LoadPlayerImage(playerURLS[i]));
            CONTROLLER.OpponentName = playerNames[i].ToUpper();
          
            // GameScreenAIName needs at least two labels; both get the upper-cased name.
            for (int j = 0; j < 2; j++) 
            {
                MainMenuUI.instance.googlePlayScript.GameScreenAIName[j].text = CONTROLLER.OpponentName;

            }
            MainMenuUI.instance.mpScript.OppoXpObj.SetActive(true);
            MainMenuUI.instance.mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
            MainMenuUI.instance.mpScript.OppoXP.text = playersxp[i] + " XP";
            MainMenuUI.instance.OpponentplayerName.text = CONTROLLER.OpponentName;
            
            // The int Range excludes its upper bound, so the opponent striker material is 2 to 7.
            CONTROLLER.currentStrikerMaterialOpponent = UnityEngine.Random.Range(2, 8);

            // The user striker comes from StrikerIndex, falling back to 1.
            if (PlayerPrefs.HasKey("StrikerIndex"))
            {
                CONTROLLER.currentStrikerMaterialUser = PlayerPrefs.GetInt("StrikerIndex", 1);
            }
            else
            {
                CONTROLLER.currentStrikerMaterialUser = 1;
            }

            Debug.Log("CONTROLLER.currentStrikerMaterialUser=Fake="+CONTROLLER.currentStrikerMaterialUser+ "=======" + CONTROLLER.currentStrikerMaterialOpponent);
        }
        else
        {
            CONTROLLER.OpponentName = "Jack";
            MainMenuUI.instance.OpponentplayerName.text = CONTROLLER.OpponentName;
        }

        MainMenuUI.instance.uiConnectionText.gameObject.SetActive(false);
        CONTROLLER.MY_TEAM = CONTROLLER.USER;
        CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
        CONTROLLER.FakePlayer = true;
        MultiPlayerScript.instance.ShowTheBetting();
        // Each fake opponent's simulated bet starts from 200, the base that BetbyFake doubles.
        CONTROLLER.OpponentBETAMOUNT = 200;
    }

    /// <summary>
    /// After five seconds, doubles the opponent bet 0 to 3 times, caps it and publishes it through
    /// SetTheBetAmount. When issubmitted is true (the user confirmed), the opponent is always
    /// confirmed; when false, only on a roll of 7 to 9, a 3 in 10 chance. An already active
    /// OpponentFixed skips everything, so the opponent is confirmed and counted in
    /// conformFromPlayers at most once per activation.
    /// </summary>
    public IEnumerator BetbyFake(bool issubmitted)
    {
        yield return new WaitForSeconds(5);
        var val = UnityEngine.Random.Range(0, 10);
        if (!issubmitted && !mpscript.OpponentFixed.activeSelf)
        {
            if (val > 6)
            {
                var ran = (UnityEngine.Random.Range(0, 4));
                // Doubling compounds on the current opponent bet, e.g. 200 doubled three times is
                // 1600.
                for (byte i = 0; i < ran; i++)
                {
                    CONTROLLER.OpponentBETAMOUNT = ((int)CONTROLLER.OpponentBETAMOUNT) * 2;
                }
                // A bet above the last submitted bet is replaced by twice that bet, e.g. 1600
                // against 400 becomes 800; a bet equal to it stays.
                if ((int)CONTROLLER.OpponentBETAMOUNT > lastRaisedBetValue)
                {
                    CONTROLLER.OpponentBETAMOUNT = lastRaisedBetValue * 2;
                }
                MainMenuUI.instance.SetTheBetAmount(CONTROLLER.OpponentBETAMOUNT.ToString());
                MainMenuUI.instance.conformFromPlayers += 1;
                Debug.Log("ConformationForPlay===1");
                mpscript.OpponentFixed.SetActive(true);

            }
            else
            {
                var ran = (UnityEngine.Random.Range(0, 4));
                for (byte i = 0; i < ran; i++)
                {
                    CONTROLLER.OpponentBETAMOUNT = ((int)CONTROLLER.OpponentBETAMOUNT) * 2;
                }
                if ((int)CONTROLLER.OpponentBETAMOUNT > lastRaisedBetValue)
                {
                    CONTROLLER.OpponentBETAMOUNT = lastRaisedBetValue * 2;
                }
                MainMenuUI.instance.SetTheBetAmount(CONTROLLER.OpponentBETAMOUNT.ToString());
            }
        }
        else if(!mpscript.OpponentFixed.activeSelf)
        {
            var ran = (UnityEngine.Random.Range(0, 4));
            for (byte i = 0; i < ran; i++)
            {
                CONTROLLER.OpponentBETAMOUNT = ((int)CONTROLLER.OpponentBETAMOUNT) * 2;
            }
            if ((int)CONTROLLER.OpponentBETAMOUNT > lastRaisedBetValue)
            {
                CONTROLLER.OpponentBETAMOUNT = lastRaisedBetValue * 2;
            }
            MainMenuUI.instance.SetTheBetAmount(CONTROLLER.OpponentBETAMOUNT.ToString());
            MainMenuUI.instance.conformFromPlayers += 1;
            Debug.Log("ConformationForPlay===2");
            mpscript.OpponentFixed.SetActive(true);
        }
    }

    /// <summary>
    /// Called by name through Invoke from RaisingStakes and cancelled there with CancelInvoke, so
    /// its name must not change.
    /// </summary>
    void showthetoast()
    {
        MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("please wait...Opponent not ready", 3);
    }

    /// <summary>
    /// The button tag id selects the action: 0 doubles the bet, 1 halves it, 2 confirms it. A
    /// pending rematch acceptance forces 2 and is consumed; outside fake and Photon games, a live
    /// opponent also forces 2. Otherwise the selected object's tag must parse as an int, or
    /// int.Parse throws.
    /// </summary>
    public void RaisingStakes()
    {
        Debug.Log("raisingstakes.." + CONTROLLER.FakePlayer);
        int id = 0;
        Debug.Log("raisingstakes..1100" + CONTROLLER.FakePlayer);

        if (CONTROLLER.FakePlayer || PhotonBoltScript.isMultiplayer)
        {
            if (MainMenuUI.instance.rematchAccept)
            {
                Debug.Log("raisingstakes1..");
                id = 2;
                MainMenuUI.instance.rematchAccept = false;
            }
            else
            {
                Debug.Log("raisingstakes2..");
                id = int.Parse(UICamera.selectedObject.tag);
            }
            
        }
        else if (MainMenuUI.instance.rematchAccept)
        {
            Debug.Log("raisingstakes1rematchAccept..");
            id = 2;
            MainMenuUI.instance.rematchAccept = false;
        }
        else if (MainMenuUI.instance.MainGameController.opponentAlive)
        {
            Debug.Log("raisingstakes1..opponentAlive");
            id = 2;
        }
        else
        {
            Debug.Log("raisingstakes2..");
            id = int.Parse(UICamera.selectedObject.tag);
        }


        Debug.Log("raisingstakes..1=====1" + id);
        // The label is reread on every press, so edits accumulate through BetTxt, which is written
        // back at the end.
        betamt = int.Parse(BetTxt.text);

        mpscript.ShufflePlayer.SetActive(false);
        #region mySection
        switch (id)
        {
            case 0:
                {
                    // Doubling costs the current bet, e.g. 200 becomes 400 for 200 coins, which
                    // are deducted at once.
                    var betvalue = ((int)betamt * 2);
                var val = (betvalue - (int)betamt);
                    if (int.Parse((string)CONTROLLER.coinsValue) >= val)
                    {
                        var usercoins = int.Parse(MainMenuUI.instance.OpponentBet.text); ;
                        // Caps the new bet at four times the opponent's displayed bet: with 200
                        // opposite, 800 is allowed and 1600 is refused with a toast.
                        if (betvalue <= (usercoins * 4))
                        {
                            if (SoundController.instance != null)
                            {
                                SoundController.instance.playButtonSnd();
                            }
                            betamt = (betamt + val);
                            CONTROLLER.coinsValue = (int.Parse((string)CONTROLLER.coinsValue) - val).ToString();
                            MainMenuUI.instance.offlineSpendCoins(val);
                        }
                        else
                        {
                            MainMenuUI.instance.objNative.Call("showTheToast", new object[]
                            {
                                "Your loot can be maximum of 4 times than your opponent."
                            });
                        }
                        // The raise button is re-enabled after any affordable attempt, even a
                        // refused one.
                        RaiseBtn.gameObject.SetActive(true);
                        RaiseBtn.enabled = true;
                        RaiseBtn.state = UIButtonColor.State.Normal;
                    }
                    else
                    {
                        MainMenuUI.instance.obj_PopUp.ShowThePopup("Insufficient Coins Pro!", 0);
                    }
                }
                break;
            case 1:
                // Halving refunds half and is allowed only above 200 and when the result does not
                // fall below the last submitted bet; e.g. 800 with 400 submitted drops to 400 and
                // refunds 400. A halving blocked by that floor does nothing and shows no message.
                if (betamt > 200)
                {
                    var val = betamt / 2;
                    var sub = (betamt - (int)val);
                        if(((int)betamt - (int)sub) >= lastRaisedBetValue)
                        {
                        if (SoundController.instance != null)
                        {
                            SoundController.instance.playButtonSnd();
                        }
                        CONTROLLER.coinsValue = (int.Parse((string)CONTROLLER.coinsValue) + sub).ToString();
                        MainMenuUI.instance.offlineEarnedCoins(sub);
                        betamt = (betamt - (int)sub);
                    }
                }
                else
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Insufficient Coins Pro!", 0);
                }
                break;
            case 2:
                {
                    Debug.Log("raisingstakes2..45");
                    // Only multiplayer sessions outside Photon and fake play check opponentAlive.
                    // If it is false, a wait toast is scheduled, the client pings the opponent,
                    // and the break leaves the bet unsubmitted.
                    if (!CONTROLLER.FakePlayer && !PhotonBoltScript.isMultiplayer)
                    {
                        if (!MainMenuUI.instance.MainGameController.opponentAlive && !CONTROLLER.FakePlayer && CONTROLLER.isMultiPlayer&& !PhotonBoltScript.isMultiplayer)
                        {
                            Debug.Log("raisingstakes2..46");
                            Invoke("showthetoast", 2);
                            Debug.Log("raisingstakes2..47");
                            MainMenuUI.instance.googlePlayScript.photonGui.gameClientInstance.CheckPlayerActiveorNot();
                            break;
                        }
                        else
                        {
                            CancelInvoke("showthetoast");
                            MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...", 0);
                            // Cleared so the next confirmation needs a fresh liveness report.
                            MainMenuUI.instance.MainGameController.opponentAlive = false;
                        }
                    }
                    Debug.Log("hhhhhhhhh1" + CONTROLLER.isMultiPlayer);
                    Debug.Log("challengefromnotification..3");
                    // For a fake opponent, SubmitTheBetAmount already starts BetbyFake(false) and
                    // the call below starts a second run; whichever confirms first activates
                    // OpponentFixed, so the other skips.
                    SubmitTheBetAmount();
                    mpscript.UserFixed.SetActive(true);
                    if (!CONTROLLER.FakePlayer)
                    {
                    MainMenuUI.instance.googlePlayScript.sendMsg("9|1|" + CONTROLLER.MY_TEAM + "|"+50, false);
                    }
                    else
                    {
                        StartCoroutine(BetbyFake(true));
                    }
                    // Counts the user's confirmation; BetbyFake adds the opponent's to the same
                    // counter.
                    MainMenuUI.instance.conformFromPlayers += 1;
                    Debug.Log("ConformationForPlay===3");
                    // Every betting control is disabled once the bet is confirmed; checkTheBet
                    // then leaves them alone because UserFixed is active.
                    testRaise.gameObject.SetActive(false);
                    testRaise2.gameObject.SetActive(false);
                    mpscript.BettingOkBtn.gameObject.SetActive(false);
                    RaiseBtn.gameObject.SetActive(false);
                    RaiseBtn.enabled = false;
                    testRaise.enabled = false;
                    testRaise2.enabled = false;
                    plus.enabled = false;
                    minus.enabled = false;
                    RaiseBtn.state = UIButtonColor.State.Disabled;
                    testRaise.state = UIButtonColor.State.Disabled;
                    testRaise2.state = UIButtonColor.State.Disabled;
                    plus.state = UIButtonColor.State.Disabled;
                    minus.state = UIButtonColor.State.Disabled;
                    mpscript.Content.SetActive(true);

                    Debug.Log("hhhhhhhhh" + CONTROLLER.isMultiPlayer);
                }
                break;
        }
        #endregion
        BetTxt.text = betamt.ToString();
    }

    /// <summary>
    /// Runs every frame until the user confirms. At or below 200, or at the last submitted bet, the
    /// bet cannot be lowered, so minus and testRaise2 are disabled; otherwise every control is
    /// enabled. This overrides any button state set elsewhere during betting.
    /// </summary>
    public void checkTheBet()
    {
        if (mpscript.UserFixed.activeSelf)
        {
            return;
        }
        int val = int.Parse(BetTxt.text);
        if (val <= 200 || val == lastRaisedBetValue)
        {
            minus.enabled = false;
            testRaise.enabled = true;
            testRaise.state = UIButtonColor.State.Normal;
            testRaise2.enabled = false;
            testRaise2.state = UIButtonColor.State.Disabled;
            minus.state = UIButtonColor.State.Disabled;
            plus.enabled = true;
            plus.state = UIButtonColor.State.Normal;
        }
        else
        {
            minus.enabled = true;
            minus.state = UIButtonColor.State.Normal;
            plus.enabled = true;
            plus.state = UIButtonColor.State.Normal;
            testRaise2.enabled = true;
            testRaise2.state = UIButtonColor.State.Normal;
            testRaise.enabled = true;
            testRaise.state = UIButtonColor.State.Normal;
        }
    }

    /// <summary>
    /// Real multiplayer sends the bet as "8|amount"; otherwise a fake opponent responds through
    /// BetbyFake(false). The submitted amount becomes both lastRaisedBetValue and
    /// CONTROLLER.BETAMOUNT.
    /// </summary>
    public void SubmitTheBetAmount()
    {
        Debug.Log("SubmitTheBetAmount==1");
        if (!CONTROLLER.FakePlayer && CONTROLLER.isMultiPlayer)
        {
            Debug.Log("SubmitTheBetAmount==2");
            MainMenuUI.instance.googlePlayScript.sendMsg("8|" + BetTxt.text, false);
        }
        else
        {
            Debug.Log("SubmitTheBetAmount==3");
            StartCoroutine(BetbyFake(false));
        }
        Debug.Log("----SubmitTheBetAmount---- CONTROLLER.FakePlayer======" + CONTROLLER.FakePlayer + " CONTROLLER.isMultiPlayer====" + CONTROLLER.isMultiPlayer);
        testRaise2.enabled = false;
        testRaise2.state = UIButtonColor.State.Disabled;
        mpscript.ShufflePlayer.SetActive(false);
        RaiseBtn.gameObject.SetActive(false);
        RaiseBtn.enabled = false;
        RaiseBtn.state = UIButtonColor.State.Disabled;
        var val = int.Parse(BetTxt.text);
        lastRaisedBetValue = val;
        CONTROLLER.BETAMOUNT = val;
        blink = true;
    }


    /// <summary>
    /// Each call advances a counter; the button shows on every fourth call and hides otherwise.
    /// After 51 calls the counter resets and raiseBtnBlink stops further toggling, leaving the
    /// button hidden because 51 is not a multiple of 4. Nothing in this class clears raiseBtnBlink,
    /// so the blinking happens once per instance.
    /// </summary>
    public void BlinkRaiseButton()
    {
        raiseTimer += 1;
        if (raiseTimer % 4 == 0 && !raiseBtnBlink)
        {
            RaiseBtn.gameObject.SetActive(true);
        }
        else if(!raiseBtnBlink)
        {
            RaiseBtn.gameObject.SetActive(false);
        }
        if (raiseTimer > 50)
        {
            raiseTimer = 0;
            raiseBtnBlink = true;
        }
    }

    /// <summary>
    /// Blinks the opponent bet colour on the same rhythm: white on every fourth call, black
    /// otherwise. Past 50 it clears blink and restarts the counter, ending on black, but further
    /// calls keep toggling.
    /// </summary>
    public void BlinkText()
    {
        t += 1;
        if (t % 4 == 0)
        {
            MainMenuUI.instance.OpponentBet.color = MainMenuUI.instance.whiteColor;
        }
        else
        {
            MainMenuUI.instance.OpponentBet.color = MainMenuUI.instance.blackColor;
        }
        if (t > 50)
        {
            blink = false;
            t = 0;
        }
    }

}
