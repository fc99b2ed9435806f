/*
 * Keeps the player's coin and XP balances in step with a game server, tallies coins and XP earned
 * or spent while offline, runs a step-by-step tutorial, and fills the contest leaderboard and
 * winners list. Each network call is a coroutine that posts a WWWForm, yields until the reply
 * arrives, parses the JSON with SimpleJSON and then updates PlayerPrefs, static CONTROLLER fields
 * and NGUI labels. State is shared through PlayerPrefs keys such as "coinsValue", "EarnedCoins",
 * "SpendCoins" and "EarnedXp", the LeaderBoard singleton, and the TutorialScene and strikeno
 * fields that the tutorial methods read and advance. gameOnWinnerRequest passes successful replies
 * to _JsonParse_LeaderBoard.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Prime31;
using SimpleJSON;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs are refreshed from CONTROLLER only once a "coinsValue" key already exists. The
	/// post needs a sign-in, a user id that is not null, empty or the text "null", and a hidden
	/// sign-in warning. A status of "1" counts as the server holding the totals, so the offline
	/// tallies are deleted; a transport error or any other status keeps them for a later sync.
	/// </summary>
	public IEnumerator UpdateCoinsInServer()
	{
		if (PlayerPrefs.HasKey("coinsValue"))
		{
			PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
			PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
		}

		if (GoogleRealTime.isSigned && PlayerPrefs.HasKey("coinsValue") && !signInWarningLabel.gameObject.activeSelf && CONTROLLER.solviraUserID != null && CONTROLLER.solviraUserID != string.Empty && CONTROLLER.solviraUserID != "null")
		{
			// Players with signedBy 0 also have their score submitted through googlePlayScript
			// before the server post.
			if (CONTROLLER.signedBy == 0)
			{
				googlePlayScript.submitTheScore();
			}
			WWWForm requestForm = new WWWForm();
			requestForm.AddField("action", "PointsUpdateNew");
			requestForm.AddField("uid", CONTROLLER.solviraUserID);
			requestForm.AddField("coins", CONTROLLER.coinsValue);
			requestForm.AddField("xp", CONTROLLER.xpValue);
			WWW _download = new WWW("https://game-api.example/minicarrom2/unity/unity.php", requestForm);
			yield return _download;
			if (!string.IsNullOrEmpty(_download.error))
			{
				yield break;
			}
			JSONNode jSONNode = JSONNode.Parse(_download.text);
			string value = jSONNode["PointsUpdateNew"]["status"];
			if (value.Equals("1"))
			{
				PlayerPrefs.DeleteKey("EarnedCoins");
				PlayerPrefs.DeleteKey("SpendCoins");
				PlayerPrefs.DeleteKey("EarnedXp");
				// Statistics and the landing-page leaderboard are reloaded only when the landing
				// page is on screen.
				if (CONTROLLER.signedBy == 0 && obj_LandingPage.activeSelf)
				{
					Debug.Log("PHPGetUIDRequest=1==57");
					StartCoroutine(SynchUserStatistics());
					googlePlayScript.getTheLBdataToLandingPage();
				}
			}
		}
	}

	/// <summary>
	/// Adds to the stored total only while the player is signed out or has no connection; otherwise
	/// the call does nothing. Example: a stored 20 plus an earnedcoin of 5.5 saves 25.5. The key
	/// stays until UpdateCoinsInServer receives status 1.
	/// </summary>
	public void offlineEarnedCoins(float earnedcoin)
	{
		if (!GoogleRealTime.isSigned || !checkTheInternet())
		{
			float num = earnedcoin;
			if (PlayerPrefs.HasKey("EarnedCoins"))
			{
				num += PlayerPrefs.GetFloat("EarnedCoins");
			}
			PlayerPrefs.SetFloat("EarnedCoins", num);
		}
	}

	/// <summary>
	/// Same accumulation as offlineEarnedCoins but with an integer key. Example: a stored 30 plus a
	/// spendcoin of 10 saves 40.
	/// </summary>
	public void offlineSpendCoins(int spendcoin)
	{
		if (!GoogleRealTime.isSigned || !checkTheInternet())
		{
			int num = spendcoin;
			if (PlayerPrefs.HasKey("SpendCoins"))
			{
				num += PlayerPrefs.GetInt("SpendCoins");
			}
			PlayerPrefs.SetInt("SpendCoins", num);
			Debug.Log("offlineSpendCoins====" + num);
		}
	}

	/// <summary>
	/// Integer XP tally that follows the same offline-only rule. Example: no key yet and an
	/// earnedxp of 15 saves 15.
	/// </summary>
	public void offlineEarnedXp(int earnedxp)
	{
		if (!GoogleRealTime.isSigned || !checkTheInternet())
		{
			int num = earnedxp;
			if (PlayerPrefs.HasKey("EarnedXp"))
			{
				num += PlayerPrefs.GetInt("EarnedXp");
			}
			PlayerPrefs.SetInt("EarnedXp", num);
			Debug.Log("offlineEarnedXp====km" + num);
		}
	}


	/// <summary>
	/// Posts a "Purchase" action for the signed-in user with the item type, the id and the
	/// purchased-items string. The reply and any error are only passed to showTheToast, and nothing
	/// is retried.
	/// </summary>
	public IEnumerator updateBoardsOrStrikersInServer(string type, int id, string items)
	{
		if (GoogleRealTime.isSigned)
		{
			WWWForm requestForm = new WWWForm();
			requestForm.AddField("action", "Purchase");
			requestForm.AddField("uid", CONTROLLER.solviraUserID);
			requestForm.AddField("type", type);
			// Prefixing with string.Empty sends the id as decimal text, so 7 becomes "7".
			requestForm.AddField("pid", string.Empty + id);
			requestForm.AddField("purchasedstring", items);
			showTheToast("updateBoardsOrStrikersInServer called");
			WWW _download = new WWW("https://game-api.example/minicarrom2/unity/unity.php", requestForm);
			yield return _download;
			showTheToast("_download.text:" + _download.text);
			if (!string.IsNullOrEmpty(_download.error))
			{
				showTheToast("error:" + _download.error);
			}
		}
	}

	public void showTheToast(string data)
	{
	}

	public void callMatchSync(int earndXp)
	{
		StartCoroutine(SyncMatchResultFinal(earndXp));
	}

	/// <summary>
	/// The 4x4 texture is only a placeholder: LoadImageIntoTexture resizes it to the downloaded
	/// image. On an error, the picture on buddyPrefab is left as it was.
	/// </summary>
	public IEnumerator LoadBuddyImage(string url)
	{
		Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone && (www.error == null || www.error == string.Empty))
		{
			www.LoadImageIntoTexture(ProfilePic2D);
			FriendsListItem component = buddyPrefab.GetComponent<FriendsListItem>();
			component.UpdatePic(ProfilePic2D);
		}
	}

	/// <summary>
	/// Works like LoadBuddyImage but updates the FriendsListItem on userPrefab.
	/// </summary>
	public IEnumerator LoadUserImage(string url)
	{
		Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone && (www.error == null || www.error == string.Empty))
		{
			www.LoadImageIntoTexture(ProfilePic2D);
			FriendsListItem component = userPrefab.GetComponent<FriendsListItem>();
			component.UpdatePic(ProfilePic2D);
		}
	}

	private void StopParticleEffectForSurpassedYourFriend()
	{
		test = false;
		ps.Stop();
		particleAnim.SetActive(false);
		// The DOTween.Init arguments turn off recycling by default, turn on safe mode and log
		// errors only.
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
	}

	/// <summary>
	/// Posts a "GetLeaderboard" request for the current user with the chosen duration value and
	/// waits for it to finish.
	/// </summary>
	private IEnumerator PHPLeaderBoardRequest(int _ddValue)
	{
		WWWForm _form = new WWWForm();
		_form.AddField("action", "GetLeaderboard");
		_form.AddField("userid", CONTROLLER.solviraUserID);
		_form.AddField("duration", _ddValue);
		WWW _download = new WWW("https://game-api.example/minicarrom2/unity/unity.php", _form);
		yield return _download;
		if (!string.IsNullOrEmpty(_download.error))
		{
		}
	}

	/// <summary>
	/// The label changes before int.Parse runs, so non-numeric text throws a FormatException after
	/// the label already shows it. Valid amounts go to the field, PlayerPrefs and CONTROLLER.
	/// </summary>
	public void SetTheBetAmount(string betAmt)
	{
		OpponentBet.text = betAmt;
		oppoBet = int.Parse(betAmt);
		PlayerPrefs.SetInt("OpponentBETAMOUNT", oppoBet);
		CONTROLLER.OpponentBETAMOUNT=oppoBet;
	}


	

	/// <summary>
	/// Each confirmation raises conformFromPlayers by one. The res text is not read.
	/// </summary>
	public void ConformationForPlay(string res)
	{
		MultiPlayerScript.instance.gotoTossCalled = false;
		conformFromPlayers++;
		mpScript.OpponentFixed.SetActive(true);
	}

	/// <summary>
	/// Teams are changed only when the opponent chose the same value as MY_TEAM. Our side then
	/// flips between COMPUTER and USER, and YOUR_TEAM takes the other value, so the two players end
	/// up on opposite sides. A non-numeric argument makes int.Parse throw.
	/// </summary>
	public void ConformationForTeam(string opponentTeam)
	{
		if (int.Parse(opponentTeam) == CONTROLLER.MY_TEAM)
		{
			if (CONTROLLER.MY_TEAM == CONTROLLER.COMPUTER)
			{
				CONTROLLER.MY_TEAM = CONTROLLER.USER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
			}
			else
			{
				CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
				CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
			}
		}
	}

	public void CloseTheEarnCoinsPanel()
	{
		obj_EarnCoins.SetActive(false);
		obj_LandingPage.SetActive(true);
		// CurrentPage is kept pointing at the landing page so that other navigation knows which
		// panel is showing.
		CONTROLLER.CurrentPage = obj_LandingPage;
	}

	public void LandingPageCoinsAndXpClick()
	{
		// The selected NGUI object's tag must be numeric text; any other tag makes int.Parse
		// throw.
		int num = int.Parse(UICamera.selectedObject.tag);
		switch (num)
		{
		case 1:
			break;
		case 2:
			break;
		}
	}

	public void funtionForSyncCoins()
	{
	}

	/// <summary>
	/// Sends "GetUID" with login type "gp", "fb" or "cl" for signedBy 0, 1 or 2; any other value
	/// sends no login type. For status 1 or 2, the server's coin count replaces the local one and
	/// is saved. The XP label is only refreshed from the local value. The WWW is disposed on both
	/// the error path and the normal path.
	/// </summary>
	public IEnumerator syncCoins()
	{
		if (GoogleRealTime.isSigned)
		{
			WWWForm _form = new WWWForm();
			_form.AddField("action", "GetUID");
			if (CONTROLLER.signedBy == 0)
			{
				_form.AddField("logintype", "gp");
			}
			else if (CONTROLLER.signedBy == 1)
			{
				_form.AddField("logintype", "fb");
			}
			else if (CONTROLLER.signedBy == 2)
			{
				_form.AddField("logintype", "cl");
			}
			_form.AddField("uid", CONTROLLER.profileUserID);
			_form.AddField("username", CONTROLLER.profileUserName);
			_form.AddField("userimageurl", CONTROLLER.UserImageUrl);
			_form.AddField("deviceid", CONTROLLER.DeviceID);
			_form.AddField("region", instance.connectRegion);
			_form.AddField("store", CONTROLLER.TargetPlatform);
			// For signedBy 0 an empty email is filled in from googlePlayScript before it is added
			// to the form.
			if (CONTROLLER.signedBy == 0 && CONTROLLER.profileEmailId == string.Empty)
			{
				CONTROLLER.profileEmailId = instance.googlePlayScript.retrieveTheUserEmail();
			}
			_form.AddField("emailid", CONTROLLER.profileEmailId);
			WWW _download = new WWW("https://game-api.example/minicarrom2/unity/unity.php", _form);
			yield return _download;
			if (!string.IsNullOrEmpty(_download.error))
			{
				_download.Dispose();
				yield break;
			}
			JSONNode jSONNode = JSONNode.Parse(_download.text);
			string value = jSONNode["GetUID"]["status"];
			if (value.Equals("1") || value.Equals("2"))
			{
				string value2 = jSONNode["GetUID"]["coins"];
				CONTROLLER.coinsValue = value2;
				PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);
				CoinVal.text = CONTROLLER.coinsValue;
				// The label shows the local XP with a suffix, for example "150 XP".
				XPVal.text = CONTROLLER.xpValue + " XP";
			}
			
			_download.Dispose();
			_download = null;
		}
	}
	

	


/// <summary>
/// Restarts the tutorial at step 0. CONTROLLER.TutuTxt and tutorialObj must each have at least one
/// entry.
/// </summary>
public void InitialstartTutorial(){
		TutorialScene = 0;
		TutTxtHolder.SetActive(true);
		tutorialObj[0].SetActive(true);
		TutTxt.text = CONTROLLER.TutuTxt[0];
		
	}
	public void HideTutTxt(){
		TutTxtHolder.SetActive(false);
		TutScene.SetActive(false);
	}
	/// <summary>
	/// Steps run only in a single-player game that is not against a fake player and not in
	/// Trickshot, Timer or Tournament mode. In every mode, obj 10 ends the tutorial: it stops the
	/// pending step coroutine, hides every hint and sets TutorialScene to 101.
	/// </summary>
	public void startTutorial(int obj){
		if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer && CONTROLLER.gameMode != "Trickshot" && CONTROLLER.gameMode != "Timer" && CONTROLLER.gameMode != "Tournament")
		{
			if(obj<10){
				// The coroutine is started by name so that StopCoroutine("startTutorialObj") can
				// cancel it later; one started from an IEnumerator cannot be stopped by its name.
				StartCoroutine("startTutorialObj", obj);
				if(obj!=3){
					for(int i=0;i<tutorialObj.Length;i++){
						tutorialObj[i].SetActive(false);
					}
				}else{
					// Step 3 keeps the current hints visible and sets strikeno to 3. That ends the
					// callme1/callmeA striker loop, because both require strikeno below 3.
					strikeno=3;
				}
			}else if(obj==10){
				StopCoroutine("startTutorialObj");
				TutScene.SetActive(false);
				TutorialScene=101;
				for(int i=0;i<tutorialObj.Length;i++){
					tutorialObj[i].SetActive(false);
				}
			}
		}
		else
		{
			if (obj == 10)
			{				
				StopCoroutine("startTutorialObj");
				TutScene.SetActive(false);
				TutorialScene = 101;
				for (int i = 0; i < tutorialObj.Length; i++)
				{
					tutorialObj[i].SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 2 seconds for steps 3 and 4 and 0.8 seconds for the others, then shows the text for
	/// HandNo, hides hint 2 and MainGameController.ins, and re-shows the text holder.
	/// </summary>
	public IEnumerator startTutorialObj(int HandNo)
	{
		if (HandNo == 3 || HandNo == 4)
		{
			yield return new WaitForSeconds(2f);
		}
		else
		{
			yield return new WaitForSeconds(0.8f);
		}
		TutTxtHolder.SetActive(false);
		TutTxt.text = CONTROLLER.TutuTxt[HandNo];
		
		tutorialObj[2].SetActive(false);
		MainGameController.ins.SetActive(false);
		TutTxtHolder.SetActive(true);
		// A hint object appears only once TutorialScene has reached that step. For example, HandNo
		// 4 while TutorialScene is 2 changes the text but shows no hint.
		if(TutorialScene>=HandNo){
			tutorialObj[HandNo].SetActive(true);
		}
		// Starts the striker's back-and-forth on step 1. Traced from strikeno 0: callme1 raises it
		// to 1, this line raises it to 2, then callmeA moves once more and raises it to 3. That
		// stops the loop after two moves.
		if (HandNo == 1 && strikeno < 3)
		{
			callme1();
			strikeno++;
		}
		if (HandNo == 5)
		{
			MainGameController.animval=555;
		}
	}

	/// <summary>
	/// Moves the striker to x -50 in one second at a linear pace, then calls callme1 on this
	/// object. The two methods alternate between x -50 and x 50 at y 1 and z -163 while step 1 is
	/// active, and each move adds 1 to strikeno.
	/// </summary>
	public void callmeA()
	{
		if (TutorialScene == 1 && strikeno < 3)
		{
			Vector3 position = new Vector3(-50f, 1f, -163f);
			iTween.MoveTo(MainGameController.striker, iTween.Hash("position", position, "time", 1f,"easetype", "linear", "oncomplete", "callme1", "oncompletetarget", gameObject));
			strikeno++;
		}
	}
	
	public void callme1()
	{
		if (TutorialScene == 1 && strikeno < 3){
			Vector3 position = new Vector3(50f, 1f, -163f);
			iTween.MoveTo(MainGameController.striker, iTween.Hash("position", position, "time", 1f, "easetype", "linear", "oncomplete", "callmeA", "oncompletetarget", gameObject));
			strikeno++;
		}
	}
	/// <summary>
	/// Hides every hint, then moves forward one step up to 5; from 5 it wraps to step 0. Example:
	/// at step 2 it shows text 3 and schedules step 3. TutuTxt needs at least six entries.
	/// </summary>
	public void NxtTut(){
		for(int i=0;i<tutorialObj.Length;i++){
			tutorialObj[i].SetActive(false);
		}
		if(TutorialScene<5){
			TutorialScene+=1;
			TutTxtHolder.SetActive(true);
			TutTxt.text=CONTROLLER.TutuTxt[TutorialScene];
			StartCoroutine("startTutorialObj", TutorialScene);
			
		}else{
			TutorialScene=0;
			TutTxt.text=CONTROLLER.TutuTxt[TutorialScene];
			StartCoroutine("startTutorialObj", TutorialScene);
		}
	}

	

	/// <summary>
	/// With signedBy 0, the share text is sent only when FriendsListScript has both a first
	/// invitable id and a first invitable name. Any other sign-in type goes through
	/// fbManager.inviteTheApp.
	/// </summary>
	public void inviteTheGame()
	{
		if (CONTROLLER.signedBy == 0)
		{
			if (FriendsListScript.firstInvitableId != null && FriendsListScript.firstInvitableName != null)
			{
				share_Invite.shareText();
			}
		}
		else
		{
			instance.fbManager.inviteTheApp();
		}
	}

	/// <summary>
	/// Works like inviteTheGame without the friend check: signedBy 0 or 2 share text, and every
	/// other value uses fbManager.
	/// </summary>
	public void inviteTheGameForNoFriends()
	{
		if (CONTROLLER.signedBy == 0)
		{
			share_Invite.shareText();
		}
		else if (CONTROLLER.signedBy == 2)
		{
			share_Invite.shareText();
		}
		else
		{
			instance.fbManager.inviteTheApp();
		}
	}

	/// <summary>
	/// The panel starts at zero scale, resets to its first page and grows to full local scale over
	/// 0.3 seconds.
	/// </summary>
	public void showTheInfoToLocalmultiplayer()
	{
		infoToLocalMultiplayer.transform.localScale = Vector3.zero;
		infoToLocalMultiplayer.SetActive(true);
		DotIndicatorForPages.instance.setFirstPage();
		iTween.ScaleTo(infoToLocalMultiplayer, iTween.Hash("scale", Vector3.one, "time", 0.3f, "islocal", true));
	}

	public void showTheInfoToLocalmultiplayerFirstTime()
	{
		infoToLocalMultiplayer.SetActive(true);
	}

	public void closeTheInfoToLocalmultiplayer()
	{
		DotIndicatorForPages.instance.setFirstPage();
		infoToLocalMultiplayer.SetActive(false);
		// Closing the panel moves a stored "isFirstTimeLocal" of 1 or 2 to 3; a stored 0 or 3 is
		// left as it is.
		isFirstTime = PlayerPrefs.GetInt("isFirstTimeLocal", 0);
		if (isFirstTime == 1 || isFirstTime == 2)
		{
			isFirstTime = 3;
			PlayerPrefs.SetInt("isFirstTimeLocal", isFirstTime);
		}
		// Preselects the toggle for the current local mode: 1 selects create and 2 selects join.
		// The toggles share NGUI group 1, so turning one on clears the other.
		if (CONTROLLER.localMultiplayerMode == 1)
		{
			createToggle.group = 1;
			createToggle.value = true;
		}
		else if (CONTROLLER.localMultiplayerMode == 2)
		{
			joinToggle.group = 1;
			joinToggle.value = true;
		}
	}

	public void askForReview()
	{
		int num = 0;
		if (PlayerPrefs.HasKey("reviewCount"))
		{
			num = PlayerPrefs.GetInt("reviewCount");
		}
		// The prompt appears when the stored count is a multiple of 5, including when no key
		// exists yet (count 0).
		if (num % 5 == 0)
		{
			Prime31.EtceteraAndroid.askForReview(0, 0, 0, "Thanks for your support!", "If you enjoy using RealCarrom, would you mind taking a moment to rate it? Thanks!", false);
		}
		// The saved count is the askForReviewCount field plus one, not the value just read. For
		// example, a field of 4 saves 5.
		askForReviewCount++;
		PlayerPrefs.SetInt("reviewCount", askForReviewCount);
	}

	/// <summary>
	/// A null string is ignored. LeaderBoard.instance.gameonLeaderBoardIndex picks the layout. When
	/// it is false, ranked rows and the player's own row are read from "GameONLeaderboard". When it
	/// is true, "GameONWinners" supplies pipe-separated strings, each holding a header and its
	/// names.
	/// </summary>
	private void _JsonParse_LeaderBoard(string _jsonData)
	{

		if (_jsonData != null)
		{
			if (!LeaderBoard.instance.gameonLeaderBoardIndex)
			{
				JSONNode jSONNode = JSONNode.Parse(_jsonData);
				int count = jSONNode["GameONLeaderboard"]["leaderboard"].Count;
				int count2 = jSONNode["GameONLeaderboard"]["myDetails"].Count;
				// An empty ranking hides the loading screen and fills the player's own row with
				// dashes.
				if (count == 0)
				{
					LeaderBoard.instance.ErrorNotificationText.text = "No data available";
					LeaderBoard.instance.LoadingScreenObject.SetActive(false);
					LeaderBoard.instance.MyRankList.displayList("----", "----", "----------");
				}
				else
				{
					LeaderBoard.instance.ErrorNotificationText.text = string.Empty;
				}
				for (int i = 0; i < count; i++)
				{
					// Each row is parented under Holder, anchored to the scroll view and stored so
					// the scroll can be cleared later. A null is added to the second list at the
					// same time, so both lists keep the same length.
					GameObject gameObject = NGUITools.AddChild(LeaderBoard.instance.Holder.gameObject, LeaderBoard.instance.PopulateContentList);
					LeaderBoard.instance.AnchorPrefab(gameObject, LeaderBoard.instance.Holder.GetComponentInParent<UIScrollView>(), 0f, 1f);
					GameObject gameObject2 = null;
					LeaderBoard.instance._Rank = jSONNode["GameONLeaderboard"]["leaderboard"][i]["rank"];
					LeaderBoard.instance._Name = jSONNode["GameONLeaderboard"]["leaderboard"][i]["playerName"];
					LeaderBoard.instance._Count = jSONNode["GameONLeaderboard"]["leaderboard"][i]["score"];
					gameObject.GetComponent<RankList>().displayList(LeaderBoard.instance._Rank, LeaderBoard.instance._Name, LeaderBoard.instance._Count);

					LeaderBoard.instance._tempStoreObjectToDestroy.Add(gameObject);
					LeaderBoard.instance._tempStoreObjectToDestroy_1.Add(gameObject2);
				}
				// RepositionScroll waits one frame so the UITable sees the newly added children
				// before it repositions them.
				StartCoroutine("RepositionScroll");
				if (count2 == 0)
				{
					LeaderBoard.instance.MyRankList.displayList("----", "----", "----------");
				}
				else
				{
					LeaderBoard.instance._Rank = jSONNode["GameONLeaderboard"]["myDetails"]["rank"];
					LeaderBoard.instance._Name = jSONNode["GameONLeaderboard"]["myDetails"]["playerName"];
					LeaderBoard.instance._Count = jSONNode["GameONLeaderboard"]["myDetails"]["score"];
					LeaderBoard.instance.MyRankList.displayList(LeaderBoard.instance._Rank, LeaderBoard.instance._Name, LeaderBoard.instance._Count);
				}
				LeaderBoard.instance.LoadingScreenObject.SetActive(false);
			}
			else
			{
				Debug.Log("gameonWinners====11" + _jsonData);
				JSONNode jSONNode2 = JSONNode.Parse(_jsonData);
				int count3 = jSONNode2["GameONWinners"]["list"].Count;
				string[] array = new string[count3];
				for (int j = 0; j < count3; j++)
				{
					array[j] = jSONNode2["GameONWinners"]["list"][j];
					
					// Each entry has the form "header|name|name…". For example, "Q1|alpha|beta"
					// gives header "Q1" and two name rows numbered 1 "alpha" and 2 "beta".
					string[] _disintegrationofScores = array[j].Split("|"[0]);

					GameObject gameObject3 = NGUITools.AddChild(LeaderBoard.instance.Holder.gameObject, LeaderBoard.instance.PopulateContentListGameonHeader);
					// Header and name rows are also tracked in gameonWinnersHeader and
					// gameonWinnersHeaderList; gameOnWinnerRequest destroys these before the next
					// fill.
					gameonWinnersHeader.Add(gameObject3);
					gameObject3.GetComponent<RanklistGameOn>().qualifier1Header.text = _disintegrationofScores[0];
					int num = _disintegrationofScores.Length - 1;

					GameObject[] array2 = new GameObject[num];
					for (int k = 0; k < _disintegrationofScores.Length - 1; k++)
					{
						array2[k] = NGUITools.AddChild(LeaderBoard.instance.Holder.gameObject, LeaderBoard.instance.PopulateContentListGameonHeaderList);
						array2[k].GetComponent<RankListgameOnList>().username.text = _disintegrationofScores[k + 1];
						array2[k].GetComponent<RankListgameOnList>().sno.text = (k + 1).ToString();
						gameonWinnersHeaderList.Add(array2[k]);
					}
					// Only the header is anchored and added to _tempStoreObjectToDestroy. Name
					// rows are tracked only in gameonWinnersHeaderList.
					LeaderBoard.instance.AnchorPrefab(gameObject3, LeaderBoard.instance.Holder.GetComponentInParent<UIScrollView>(), 0f, 1f);
					GameObject gameObject4 = null;
					LeaderBoard.instance._tempStoreObjectToDestroy.Add(gameObject3);
					LeaderBoard.instance._tempStoreObjectToDestroy_1.Add(gameObject4);

				}
				LeaderBoard.instance.leaderBoardScroll.ResetPosition();
				StartCoroutine("RepositionScroll");
				LeaderBoard.instance.LoadingScreenObject.SetActive(false);


			}
		}
	}

	private IEnumerator RepositionScroll()
	{
		// Yields a single frame so that NGUI has registered the new children before the table is
		// told to reposition.
		yield return null;
		LeaderBoard.instance.Holder.GetComponent<UITable>().repositionNow = true;
	}

	/// <summary>
	/// Checks the internet connection, then the forced-update flag, then the sign-in, in that
	/// order. Each failure shows a popup and returns without a request. When signed in, it records
	/// where the leaderboard was opened from: 1 for the contest homepage and 2 for the result
	/// screen. If neither screen is showing, the index is left unchanged, but the request still
	/// starts.
	/// </summary>
	public void gameOnLeadeBoard()
	{
		isFromRegisterGameon = false;
		if (instance.checkTheInternet())
		{
			if (!CONTROLLER.isGameForcedUpdate)
			{
				if (GoogleRealTime.isSigned)
				{
					if (LeaderBoard.instance != null)
					{
						LeaderBoard.instance._clearScroll();
						LeaderBoard.instance.LoadingScreenObject.SetActive(true);
						LeaderBoard.instance.leaderBoardHeader.SetActive(false);
						LeaderBoard.instance.leaderBoardHeaderGameon.SetActive(false);
						LeaderBoard.instance.backButton.SetActive(false);
					}
					if (gameOnHomepage != null && gameOnHomepage.activeSelf)
					{
						gameOnleaerBoardIndex = 1;
						gameOnHomepage.SetActive(false);
						gameOnLoading.SetActive(true);
						gameOnLoadingText.text = "LOADING...";
						AnalyticsController.Instance.logEvent("Contest", new string[2] { "Contest_Action", "Contest_Menu_Leaderboard" });
					}
					else if (obj_Result != null && obj_Result.activeSelf)
					{
						gameOnleaerBoardIndex = 2;
						obj_Result.SetActive(false);
						gameOnLoading.SetActive(true);
						gameOnLoadingText.text = "LOADING...";
						AnalyticsController.Instance.logEvent("Contest", new string[2] { "Contest_Action", "Contest_GO_Leaderboard" });
					}
				}
				else
				{
					instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
					return;
				}
			}
			else
			{
				instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
				return;
			}
		}
		else
		{
			instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			// Marks the offline popup as raised from the contest flow.
			obj_PopUp.isfromGameonPopup = true;
			return;
		}

		StartCoroutine(gameOnLeaderBoardRequest());
	}

	/// <summary>
	/// Destroys the previous winner rows before requesting new ones. The country name is read from
	/// PlayerPrefs and is empty if it was never saved. On a transport error or a status other than
	/// 1, the loading indicators are hidden and the list stays empty. Status 1 passes the full text
	/// to _JsonParse_LeaderBoard, which reads the winners layout only when gameonLeaderBoardIndex
	/// is true.
	/// </summary>
	private IEnumerator gameOnWinnerRequest()
	{
		if (instance.gameonWinnersHeader != null)
		{
			foreach (GameObject item in instance.gameonWinnersHeader)
			{
				NGUITools.Destroy(item);
			}
			instance.gameonWinnersHeader.Clear();
		}
		if (instance.gameonWinnersHeaderList != null)
		{
			foreach (GameObject item2 in instance.gameonWinnersHeaderList)
			{
				NGUITools.Destroy(item2);
			}
			instance.gameonWinnersHeaderList.Clear();
		}
		instance.countryname = PlayerPrefs.GetString("COUNTRY_NAME");
		WWWForm _form = new WWWForm();
		_form.AddField("action", "GameONWinners");
		_form.AddField("user_id", CONTROLLER.solviraUserID);
		_form.AddField("username", CONTROLLER.UserName);
		_form.AddField("device_type", CONTROLLER.TargetPlatform);
		_form.AddField("country", instance.countryname);
		WWW _download = new WWW("https://203.0.113.40/Gameon/GORC2019/unity/unitytophpjson.php", _form);
		yield return _download;
		if (!string.IsNullOrEmpty(_download.error))
		{
			LeaderBoard.instance.LoadingScreenObject.SetActive(false);
			gameOnLoadingText.text = string.Empty;
			gameOnLoading.SetActive(false);
		}
		else
		{
			JSONNode jSONNode = JSONNode.Parse(_download.text);
			int asInt = jSONNode["GameONWinners"]["status"].AsInt;
			if (asInt == 1)
			{
				_JsonParse_LeaderBoard(_download.text);
			}
			else
			{
				LeaderBoard.instance.LoadingScreenObject.SetActive(false);
				gameOnLoadingText.text = string.Empty;
				gameOnLoading.SetActive(false);
			}
		}
	}
}
