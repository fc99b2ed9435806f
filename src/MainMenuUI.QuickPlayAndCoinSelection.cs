/*
 * Handles the main menu's navigation buttons: most handlers read the tapped object's tag with
 * int.Parse and switch on that number, turning pages on and off with SetActive and recording the
 * visible one in CONTROLLER.CurrentPage. A quick-play flow goes from choosing a game type
 * (SelectedGameType) to choosing a coin colour (SelectedCoin) and then to board selection or, for
 * online Black-White, straight to the game screen. Offline starts check PlayerPrefs saved-game
 * keys to offer an unfinished match, and need at least 50 coins for Black-White or 75 for
 * FreeStyle, otherwise opening StorePopup. Settings, leaderboard, striker, difficulty and tutorial
 * popups are also switched here.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Facebook.Unity;
using DG.Tweening;

public partial class MainMenuUI : MonoBehaviour {
	public void BackFromEntryFeepage()
	{
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		// Shows the banner ad on every return to the landing page; the analytics event is logged
		// only when checkTheInternet returns true.
		Singleton<AdIntegrate>.instance.ShowBannerAd();
		UnityEngine.Debug.Log("showbannerAdCalled======16");
		if(instance.checkTheInternet())
		{
			AnalyticsController.Instance.logEvent("BannerAds",new string[]{"Ad_Network_Banner_Actions","ENTRYFEES_BACK"});
		}
		Obj_EntryFee.SetActive(false);
		CONTROLLER.CurrentPage = obj_LandingPage;
		// Runs HomeScreenResetVariables before the landing page is activated.
		HomeScreenResetVariables();
		obj_LandingPage.SetActive(true);
	}
	public void BackFromEntryfee()
	{
		// Both single-player flags are cleared before going back to striker selection.
		playSinglePlayerThroughSpendCoinsBool = false;
		playSinglePlayerThroughWatchADBool = false;
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		obj_GameScreen.SetActive(false);
		Obj_EntryFee.SetActive(false);
		obj_StrikerSelection.SetActive(true);
		MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue.ToString();
		CONTROLLER.CurrentPage = obj_StrikerSelection;
		string[] strikerMats;
		string temp;
		temp = PlayerPrefs.GetString("StrikerMaterial");
		// "*"[0] is the char '*'; for example "a*b*c*" splits into four parts with an empty last
		// one, so the loop below covers three strikers, and an empty pref gives one part and no
		// iterations.
		strikerMats = temp.Split("*"[0]);
		// The count comes from the saved pref, so it must not exceed the length of the
		// BuyStrike.BuyBtn, watchVideoStriker and Lock arrays.
		for (int j = 0; j < strikerMats.Length-1; j++) {
			// The watch-video button follows the buy button's visibility, and a locked striker
			// forces both buttons on.
			if(!BuyStrike.BuyBtn[j].activeSelf){
				BuyStrike.watchVideoStriker[j].SetActive(false);
			}
			else{
				BuyStrike.watchVideoStriker[j].SetActive(true);
			}
			if(BuyStrike.Lock[j].activeSelf){
				BuyStrike.BuyBtn[j].SetActive(true);
				BuyStrike.watchVideoStriker[j].SetActive(true);
			}
		}
	}
	public void ChangeStrikerScreen()
	{
		obj_LandingPage.SetActive(false);
		obj_BlackWhiteSelectionPanel.SetActive(false);
		// The old page is hidden before CurrentPage is reassigned; reversing the two lines would
		// hide striker selection instead.
		CONTROLLER.CurrentPage.SetActive(false);
		CONTROLLER.CurrentPage = obj_StrikerSelection;
		Obj_EntryFee.SetActive(false);
		obj_StrikerSelection.SetActive(true);
		MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue.ToString();
		// Resets the striker view, then rebuilds the buy and watch-video buttons the same way as
		// BackFromEntryfee.
		strikerselect.ResetPosition();

		string[] strikerMats;
		string temp;
		temp = PlayerPrefs.GetString("StrikerMaterial");
		strikerMats = temp.Split("*"[0]);
		for (int j = 0; j < strikerMats.Length-1; j++) {
			if(!BuyStrike.BuyBtn[j].activeSelf){
				BuyStrike.watchVideoStriker[j].SetActive(false);
			}
			else{
				BuyStrike.watchVideoStriker[j].SetActive(true);
			}
			if(BuyStrike.Lock[j].activeSelf){
				BuyStrike.BuyBtn[j].SetActive(true);
				BuyStrike.watchVideoStriker[j].SetActive(true);
			}
		}
		// Clears both temporary striker selections so no earlier pick carries over into this
		// visit.
		instance.BuyStrike.tempSelectedstriker = -1;
		CONTROLLER.tempTemporaryStrikerIndex = -2;
	}
	public void goToHome()
	{
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		// Hides the tracked page and then each side page by name, so the landing page is left as
		// the only one shown.
		CONTROLLER.CurrentPage.SetActive(false);
		obj_TrickShotPage.SetActive(false);
		obj_LeaderBoardPage.SetActive(false);
		obj_AchivementPage.SetActive(false);
		obj_StorePage.SetActive(false);
		obj_HelpPage.SetActive(false);
		CONTROLLER.CurrentPage = obj_LandingPage;
		HomeScreenResetVariables();
		obj_LandingPage.SetActive(true);
	}
	public void tricklevelBack()
	{
		CONTROLLER.CurrentPage.SetActive(false);
		Obj_EntryFee.SetActive(true);
	}
	public void showTheLeaderBoard()
	{
		CONTROLLER.CurrentPage = obj_LeaderBoardPage;
		obj_LandingPage.SetActive(false);
		obj_LeaderBoardPage.SetActive(true);

		// The content is filled through the page's own LeaderBoard component; the tab and header
		// toggles below go through the static LeaderBoard.instance.
		LeaderBoard showlead = obj_LeaderBoardPage.GetComponent<LeaderBoard> ();
		showlead.showTheContent ();



		LeaderBoard.instance.daily.SetActive (true);
		LeaderBoard.instance.weekly.SetActive (true);
		LeaderBoard.instance.monthly.SetActive (true);
		LeaderBoard.instance.backButton.SetActive (true);
		LeaderBoard.instance.leaderBoardHeader.SetActive (true);
		// Shows the daily, weekly and monthly tabs with the normal header, and hides the GameOn
		// header, tab and winner, clearing its duration text.
		LeaderBoard.instance.leaderBoardHeaderGameon.SetActive (false);
		LeaderBoard.instance.myrankContainer.SetActive (true);

		LeaderBoard.instance.GameOnLeaderBoardTab.SetActive (false);
		LeaderBoard.instance.GameOnLeaderBoardWinner.SetActive (false);
		LeaderBoard.instance.gameOnDuration.text = string.Empty;
	}
	public void OncompleteResetTheAnim()
	{
		// The int overload of Random.Range excludes its maximum, so randNum is 0 or 1 and each
		// animation is picked about half the time.
		int randNum = UnityEngine.Random.Range (0, 2);
		if(randNum == 1) {
			StartTheAnimSriptLeftCoin (BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
		} else {
			StartTheAnimSriptTopCoin (BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
		}
		CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
		obj_LandingPage.SetActive (false);
		obj_QuickPlayPanel.SetActive(false);
		obj_BlackWhiteSelectionPanel.SetActive (true);
		// CONTROLLER.gameMode takes the type picked on the quick-play panel.
		CONTROLLER.gameMode = SelectedGameType;
	}
	public void ResetTheAnim()
	{
	}
	public void actionsToUnfinishedOfflineMatch() {

		// Tag 0 resumes the saved match, 1 discards it and starts a new one, and 2 only closes the
		// popup; other tags do nothing.
		switch ((int.Parse(UICamera.selectedObject.tag))) {
		case 0:
			CONTROLLER.CurrentPage.SetActive (false);
			MainGameController.UnFinishedMatch.SetActive (false);
			// Resume uses MenugameMode 1 for Black-White and 2 for anything else before
			// SetTheGameScreen.
			if(SelectedGameType.Contains("BlackWhite")){
				MenugameMode = 1;
			}
			else{
				MenugameMode = 2;
			}
			SetTheGameScreen ();
			break;
		case 1:
			MainGameController.UnFinishedMatch.SetActive (false);
			if(SelectedGameType.Contains("BlackWhite")){
				// Black-White discards three saved keys and FreeStyle below discards two; after
				// that the same coin gate as a new game applies.
				PlayerPrefs.DeleteKey("SavedGameDataBlackWhite");
				PlayerPrefs.DeleteKey("turnChangeBlackWhite");
				PlayerPrefs.DeleteKey("userCoinBlackWhite");
				// The coin value is turned to text and parsed back to int, so it must hold a plain
				// integer string or int.Parse throws.
				if(int.Parse(CONTROLLER.coinsValue.ToString()) >= 50){
					// Range(0, 100) gives 0 to 99, so randNum <= 75 covers 76 of 100 values and
					// the left-coin animation is chosen about 76% of the time.
					int randNum = UnityEngine.Random.Range(0, 100);
					if (randNum <= 75) {
						StartTheAnimSriptLeftCoin(BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
					} else {
						StartTheAnimSriptTopCoin(BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
					}
					CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
					obj_LandingPage.SetActive(false);
					obj_QuickPlayPanel.SetActive(false);
					obj_BlackWhiteSelectionPanel.SetActive(true);
					CONTROLLER.gameMode = SelectedGameType;}
				else{
					instance.StorePopup.SetActive(true);
				}
			}
			else{
				PlayerPrefs.DeleteKey("SavedGameDataFreeStyle");
				PlayerPrefs.DeleteKey("turnChangeFreeStyle");
				// FreeStyle needs 75 coins and skips coin-colour selection, going straight to
				// board selection.
				if(int.Parse(CONTROLLER.coinsValue.ToString()) >= 75){
					MenugameMode = 2;
					
					obj_QuickPlayPanel.SetActive(false);
					boardSelectionScript.showTheBoardSelection();
					// The one-time unlock popup appears until the
					// oneTimeBoardAndStrikerUnlockPopup key exists in PlayerPrefs.
					if(!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
					{
						oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
					}
				}
				else{
					instance.StorePopup.SetActive(true);
				}

			}
			break;
		case 2:
			MainGameController.UnFinishedMatch.SetActive (false);
			break;
		}
	}
	public void actionsToQuickPlayButtons() {
		// Tag 0 confirms the chosen type, 1 is back or mode selection, 2 picks Black-White and 3
		// picks FreeStyle.
		int num = int.Parse(UICamera.selectedObject.tag);
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		switch (num) {
		case 0:
			// With no type chosen the confirm button only opens gamemodePopup.
			if (SelectedGameType != string.Empty) {
				if (CONTROLLER.isMultiPlayer) {
					// Online play sets MPGameMode to 1 for Black-White or 2 otherwise, stores the
					// canonical type name and goes to board selection with no coin check here.
					if(SelectedGameType.Contains("BlackWhite")){
						CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
						CONTROLLER.MPGameMode = 1;
						SelectedGameType = "BlackWhite";
						obj_LandingPage.SetActive(false);
						obj_QuickPlayPanel.SetActive(false);
						instance.mpScript.UserXp.text = CONTROLLER.xpValue.ToString () + " XP";
						CONTROLLER.gameMode = "BlackWhite";
						CONTROLLER.isMultiPlayer = true;
						UnityEngine.Debug.Log("ismultiplayerdev..");
						boardSelectionScript.showTheBoardSelection();
						if(!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
						{
							oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
						}
					} else{
						UnityEngine.MonoBehaviour.print("CoinsCheck00 ==="+CONTROLLER.coinsValue);
						CONTROLLER.CurrentPage = obj_MultiPlayerSelection;
						CONTROLLER.MPGameMode = 2;
						SelectedGameType = "FreeStyle";
						obj_LandingPage.SetActive(false);
						obj_QuickPlayPanel.SetActive(false);
						instance.mpScript.UserXp.text = CONTROLLER.xpValue.ToString () + " XP";
						CONTROLLER.gameMode = "FreeStyle";
						CONTROLLER.isMultiPlayer = true;
						UnityEngine.Debug.Log("ismultiplayerdev..");
						boardSelectionScript.showTheBoardSelection();
						if(!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
						{
							oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
						}
					}
				} else {
					// Offline, four branches choose by type and saved-game key: no save goes
					// through the coin gate, while a save opens the unfinished-match popup; a type
					// containing neither name does nothing.
					if(SelectedGameType.Contains("BlackWhite") && !PlayerPrefs.HasKey("SavedGameDataBlackWhite")){
							if(int.Parse(CONTROLLER.coinsValue.ToString()) >= 50){
							int randNum = UnityEngine.Random.Range(0, 100);
							if (randNum <= 75) {
								StartTheAnimSriptLeftCoin(BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
							} else {
								StartTheAnimSriptTopCoin(BlackCoinbtn.gameObject, WhiteCoinbtn.gameObject);
							}
							CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
							obj_LandingPage.SetActive(false);
							obj_QuickPlayPanel.SetActive(false);
							obj_BlackWhiteSelectionPanel.SetActive(true);
							CONTROLLER.gameMode = SelectedGameType;
						}
						else{
							instance.StorePopup.SetActive(true);
						}
					}
					else if(SelectedGameType.Contains("BlackWhite") && PlayerPrefs.HasKey("SavedGameDataBlackWhite"))
					{
						MainGameController.UnFinishedMatch.SetActive(true);
						string tempScript;
						tempScript = PlayerPrefs.GetString("turnChangeBlackWhite");
						string[] temp;
						// The saved turn string is split on '|'; Black-White reads the names from
						// fields 11 and 12 and needs at least 13 fields, or indexing throws.
						temp = tempScript.Split("|"[0]);
						
						string userName = temp[11];
						string aiName = temp[12];
						
						//General rules of the Match
						string queenCoveredBy = temp[4];
						// Field 4 holds who covered the queen; when it is empty the popup shows
						// "Not Yet Covered".
						if(queenCoveredBy == string.Empty)
							queenCoveredBy = "Not Yet Covered";
						// The [b]...[/b] tags make the heading bold in the label.
						MainGameController.unFinishedMathStats.text = "[b]MATCH STATS[/b]\nUser - "+userName+"\nComputer - "+aiName+"\nQueenCoveredBy - "+queenCoveredBy;
					}
					else if(SelectedGameType.Contains("FreeStyle") && !PlayerPrefs.HasKey("SavedGameDataFreeStyle"))
					{
						if(int.Parse(CONTROLLER.coinsValue.ToString()) >= 75){
							MenugameMode = 2;
							
							obj_QuickPlayPanel.SetActive(false);
							boardSelectionScript.showTheBoardSelection();
							if(!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
							{
								oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
							}
						}
						else{
							instance.StorePopup.SetActive(true);
						}
					} else if(SelectedGameType.Contains("FreeStyle") && PlayerPrefs.HasKey("SavedGameDataFreeStyle"))
					{
						MainGameController.UnFinishedMatch.SetActive(true);
						string tempScript;
						tempScript = PlayerPrefs.GetString("turnChangeFreeStyle");
						string[] temp;
						temp = tempScript.Split("|"[0]);
						
						// The FreeStyle save has a different layout, with the names in fields 9
						// and 10; field 4 again holds the queen cover.
						string userName = temp[9];
						string aiName = temp[10];
						
						//General rules of the Match
						string queenCoveredBy = temp[4];
						if(queenCoveredBy == string.Empty)
							queenCoveredBy = "Not Yet Covered";
						MainGameController.unFinishedMathStats.text = "[b]MATCH STATS[/b]\nUser - "+userName+"\nComputer - "+aiName+"\nQueenCoveredBy - "+queenCoveredBy;
					}
				}
			} else {
				gamemodePopup.SetActive(true);
			}
			break;
		case 1:
			// Offline with the mode page hidden, back opens the mode selection page with only the
			// Black-or-White OK and back buttons; otherwise it returns to the landing page.
			if (!CONTROLLER.isMultiPlayer && !gameModeSelectionpage.activeSelf) {
				CONTROLLER.CurrentPage = gameModeSelectionpage;
				obj_LandingPage.SetActive(false);
				gameModeSelectionpage.SetActive(true);
				obj_QuickPlayPanel.SetActive(false);
				playModeBlitzOkBtn.SetActive(false);
				playModeTrickshotOkBtn.SetActive(false);
				playModeTournamentOkBtn.SetActive(false);
				playModeBlackOrWhiteOkBtn.SetActive(true);
				playModeBlackOrWhiteBackBtn.SetActive(true);
				playModeTrickshotBackBtn.SetActive(false);
				playModeTournamentBackBtn.SetActive(false);
				playModeBlitzBackBtn.SetActive(false);
			}else{
				obj_QuickPlayPanel.SetActive(false);
				CONTROLLER.CurrentPage = obj_LandingPage;
				HomeScreenResetVariables();
				obj_LandingPage.SetActive(true);
				gameModeSelectionpage.SetActive(false);
			}
			break;
		case 2:
			// Highlights Black-White, puts both coin buttons in group 1 and enables ok1's collider
			// so the confirm button reacts to taps; selecttheBlackOrWhite does the same without
			// the click sound.
			SelectedGameType = "BlackWhite";
			BlackWhite.color = whiteColor;
			Freestyle1.color = blackColor;
			blacklabel.color = blackColor;
			freestylelabel.color = whiteColoralpha;
			BlackCoinbtn.group = 1;
			WhiteCoinbtn.group = 1;
			ok1.SetState(UIButtonColor.State.Normal, true);
			ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
			break;
		case 3:
			SelectedGameType = "FreeStyle";
			Freestyle1.color = whiteColor;
			BlackWhite.color = blackColor;
			Debug.Log("whitecolouralpha=====kmkmkmkm");
			blacklabel.color = whiteColoralpha;
			freestylelabel.color = blackColor;
			// Offline FreeStyle has no coin choice, so the user is set as MY_TEAM and the computer
			// as YOUR_TEAM here.
			if (!CONTROLLER.isMultiPlayer) {
				CONTROLLER.MY_TEAM = CONTROLLER.USER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
			}
			ok1.SetState(UIButtonColor.State.Normal, true);
			ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
			break;
		}
	}
	
	/// <summary>
	/// Repeats the tag-2 and tag-3 cases of actionsToQuickPlayButtons so that backing out of coin
	/// selection can restore the quick-play highlight.
	/// </summary>
	private void selecttheBlackOrWhite(){
		SelectedGameType = "BlackWhite";
		BlackWhite.color = whiteColor;
		Freestyle1.color = blackColor;
		blacklabel.color = blackColor;
		freestylelabel.color = whiteColoralpha;
		BlackCoinbtn.group = 1;
		WhiteCoinbtn.group = 1;
		ok1.SetState(UIButtonColor.State.Normal, true);
		ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	private void selecttheFreeStyle(){
		SelectedGameType = "FreeStyle";
		Freestyle1.color = whiteColor;
		BlackWhite.color = blackColor;
		Debug.Log("whitecolouralpha=====kmkmkmkm");
		blacklabel.color = whiteColoralpha;
		freestylelabel.color = blackColor;
		if (!CONTROLLER.isMultiPlayer) {
			CONTROLLER.MY_TEAM = CONTROLLER.USER;
			CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
		}
		ok1.SetState(UIButtonColor.State.Normal, true);
		ok1.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	public void actionsToSettingsPage()
	{
		// Only tag 0 (back) changes pages; the music and sound values are saved to PlayerPrefs
		// after the switch for any tag.
		int num = int.Parse(UICamera.selectedObject.tag);
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		switch (num) {
		case 0:
			CONTROLLER.CurrentPage = obj_LandingPage;
			// When opened from a match, back resumes the game: time scale goes back to 1 and the
			// game screen becomes the current page again.
			if(CONTROLLER.pageStatus == "INGAME"){
				Time.timeScale = 1f;
				CONTROLLER.CurrentPage =  obj_GameScreen;
				// Online and fake-player games skip the layout changes and ShowTheGamePauseUI and
				// only close the pause popup.
				if(CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
				{
				}
				else{
					if(CONTROLLER.passAndPlayMode == 1 && isFrommpassandPlay)
					{
						// In pass-and-play, when the computer side strikes, the Jitbar is turned
						// 180 degrees and the pause button moves to the top right; DragHit set to
						// 0 selects a different Jitbar offset on each side.
						if(MainGameController.strikeByForPassandPlay == "computer"){
							MainGameController.Jitbar.transform.localEulerAngles = new Vector3(0,0,180);
							MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
							MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-57,-36);
								if(PlayerPrefs.HasKey("DragHit")&& PlayerPrefs.GetInt("DragHit") == 0){
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(48,-146);
								}
								else{
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(46,-18);
								}
						}
						else{
							MainGameController.Jitbar.transform.localEulerAngles = new Vector3(0,0,0);
							MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
							MainGameController.gamescreenPauseBtn.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(33,43);
								if(PlayerPrefs.HasKey("DragHit")&& PlayerPrefs.GetInt("DragHit") == 0){
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-48,157);
								}
								else{
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
									instance.MainGameController.Jitbar.transform.GetComponent<UIAnchor>().pixelOffset = new Vector2(-47,27);	
								}
						}
					}
					ShowTheGamePauseUI();
				}
				closeThePausePopup ();
				obj_BGpanel.SetActive(false);
				obj_GameScreen.SetActive (true);
				Obj_SettingsScreen.SetActive (false);
				obj_HelpPage.SetActive(false);
			}else{
				
				CONTROLLER.CurrentPage = obj_LandingPage;
				
				Obj_SettingsScreen.SetActive (false);
				obj_HelpPage.SetActive(false);
				obj_QuickPlayPanel.SetActive(false);
				HomeScreenResetVariables();
				obj_LandingPage.SetActive (true);
			}
			break;
		}
		PlayerPrefs.SetInt("musicval",settingScript.musicVal);
		PlayerPrefs.SetInt("soundval",settingScript.soundVal);
	}
	public void gameModeSelection()
	{
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		// Tags 0, 1 and 2 set gameModeIndex and highlight that difficulty: its text turns white on
		// a black background, and the other two get black text on the faded white background.
		switch ((int.Parse(UICamera.selectedObject.tag))) {
		case 0:
			
			CONTROLLER.gameModeIndex = 0;
			easyText.color = whiteColor;
			mediumText.color = blackColor;
			hardText.color = blackColor;
			easy.color = blackColor;
			medium.color = whiteColoralpha;
			hard.color = whiteColoralpha;
			
			break;	
		case 1:
			
			CONTROLLER.gameModeIndex = 1;
			easyText.color = blackColor;
			mediumText.color = whiteColor;
			hardText.color = blackColor;
			easy.color = whiteColoralpha;
			medium.color = blackColor;
			hard.color = whiteColoralpha;
			
			break;
		case 2:
			
			CONTROLLER.gameModeIndex = 2;
			easyText.color = blackColor;
			mediumText.color = blackColor;
			hardText.color = whiteColor;
			easy.color = whiteColoralpha;
			medium.color = whiteColoralpha;
			hard.color = blackColor;
			
			break;
		}
    }
	public void actionsToCoinSelection()
	{
		// Tag 0 confirms the coin, 1 goes back, 2 picks Black and 3 picks White.
		int num = int.Parse(UICamera.selectedObject.tag);
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		switch (num) {
		case 0:
		
			if (SelectedCoin != string.Empty) {
				// MPGameMode 1 starts the online match at once: the game is reset, marked in-game,
				// "2|Start|0" is sent to the peer and the coins are updated on the server.
				if(CONTROLLER.MPGameMode == 1){
					obj_BlackWhiteSelectionPanel.SetActive(false);
					CONTROLLER.CurrentPage = obj_GameScreen;
					obj_LandingPage.SetActive(false);
					obj_BGpanel.SetActive(false);
					obj_QuickPlayPanel.SetActive(false);
					obj_GameScreen.SetActive(true);
					CONTROLLER.gameMode = SelectedGameType;
					MainGameController.ResetTheGame();
					CONTROLLER.isInGame = true;
					SetUIForGameScreen (SelectedGameType);
					googlePlayScript.sendMsg ("2|Start|0", false);
					StartCoroutine(instance.UpdateCoinsInServer());
				} else{
					// A Tournament keeps the chosen coin in the TournamentCoin pref before moving
					// on to board selection with MenugameMode 1.
					if(SelectedGameType == "Tournament")
					{
						CONTROLLER.CurrentPage = obj_BlackWhiteSelectionPanel;
						obj_BlackWhiteSelectionPanel.SetActive(false);
						obj_LandingPage.SetActive(false);
						PlayerPrefs.SetString("TournamentCoin",SelectedCoin);
					}
					MenugameMode = 1;
					boardSelectionScript.showTheBoardSelection();
					if(!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
					{
						oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
					}
				}
				// strikeByForPassandPlay is "computer" only when Black is chosen in pass-and-play;
				// every other combination gives "user".
				if(SelectedCoin == "Black")
				{
					if(isFrommpassandPlay){
						MainGameController.strikeByForPassandPlay = "computer";
					}
					else
						MainGameController.strikeByForPassandPlay = "user";
				}
				else{
					if(isFrommpassandPlay){
						MainGameController.strikeByForPassandPlay = "user";
					}
					else
						MainGameController.strikeByForPassandPlay = "user";
				}
			} else {
				gamemodePopup.SetActive(true);
			}
			break;
		case 1:
				// Back from an offline, non-local Tournament started from home mode 2 reopens the
				// mode selection page with the tournament buttons; any other case leaves the coin
				// panel.
				if (CONTROLLER.homePagegameMode == 2 && !isFromlocalmultiplayer && !CONTROLLER.isMultiPlayer && !CONTROLLER.tempismultiplayer) {
				MenugameMode = 1;
				SelectedGameType = "Tournament";
				CONTROLLER.CurrentPage = gameModeSelectionpage;
				obj_LandingPage.SetActive(false);
				gameModeSelectionpage.SetActive(true);
				obj_QuickPlayPanel.SetActive(false);
				obj_BlackWhiteSelectionPanel.SetActive(false);
				playModeBlitzOkBtn.SetActive(false);
				playModeTrickshotOkBtn.SetActive(false);
				playModeTournamentOkBtn.SetActive(true);
				playModeBlackOrWhiteOkBtn.SetActive(false);
				playModeBlackOrWhiteBackBtn.SetActive(false);
				playModeTrickshotBackBtn.SetActive(false);
				playModeTournamentBackBtn.SetActive(true);
				playModeBlitzBackBtn.SetActive(false);
			} else {
				gameModeSelectionpage.SetActive(false);
				if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) {
					// In online or CAF games, event 3 is raised only when a client and a current
					// room both exist.
					if (instance.GameClientInstance != null && instance.GameClientInstance.CurrentRoom != null) {
						instance.GameClientInstance.raiseTheEvent (3);
					}
				}
				obj_BlackWhiteSelectionPanel.SetActive (false);
				if (SelectedGameType == "Tournament") {
					// Leaving a Tournament shows an interstitial ad and goes to the landing page;
					// other types go back to the quick-play panel.
					Singleton<AdIntegrate>.instance.DisplayInterestialAd();
					CONTROLLER.CurrentPage = obj_LandingPage;
					obj_BlackWhiteSelectionPanel.SetActive (false);
					obj_LandingPage.SetActive (true);
				} else {
					CONTROLLER.CurrentPage = obj_QuickPlayPanel;
					obj_BlackWhiteSelectionPanel.SetActive (false);
					obj_QuickPlayPanel.SetActive (true);
				}
				if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer) {
					MultiplayerTossScreen.SetActive (false);
					obj_BlackWhiteSelectionPanel.SetActive (false);
					obj_QuickPlayPanel.SetActive (false);
				}
				
				HomeScreenResetVariables ();
				// CurrentPage is set again after HomeScreenResetVariables, using the same
				// Tournament rule as above.
				if (SelectedGameType == "Tournament") {
				CONTROLLER.CurrentPage = obj_LandingPage;
				} else {
				CONTROLLER.CurrentPage = obj_QuickPlayPanel;
				}
				// Reapplies the previous type's highlight and confirm-button state on the
				// quick-play panel.
				if (SelectedGameType == "BlackWhite") {
					selecttheBlackOrWhite ();
				} else if (SelectedGameType == "FreeStyle") {
					selecttheFreeStyle ();
				}
				BlackWhiteBtn.group = 1;
				FreeStyleBtn.group = 1;
			}
			break;
		case 2:
				ok2.SetState(UIButtonColor.State.Normal, true);
				ok2.gameObject.GetComponent<BoxCollider> ().enabled = true;
				SelectedCoin = "Black";
				BlackCoin.color = whiteColor;
				WhiteCoin.color = blackColor;
				BlackBorderBG.SetActive(false);
				WhiteBorderBG.SetActive(true);
				// In MPGameMode 1 or 3, choosing Black gives the user CONTROLLER.WHITE and the AI
				// CONTROLLER.BLACK and sends "1|White" to the peer; tag 3 below does the reverse
				// and also swaps MY_TEAM and YOUR_TEAM.
				if(CONTROLLER.MPGameMode == 1 || CONTROLLER.MPGameMode == 3){
					CONTROLLER.MY_TEAM = CONTROLLER.USER;
					CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
					CONTROLLER.USERCOIN = CONTROLLER.WHITE;
					CONTROLLER.AICOIN = CONTROLLER.BLACK;
					googlePlayScript.sendMsg ("1|White", false);
				}
				if(isFrommpassandPlay)
				{
					MainGameController.strikeByForPassandPlay = "computer";
				}
				else
					MainGameController.strikeByForPassandPlay = "user";
			break;
		case 3:
				ok2.SetState(UIButtonColor.State.Normal, true);
				ok2.gameObject.GetComponent<BoxCollider> ().enabled = true;
				SelectedCoin = "White";
				BlackCoin.color = blackColor;
				WhiteCoin.color = whiteColor;
				BlackBorderBG.SetActive(true);
				WhiteBorderBG.SetActive(false);
				if(CONTROLLER.MPGameMode == 1 || CONTROLLER.MPGameMode == 3){
					CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
					CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
					CONTROLLER.USERCOIN = CONTROLLER.BLACK;
					CONTROLLER.AICOIN = CONTROLLER.WHITE;
					googlePlayScript.sendMsg ("1|Black", false);
				}
				if(isFrommpassandPlay)
				{
					MainGameController.strikeByForPassandPlay = "user";
				}
				else
					MainGameController.strikeByForPassandPlay = "user";
			break;
		}
	}
	//closetheGenral Rules
	public void closeThegeneralRulesTutorial(){
		MainGameController.generalRulesTutorial.SetActive(false);
		// Closing the general rules tutorial always opens the angular rotation tutorial next.
		ShowtheAngularRotationTutorial();
	}
	
	//closetheAngularRotation
	public void closeTheAngularRotation(){
		MainGameController.AngularRotationTutorial.SetActive(false);
		// The aim hint plays only offline, on the game screen, while no AimClose key exists and
		// the mode's aim counter is small enough; every other path runs the toss result and shows
		// the pause button.
		if(!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer) {
			if (instance.obj_GameScreen.activeSelf && !PlayerPrefs.HasKey("AimClose")) {
			// && binds tighter than ||, so each mode is paired with its own counter; for example a
			// Black-White count of 1 qualifies and 2 does not, while Tournament needs a count
			// below 1.
			if ((CONTROLLER.gameMode == "BlackWhite" && MainGameController.AimTextCountForAGameBW <= 1) || 
				(CONTROLLER.gameMode == "FreeStyle" && MainGameController.AimTextCountForAGameFS <= 1) || 
				(CONTROLLER.gameMode == "Timer" && MainGameController.AimTextCountForAGameBZ <= 1) ||
				(CONTROLLER.gameMode == "TrickShot" && MainGameController.AimTextCountForAGameTS <= 1) ||
				CONTROLLER.gameMode == "Tournament" && MainGameController.AimTextCountForAGameTM < 1){
				AimForTheGameIn();
				}	
			else{
				MainGameController.TossResultSettings();
				MainGameController.pauseBtn.SetActive(true);
			}
		} else {
			MainGameController.TossResultSettings();
			MainGameController.pauseBtn.SetActive(true);
		   }
		}
		else
		{
			MainGameController.TossResultSettings();
			MainGameController.pauseBtn.SetActive(true);
		}
	}
	public void closeAngularPermanently(){
		// Each call toggles the setting: the first stores CloseAngular = 1 and sets the flag, and
		// the next deletes the key and clears the flag.
		if (!isDontShowAimPopUpAgain) {
			PlayerPrefs.SetInt("CloseAngular", 1);
			isDontShowAimPopUpAgain = true;
		} else {
			PlayerPrefs.DeleteKey("CloseAngular");
			isDontShowAimPopUpAgain = false;
		}
	}
	public void closeoneTimeBoardAndStrikerUnlockPopup(){
		oneTimeBoardAndStrikerUnlockPopup.SetActive(false);
	}
}
