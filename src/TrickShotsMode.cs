/*
 * Tracks the trick-shot mode: it hides one striker icon per strike used, scores each attempt,
 * awards stars, coins and XP, saves level progress and builds the final comparison screen for
 * two-sided play. GameController supplies strike counts (TrickShotNO for one player,
 * TrickShotUserNO and TrickShotAINO for two sides), and the Check methods turn them into icon
 * state, settling a two-sided match once both sides reach three. TrickShotPointsCalculation scores
 * one attempt and, in single player, hands the score to StarsCalculation, which rewrites the saved
 * level string and starts synchTrickShotLevels. ShowTheStatsForTrickShot settles bets, then resets
 * points, strike counts and icons for the next match. Most state is shared through static
 * CONTROLLER fields and the MainMenuUI singleton.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using SimpleJSON;

public class TrickShotsMode : MonoBehaviour
{
	public UILabel Level;
	public UILabel Points;
	public UILabel BestScore;

	/// <summary>
	/// Single-player strike icons. CheckTrickShotNo hides them from Striker3 down to Striker1 as
	/// strikes are used.
	/// </summary>
	public GameObject Striker1;
	public GameObject Striker2;
	public GameObject Striker3;

	/// <summary>
	/// Per-side strike icons for two-sided play, hidden in the same order by
	/// CheckTrickShotNoForMulti.
	/// </summary>
	public GameObject Strikeruser1;
	public GameObject Strikeruser2;
	public GameObject Strikeruser3;

	public GameObject Strikerai1;
	public GameObject Strikerai2;
	public GameObject Strikerai3;
	
	/// <summary>
	/// Hits counted during the current strike. The Check methods reset it to zero, and each hit
	/// adds 20 to the score in TrickShotPointsCalculation.
	/// </summary>
	public int NoOfHits;
	/// <summary>
	/// Source of the strike counters, the striking side (strikeBy) and the result UI used across
	/// this class.
	/// </summary>
	public GameController Main;

	/// <summary>
	/// Result stars. StarsCalculation enables one, two or three of them by score.
	/// </summary>
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	
	/// <summary>
	/// Level UI that shows the single-player result and reloads level data after StarsCalculation
	/// saves it.
	/// </summary>
	public TrickShotLevelUI TrickshotUI;

	/// <summary>
	/// Root objects for the single-player and multiplayer layouts. SetForSingleMultiPlayerSAcreen
	/// enables exactly one of them.
	/// </summary>
	public GameObject Single;
	public GameObject Multi;

	/// <summary>
	/// Best score reached by each side in the current two-sided match. A new score replaces it only
	/// if higher, and ShowTheStatsForTrickShot sets both back to zero.
	/// </summary>
	public int UserPoints;
	public int AiPoints;

	/// <summary>
	/// Labels for the two best scores. ShowTheStatsForTrickShot reads them back as integers in
	/// multiplayer, so they must hold plain numbers.
	/// </summary>
	public UILabel UserBest;
	public UILabel Aibest;
	
	public GameObject stats;
	
	/// <summary>
	/// Player and opponent name labels on the multiplayer layout.
	/// </summary>
	public UILabel user;
	public UILabel ai;

	/// <summary>
	/// Final stats panel fields, filled by ShowTheStatsForTrickShot.
	/// </summary>
	public UITexture OpponentPhoto;
	public UITexture UserPhoto;
	public UILabel userPoints;
	public UILabel OpponentPoints;
	public UILabel usernam;
	public UILabel AiNam;
	public UILabel ResultTxt;

	/// <summary>
	/// Reward labels on the result screen. loseScreen hides them in multiplayer, and
	/// TrickShotPointsCalculation shows them again.
	/// </summary>
	public UILabel ResultCoin;
	public UILabel ResultXp;
	
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Enables the layout for the current mode. In multiplayer, an opponent name that is empty or
	/// "USER" becomes "OPPONENT" and an empty user name becomes "USER" before both are shown.
	/// </summary>
	public void SetForSingleMultiPlayerSAcreen()
	{
		// Both layouts are hidden first so that only one stays visible after the branch.
		Single.SetActive(false);
		Multi.SetActive(false);
		if(CONTROLLER.isMultiPlayer)
		{
			Multi.SetActive(true);

			if(CONTROLLER.OpponentName == "USER" || CONTROLLER.OpponentName == string.Empty)
			{
				CONTROLLER.OpponentName = "OPPONENT";
			}
			
			if(CONTROLLER.UserName == "USER" || CONTROLLER.UserName == string.Empty)
			{
				CONTROLLER.UserName = "USER";
			}
			Debug.Log("localmultiplayerUsername.." + CONTROLLER.UserName);
			Debug.Log("localmultiplayerOppname.." + CONTROLLER.OpponentName);
			user.text = CONTROLLER.UserName;
			ai.text = CONTROLLER.OpponentName;
		}
		else
		{
			Single.SetActive(true);
		}
	}

	/// <summary>
	/// Updates single-player striker icons from Main.TrickShotNO, the number of strikes used. Each
	/// call hides only the icon for the current count, so calls are expected at counts 1, 2 and 3
	/// in turn. A count of 0 restores all three, and any other value changes nothing.
	/// </summary>
	public void CheckTrickShotNo()
	{ 
		NoOfHits = 0;
		int getVal =  Main.TrickShotNO;
		Debug.Log("Noofhits===="+getVal);
		if(getVal == 1)
		{
			Striker3.SetActive(false);
		}
		else if(getVal == 2)
		{
			Striker2.SetActive(false);
		}
		else if(getVal == 3)
		{
			// The third strike is the last, so the single-player result is shown here.
			// Pass-and-play skips it because its result is handled elsewhere.
			Striker1.SetActive(false);

			if(!MainMenuUI.instance.isFrommpassandPlay)
			{
				TrickshotUI.ShowTheResultUI(false);
			}
		}
		else if(getVal == 0)
		{
			Striker1.SetActive(true);
			Striker2.SetActive(true);
			Striker3.SetActive(true);
			
		}
	}

	/// <summary>
	/// Two-sided version of CheckTrickShotNo. It hides one icon per strike for each side and
	/// settles the match once both sides have used three strikes.
	/// </summary>
	public void CheckTrickShotNoForMulti()
	{
		NoOfHits = 0;

		int userNum = 0;
		int AiNum = 0;

		// The counters are stored per role, so they are swapped when the local player is not on
		// the USER team. This keeps userNum as the local player's count.
		if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
		{
			userNum = Main.TrickShotUserNO;
			AiNum = Main.TrickShotAINO;
		}
		else
		{
			AiNum =	Main.TrickShotUserNO;
			userNum = Main.TrickShotAINO;
		}


		if(userNum == 1)
		{
			Strikeruser3.SetActive(false);
		}
		else if(userNum == 2)
		{
			Strikeruser2.SetActive(false);
		}
		else if(userNum == 3)
		{
			Strikeruser1.SetActive(false);			
		}
		else if(userNum == 0)
		{
			Strikeruser1.SetActive(true);
			Strikeruser2.SetActive(true);
			Strikeruser3.SetActive(true);			
		}
		
		if(AiNum == 1)
		{
			Strikerai3.SetActive(false);
		}
		else if(AiNum == 2)
		{
			Strikerai2.SetActive(false);
		}
		else if(AiNum == 3)
		{
			Strikerai1.SetActive(false);			
		}
		else if(AiNum == 0)
		{
			Strikerai1.SetActive(true);
			Strikerai2.SetActive(true);
			Strikerai3.SetActive(true);			
		}

		// Both sides are out of strikes. The local side's best is compared with the other side's:
		// zero or not higher counts as a loss (a tie included), and higher records a win. Only the
		// loss path switches screens through loseScreen.
		if(userNum == 3 && AiNum == 3)
		{	
			Debug.Log("TrickPoints==="+UserPoints+"=="+AiPoints+"=="+CONTROLLER.MY_TEAM);
			Debug.Log("CONTROLLER.UserName===="+CONTROLLER.UserName);

			// The local best is UserPoints when the local team is USER and AiPoints otherwise,
			// matching the swap above.
			if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
			{
				if(UserPoints == 0)
				{
					loseScreen();
					MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
				}
				else if(UserPoints > AiPoints)
				{
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
				else 
				{
					loseScreen();
					MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
				}
			}
			else
			{
				if(AiPoints == 0)
				{
					loseScreen();
					MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
				}
				else if(AiPoints > UserPoints)
				{
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
				else 
				{
					loseScreen();
					MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
				}
			} 
		}
	}

	/// <summary>
	/// Switches from the game screen to the result panel for a lost trick-shot game. A pending
	/// invitation received during play is declined first.
	/// </summary>
	public void loseScreen()
	{
		if(CONTROLLER.isGameScreenInvitation)
		{
			MainMenuUI.instance.googlePlayScript.declineInvitationForGameScreen();
		}

		Debug.Log("Losse1111111");
		MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(false);
		MainMenuUI.instance.SelectedGameType = "TrickShot";
		MainMenuUI.instance.obj_Result.SetActive(true);
		MainMenuUI.instance.obj_BGpanel.SetActive(true);
		MainMenuUI.instance.obj_GameScreen.SetActive(false);

		if(CONTROLLER.isMultiPlayer)
		{
			ResultXp.gameObject.SetActive(false);
			ResultCoin.gameObject.SetActive(false);
		}

		// The XP and coin labels are hidden because multiplayer rewards are set elsewhere.
	}

	/// <summary>
	/// Scores the strike that just ended and applies rewards. Points are 100 divided by the strikes
	/// used (integer division) plus 20 per hit, so each strike count must be at least one. For
	/// example, 1 strike and 2 hits gives 100 + 40 = 140, while 3 strikes and no hits gives 33.
	/// </summary>
	public void TrickShotPointsCalculation()
	{
		if(CONTROLLER.isGameScreenInvitation)
		{
			MainMenuUI.instance.googlePlayScript.declineInvitationForGameScreen();
		}

		Debug.Log("TrickShotPointsCalculation ::");
		
		int points = 0;
		
		ResultXp.gameObject.SetActive(true);	
		ResultCoin.gameObject.SetActive(true);
		
		Debug.Log("TrickShotPointsCalculation 11111::");

		if(CONTROLLER.isMultiPlayer)
		{
			// In multiplayer the count is taken from the side that struck, named by Main.strikeBy.
			if(Main.strikeBy == "user")
			{ 
				points = (100/ Main.TrickShotUserNO) + (20*NoOfHits);
			}
			else
			{
				points = (100/ Main.TrickShotAINO) + (20*NoOfHits);
			}
		}
		else
		{
			points = (100/ Main.TrickShotNO) + (20*NoOfHits);
		}
		
		if(!CONTROLLER.isMultiPlayer || CONTROLLER.isMultiPlayer)
		{
			// Coins are a tenth of the points plus 100, and XP is a twentieth of the coins. For
			// 140 points, coins are 14 + 100 = 114 and XP is 114 / 20 = 5.
			int getCoinsearned = Mathf.Abs(points/10) +100 ;
			int getXpearned = Mathf.Abs(getCoinsearned/20);

			if(CONTROLLER.isMultiPlayer)
			{
				
			}
			else
			{
				ResultXp.text = "+"+ getXpearned.ToString() + " XP";
				ResultCoin.text = "+"+ getCoinsearned.ToString() + " Coins";	
			}

			if(!CONTROLLER.isMultiPlayer)
			{
				Debug.Log("TrickShotPointsCalculation 22222::");
					
				// Single player shows the rewards on the level UI, then StarsCalculation awards
				// stars and saves progress with the XP value.
				TrickshotUI.Points.enabled = true;
				TrickshotUI.Points.text = "+"+ getXpearned.ToString() + " XP";
				TrickshotUI.Coins.text = "+"+ getCoinsearned.ToString() + " Coins";

				Points.text = points.ToString();
				StarsCalculation(points,getXpearned);
				
				
				Debug.Log("00000000000000");
			}

			// Keeps each side's best score, not its latest. For example, a 90 after a 140 leaves
			// UserPoints at 140.
			if(Main.strikeBy == "user")
			{
				if(points > UserPoints)
				{
					UserPoints = points;
				}
			}
			else
			{
				if(points > AiPoints)
				{
					AiPoints = points;
				}
			}

			// The best labels are from the local player's point of view, so the two values are
			// swapped when the local team is not USER.
			if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
			{
				UserBest.text = UserPoints.ToString();
				Aibest.text = AiPoints.ToString();
			}
			else
			{
				Aibest.text = UserPoints.ToString();
				UserBest.text = AiPoints.ToString();
			}

			if(CONTROLLER.isMultiPlayer)
			{
				
			}
			else
			{
				Debug.Log("11111111111111");
				// Coin and XP totals are kept as numeric strings, so each is parsed, increased and
				// written back as a string.
				CONTROLLER.coinsValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)(int.Parse(CONTROLLER.coinsValue.ToString()) + getCoinsearned).ToString();
				Debug.Log("22222222222222");
				MainMenuUI.instance.offlineEarnedCoins(getCoinsearned);
				Debug.Log("33333333333333333");
				CONTROLLER.xpValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)(int.Parse(CONTROLLER.xpValue.ToString()) + getXpearned).ToString();
				Debug.Log("4444444444444444");
				Debug.Log("55555555555555555");
			}
			
			Debug.Log("TrickShotPointsCalculation :555555:");
		}
		
		// Totals are written to PlayerPrefs only when a coins entry already exists. Otherwise they
		// stay in memory only.
		if(PlayerPrefs.HasKey("coinsValue"))
		{
			PlayerPrefs.SetString("coinsValue",CONTROLLER.coinsValue);
			PlayerPrefs.SetString("xpValue",CONTROLLER.xpValue);
		}

		Debug.Log("66666666666666");
	}
	
	/// <summary>
	/// Awards one to three stars for a score, marks the match result as won, and in single player
	/// saves progress. In multiplayer it records won statistics instead.
	/// </summary>
	public void StarsCalculation(int points,int xpval)
	{
		Debug.Log("TrickShotPointsCalculation :33333:");

		Points.text = points.ToString();
		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		int stars;
		// 100 or more gives three stars, 51 to 98 gives two, and any other value gives one. Each
		// star is animated by scaling from 5 down to 1, with the delays staggered.
		if(points >= 100)
		{
			CONTROLLER.MATCHRESULT = "1";
			stars = 3;
			Main.Resultui.animScript.playTheAnimationByScale(Star1, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0);
			Main.Resultui.animScript.playTheAnimationByScale(Star2, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0.3f);		
			Main.Resultui.animScript.playTheAnimationByScale(Star3, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0.8f);
			Star1.SetActive(true);
			Star2.SetActive(true);
			Star3.SetActive(true);		
		}
		else if(points > 50 && points < 99)	
		{
			stars = 2;
			CONTROLLER.MATCHRESULT = "1";
			Star1.SetActive(true);
			Star2.SetActive(true);
			Main.Resultui.animScript.playTheAnimationByScale(Star1, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0);
			Main.Resultui.animScript.playTheAnimationByScale(Star2, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0.3f);		
		}
		else
		{
			CONTROLLER.MATCHRESULT = "1";
			Star1.SetActive(true);
			stars = 1;
			Main.Resultui.animScript.playTheAnimationByScale(Star1, new Vector3(5,5,5), new Vector3(1,1,1), 0.5f,UITweener.Method.BounceIn,UITweener.Style.Once, 0);
		}

		if(!CONTROLLER.isMultiPlayer)
		{
			// The saved level string holds one record per level, separated by '&'. Each record has
			// '|'-separated fields: field 1 is a status such as Locked, Playing or Completed, and
			// field 2 is the star count. Level is 1-based, so level n is record n-1, and Level
			// must be at least 1.
			int getLevel = PlayerPrefs.GetInt("Level");
			Debug.Log("getlevel==="+getLevel);
			string details;
			details = "";
			string getString = PlayerPrefs.GetString("TrickshotMode");
			string[] saperate = getString.Split("&"[0]);
			
			string[] getlevelDeatils = (saperate[getLevel -1]).Split("|"[0]);
			getlevelDeatils[1] = "Completed";
			
			getlevelDeatils[2] = stars.ToString();
			
			// Unlocks the next level only if it is still Locked. The last level (Level equal to
			// TrickShotLevels) has no next record to touch.
			if(getLevel < CONTROLLER.TrickShotLevels)
			{
				string[] getAfterLevelDeatils = (saperate[getLevel ]).Split("|"[0]);
				
				if(getAfterLevelDeatils[1].Contains("Locked"))
				{
					getAfterLevelDeatils[1] = "Playing"; 
				}
				
				string getins = getAfterLevelDeatils[0] + "|" + getAfterLevelDeatils[1]+ "|" + getAfterLevelDeatils[2];
				
				
				saperate[getLevel] = getins;
			}
			
			string getins2;
			getins2 = getlevelDeatils[0] + "|" + getlevelDeatils[1]+ "|" + getlevelDeatils[2];
			saperate[getLevel -1] = getins2;
			
			// Joins the records back with a trailing '&' after each one before saving, then
			// refreshes the level UI from the saved value.
			for (int i = 0; i < saperate.Length; i++)
			{
				details += saperate[i]+"&";
			}
			PlayerPrefs.SetString("TrickshotMode",details);
			TrickshotUI.SetUiPrefs();
			TrickshotUI.updateUI();	

			// The server sync runs as a coroutine, so the rest of this method does not wait on the
			// network.
			StartCoroutine(synchTrickShotLevels());

			MainMenuUI.instance.callMatchSync(xpval);
		}
		else
		{
			MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
		}
	}


	/// <summary>
	/// Sends the saved level progress and best scores to the game server, only when the device is
	/// online and the player is signed in. The payload is the level string with '&amp;' changed to
	/// '*', then '$', the current level, '$' and the best scores.
	/// </summary>
	public IEnumerator synchTrickShotLevels()
	{
		if (MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
		{
			string data = PlayerPrefs.GetString ("TrickshotMode").Replace ("&", "*")+"$"+PlayerPrefs.GetInt("Level");

			// Fixed default used when no TSBestScore1 key is saved.
			string bestScores = "1|120";

			// Best scores are read from TSBestScore1, TSBestScore2 and onward, joined by '*', and
			// stop at the first missing index. A gap therefore hides every later entry.
			if (PlayerPrefs.HasKey ("TSBestScore" + 1)) {
				int i = 1;
				bestScores = PlayerPrefs.GetString ("TSBestScore" + i);
				i += 1;
				
				while (PlayerPrefs.HasKey ("TSBestScore" + i)) {
					
					bestScores += "*" + PlayerPrefs.GetString ("TSBestScore" + i);
					i += 1;
					
				}
			}

			data += "$"+bestScores;

			Debug.Log("after synchTrickShotLevels=="+data);

			WWWForm requestForm = new WWWForm();        
			
			requestForm.AddField("action", "TrickStat");
			requestForm.AddField("uid", CONTROLLER.solviraUserID);
			requestForm.AddField("trickshotStr", data);
			WWW _download;
			
			_download = new WWW("https://www.gameserver.example/unity/unity.php", requestForm);
			
			// Yielding on the request suspends the coroutine until the form post finishes.
			yield return _download;
			
			if (string.IsNullOrEmpty(_download.error))
			{   
				var response = JSONNode.Parse(_download.text);
			}
		}
	}

	/// <summary>
	/// Stops a pending Invoke of ShowTheStatsForTrickShot scheduled by method name, so the stats
	/// screen does not appear after the result is dismissed.
	/// </summary>
	public void cancelTrickShotResult()
	{
		CancelInvoke("ShowTheStatsForTrickShot");
	}

	/// <summary>
	/// Builds the final two-sided result screen, settles the bet, then resets all per-match state.
	/// Both best labels are read before they are zeroed because multiplayer scores are parsed from
	/// these copies further down.
	/// </summary>
	public void ShowTheStatsForTrickShot()
	{
		string getUser = UserBest.text;
		string getAi = Aibest.text;

		MainMenuUI.instance.MainGameController.TrickShotScript.Aibest.text = "0";
		MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text = "0";

		MainMenuUI.instance.MainGameController.TrickShotScript.UserBest.text = "0";
		MainMenuUI.instance.MainGameController.TrickShotScript.Aibest.text = "0";
		
		MainMenuUI.instance.MainGameController.TrickShotScript.UserPoints = 0;
		MainMenuUI.instance.MainGameController.TrickShotScript.AiPoints = 0;

		if(CONTROLLER.isMultiPlayer)
		{
			MainMenuUI.instance.googlePlayScript.disconnectedReason = "-1";
			MainMenuUI.instance.googlePlayScript.timerOn = false;
		}

		// Hides the banner ad, the sync overlay, pause, settings, help and earlier result panels,
		// then shows the stats panel over the background.
		Singleton<AdIntegrate>.instance.HideBannerAd();
		
		MainMenuUI.instance.MainGameController.multiplayerSync.SetActive(false);
		
		MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait...Synching", 0);

		if(CONTROLLER.isGameScreenInvitation)
		{
			MainMenuUI.instance.googlePlayScript.declineInvitationForGameScreen();
		}
  		
		MainMenuUI.instance.obj_PauseScreen.SetActive(false);

		Aibest.text = "0";
		UserBest.text = "0";

		MainMenuUI.instance.MainGameController.ResultScreenScript.closeTheTournamentPopup();
		MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(false);
		MainMenuUI.instance.MainGameController.ResultScreenScript.WonScreen.SetActive(false);

		Debug.Log("ghghhghhghghhhghghghghghg4424242424");
		MainMenuUI.instance.MainGameController.ResultScreenScript.LostScreen.SetActive(false);
		MainMenuUI.instance.MainGameController.ResultScreenScript.TournamentTable.SetActive(false);

		MainMenuUI.instance.Obj_SettingsScreen.SetActive(false);
		MainMenuUI.instance.obj_HelpPage.SetActive(false);

		Main.Resultui.ResultAnim.SetActive(false);
		MainMenuUI.instance.obj_BGpanel.SetActive(true);
		stats.SetActive(true);

		// Reward values passed on at the end: coinssss receives the XP amount and used receives
		// the coin amount. Both stay zero on a loss.
		ObscuredInt coinssss = 0;
		ObscuredInt used = 0;

		OpponentPhoto.mainTexture = CONTROLLER.OpponentTexture;
		UserPhoto.mainTexture = CONTROLLER.UserTexture;
		
		// Chooses where the final scores come from. Pass-and-play mode 1 and mode 2 read their own
		// score labels, multiplayer parses the saved best labels, and any other case keeps
		// UserPoints and AiPoints as they are.
		if(MainMenuUI.instance.isFrommpassandPlay && CONTROLLER.passAndPlayMode == 1  && !CONTROLLER.isMultiPlayer)
		{
			UserPoints = int.Parse(MainMenuUI.instance.UserPointsPassAndplaySide.text);
			AiPoints = int.Parse(MainMenuUI.instance.AIPointsPassAndPlaySide.text);
		}
		else if(MainMenuUI.instance.isFrommpassandPlay && CONTROLLER.passAndPlayMode == 2 && !CONTROLLER.isMultiPlayer)
		{
			UserPoints = int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text);
			AiPoints = int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text);
		}
		else
		{
			if(CONTROLLER.isMultiPlayer)
			{
				UserPoints  = int.Parse(getUser);
				AiPoints = int.Parse(getAi);
			}
		}

		if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
		{
			userPoints.text = "POINTS : " + UserPoints.ToString();
			OpponentPoints.text = "POINTS : " + AiPoints.ToString();

			Debug.Log("ShowTheStatsForTrickShot11111ssss11 "+UserPoints+"====="+AiPoints+"=="+userPoints.text);

			// isFromPopup forces a win and is cleared so that it applies to one result only. In
			// multiplayer the winner gets both bets and 2 XP. For example, bets of 50 and 50 add
			// 100 coins.
			if(MainMenuUI.instance.isFromPopup)
			{
				MainMenuUI.instance.isFromPopup = false;
				ResultTxt.text = "YOU HAVE WON THE GAME!!";
				if(CONTROLLER.isMultiPlayer)
				{
					CONTROLLER.MATCHRESULT = "1";
					CONTROLLER.OpponentBETAMOUNT  = PlayerPrefs.GetInt("OpponentBETAMOUNT");

					int getSum = CONTROLLER.OpponentBETAMOUNT + CONTROLLER.BETAMOUNT;
					int getXP = 2;

					coinssss = getXP;
					used = getSum;

					CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum).ToString();
					CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

					ResultXp.text = "XP :" + getXP.ToString() + " XP";
					ResultCoin.text = "COINS :" + getSum.ToString() + " Coins";

					MainMenuUI.instance.UpdatePoints();
					Debug.Log("Sam New 2222Update=end==wooon"+CONTROLLER.coinsValue);
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
			}
			else if(UserPoints > AiPoints)
			{
				ResultTxt.text = "YOU HAVE WON THE GAME!!";
				
				// A normal win pays the combined bets and 2 XP only in multiplayer or
				// pass-and-play. A plain single-player win changes only the text and statistics.
				if(CONTROLLER.isMultiPlayer || MainMenuUI.instance.isFrommpassandPlay){
					CONTROLLER.MATCHRESULT = "1";
					CONTROLLER.OpponentBETAMOUNT  = PlayerPrefs.GetInt("OpponentBETAMOUNT");

					int getSum = CONTROLLER.OpponentBETAMOUNT + CONTROLLER.BETAMOUNT;
					int getXP = 2;
					
					coinssss = getXP;
					used = getSum;

					CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum).ToString();
					CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

					ResultXp.text = "XP :" + getXP.ToString() + " XP";
					ResultCoin.text = "COINS :" + getSum.ToString() + " Coins";

					MainMenuUI.instance.UpdatePoints();
					Debug.Log("Sam New 2222Update=end=="+CONTROLLER.coinsValue);
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
			}
			else if(UserPoints == AiPoints)
			{
				ResultTxt.text = "DRAW";
				CONTROLLER.MATCHRESULT = "0";
				int getSum = CONTROLLER.BETAMOUNT;

				Debug.Log("Sam New 3333Update==="+CONTROLLER.coinsValue+"======"+CONTROLLER.OpponentBETAMOUNT+"==="+CONTROLLER.BETAMOUNT);
				int getXP = 1;
				
				coinssss = getXP;
				used = getSum;

				CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum ).ToString();
				CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

				MainMenuUI.instance.UpdatePoints();
			}
			else
			{
				CONTROLLER.MATCHRESULT = "0";
				ResultTxt.text = "YOU HAVE LOST THE GAME!!";
				
				MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
			}
		}
		else
		{
			// For a player who is not on the USER team, multiplayer shows the values unswapped,
			// while other modes swap them onto the labels.
			if(CONTROLLER.isMultiPlayer)
			{
				userPoints.text = "POINTS : " + UserPoints.ToString();
				OpponentPoints.text = "POINTS : " + AiPoints.ToString();
			}
			else
			{
				OpponentPoints.text = "POINTS : " + UserPoints.ToString();
				userPoints.text = "POINTS : " + AiPoints.ToString();
			}

			Debug.Log("isfrompopup=========="+MainMenuUI.instance.isFromPopup);

			if(MainMenuUI.instance.isFromPopup)
			{
				MainMenuUI.instance.isFromPopup = false;
				ResultTxt.text = "YOU HAVE WON THE GAME!!";
				CONTROLLER.MATCHRESULT = "1";
				
				if(CONTROLLER.isMultiPlayer)
				{
					CONTROLLER.OpponentBETAMOUNT  = PlayerPrefs.GetInt("OpponentBETAMOUNT");

					int getSum = CONTROLLER.OpponentBETAMOUNT + CONTROLLER.BETAMOUNT;
					Debug.Log("Sam New 11111Update==="+CONTROLLER.coinsValue+"======"+CONTROLLER.OpponentBETAMOUNT+"==="+CONTROLLER.BETAMOUNT);
					int getXP = 2;
					
					coinssss = getXP;
					used = getSum;

					CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum).ToString();
					CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

					ResultXp.text = "XP :" + getXP.ToString() + " XP";
					ResultCoin.text = "COINS :" + getSum.ToString() + " Coins";

					MainMenuUI.instance.UpdatePoints();
					Debug.Log("Sam New111111111Update=end=="+CONTROLLER.coinsValue);
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
			}
			else if(UserPoints > AiPoints)
			{
				ResultTxt.text = "YOU HAVE WON THE GAME!!";
				CONTROLLER.MATCHRESULT = "1";
				
				if(CONTROLLER.isMultiPlayer || MainMenuUI.instance.isFrommpassandPlay){
					CONTROLLER.OpponentBETAMOUNT  = PlayerPrefs.GetInt("OpponentBETAMOUNT");

					int getSum = CONTROLLER.OpponentBETAMOUNT + CONTROLLER.BETAMOUNT;
					Debug.Log("Sam New 11111Update==="+CONTROLLER.coinsValue+"======"+CONTROLLER.OpponentBETAMOUNT+"==="+CONTROLLER.BETAMOUNT);
					int getXP = 2;
					
					coinssss = getXP;
					used = getSum;

					CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum ).ToString();
					CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

					ResultXp.text = "XP :" + getXP.ToString() + " XP";
					ResultCoin.text = "COINS :" + getSum.ToString() + " Coins";

					MainMenuUI.instance.UpdatePoints();
					Debug.Log("Sam New111111111Update=end=="+CONTROLLER.coinsValue);
					MainMenuUI.instance.MainGameController.ResultScreenScript.wonResultstatisticsTrick();
				}
			}
			else if(UserPoints == AiPoints)
			{
				ResultTxt.text = "DRAW";
				CONTROLLER.MATCHRESULT = "0";
				int getSum = CONTROLLER.BETAMOUNT;
				
				Debug.Log("Sam New 3333Update==="+CONTROLLER.coinsValue+"======"+CONTROLLER.OpponentBETAMOUNT+"==="+CONTROLLER.BETAMOUNT);
				int getXP = 1;
				
				coinssss = getXP;
				used = getSum;

				CONTROLLER.coinsValue  = (int.Parse(CONTROLLER.coinsValue.ToString()) + getSum).ToString();
				CONTROLLER.xpValue = (int.Parse(CONTROLLER.xpValue.ToString()) + getXP).ToString();

				MainMenuUI.instance.UpdatePoints();
			}
			else
			{
				CONTROLLER.MATCHRESULT = "0";
				ResultTxt.text = "YOU HAVE LOST THE GAME!!";
				
				MainMenuUI.instance.MainGameController.ResultScreenScript.lossResultstatisticsTrick();
			}
		}

		// Reports the coins gained and syncs the match with the XP amount. Both are zero after a
		// loss.
		MainMenuUI.instance.offlineEarnedCoins((int)used);

		MainMenuUI.instance.callMatchSync(coinssss);
		
		Debug.Log("ShowTheStatsForTrickShot22222222"+UserPoints+"====="+AiPoints);
		usernam.text = CONTROLLER.UserName;
		AiNam.text = CONTROLLER.OpponentName;

		if(CONTROLLER.UserName == string.Empty)
			usernam.text = "USER";
		
		Strikeruser1.SetActive(true);
		Strikeruser2.SetActive(true);
		Strikeruser3.SetActive(true);
		
		Strikerai1.SetActive(true);
		Strikerai2.SetActive(true);
		Strikerai3.SetActive(true);
		
		// Clears the per-match scores and strike counters. The CheckTrickShotNoForMulti call below
		// then sees two zero counts and re-enables every side icon without settling a result.
		UserPoints = 0;
		AiPoints = 0;
		
		Main.TrickShotUserNO = 0;
		Main.TrickShotAINO = 0;
		
		Main.noOfItems = 0;
		
		Striker1.SetActive(true);
		Striker2.SetActive(true);
		Striker3.SetActive(true);
		
		CheckTrickShotNoForMulti();

		Debug.Log("ShowTheStatsForTrickShot");

		Main.Resultui.animPlayagn.gameObject.SetActive(true);
		Main.Resultui.okbtn.SetActive(true);
		Main.Resultui.Homebtn.SetActive(true);

		Main.Resultui.ResultAnim.SetActive(false);
		MainMenuUI.instance.obj_BGpanel.SetActive(true);
		TrickshotUI.Result.SetActive(false);
		MainMenuUI.instance.SelectedGameType = "TrickShot";
		MainMenuUI.instance.obj_Result.SetActive(true);
		MainMenuUI.instance.obj_BGpanel.SetActive(true);
		MainMenuUI.instance.obj_GameScreen.SetActive(false);

		// Pass-and-play then overrides photos, names, point labels and result text with the values
		// of its own screen. Mode 1 reads the side labels and any other mode reads the main
		// labels. Multiplayer keeps the values already set.
		if (MainMenuUI.instance.isFrommpassandPlay || CONTROLLER.isMultiPlayer)
		{
			if(CONTROLLER.isMultiPlayer)
			{

			}
			else
			{
				OpponentPhoto.mainTexture = MainMenuUI.instance.oppPhotoInGamePassAndPlay.mainTexture;
				UserPhoto.mainTexture = MainMenuUI.instance.userPhotoInGamePassAndPlay.mainTexture;
			}
			if(CONTROLLER.isMultiPlayer)
			{

			}
			else
			{
				usernam.text = MainMenuUI.instance.passAndPlayPlayer1Name.text;
				AiNam.text = MainMenuUI.instance.passAndPlayPlayer2Name.text;
			}

			if(CONTROLLER.isMultiPlayer)
			{

			}
			else
			{
				userPoints.text = "POINTS : " + (CONTROLLER.passAndPlayMode == 1 ? MainMenuUI.instance.UserPointsPassAndplaySide.text : MainMenuUI.instance.UserPointsPassAndplay.text);
				OpponentPoints.text = "POINTS : " + (CONTROLLER.passAndPlayMode == 1 ? MainMenuUI.instance.AIPointsPassAndPlaySide.text : MainMenuUI.instance.AIPointsPassAndPlay.text);
			}

			if (CONTROLLER.passAndPlayMode == 1 && !CONTROLLER.isMultiPlayer)
			{
				// Compares the two parsed pass-and-play scores: a higher first score names player
				// 1, a lower one names player 2, and equal scores show DRAW.
				if (int.Parse(MainMenuUI.instance.UserPointsPassAndplaySide.text) > int.Parse(MainMenuUI.instance.AIPointsPassAndPlaySide.text))
				{
					ResultTxt.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS WON THE GAME!!";
				}
				else if (int.Parse(MainMenuUI.instance.UserPointsPassAndplaySide.text) < int.Parse(MainMenuUI.instance.AIPointsPassAndPlaySide.text))
				{
					ResultTxt.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS WON THE GAME!!";
				}
				else
				{
					ResultTxt.text ="DRAW";
				}
			}
			else
			{
				if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) > int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text))
				{
					if(CONTROLLER.isMultiPlayer)
					{
						
					}
					else
					{
						ResultTxt.text = MainMenuUI.instance.passAndPlayPlayer1Name.text.ToUpper() + " HAS WON THE GAME!!";
					}
				}
				else if (int.Parse(MainMenuUI.instance.UserPointsPassAndplay.text) < int.Parse(MainMenuUI.instance.AIPointsPassAndPlay.text))
				{
					if(CONTROLLER.isMultiPlayer)
					{
						
					}
					else
					{
						ResultTxt.text = MainMenuUI.instance.passAndPlayPlayer2Name.text + " HAS WON THE GAME!!";
					}
				}
				else 
				{
					if(CONTROLLER.isMultiPlayer)
					{

					}
					else
					{
						ResultTxt.text = "DRAW";
					}
				}				
			}
		}	
	}
}
