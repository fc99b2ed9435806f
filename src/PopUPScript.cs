/*
 * Shows a single modal message with up to four buttons and, when its OK button is pressed, decides
 * what to do by matching substrings of the message on display. ShowThePopup sets the text and
 * picks the visible buttons. OkBtnPopup later reads that same label text, so the label is the
 * state shared between the two calls and must not change in between. For multiplayer and
 * tournament games the OK path adds bet amounts back to coins, switches between the game, result
 * and landing screens, and tears down network sessions. Both methods rely on the static CONTROLLER
 * flags and the MainMenuUI singleton being set up.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PopUPScript : MonoBehaviour
{
	/// <summary>
	/// Message label. Besides being displayed, its text is the only input OkBtnPopup uses to choose
	/// a branch, and it is emptied when that method reaches its shared cleanup.
	/// </summary>
	public UILabel popUpTxt;

	/// <summary>
	/// ShowThePopup indexes this array from 0 to 3, so it needs at least four entries; which ones
	/// are shown depends on the btn argument.
	/// </summary>
	public UIButton[] popupBtn;

	public GameObject popupPanel;

	public MainMenuUI main;

	public UILabel btn1;

	public UILabel btn2;

	public UILabel btn3;

	/// <summary>
	/// When true, OkBtnPopup only hides this object and resets the flag to false, skipping every
	/// message check.
	/// </summary>
	public bool isfromGameonPopup;

	/// <summary>
	/// Copied from MainMenuUI.isPaused when a popup is shown during multiplayer; OkBtnPopup only
	/// writes it to the log.
	/// </summary>
	public bool multiPlayerPauseStatus;

	/// <summary>
	/// Hides popupPanel only; unlike OkBtnPopup it leaves this object's own active state, the text
	/// and all game flags untouched.
	/// </summary>
	public void CloseThePopup()
	{
		popupPanel.SetActive(false);
	}

	public void ShowThePopup(string txt, int btn)
	{
		Debug.Log("ShowThePopup ::" + txt + "::" + CONTROLLER.gameMode);
		// In a tournament, an opponent leaving turns off the multiplayer flag and cancels the
		// result screen's automatic call. This happens even when the early return below then skips
		// showing the popup.
		if (txt.Contains("Your Opponent has left the game") && CONTROLLER.gameMode == "Tournament")
		{
			CONTROLLER.isMultiPlayer = false;
			Debug.Log("ShowThePopup 111:");
			MainMenuUI.instance.MainGameController.ResultScreenScript.CancelAutomaticCall();
		}
		Debug.Log("ShowThePopup ::1");
		// The departure message is dropped while the landing page is visible, and nothing below is
		// shown or changed.
		if (txt.Contains("Your Opponent has left the game") && MainMenuUI.instance.obj_LandingPage.activeSelf)
		{
			return;
		}
		// The pause state is captured only for multiplayer; in other modes the field keeps its
		// previous value.
		if (CONTROLLER.isMultiPlayer)
		{
			multiPlayerPauseStatus = MainMenuUI.isPaused;
		}
		Debug.Log("ShowThePopup ::2");
		// All four buttons are hidden first so that buttons from an earlier message never stay
		// visible; the btn value then re-enables only its own set.
		base.transform.gameObject.SetActive(true);
		Debug.Log("ShowThePopup ::33");
		popupBtn[0].gameObject.SetActive(false);
		Debug.Log("ShowThePopup ::34");
		popupBtn[1].gameObject.SetActive(false);
		Debug.Log("ShowThePopup ::35");
		popupBtn[2].gameObject.SetActive(false);
		Debug.Log("ShowThePopup ::36");
		popupBtn[3].gameObject.SetActive(false);
		Debug.Log("ShowThePopup ::37" + popUpTxt.text + "|" + txt);
		if (popUpTxt == null)
		{
			Debug.Log("ShowThePopup ::38" + popUpTxt.text + "|" + txt);
		}
		popUpTxt.text = txt;
		Debug.Log("ShowThePopup ::3");
		// Button mapping: 0 shows index 1 alone, 1 shows indices 0 and 2 together, and 2 shows
		// index 3 alone. Any other value leaves the popup with no button visible.
		if (btn == 0)
		{
			popupBtn[1].gameObject.SetActive(true);
		}
		else if (btn == 1)
		{
			Debug.Log("rematchPopup..");
			popupBtn[0].gameObject.SetActive(true);
			popupBtn[2].gameObject.SetActive(true);
		}
		else if (btn == 2)
		{
			popupBtn[3].gameObject.SetActive(true);
		}
		Debug.Log("ShowThePopup ::4");
		if (popUpTxt.text.Contains("connection is lost"))
		{
			StopCoroutine(MainMenuUI.instance.AiFakeList());
		}
		Debug.Log("ShowThePopup ::5");
	}

	/// <summary>
	/// Handles the OK button. It first restores normal time, then walks a chain of message tests.
	/// The first group of messages only hides the popup. The rest fall into a long branch that may
	/// return coins, switch screens and end multiplayer, then run a shared cleanup at the end
	/// unless an earlier branch returned.
	/// </summary>
	public void OkBtnPopup()
	{
		Debug.Log("OkBtnPopup 0000000000000000000000011" + MainMenuUI.instance.isLocalMultiplayer + "/" + CONTROLLER.isFromGameOn + "/" + popUpTxt.text + "/" + isfromGameonPopup);
		// Time scale is forced back to 1 before any branch, including the early returns, so a
		// popup shown during a slowed or paused game never leaves it frozen.
		if (Time.timeScale != 1f)
		{
			Time.timeScale = 1f;
		}
		// Messages in this chain just hide the popup; the text stays in the label and none of the
		// cleanup further down runs. Order matters: a text containing two of these phrases is
		// handled by the first test that matches.
		if (isfromGameonPopup)
		{
			base.gameObject.SetActive(value: false);
			isfromGameonPopup = false;
		}
		else if (popUpTxt.text.Contains("There are no videos available"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Your challenge cannot be sent"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Please check your local network connection") && !popUpTxt.text.Contains("Game was interrupted"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Choose any one of the Challenges"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Restore Completed successfully"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Already your friend!!!"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Please check your Internet connection"))
		{
			Debug.Log("popouhfuehfuebfbeifiefinenfe");
			base.gameObject.SetActive(value: false);
		}
		else if (popUpTxt.text.Contains("Insufficient Coins Pro!"))
		{
			base.gameObject.SetActive(value: false);
		}
		else
		{
			// Closes the three local multiplayer room screens when the game was interrupted; the
			// null check skips this when no PhotonBoltScript instance exists.
			if (popUpTxt.text.Contains("Game was interrupted") && PhotonBoltScript.instance != null)
			{
				PhotonBoltScript.instance.screenCreatedRoom.SetActive(value: false);
				PhotonBoltScript.instance.manualConnectLocalMultiplayer.SetActive(value: false);
				PhotonBoltScript.instance.localMultiplayerJoinScreen.SetActive(value: false);
			}
			// Sign-in messages swap this popup for the sign-in popup and return at once, so the
			// label text and all game state are left as they were.
			if (popUpTxt.text.Contains("Sign in to access these features!"))
			{
				base.gameObject.SetActive(value: false);
				MainMenuUI.instance.FBGoogleSignInPopUp.SetActive(value: true);
				return;
			}
			// Resets the multiplayer disconnect bookkeeping on googlePlayScript, setting the
			// reason to "-1" and turning the timer off, before any branch below runs.
			if (CONTROLLER.isMultiPlayer)
			{
				MainMenuUI.instance.googlePlayScript.disconnectedReason = "-1";
				MainMenuUI.instance.googlePlayScript.timerOn = false;
			}
			Debug.Log("OkBtnPopup 00000000000000000000000" + MainMenuUI.instance.isLocalMultiplayer + "/" + CONTROLLER.isFromGameOn + "/" + popUpTxt.text + "/" + CONTROLLER.BETAMOUNT + "/" + MainMenuUI.instance.obj_Result.activeSelf + "/" + MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentDetails.activeSelf + "/" + MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentDetailsGameon.activeSelf);
			// The opponent-left case is detected from either this label or the ReJoinPopup
			// message, so it also fires when only the rejoin popup carried that text.
			// ReJoinPopup.instance must exist whenever the first two tests fail.
			if (popUpTxt.text.Contains("Your Opponent has left the game") || popUpTxt.text.Contains("Opponent has left the game") || ReJoinPopup.instance.msgText.text.Contains("Opponent has left the game"))
			{
				if (CONTROLLER.gameMode == "Tournament")
				{
					Debug.Log("OkBtnPopup 1111111111111111118333");
					MainMenuUI.instance.isfrompopupNew = true;
					MainMenuUI.instance.MainGameController.ResultScreenScript.CancelAutomaticCall();
					// Because && binds tighter than ||, this reads as follows: BETAMOUNT is not
					// -1, and either the result screen and TournamentDetailsGameon are both active
					// (whatever isFromGameOn is) or the game screen is active. A bet of -1, or no
					// matching screen open, leads to the else branch, which leaves multiplayer and
					// resets the home screen.
					if ((((CONTROLLER.BETAMOUNT != -1 && CONTROLLER.isFromGameOn && MainMenuUI.instance.obj_Result.activeSelf && MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentDetailsGameon.activeSelf) || (CONTROLLER.BETAMOUNT != -1 && CONTROLLER.isFromGameOn == false && MainMenuUI.instance.obj_Result.activeSelf) && MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.TournamentDetailsGameon.activeSelf) || (CONTROLLER.BETAMOUNT != -1 && MainMenuUI.instance.obj_GameScreen.activeSelf)))
					{
						// Setting the flag back to true keeps the later multiplayer block and the
						// final opponent-left teardown reachable for the paths that do not return
						// early.
						CONTROLLER.isMultiPlayer = true;
						Debug.Log("ismultiplayeralex..");
						Debug.Log("ismultiplayeralex..12");
						ObscuredInt obscuredInt = 0;
						// Worked example: coinsValue "500", BETAMOUNT 100 and a stored
						// OpponentBETAMOUNT of 100 give a total of 700 and
						// offlineEarnedCoins(200). With OpponentBETAMOUNT -1 only the player's own
						// bet counts, giving 600 and offlineEarnedCoins(100). OpponentBETAMOUNT is
						// reloaded from ObscuredPrefs before use, and int.Parse throws if
						// coinsValue is not a whole number.
						if (CONTROLLER.OpponentBETAMOUNT != -1)
						{
							CONTROLLER.OpponentBETAMOUNT = ObscuredPrefs.GetInt("OpponentBETAMOUNT");
							obscuredInt = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT;
							MainMenuUI.instance.offlineEarnedCoins((int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT);
						}
						else
						{
							obscuredInt = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT;
							MainMenuUI.instance.offlineEarnedCoins(CONTROLLER.BETAMOUNT);
						}
						Debug.Log("Return Amount===" + obscuredInt + "===" + CONTROLLER.coinsValue + "====" + CONTROLLER.BETAMOUNT + "===" + CONTROLLER.OpponentBETAMOUNT);
						// Here the total is only logged; coinsValue is stored to ObscuredPrefs as
						// it is. The general branch further down assigns the total before saving.
						ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
						CONTROLLER.CurrentPage.SetActive(value: false);
						// Coming from GameOn, the result screen opens with the tournament table
						// and home button, every play-again label is cleared, and the method
						// returns, skipping the shared cleanup at the end.
						if (CONTROLLER.isFromGameOn)
						{
							MainMenuUI.instance.MainGameController.action = -1;
							popUpTxt.text = string.Empty;
							base.transform.gameObject.SetActive(value: false);
							MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
							MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
							MainMenuUI.instance.obj_Result.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.Homebtn.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
							MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
							MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
							MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
							MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.updateonce = false;
							MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.resultPage = true;
							MainMenuUI.instance.MainGameController.winner = string.Empty;
							// Points for the opponent leaving are only applied when isMultiPlayer
							// or FakePlayer is set; updateonce is cleared again right before the
							// call.
							if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
							{
								MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.updateonce = false;
								MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.updatePointsWhenopponentleftInGameOn();
							}
							MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
							ResultScreen.instance.TournamentContent.text = string.Empty;
							ResultScreen.instance.playagainTxt.text = string.Empty;
							if (CONTROLLER.isFromGameOn)
							{
								AnalyticsController.Instance.logEvent("Contest", new string[] { "Contest_Action", "Contest_Board_Complete" });
							}
							return;
						}
						else
						{
							// Outside GameOn, the result stats screen is shown with its OK button
							// hidden and the forfeit win is logged. Execution then continues into
							// the multiplayer block below, which sees the result screen active and
							// only hides the game screen.
							MainMenuUI.instance.obj_Result.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(value: false);
							MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(value: false);
							MainMenuUI.instance.isFromPopup = true;
							MainMenuUI.instance.MainGameController.ResultScreenScript.ShowResultStatsScreen();
							AnalyticsController.Instance.logEvent("Won", new string[] { "Won_Fact", "Opponent_Forfeit" });
							MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(value: false);
							Debug.Log("checkandActivateOkBtn==27");
							Debug.Log("bugFix===km28");
							MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
							Debug.Log("UpdateCoinsInServer..9");
						}
					}
					else
					{
						Debug.Log("alex.k..::::" + CONTROLLER.BETAMOUNT);
						MultiPlayerScript.instance.ExitmultiPlayer();
						MainMenuUI.instance.HomeScreenResetVariables();
					}
				}
			}
			// This block runs for real or fake opponents. When the result screen is already open
			// it only hides the game screen; otherwise it dispatches again on the message text.
			if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
			{
				if (MainMenuUI.instance.obj_Result.activeSelf)
				{
					MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
				}
				else
				{
					Debug.Log("OkBtnPopup 4444444444444444444444444");
					Debug.Log(popUpTxt.text);
					// Any message mentioning "server" clears isExitNow, ends the multiplayer
					// session and returns to the home state.
					if (popUpTxt.text.Contains("server"))
					{
						Debug.Log("OkBtnPopup 16 16 16 16 16 16");
						PhotonBoltScript.instance.isExitNow = false;
						MultiPlayerScript.instance.ExitmultiPlayer();
						MainMenuUI.instance.HomeScreenResetVariables();
					}
					else
					{
						Debug.Log("OkBtnPopup 5555555555555555555555");
						// Coin-award messages bring back the result screen's play-again area and
						// OK button with a prompt for a new tournament, or with an opponent-left
						// line when FakePlayer is set.
						if (popUpTxt.text.Contains("You have earned") || popUpTxt.text.Contains("coins instead!"))
						{
							Debug.Log("OkBtnPopup 6666666666666666666");
							MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.gameObject.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.gameObject.SetActive(value: true);
							MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.text = "DO YOU WANT TO START A NEW TOURNAMENT ?";
							if (CONTROLLER.FakePlayer)
							{
								MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.text = "Opponent has left the game.";
							}
						}
						else if (popUpTxt.text.Contains("Insufficient coins to Enter the match"))
						{
							Debug.Log("OkBtnPopup 7777777777777777777777777777777");
							MainMenuUI.instance.BackFromEntryFeepage();
						}
						else if (popUpTxt.text.Contains("InsufficientCoins") || popUpTxt.text.Contains("recording"))
						{
							Debug.Log("OkBtnPopup 8888888888888888888888888888");
						}
						else if (popUpTxt.text.Contains("Opponent not available"))
						{
							Debug.Log("OkBtnPopup 9999999999999999999999");
							base.gameObject.SetActive(value: false);
						}
						else if (popUpTxt.text.Contains("Connection Error!!!"))
						{
							base.gameObject.SetActive(value: false);
						}
						else
						{
							// Opponent left outside the Tournament and TrickShot modes. Three
							// outcomes follow: an early full exit for interrupted, re-joining or
							// inactivity messages; otherwise a result screen with returned bets
							// when a stake is on; otherwise a plain exit.
							if ((popUpTxt.text.Contains("Your Opponent has left the game") || ReJoinPopup.instance.msgText.text.Contains("Opponent has left the game")) && CONTROLLER.gameMode != "Tournament" && CONTROLLER.gameMode != "TrickShot")
							{
								MainMenuUI.instance.isfrompopupNew = true;
								Debug.Log("OkBtnPopup 10 10 10 10 10 10 10 10");
								if ((PhotonBoltScript.isMultiplayer && (PhotonBoltScript.isServer || PhotonBoltScript.isClient)) || PhotonBoltScript.instance.isExitNow)
								{
									Debug.Log("OkBtnPopup 11 11 11 11 11 11 11");
									// An interrupted message counts only when this device's
									// address differs from PhotonBoltScript.ipAddress. The
									// re-joining text is matched including its single ellipsis
									// character. The block sends the player to the landing page
									// and returns from the method, so the shared cleanup and
									// opponent-left teardown below do not run.
									if ((popUpTxt.text.Contains("interrupted") && !Network.player.ipAddress.Equals(PhotonBoltScript.ipAddress)) || popUpTxt.text.Contains("Please wait, re-joining…") || popUpTxt.text.Contains("your inactivity"))
									{
										base.transform.gameObject.SetActive(value: false);
										Debug.Log("OkBtnPopup 12 12 12 12 12 12 12");
										StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
										Debug.Log("UpdateCoinsInServer..10");
										CONTROLLER.CurrentPage.SetActive(value: false);
										Debug.Log("OkBtnPopup 202 202 203 203");
										PhotonBoltScript.instance.isExitNow = false;
										MultiPlayerScript.instance.ExitmultiPlayer();
										MainMenuUI.instance.HomeScreenResetVariables();
										MainMenuUI.instance.obj_LandingPage.SetActive(value: true);
										CONTROLLER.isFromGameOn = false;
										MainMenuUI.instance.isFrommpassandPlay = false;
										base.transform.gameObject.SetActive(value: false);
										MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
										return;
									}
								}
								Debug.Log("OkBtnPopup 13 13 13 13 13 13 13 13 13");
								if (CONTROLLER.BETAMOUNT != -1 && CONTROLLER.CurrentPage == MainMenuUI.instance.obj_GameScreen.activeSelf)
								{
									CONTROLLER.isMultiPlayer = true;
									Debug.Log("ismultiplayeralex..");
									Debug.Log("ismultiplayeralex..13");
									Debug.Log("OkBtnPopup 14 14 14 14 14 14 14 14 14");
									// Same sum as the worked example in the tournament branch.
									// Here too the total is only logged, while offlineEarnedCoins
									// receives the bet amounts and coinsValue is saved unchanged.
									ObscuredInt obscuredInt2 = 0;
									if (CONTROLLER.OpponentBETAMOUNT != -1)
									{
										CONTROLLER.OpponentBETAMOUNT = ObscuredPrefs.GetInt("OpponentBETAMOUNT");
										obscuredInt2 = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT;
										MainMenuUI.instance.offlineEarnedCoins((int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT);
									}
									else
									{
										obscuredInt2 = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT;
										MainMenuUI.instance.offlineEarnedCoins(CONTROLLER.BETAMOUNT);
									}
									Debug.Log("Return Amount===" + obscuredInt2 + "===" + CONTROLLER.coinsValue + "====" + CONTROLLER.BETAMOUNT + "===" + CONTROLLER.OpponentBETAMOUNT);
									ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
									CONTROLLER.CurrentPage.SetActive(value: false);
									MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
									PhotonBoltScript.instance.isExitNow = false;
									Debug.Log("PhotonBoltScript.isMultiplayer=======" + PhotonBoltScript.isMultiplayer);
									// During a PhotonBoltScript match, the player-search screen is
									// reset as well.
									if (PhotonBoltScript.isMultiplayer)
									{
										MultiPlayerScript.instance.resetPlayerSearchingScreen();
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
									}
									MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
									MainMenuUI.instance.isFromPopup = true;
									MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(value: false);
									MainMenuUI.instance.obj_Result.SetActive(value: true);
									MainMenuUI.instance.MainGameController.ResultScreenScript.ShowResultStatsScreen();
									MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(value: false);
									Debug.Log("checkandActivateOkBtn==28");
									Debug.Log("bugFix===km29");
									if (PhotonBoltScript.instance.manualConnectLocalMultiplayer.activeSelf || PhotonBoltScript.instance.localMultiplayerJoinScreen)
									{
										Debug.Log("OkBtnPopup 201 201 201 201");
									}
									else
									{
										Debug.Log("OkBtnPopup 202 202 202 202");
										MainMenuUI.instance.isFromPopup = true;
										MultiPlayerScript.instance.ExitmultiPlayer();
										MainMenuUI.instance.HomeScreenResetVariables();
									}
								}
								else
								{
									MultiPlayerScript.instance.ExitmultiPlayer();
									MainMenuUI.instance.HomeScreenResetVariables();
								}
								Debug.Log("UpdateCoinsInServer..11");
							}
							else if (popUpTxt.text.Contains("Your Opponent has left the game") && CONTROLLER.gameMode != "Tournament" && CONTROLLER.gameMode == "TrickShot")
							{
								Debug.Log("OkBtnPopup 10 10 10 10 10 10 10 10");
								if ((PhotonBoltScript.isMultiplayer && (PhotonBoltScript.isServer || PhotonBoltScript.isClient)) || PhotonBoltScript.instance.isExitNow)
								{
									Debug.Log("OkBtnPopup 11 11 11 11 11 11 11");
									if ((popUpTxt.text.Contains("interrupted") && !Network.player.ipAddress.Equals(PhotonBoltScript.ipAddress)) || popUpTxt.text.Contains("Please wait, re-joining…") || popUpTxt.text.Contains("your inactivity"))
									{
										base.transform.gameObject.SetActive(value: false);
										Debug.Log("OkBtnPopup 12 12 12 12 12 12 12");
										StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
										Debug.Log("UpdateCoinsInServer..12");
										CONTROLLER.CurrentPage.SetActive(value: false);
										PhotonBoltScript.instance.isExitNow = false;
										MultiPlayerScript.instance.ExitmultiPlayer();
										MainMenuUI.instance.HomeScreenResetVariables();
										MainMenuUI.instance.obj_LandingPage.SetActive(value: true);
										CONTROLLER.isFromGameOn = false;
										MainMenuUI.instance.isFrommpassandPlay = false;
										base.transform.gameObject.SetActive(value: false);
										MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
										return;
									}
								}
								Debug.Log("OkBtnPopup 13 13 13 13 13 13 13 13 13");
								if (CONTROLLER.BETAMOUNT != -1 && CONTROLLER.CurrentPage == MainMenuUI.instance.obj_GameScreen.activeSelf)
								{
									CONTROLLER.isMultiPlayer = true;
									Debug.Log("ismultiplayeralex..");
									Debug.Log("ismultiplayeralex..14");
									Debug.Log("OkBtnPopup 14 14 14 14 14 14 14 14 14");
									Debug.Log("UpdateCoinsInServer..13");
									CONTROLLER.CurrentPage.SetActive(value: false);
									MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
									PhotonBoltScript.instance.isExitNow = false;
									Debug.Log("PhotonBoltScript.isMultiplayer=======" + PhotonBoltScript.isMultiplayer);
									if (PhotonBoltScript.isMultiplayer)
									{
										MultiPlayerScript.instance.resetPlayerSearchingScreen();
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
									}
									MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
									MainMenuUI.instance.isFromPopup = true;
									MainMenuUI.instance.MainGameController.TrickShotScript.ShowTheStatsForTrickShot();
									MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
									MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(value: false);
									Debug.Log("checkandActivateOkBtn==29");
									Debug.Log("bugFix===km30");
								}
								else
								{
									MultiPlayerScript.instance.ExitmultiPlayer();
									MainMenuUI.instance.HomeScreenResetVariables();
								}
							}
							else
							{
								Debug.Log("OkBtnPopup 10 10 10 10 10 10 10 10");
								if ((PhotonBoltScript.isMultiplayer && (PhotonBoltScript.isServer || PhotonBoltScript.isClient)) || PhotonBoltScript.instance.isExitNow)
								{
									Debug.Log("OkBtnPopup 11 11 11 11 11 11 11");
									if ((popUpTxt.text.Contains("interrupted") && !Network.player.ipAddress.Equals(PhotonBoltScript.ipAddress)) || popUpTxt.text.Contains("Please wait, re-joining…") || popUpTxt.text.Contains("your inactivity"))
									{
										base.transform.gameObject.SetActive(value: false);
										Debug.Log("OkBtnPopup 12 12 12 12 12 12 12");
										StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
										Debug.Log("UpdateCoinsInServer..14");
										CONTROLLER.CurrentPage.SetActive(value: false);
										PhotonBoltScript.instance.isExitNow = false;
										MultiPlayerScript.instance.ExitmultiPlayer();
										MainMenuUI.instance.HomeScreenResetVariables();
										MainMenuUI.instance.obj_LandingPage.SetActive(value: true);
										CONTROLLER.isFromGameOn = false;
										MainMenuUI.instance.isFrommpassandPlay = false;
										base.transform.gameObject.SetActive(value: false);
										MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
										return;
									}
								}
								Debug.Log("OkBtnPopup 13 13 13 13 13 13 13 13 13");
								if (CONTROLLER.BETAMOUNT != -1 && CONTROLLER.CurrentPage == MainMenuUI.instance.obj_GameScreen.activeSelf)
								{
									Debug.Log("OkBtnPopup 14 14 14 14 14 14 14 14 14");
									// Same totals as the worked example above: "500" with bets of
									// 100 and 100 becomes "700" in coinsValue.
									ObscuredInt obscuredInt3 = 0;
									if (CONTROLLER.OpponentBETAMOUNT != -1)
									{
										CONTROLLER.OpponentBETAMOUNT = ObscuredPrefs.GetInt("OpponentBETAMOUNT");
										obscuredInt3 = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT;
										MainMenuUI.instance.offlineEarnedCoins((int)CONTROLLER.BETAMOUNT + (int)CONTROLLER.OpponentBETAMOUNT);
									}
									else
									{
										obscuredInt3 = (int)int.Parse(CONTROLLER.coinsValue) + (int)CONTROLLER.BETAMOUNT;
										MainMenuUI.instance.offlineEarnedCoins(CONTROLLER.BETAMOUNT);
									}
									Debug.Log("Return Amount===" + obscuredInt3 + "===" + CONTROLLER.coinsValue + "====" + CONTROLLER.BETAMOUNT + "===" + CONTROLLER.OpponentBETAMOUNT);
									CONTROLLER.coinsValue = obscuredInt3.ToString();
									ObscuredPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
									StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
									Debug.Log("UpdateCoinsInServer..15");
									CONTROLLER.CurrentPage.SetActive(value: false);
									MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
									MainMenuUI.instance.obj_LandingPage.SetActive(value: true);
									CONTROLLER.isFromGameOn = false;
									MainMenuUI.instance.isFrommpassandPlay = false;
									PhotonBoltScript.instance.isExitNow = false;
									Debug.Log("PhotonBoltScript.isMultiplayer=======" + PhotonBoltScript.isMultiplayer);
									if (PhotonBoltScript.isMultiplayer)
									{
										MultiPlayerScript.instance.resetPlayerSearchingScreen();
										MainMenuUI.instance.obj_BGpanel.SetActive(value: true);
										MainMenuUI.instance.obj_LandingPage.SetActive(value: true);
										CONTROLLER.isFromGameOn = false;
										MainMenuUI.instance.isFrommpassandPlay = false;
									}
									MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
								}
								// Without a PhotonBoltScript session, multiplayer is always exited
								// here, whether or not a stake was returned above.
								if (!PhotonBoltScript.isMultiplayer)
								{
									MultiPlayerScript.instance.ExitmultiPlayer();
									MainMenuUI.instance.HomeScreenResetVariables();
								}
							}
						}
					}
					// Whatever the message, the game screen ends hidden after the dispatch above.
					MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
				}
			}
			else
			{
				// Non-multiplayer path: the game screen is hidden, and only coin-award and
				// entry-fee messages need further handling.
				MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
				Debug.Log("OkBtnPopup 7777777777777777");
				if (popUpTxt.text.Contains("You have earned") || popUpTxt.text.Contains("coins instead!"))
				{
					Debug.Log("OkBtnPopup 8888888888888888");
					MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.gameObject.SetActive(value: true);
					MainMenuUI.instance.MainGameController.ResultScreenScript.okbtn.SetActive(value: true);
					MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.text = "DO YOU WANT TO START A NEW TOURNAMENT ?";
					if (CONTROLLER.FakePlayer)
					{
						MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.text = "Opponent has left the game.";
					}
				}
				else if (popUpTxt.text.Contains("Insufficient coins to Enter the match"))
				{
					MainMenuUI.instance.BackFromEntryFeepage();
				}
			}
			// Update requests open a fixed store page through Application.OpenURL before the popup
			// closes.
			if (popUpTxt.text.Contains("Please update"))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.solvira.realcarrom");
			}
			Debug.Log("Paused statusokbtn===" + multiPlayerPauseStatus);
			// The opponent-left check below uses the message as it was before the text is cleared
			// here.
			bool opponentLeft = popUpTxt.text.Contains("Your Opponent has left the game");
			// Shared cleanup: clears the text, hides this popup, the result OK button and the game
			// screen, and clears isFromGameOn. Paths that returned earlier skip all of it.
			popUpTxt.text = string.Empty;
			base.transform.gameObject.SetActive(value: false);
			MainMenuUI.instance.MainGameController.Resultui.okbtn.SetActive(value: false);
			MainMenuUI.instance.obj_GameScreen.SetActive(value: false);
			Debug.Log("Paused statusokbtn==sssssssss=" + multiPlayerPauseStatus);
			CONTROLLER.isFromGameOn = false;
			// Opponent-left teardown runs only while isMultiPlayer is set, which the tournament
			// branch can have restored to true. Event 3 is raised only when the game client has a
			// current room. A non-null game client then disconnects. Outside PhotonBoltScript
			// matches it reconnects to the region master with isRejoin cleared; inside them,
			// PhotonBoltScript.reset is called.
			if (opponentLeft && CONTROLLER.isMultiPlayer)
			{
				if ((CONTROLLER.isMultiPlayer || CONTROLLER.isCAF) && (MainMenuUI.instance.GameClientInstance != null && MainMenuUI.instance.GameClientInstance.CurrentRoom != null))
				{
					MainMenuUI.instance.GameClientInstance.raiseTheEvent(3);
				}
				if (!PhotonBoltScript.isMultiplayer)
				{
					if (MainMenuUI.instance.GameClientInstance != null)
					{
						MainMenuUI.instance.GameClientInstance.disconnectTheGame(true);
						CONTROLLER.isRejoin = 0;
						MainMenuUI.instance.GameClientInstance.ConnectToRegionMaster(MainMenuUI.instance.connectRegion);
					}
				}
				else
				{
					if (MainMenuUI.instance.GameClientInstance != null)
					{
						MainMenuUI.instance.GameClientInstance.disconnectTheGame(true);
					}
					PhotonBoltScript.instance.reset();
				}
			}
		}
	}
}
