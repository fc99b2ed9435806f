/*
 * Runs the multiplayer lobby around a coin-colour toss: it waits for both sides to confirm,
 * schedules the toss, takes and refunds the bet stake, records which colour each side plays, and
 * resets the lobby on exit. Update polls MainMenuUI.instance.conformFromPlayers each frame and
 * calls GoToToss once, and GoToToss schedules callToss, which keeps retrying while the rejoin
 * screen is up or play is paused. actionsToCoinSelectionMP writes the chosen colour to
 * obj_Main.SelectedCoin and the team and coin fields on CONTROLLER, which GoToToss and okButton
 * later read. okButton runs in two passes gated by EnterGame: the first shows the toss-result
 * screen, the second opens the game screen. ExitmultiPlayer refunds the stake held in
 * tosscript.betamt and then calls resetPlayerSearchingScreen, which clears the lobby UI, bets,
 * timer and stored tournament prefs.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.Linq;

public class MultiPlayerScript : MonoBehaviour {

	public UILabel Timer;
	/// <summary>
	/// Static reference assigned in Start, so it stays null until this component has started;
	/// callToss reaches contentWait through it.
	/// </summary>
	public static MultiPlayerScript instance;
	public GameObject Content;
	public MainMenuUI obj_MainMenu;

	public GameObject BlackCoin;
	public GameObject WhiteCoin;
	public GameObject ResultBlackCoin;
	public GameObject ResultWhiteCoin;
	public GameObject YourChoice;

	public GameObject YouPlay;
	public MainMenuUI obj_Main;
	public UIButton OkBtn;
	public UIButton BettingOkBtn;
	public GameObject BettingAssets;


	public GameObject OpponentFixed;
	public GameObject UserFixed;
	public TossScript  tosscript;
	public GameObject ShufflePlayer;
	public GameObject obj_TossDeclarationPage;
	public GameObject obj_TossWinScreen;

	public UILabel TossResTxt;
	public UILabel UserXp;
	public UILabel OppoXP;

	public GameObject UserXpObj;
	public GameObject OppoXpObj;


    public UIScrollView scrollView;
    public UIPanel _myPanel;

    public GameObject contentWait;    


	/// <summary>
	/// Latch that makes Update call GoToToss only once per confirmation; Update clears it whenever
	/// neither CONTROLLER.isMultiPlayer nor CONTROLLER.FakePlayer is set.
	/// </summary>
	public bool gotoTossCalled = false;
	public GameObject tosswonScreenone;
	public GameObject tosswonScreentwo;
	public GameObject NoteTxt;
	/// <summary>
	/// Passed to obj_MainMenu.TossResult by callToss; GoToToss sets it true when MY_TEAM equals
	/// USER or FakePlayer is set.
	/// </summary>
	public bool tossval= false;
	/// <summary>
	/// Seconds shown in Timer: Start and resetPlayerSearchingScreen set 120 when both
	/// CONTROLLER.isCAF and CONTROLLER.isMultiPlayer are set, and 60 otherwise.
	/// </summary>
	public float timer =10;
	/// <summary>
	/// Picks which pass okButton takes: false shows the toss-result screen and sets this true; true
	/// starts the game.
	/// </summary>
	public bool EnterGame = false;

	public GameObject BlackSelected;
	public GameObject WhiteSelected;

	/// <summary>
	/// When the opponent is alive on the non-Photon online path, actionsToCoinSelectionMP uses this
	/// flag instead of the tapped object's tag: true gives tag 2 (Black), false gives tag 3
	/// (White).
	/// </summary>
	public bool OppWhiteCoinSelection =false;

	/// <summary>
	/// Update scrolls by Time.deltaTime * scrollSpeed. Once the panel's clip offset y drops below
	/// -textMaxOffset, the view is reset, so the note text scrolls in a loop.
	/// </summary>
	public float scrollSpeed = -1.0f;
	public float textMaxOffset = 100.0f;
	public UIButton mpOk;


	public bool shuffle = false;

	void Start()
	{

		instance = this;

		if(CONTROLLER.isCAF && CONTROLLER.isMultiPlayer)
		{
            timer = 120f;

		}else{
            timer = 60;
		}
        Timer.text = timer.ToString (); 
	}

	void Update ()
    {
        scrollView.Scroll(Time.deltaTime * scrollSpeed);
        if (_myPanel.clipOffset.y < -textMaxOffset)
        {
            scrollView.Scroll(0);
            scrollView.ResetPosition();
        }
        if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
        {
            // A confirmation count of two or more starts the toss. gotoTossCalled stops it
            // repeating every frame, and GoToToss also sets the count back to zero.
            if (MainMenuUI.instance.conformFromPlayers >= 2)
            {
                Debug.Log("challengefromnotification..1");
                if (!gotoTossCalled)
                {
                    CONTROLLER.isInGame = false;
                    Debug.Log("Jordan Opponent BetAmount===" + CONTROLLER.OpponentBETAMOUNT);
                    gotoTossCalled = true;
                    GoToToss();
                }
            }
        }
        else
        {
            // Clearing the latch outside multiplayer lets the next session start its toss again.
            gotoTossCalled = false;
        }
    }
	/// <summary>
	/// for multiplayer back button  
	/// </summary>
	public void exitNow()
	{
		CONTROLLER.isFromGameOn = false;
		MainMenuUI.instance.isFrommpassandPlay = false;
		Debug.Log("exitnow=====1");
		// The Photon path leaves straight away. The other path first raises event 3 on the room,
		// but only when the room holds exactly two players.
		if(PhotonBoltScript.isMultiplayer)
		{
			Debug.Log("exitnow=====2");
			MainMenuUI.instance.isFromlocalmultiplayer = false;
			ExitmultiPlayer();
		}else{
				Debug.Log("exitnow=====3");
			if(CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
			{
					Debug.Log("exitnow=====4");
				if(MainMenuUI.instance.GameClientInstance != null)
				{
					Debug.Log("exitnow=====5");
					if(MainMenuUI.instance.GameClientInstance.CurrentRoom != null)
					{
						if(MainMenuUI.instance.GameClientInstance.CurrentRoom.Players.Count == 2)
						{
							MainMenuUI.instance.GameClientInstance.raiseTheEvent(3);
						}
					}
				}
			}
			ExitmultiPlayer();
			MainMenuUI.instance.isFromlocalmultiplayer = false;
		}
		// Restores the system sleep timeout, then shows the searching panel and hides the
		// created-room screen.
		Screen.sleepTimeout = (int)SleepTimeout.SystemSetting;
		PhotonBoltScript.instance.onlineMultiplayerSearching.SetActive(true);
		PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
	}



	public void resetPlayerSearchingScreen()
	{

		// ExitmultiPlayer refunds tosscript.betamt before calling this method; zeroing it here
		// means a later exit refunds nothing more.
		tosscript.betamt = 0;
		if(SoundController.instance != null)
			SoundController.instance.playButtonSnd();
		
		NoteTxt.SetActive(true);
		scrollView.gameObject.SetActive(true);
		MainMenuUI.instance.uiConnectionText.gameObject.SetActive(true);
		obj_Main.MainGameController.ResetTheGame();

		obj_Main.obj_LossResultScreen.SetActive(false);
		// Zeroing the confirmation count stops Update from starting another toss right after the
		// reset.
		MainMenuUI.instance.conformFromPlayers = 0;
		MainMenuUI.instance.OpponentProfileTexture.mainTexture = null;
		MainMenuUI.instance.OpponentplayerName.text="OPPONENT";
		MainMenuUI.instance.OpponentBet.text = "200";
		tosscript.BetTxt.text = "200";
		tosscript.RaiseBtn.enabled = true;
		tosscript.RaiseBtn.gameObject.SetActive(true);
		tosscript.RaiseBtn.state = UIButtonColor.State.Normal;
		BettingAssets.SetActive(false);
		BettingOkBtn.gameObject.SetActive(false);		

		tosscript.isPlayersConnected = false;

		if(CONTROLLER.isCAF && CONTROLLER.isMultiPlayer)
		{
            timer = 120f;
		}else{
            timer = 60;
		}
		Timer.text = timer.ToString();
		Content.SetActive(false);
		OpponentFixed.SetActive(false);
		UserFixed.SetActive(false);

		CONTROLLER.CurrentPage.SetActive(false);
		obj_MainMenu.obj_GameScreen.SetActive(false);
		Debug.Log("multiplayer10....");
		obj_MainMenu.obj_MultiPlayerSelection.SetActive(false);
		Debug.Log("obj_MultiPlayerSelection..8");
        obj_MainMenu.obj_BGpanel.SetActive(true);

		CONTROLLER.BETAMOUNT = -1;
		CONTROLLER.OpponentBETAMOUNT = -1;
		MainMenuUI.instance.uiConnectionText.text = "Waiting for Opponent...";
		ShufflePlayer.SetActive(false);
		Debug.Log("EXitmultiplayer");
		BlackSelected.SetActive(false);
		WhiteSelected.SetActive(false);
		// The OK button is disabled both in look and in its collider, so it cannot be pressed;
		// actionsToCoinSelectionMP re-enables both once a colour is chosen.
		mpOk.SetState(UIButtonColor.State.Disabled,true);
		mpOk.gameObject.GetComponent<BoxCollider>().enabled = false;
		OppoXpObj.SetActive(false);
		shuffle = false;

		// Deletes the stored multiplayer tournament progress; the board number is written back as
		// 0 further down.
		PlayerPrefs.DeleteKey ("TournamentBoardNoMulti");
		PlayerPrefs.DeleteKey ("TournamentUserPtMulti");
		PlayerPrefs.DeleteKey ("TournamentAIPtMulti");
		PlayerPrefs.DeleteKey ("UserBoardMulti");
		PlayerPrefs.DeleteKey ("AIBoardMulti");
		// Clears eight rows of tournament labels and resets their backgrounds to one fixed colour,
		// so each of these arrays needs at least eight entries or this loop throws.
		for(int i=0;i<8;i++)
		{
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPoints[i].text = string.Empty;
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentPointsPause[i].text = string.Empty;
			
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPoints[i].text = string.Empty;
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentPointsPause[i].text = string.Empty;
			
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserTournamentGameScreen[i].text = string.Empty;
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AITournamentGameScreen[i].text = string.Empty;
			
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBG[i].color = new Color32(63,67,79,255);
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AICurrentBGPause[i].color = new Color32(63,67,79,255);
			
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBG[i].color = new Color32(63,67,79,255);
			MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserCurrentBGPause[i].color = new Color32(63,67,79,255);
		}

		MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserTotal.text = string.Empty;
		MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AITotal.text = string.Empty;
		MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.UserTotalpause.text = string.Empty;
		MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.AITotalpause.text = string.Empty;

		PlayerPrefs.SetInt ("TournamentBoardNoMulti", 0);

		obj_MainMenu.MainGameController.ResultScreenScript.animPlayagn.text = "Do you want to play again?";

		tosswonScreentwo.SetActive(false);
		tosswonScreenone.SetActive(false);
		tosscript.testRaise.gameObject.SetActive(true);
		tosscript.testRaise2.gameObject.SetActive(true);
		tosscript.testRaise.enabled = true;
		tosscript.testRaise2.enabled = true;


		// MainMenuUI finishes resetting its own multiplayer variables, and the page status returns
		// to "Home".
		MainMenuUI.instance.HomeScreenResetVariablesMulti();

		CONTROLLER.pageStatus = "Home";
		Debug.Log("========resetPlayerSearchingScreen===========");
	}
    public void ExitmultiPlayer()
	{
		PhotonBoltScript.instance.reset ();
		MainMenuUI.instance.objNative.Call(("releaseTheWakeLock"));
		Debug.Log("ExitmultiPlayer Function ::"+tosscript.betamt+"::"+CONTROLLER.coinsValue);
		// Cancels a pending toss so callToss cannot fire after the player has left.
		CancelInvoke("callToss");
		stopBetting();
		// Refunds the stake to the coin string. Example: betamt 200 and coinsValue "800" gives
		// "1000", and offlineEarnedCoins receives 200. int.Parse throws if coinsValue is not an
		// integer.
		CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) + (int)tosscript.betamt).ToString();
		MainMenuUI.instance.offlineEarnedCoins((int)tosscript.betamt);
		Debug.Log("ExitmultiPlayer Function 000::"+tosscript.betamt+"::"+CONTROLLER.coinsValue );

		// Captured before resetPlayerSearchingScreen runs and written back in the isComingFromCAF
		// branch, so that branch keeps the mode and game type from before the reset.
		string gameMode =CONTROLLER.gameMode;
		string SelectedGameType = MainMenuUI.instance.SelectedGameType;
		resetPlayerSearchingScreen();

		// Without isComingFromCAF, the player returns to the landing page and isMultiPlayer is
		// cleared. Otherwise the game client disconnects, reconnects to the region master and
		// reopens the friends list.
		if(!MainMenuUI.instance.isComingFromCAF)
		{
			obj_MainMenu.obj_LandingPage.SetActive(true);
			CONTROLLER.isMultiPlayer = false;

		}else{
			MainMenuUI.instance.GameClientInstance.disconnectTheGame(true);
			Debug.Log("rejoin==disconnect====19");
			MainMenuUI.instance.GameClientInstance.ConnectToRegionMaster(MainMenuUI.instance.connectRegion);	
			Debug.Log("MainMenuUI.instance.connectRegion...8");
			MainMenuUI.instance.isComingFromCAF = false;
			MainMenuUI.instance.delayForChallenge = CONTROLLER.delayChallenge;
			MainMenuUI.instance.friendsListUi.SetActive(true);
			CONTROLLER.CurrentPage = MainMenuUI.instance.friendsListUi;
			CONTROLLER.gameMode = gameMode; 
			MainMenuUI.instance.SelectedGameType = SelectedGameType;
			Debug.Log("CONTROLLER.gameMode Temp ::"+ CONTROLLER.gameMode+":::"+CONTROLLER.MPGameMode);
			// Only selectedIndex 0 or 2 reloads a list; any other index leaves the friends list as
			// it is.
			if(FriendsListScript.instance.selectedIndex == 0)
			{
				FriendsListScript.instance.findAndShowTheFriendsList();
	   		}
			else if(FriendsListScript.instance.selectedIndex == 2)
			{
				FriendsListScript.instance.getTheRecentlyPlayedFriendsList();
			}


		}
		CONTROLLER.FakePlayer = false;	
		Debug.Log("Exitmultiplayer called");
	}
	/// <summary>
	/// Starts the betting step: clears the waiting texts, marks both players as connected, shows
	/// the betting UI and takes the stake from the player's coins.
	/// </summary>
	public void ShowTheBetting ()
	{
		Debug.Log ("===================ShowTheBetting====================================================================");
		MainMenuUI.instance.isComingFromCAF = false;
		NoteTxt.SetActive(false);
		MainMenuUI.instance.uiConnectionText.text = string.Empty;
		Timer.text = string.Empty;
		tosscript.isPlayersConnected = true;
		BettingAssets.SetActive(true);
		BettingOkBtn.gameObject.SetActive(true);

		if(CONTROLLER.isFromGameOn)
		{
			tosscript.betamt = 500;
		}else{
			tosscript.betamt = 200;
		}
		// Deducts the stake from the coin string. Example: from a game-on entry betamt is 500, so
		// "1000" becomes "500", and offlineSpendCoins is passed the same 500.
		CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) - (int)tosscript.betamt).ToString();
		MainMenuUI.instance.offlineSpendCoins((int)tosscript.betamt);

		OpponentFixed.SetActive(false);
		UserFixed.SetActive(false);

		// Turns on the plus and minus buttons on the toss script.
		tosscript.plus.enabled=true;
		tosscript.minus.enabled = true;
	}
	public IEnumerator Showbettingcoroutine()
	{
		// After a two-second delay this does what ShowTheBetting does, but always with a 200
		// stake, and it neither hides the fixed markers nor turns on the plus and minus buttons.
		yield return new WaitForSeconds(2f);
		Debug.Log("Showbettingcoroutine=");
		MainMenuUI.instance.isComingFromCAF = false;
		NoteTxt.SetActive(false);
		MainMenuUI.instance.uiConnectionText.text = string.Empty;
		Timer.text = string.Empty;
		tosscript.isPlayersConnected = true;
		BettingAssets.SetActive(true);
		BettingOkBtn.gameObject.SetActive(true);
		tosscript.betamt = 200;
		CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) - 200).ToString();
		MainMenuUI.instance.offlineSpendCoins(200);
	}
	public void stopBetting()
	{
		// ExitmultiPlayer calls this before it refunds the stake.
		StopCoroutine(Showbettingcoroutine());
	}
	public void GoToToss()
	{
		Debug.Log("========GoToToss called============");
		MainMenuUI.instance.conformFromPlayers = 0;

		// Picking White in actionsToCoinSelectionMP sets MY_TEAM to USER, which makes tossval true
		// here; picking Black makes it false unless FakePlayer is set.
		if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
		{
			Debug.Log("========GoToToss called============1");
			tossval = true;

		}else{
			Debug.Log("========GoToToss called============2");
			tossval = false;
		}
		if(CONTROLLER.FakePlayer)
		{
			Debug.Log("========GoToToss called============3");
			tossval = true;
		}
		Debug.Log("========GoToToss called============4");
		// An accepted rematch runs the toss at once and clears the flag; otherwise the toss runs
		// after 4 seconds.
		if(MainMenuUI.instance.rematchAccept)
		{
			callToss();
			MainMenuUI.instance.rematchAccept = false;
		}else{
			Invoke("callToss", 4f);
		}
	}
	
	public void callToss(){
		instance.contentWait.SetActive(false);
		// While the rejoin screen is showing or play is paused, the toss is rescheduled every 2
		// seconds. Cancelling first keeps at most one callToss pending.
		if(MainMenuUI.instance.obj_RejoinScreen.activeSelf || PhotonBoltScript.isPaused)
		{
			Debug.Log("obj_RejoinScreen casey8");
			CancelInvoke("callToss");
			Invoke("callToss", 2f);
			Debug.Log("========GoToToss called============5");
			return;
		}
		Debug.Log("multiplayer11....");
		obj_MainMenu.obj_MultiPlayerSelection.SetActive(false);
		Debug.Log("obj_MultiPlayerSelection..9");
		obj_MainMenu.TossResult(tossval);
		Debug.Log("========GoToToss called============6");
	}
	public void CancelCallToss()
	{
		CancelInvoke("callToss");
	}


public void okButton()
	{
	if(!EnterGame)
	{
		// With no colour chosen, pressing OK on the first pass does nothing.
		if(obj_Main.SelectedCoin != string.Empty)
		{
			BlackSelected.SetActive(false);
			WhiteSelected.SetActive(false);

			YouPlay.SetActive(true);
			YourChoice.SetActive(false);
			BlackCoin.SetActive(false);
			WhiteCoin.SetActive(false);
			ResultBlackCoin.SetActive(false);
			ResultWhiteCoin.SetActive(false);
		
			// SelectedCoin holds "Black" or "White" from actionsToCoinSelectionMP. Black sets
			// tossWonBy to "computer" and the user coin to BLACK; White sets "user" and WHITE.
			if(obj_Main.SelectedCoin.Contains("Black")){
				MainMenuUI.instance.MultiplayerTossScreen.SetActive(true);
				tosswonScreentwo.SetActive(true);
				tosswonScreenone.SetActive(false);
				EnterGame = true;
				ResultBlackCoin.SetActive(true);
				MainMenuUI.instance.MainGameController.tossWonBy = "computer";
				Debug.Log("osswonby====3456....17");
				CONTROLLER.USERCOIN = CONTROLLER.BLACK;
				CONTROLLER.AICOIN = CONTROLLER.WHITE;
			}else{
				MainMenuUI.instance.MultiplayerTossScreen.SetActive(true);
				tosswonScreentwo.SetActive(true);
				tosswonScreenone.SetActive(false);
				CONTROLLER.USERCOIN = CONTROLLER.WHITE;
				CONTROLLER.AICOIN = CONTROLLER.BLACK;
				MainMenuUI.instance.MainGameController.tossWonBy = "user";
				Debug.Log("osswonby====3456....18");
				EnterGame = true;
				ResultWhiteCoin.SetActive(true);
			}
			Debug.Log ("MultiChecksad==="+MainMenuUI.instance.MainGameController.tossWonBy);
		}
	} else {
		// On the non-Photon online path, the game does not start unless opponentAlive is set. If
		// it is not set, "35|3" is sent, a toast is scheduled for 2 seconds later and the method
		// returns. If it is set, the toast is cancelled and the flag is reset to false.
		if(!CONTROLLER.FakePlayer && !PhotonBoltScript.isMultiplayer)
		{
			if(!MainMenuUI.instance.MainGameController.opponentAlive && !CONTROLLER.FakePlayer && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
			{
				Invoke("showthetoast", 2);
				MainMenuUI.instance.googlePlayScript.sendMsg("35|3",false);
				return;
			}else{
				CancelInvoke("showthetoast");
				MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...",0);
				MainMenuUI.instance.MainGameController.opponentAlive = false;
			}
		}
		if(obj_Main.SelectedCoin != string.Empty)
		{
			// MPGameMode 3 switches to Tournament and resets it, and MPGameMode 1 switches to
			// BlackWhite. Any other mode keeps the current CONTROLLER.gameMode.
			if(CONTROLLER.MPGameMode == 3 && CONTROLLER.isMultiPlayer)
			{
				obj_Main.SelectedGameType = "Tournament";
				CONTROLLER.gameMode = "Tournament";
				MainMenuUI.instance.resetTheTournament();
			}else if(CONTROLLER.MPGameMode == 1 && CONTROLLER.isMultiPlayer){
				obj_Main.SelectedGameType = "BlackWhite";
				CONTROLLER.gameMode = "BlackWhite";
			}
			Debug.Log ("MultiCheck==="+CONTROLLER.USERCOIN);
			obj_Main.obj_LandingPage.SetActive(false);
			obj_Main.obj_BGpanel.SetActive(false);
			obj_Main.obj_GameScreen.SetActive(true);
			CONTROLLER.CurrentPage = obj_Main.obj_GameScreen;
			obj_Main.obj_QuickPlayPanel.SetActive(false);
			obj_Main.Obj_TossWonScreen.SetActive(false);
			obj_Main.obj_BlackWhiteSelectionPanel.SetActive(false);
			// The board is reset before SetUIForGameScreen builds the screen for the chosen mode;
			// then isInGame is set and "2|Start" is sent.
			obj_Main.MainGameController.ResetTheGame();
			obj_Main.SetUIForGameScreen(CONTROLLER.gameMode);
			Debug.LogError("SetUIForGameScreen");
			CONTROLLER.isInGame = true;
			Debug.Log("isingame..11");
			MainMenuUI.instance.googlePlayScript.sendMsg("2|Start",false);
		}
	}
	Debug.Log("hhhhhhhhhhhhhh"+CONTROLLER.isMultiPlayer);
}
/// <summary>
/// Runs 2 seconds after an action is refused for lack of an opponent response; it is cancelled once
/// the opponent is found alive.
/// </summary>
void showthetoast()
{
   MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("please wait...Opponent not ready",3);
}
	public void actionsToCoinSelectionMP(){
		int tag = 0;
		// On the non-Photon online path with the opponent alive, the tag comes from
		// OppWhiteCoinSelection. Otherwise the tapped object's Unity tag is parsed as an int,
		// which throws if the tag is not numeric. Example: a tag of "3" selects White.
		if(!CONTROLLER.FakePlayer && !PhotonBoltScript.isMultiplayer)
		{
			if(MainMenuUI.instance.MainGameController.opponentAlive && !PhotonBoltScript.isMultiplayer && !CONTROLLER.FakePlayer)
			{
				if(OppWhiteCoinSelection)
				{
					tag = 2;
				}else{
					tag=3;
				}
			}else{
				tag = int.Parse (UICamera.selectedObject.tag);
			}
		}else{
			tag = int.Parse (UICamera.selectedObject.tag);
		}
		Debug.Log ("==============actionsToLandingPageButtons==============="+tag);
		BlackSelected.SetActive(false);
		WhiteSelected.SetActive(false);
		switch (tag) {
		
		case 0:
			break;
		case 1:
			ExitmultiPlayer();
			break;
		
		case 2:
			// If the opponent is not alive here, the tag came from the tapped object. The choice
			// is refused with "35|2|2", and a toast follows 2 seconds later.
			if(!CONTROLLER.FakePlayer && !PhotonBoltScript.isMultiplayer)
			{
				if(!MainMenuUI.instance.MainGameController.opponentAlive && !CONTROLLER.FakePlayer && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
				{
					Invoke("showthetoast", 2);
					MainMenuUI.instance.googlePlayScript.sendMsg("35|2|2",false);
					return;
				}else{
					CancelInvoke("showthetoast");
					MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...",0);
					MainMenuUI.instance.MainGameController.opponentAlive = false;
				}
			}
			// Marks Black, stores it for okButton, and enables the OK button and its collider.
			BlackSelected.SetActive(true);
			WhiteSelected.SetActive(false);
			obj_Main.SelectedCoin = "Black";
			mpOk.SetState(UIButtonColor.State.Normal,true);
			mpOk.gameObject.GetComponent<BoxCollider>().enabled = true;
				// In modes 1 and 3, choosing Black makes MY_TEAM COMPUTER and sends "1|White" to
				// the other side, unless FakePlayer is set.
				if(CONTROLLER.MPGameMode == 1 || CONTROLLER.MPGameMode == 3)
				{
					CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
					CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
					CONTROLLER.USERCOIN = CONTROLLER.BLACK;
					CONTROLLER.AICOIN = CONTROLLER.WHITE;
				if(!CONTROLLER.FakePlayer){
					MainMenuUI.instance.googlePlayScript.sendMsg("1|White",false);
				}
		  	}
			break;
		case 3:
			// Same check as for Black, but the refusal message is "35|2|3".
			if(!CONTROLLER.FakePlayer && !PhotonBoltScript.isMultiplayer)
			{
				if(!MainMenuUI.instance.MainGameController.opponentAlive && !CONTROLLER.FakePlayer && CONTROLLER.isMultiPlayer && !PhotonBoltScript.isMultiplayer)
				{
					Invoke("showthetoast", 2);
					MainMenuUI.instance.googlePlayScript.sendMsg("35|2|3",false);
					return;
				}else{
					CancelInvoke("showthetoast");
					MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...",0);
					MainMenuUI.instance.MainGameController.opponentAlive = false;
				}
			}
			BlackSelected.SetActive(false);
			WhiteSelected.SetActive(true);
			obj_Main.SelectedCoin = "White";
			mpOk.SetState(UIButtonColor.State.Normal,true);
			mpOk.gameObject.GetComponent<BoxCollider>().enabled = true;
				// In modes 1 and 3, choosing White makes MY_TEAM USER, which GoToToss later turns
				// into tossval true, and sends "1|Black" unless FakePlayer is set.
				if(CONTROLLER.MPGameMode == 1 || CONTROLLER.MPGameMode == 3)
			{
					CONTROLLER.MY_TEAM = CONTROLLER.USER;
					CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
					CONTROLLER.USERCOIN = CONTROLLER.WHITE;
					CONTROLLER.AICOIN = CONTROLLER.BLACK;
				if(!CONTROLLER.FakePlayer){
					MainMenuUI.instance.googlePlayScript.sendMsg("1|Black",false);
				}
			}
			break;
		}
	}
}
