/*
 * Runs a coin-sharing screen in which each user action starts a coroutine that posts a form to one
 * server endpoint, waits for the reply and passes its text to a Show method that parses the JSON
 * and switches containers or fills a grid. Most forms carry an action code and the current user
 * id. The friends, search and notification lists all reuse the same grid and contentPrefab, and
 * every generated row is kept in contentGameObjects so BackButtonAction can destroy it when
 * returning home. ShareCoinsPageMode chooses what Back does, popupIsActive makes Back close a
 * popup first, and a false canStayInShareCoinPage makes the message popup's OK button leave the
 * screen. The popup methods store the selected user and request, and the send coroutines later
 * read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class ShareCoins : MonoBehaviour {

	public GameObject defaultContainer;
	public GameObject mainContainer;
	public GameObject friendsContainer;
	public GameObject notificationsContainer;
	public GameObject MainnotificationsContainer;

	public GameObject sharePopUpContainer;
	public UILabel sharePopUpLabel;

	public GameObject requestPopUpContainer;
	public UILabel requestPopUpLabel;

	public GameObject messagePopUpContainer;
	public UILabel messagePopUpLabel;

	public GameObject LoadingScreenContainer;
	public UILabel LoadingMessageLabel;

	public GameObject contentPrefab;

	public GameObject newNotificationFlag;
	public UILabel newNotificationLabel;
	public UILabel MainnewNotificationLabel;

	public GameObject searchWarningSprite;

	public UILabel titleLabel;
	public UILabel coinsLabel;
	public UILabel shareWarningLabel;

	public UIInput searchInput;
	public UIInput coinInput;

	public UIGrid gridComponent;
	public UIScrollView scrollviewComponent;

	/// <summary>
	/// When false, dismissing the message popup also runs BackButtonAction, so a failed home load
	/// backs out of the screen instead of leaving an empty page.
	/// </summary>
	public bool canStayInShareCoinPage;
	public bool isLoading;
	/// <summary>
	/// Set whenever a share, request or message popup opens; while it is true, BackButtonAction
	/// closes that popup instead of changing page.
	/// </summary>
	public bool popupIsActive;

	/// <summary>
	/// Per-share limits read from the home reply's max and min values; ShareButtonActionInPopUp
	/// rejects amounts outside them.
	/// </summary>
	public int maxCoinCount;
	public int minCoinCount;

	public int notificationStatus;
	public int friendsStatus;
	public int searchStatus;

	int newNotificationCount;
	int friendCount;
	int notificationCount;
	int searchResultCount;

	/// <summary>
	/// Request id from the selected row, set by the popup methods and DeclineCoinRequest;
	/// SendDeclineRequest posts it as reqid.
	/// </summary>
	int requestID;

	/// <summary>
	/// Every row cloned by the list methods; ClearLoadedContents destroys them so the next list
	/// starts empty.
	/// </summary>
	List<GameObject> contentGameObjects = new List<GameObject>();

	bool syncPointsCalled = false;
	bool syncPointsCompleted = false;

	string SCMPDownload;
	/// <summary>
	/// The target of the current share, request or decline, kept from the popup method until the
	/// coroutine that posts it runs.
	/// </summary>
	string otherUsername;
	int otherUserID;

	/// <summary>
	/// Raw string handed back by the native friend lookup, posted unchanged as pids.
	/// </summary>
	string friendListData = string.Empty;

	string googlePlayFriends;

	/// <summary>
	/// One of ShareCoinsHome, ShareCoinsFriendsPage, ShareCoinsNotificationsPage or
	/// ShareCoinsSearchPage; BackButtonAction branches on it, and each non-home page returns to
	/// ShareCoinsHome.
	/// </summary>
	string ShareCoinsPageMode;

	/// <summary>
	/// Static, so it is shared by all instances; ShowNotificationList resets it to zero once the
	/// notification list opens.
	/// </summary>
	public static int shareCoinNotificationCount = 0;
	/// <summary>
	/// Root object of the screen; Escape triggers Back only while it is active, and leaving from
	/// the home page deactivates it.
	/// </summary>
	public GameObject holder;

	private void Start(){
        // Initializes Encryption once when the component starts, before any share request encrypts
        // or decrypts a coin amount.
        Encryption.Initialize();
    }

	void Update(){
		// Escape, which Unity also raises for the Android back key, follows the same path as the
		// on-screen Back button.
		if(Input.GetKeyDown(KeyCode.Escape) && holder.activeSelf){
			BackButtonAction();
		}
	}

	void AndroidBackFnShare(){

		// Leaves for the landing page only when the screen and its main container are both
		// visible, and clears CONTROLLER.isFromGameOn.
		if (MainMenuUI.instance.obj_ShareCoins.activeSelf == true && mainContainer.activeSelf == true) {
			MainMenuUI.instance.obj_ShareCoins.SetActive (false);
			MainMenuUI.instance.obj_LandingPage.SetActive (true);
			CONTROLLER.isFromGameOn = false;
		}

	}

	/// <summary>
	/// Hides all three popups before showing the overlay so only the overlay is on screen;
	/// BackButtonAction ignores input while the overlay is active.
	/// </summary>
	void ShowLoadingScreenWithText(string message){
		sharePopUpContainer.SetActive(false);
		messagePopUpContainer.SetActive(false);
		requestPopUpContainer.SetActive(false);
		Debug.Log ("getFriendsListButtonClicked Loading");
		LoadingMessageLabel.text = message;
		LoadingScreenContainer.SetActive(true);
	}

	/// <summary>
	/// Sets the page mode to home before the load starts, so Back behaves as on the home page once
	/// the reply arrives.
	/// </summary>
	public void ShowMe(){
		ShowLoadingScreenWithText("Loading share coins...");
		ShareCoinsPageMode = "ShareCoinsHome";
		StartCoroutine("LoadSharecoinsHome");
	}

	public void HideMe(){
		// Hides only these three containers; the notifications container and the popups keep their
		// current state.
		NGUITools.SetActive(defaultContainer, false);
		NGUITools.SetActive(mainContainer, false);
		NGUITools.SetActive(friendsContainer, false);
	}

	void HideLoadingScreen(){
		LoadingScreenContainer.SetActive(false);
	}

	/// <summary>
	/// Posts the SCMP action for the current user. A transport error clears canStayInShareCoinPage
	/// so that OK on the error popup backs out. On success, syncCoins starts alongside and the
	/// reply is parsed at once.
	/// </summary>
	public IEnumerator LoadSharecoinsHome(){

		canStayInShareCoinPage = true;
		Debug.Log("LoadSharecoinsHome for user id " + CONTROLLER.solviraUserID);
		WWWForm form = new WWWForm();

		form.AddField("action", "SCMP");
		form.AddField("userid", CONTROLLER.solviraUserID);

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			canStayInShareCoinPage = false;
			showMessagePopupwithText("Network error");
		}
		else
		{
			StartCoroutine("syncCoins");
			ShowShareCoinHome(download.text);
		}
	}

	/// <summary>
	/// A parse failure and a status other than 1 are both handled as a network error. On status 1
	/// it opens the home containers, hides the landing page, shows the cached coin total and stores
	/// the share limits. For example, nc 3 shows the flag labelled 3, and nc 0 hides it.
	/// </summary>
	public void ShowShareCoinHome(string response){
		JSONNode node = null;
		try{
			node = JSONNode.Parse(response);
			int status = node["SCMP"]["status"].AsInt;
			HideLoadingScreen();
			if(status == 1){
				defaultContainer.SetActive(true);
				mainContainer.SetActive(true);
				MainMenuUI.instance.obj_LandingPage.SetActive (false);

				coinsLabel.text = CONTROLLER.coinsValue;

				maxCoinCount = node["SCMP"]["max"].AsInt;
				minCoinCount = node["SCMP"]["min"].AsInt;

				newNotificationCount = node["SCMP"]["nc"].AsInt;
				if(newNotificationCount > 0){
					NGUITools.SetActive(newNotificationFlag, true);
					newNotificationLabel.text = newNotificationCount.ToString();
				}
				else{
					NGUITools.SetActive(newNotificationFlag, false);
				}

			}else{
				canStayInShareCoinPage = false;
				showMessagePopupwithText("Network error");
			}

		}catch(Exception){
			canStayInShareCoinPage = false;
			showMessagePopupwithText("Network error");
		}

	}



	/// <summary>
	/// Sends the same SCMP request as the home load, but only to refresh the badge on the main
	/// notifications container; a transport error is ignored and the badge stays as it was.
	/// </summary>
	public IEnumerator LoadSharecoinsHomeNotifications(){

		canStayInShareCoinPage = true;
		WWWForm form = new WWWForm();

		form.AddField("action", "SCMP");
		form.AddField("userid", CONTROLLER.solviraUserID);

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			
		}
		else
		{
			ShowShareCoinHomeNotifications(download.text);
		}
	}

	/// <summary>
	/// Updates only the share limits and the main badge; a failure or a non-1 status hides the
	/// badge rather than showing a popup.
	/// </summary>
	public void ShowShareCoinHomeNotifications(string response){
		JSONNode node = null;
		try{
			node = JSONNode.Parse(response);
			int status = node["SCMP"]["status"].AsInt;
			if(status == 1){

				maxCoinCount = node["SCMP"]["max"].AsInt;
				minCoinCount = node["SCMP"]["min"].AsInt;

				newNotificationCount = node["SCMP"]["nc"].AsInt;
				if(newNotificationCount > 0){
					NGUITools.SetActive(MainnotificationsContainer, true);
					MainnewNotificationLabel.text = newNotificationCount.ToString();
				}
				else{
					NGUITools.SetActive(MainnotificationsContainer, false);
				}

			}else{
				NGUITools.SetActive(MainnotificationsContainer, false);
			}

		}catch(Exception){
			NGUITools.SetActive(MainnotificationsContainer, false);
		}

	}

	public void LoadMainNotification(){
		StartCoroutine("LoadSharecoinsHomeNotifications");
	}

	public void FriendListButtonAction(){
	    Debug.Log ("getFriendsListButtonClicked");

		// Does nothing unless there is internet and a Google Play sign-in. Otherwise it calls the
		// native lookup with the object name ShareCoinsPanel and the method name
		// receiveTheFriendList, which match this component's receiver below.
		if(MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
		{
			ShowLoadingScreenWithText("Loading friends...");
			MainMenuUI.instance.googlePlayScript.findFriends("ShareCoinsPanel", "receiveTheFriendList");
		}
	}

	/// <summary>
	/// Empty data shows a message and sends nothing. Other data is stored in friendListData,
	/// because the coroutine is started by name and reads it from that field.
	/// </summary>
	public  void receiveTheFriendList(string data){
		Debug.Log("receivedFriendList from android native:" + data);
		if(string.IsNullOrEmpty(data))
		{
			showMessagePopupwithText("No friends to show");
		}
		else
		{
			friendListData = data;
			StartCoroutine("FindRegisteredFriendsList");
		}
	}

	/// <summary>
	/// Posts FRP with the stored ids under pids and platform gp. A transport error is reported as
	/// no friends to show rather than as a network error.
	/// </summary>
	public IEnumerator FindRegisteredFriendsList(){
		
		Debug.Log ("receivedFrien No friends to show");
		WWWForm form = new WWWForm();

		form.AddField("action", "FRP");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("pids", friendListData);
		form.AddField("platform", "gp");

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;
		Debug.Log ("Form===="+download.text);
		if (!String.IsNullOrEmpty (download.error)) {
			showMessagePopupwithText ("No friends to show");
			Debug.Log ("receivedFrien No friends to show");
		} else {

			ShowFriendsList(download.text);
			Debug.Log("receivedFriendList from download.text:" + download.text);
		}
	}

	/// <summary>
	/// Status 1 switches to the friends page and adds one row per friend, status 2 means there are
	/// no friends, and any other value shows a network error.
	/// </summary>
	public void ShowFriendsList(string response){
		JSONNode node = JSONNode.Parse(response);
		int status = node["FRP"]["status"].AsInt;
		Debug.Log("receivedFriendList from status:" + status);
		if(status == 1)
		{
			HideLoadingScreen();
			titleLabel.text = "SHARE COINS - FRIENDS";
			mainContainer.SetActive(false);
			friendsContainer.SetActive(true);
			ShareCoinsPageMode = "ShareCoinsFriendsPage";
			// The template is enabled while it is cloned so the copies start active, then disabled
			// again so the template itself does not show in the grid.
			NGUITools.SetActive(contentPrefab, true);
			friendCount = node ["FRP"] ["friends"].Count;
			for(int i=0;i<friendCount;i++)
			{
				int loadedUserID = node ["FRP"] ["friends"][i]["id"].AsInt;
				string loadedUserName = (string)node ["FRP"] ["friends"][i]["name"];
				GameObject genContent = NGUITools.AddChild(gridComponent.gameObject, contentPrefab);
				// Rows are named by their list index, for example 0, 1 and 2.
				genContent.name = i.ToString();
				ShareCoinListItem listItem = genContent.GetComponent<ShareCoinListItem>();
				// Friend rows pass the name both as label and as target name, with item type 0 and
				// request id 0.
				listItem.UpdateContent(loadedUserName, loadedUserID, loadedUserName, 0, 0);
				contentGameObjects.Add(genContent);
			}
			NGUITools.SetActive(contentPrefab, false);
			// repositionNow makes the grid lay out the new rows, and ResetPosition moves the
			// scroll view back to its start.
			gridComponent.repositionNow = true;
			scrollviewComponent.ResetPosition();
		}
		else if(status == 2)
		{
			showMessagePopupwithText("No friends to show");
		}
		else
		{
			showMessagePopupwithText("Network error");
		}
	}
		
	public void SearchButtonAction(){
		// An empty search box shows the warning sprite instead of sending a request;
		// BackButtonAction hides the sprite again.
		if(searchInput.value == string.Empty){
			searchWarningSprite.SetActive(true);
		}else{
			ShowLoadingScreenWithText("Searching...");
			StartCoroutine("LoadSearchResult");
		}
	}

	public IEnumerator LoadSearchResult(){

		WWWForm form = new WWWForm();

		form.AddField("action", "FSR");
		form.AddField("userid", CONTROLLER.solviraUserID);
		// The search text is read when the form is built, and ShowSearchResultList reads it again
		// for the title.
		form.AddField("st", searchInput.value);

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			showMessagePopupwithText("Network error");
		}
		else
		{
			ShowSearchResultList(download.text);
		}
	}

	/// <summary>
	/// searchStatus keeps the last status. Status 1 opens the search page using friendsContainer
	/// and the same row layout as the friends list, and 2 means no match. A query of ann gives the
	/// title SEARCH RESULTS FOR ANN.
	/// </summary>
	public void ShowSearchResultList(string response){

		HideLoadingScreen();

		JSONNode node = null;
		node = JSONNode.Parse(response);
		int status = node["FSR"]["status"].AsInt;
		searchStatus = status;
		if(status == 1){
			ShareCoinsPageMode = "ShareCoinsSearchPage";
			canStayInShareCoinPage = true;
			NGUITools.SetActive(mainContainer, false);
			NGUITools.SetActive(friendsContainer, true);
			titleLabel.text = "SEARCH RESULTS FOR " + searchInput.value.ToUpper();
			searchResultCount = node["FSR"]["friends"].Count;
			NGUITools.SetActive(contentPrefab, true);
			for(int i=0;i<searchResultCount;i++){
				int loadedUserID = node["FSR"]["friends"][i]["id"].AsInt;
				string loadedUserName = (string)node["FSR"]["friends"][i]["name"];
				GameObject genContent =  NGUITools.AddChild(gridComponent.gameObject, contentPrefab);
				genContent.name = i.ToString();
				ShareCoinListItem listItem = genContent.GetComponent<ShareCoinListItem>();
				listItem.UpdateContent(loadedUserName, loadedUserID, loadedUserName, 0, 0);
				contentGameObjects.Add(genContent);
			}
			NGUITools.SetActive(contentPrefab, false);
			gridComponent.repositionNow = true;
			scrollviewComponent.ResetPosition();
		}else if(status == 2){
			showMessagePopupwithText("Search has returned no results");
		}else{
			showMessagePopupwithText("Network error");
		}
	}

	public void NotificationButtonAction(){
		ShowLoadingScreenWithText("Loading notifications...");
		StartCoroutine("LoadNotifications");
	}

	public IEnumerator LoadNotifications(){

		WWWForm form = new WWWForm();

		form.AddField("action", "SN");
		form.AddField("userid", CONTROLLER.solviraUserID);

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			showMessagePopupwithText("Network error");
		}
		else
		{
			ShowNotificationList(download.text);
		}
	}

	/// <summary>
	/// Status 0 shows a network error and status 2 means the list is empty. On status 1 it clears
	/// both notification badges and the shared counter, opens the notifications page and builds one
	/// row per entry according to its type.
	/// </summary>
	public void ShowNotificationList(string response){
		JSONNode node = JSONNode.Parse(response);
		int status = node["SN"]["status"].AsInt;
		notificationStatus = status;
		if(status == 0){
			showMessagePopupwithText("Network error");
		}else if(status == 1){
			HideLoadingScreen();
			NGUITools.SetActive(newNotificationFlag, false);
			NGUITools.SetActive(MainnotificationsContainer, false);

			shareCoinNotificationCount = 0;
			NGUITools.SetActive(mainContainer, false);
			NGUITools.SetActive(notificationsContainer, true);
			titleLabel.text = "SHARE COINS - NOTIFICATIONS";
			ShareCoinsPageMode = "ShareCoinsNotificationsPage";
			notificationCount = node["SN"]["notifications"].Count;
			NGUITools.SetActive(contentPrefab, true);
			int points = 0;
			for(int i=0;i<notificationCount;i++){
				int loadedUserID = node["SN"]["notifications"][i]["senderid"].AsInt;
				string loadedUserName = (string)node["SN"]["notifications"][i]["sender"];
				points = node["SN"]["notifications"][i]["points"].AsInt;
				int loadedStatus = node["SN"]["notifications"][i]["type"].AsInt;
				int loadedReqID = node["SN"]["notifications"][i]["reqid"].AsInt;
				GameObject genContent =  NGUITools.AddChild(gridComponent.gameObject, contentPrefab);
				genContent.name = i.ToString();
				ShareCoinListItem listItem = genContent.GetComponent<ShareCoinListItem>();
				// Types 1 and 3 pass neither a user id nor a request id and use item type 1; type
				// 2 keeps the sender id and request id with item type 2. A row of any other type
				// is still added, but without UpdateContent.
				switch(loadedStatus){
				case 1:
					// For sender N and points 50 the text reads N has shared 50 coins with you.
					listItem.UpdateContent(loadedUserName+" has shared "+points+" coins with you", 0, loadedUserName, 1, 0);
					break;
				case 2:
					listItem.UpdateContent(loadedUserName+" has requested coins from you", loadedUserID, loadedUserName, 2, loadedReqID);
					break;
				case 3:
					listItem.UpdateContent(loadedUserName+" has declined your request to share coins with you", 0, loadedUserName, 1, 0);
					break;
				}
				contentGameObjects.Add(genContent);
			}
			NGUITools.SetActive(contentPrefab, false);
			gridComponent.repositionNow = true;
			scrollviewComponent.ResetPosition();
		}
		else if(status == 2){
			showMessagePopupwithText("No notifications to show");
		}
	}

	/// <summary>
	/// Stores the target for SendShareCoin, clears the old amount and warning, and marks a popup as
	/// active so that Back closes it first.
	/// </summary>
	public void showSharePopup(string selectedUsername, int selectedUserID, int selectedReqId){
		otherUsername = selectedUsername;
		otherUserID = selectedUserID;
		requestID = selectedReqId;
		NGUITools.SetActive(sharePopUpContainer, true);
		NGUITools.SetActive(shareWarningLabel.gameObject, false);
		sharePopUpLabel.text = "Enter the coins to be shared with "+otherUsername;
		coinInput.value = string.Empty;
		popupIsActive = true;
	}

	/// <summary>
	/// Checks the typed amount against the cached balance, then the minimum, then the maximum. Only
	/// an amount that passes all three closes the popup and starts SendShareCoin. With balance 500,
	/// min 10 and max 200, the amount 600 shows the balance warning, 5 the minimum warning and 300
	/// the maximum warning, while 150 is sent.
	/// </summary>
	public void ShareButtonActionInPopUp(){
		long coinCount = long.Parse(CONTROLLER.coinsValue);
		if(coinInput.value != string.Empty){
			if(long.Parse(coinInput.value) > coinCount){
				NGUITools.SetActive(shareWarningLabel.gameObject, true);
				shareWarningLabel.text = "You only have "+coinCount+" coins in your account";
			}else if(long.Parse(coinInput.value) <= coinCount && long.Parse(coinInput.value) < minCoinCount){
				NGUITools.SetActive(shareWarningLabel.gameObject, true);
				shareWarningLabel.text = "Less than "+minCoinCount+" coins cannot be shared";
			}else if(long.Parse(coinInput.value) <= coinCount && long.Parse(coinInput.value) > maxCoinCount){
				NGUITools.SetActive(shareWarningLabel.gameObject, true);
				shareWarningLabel.text = "More than "+maxCoinCount+" coins cannot be shared";
			}else if(long.Parse(coinInput.value) <= coinCount && long.Parse(coinInput.value) >= minCoinCount && long.Parse(coinInput.value) <= maxCoinCount){
				NGUITools.SetActive(shareWarningLabel.gameObject, false);
				NGUITools.SetActive(sharePopUpContainer, false);
				popupIsActive = false;
				StartCoroutine("SendShareCoin");
			}
		}else{
			NGUITools.SetActive(shareWarningLabel.gameObject, true);
			shareWarningLabel.text = "Enter number of coins to be shared";
		}
	}

	public IEnumerator SendShareCoin(){

		WWWForm form = new WWWForm();

		form.AddField("action", "SC");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("rid", otherUserID.ToString());
		// Integer Random.Range excludes its upper bound, so the key is between 1 and 9. The key is
		// sent in plain form next to the amount encrypted with it.
		int temp = UnityEngine.Random.Range(1, 10);
		form.AddField("key", temp); 
		form.AddField("coins", Encryption.encryptPointsSystem(int.Parse(coinInput.value),temp));

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			showMessagePopupwithText("Network error");
		}
		else
		{
			JSONNode node = JSONNode.Parse(download.text);
			int status = node["SC"]["status"].AsInt;
			if(status == 0){
				showMessagePopupwithText("Network error");
			}else if(status == 1){
				canStayInShareCoinPage = true;
				// The new balance comes back encrypted together with its own key, which is used
				// here to decrypt it before it replaces the cached total.
				string countP = Encryption.decryptPointsSystem("" + (string)node["SC"]["coins"], int.Parse("" + (string)node["SC"]["key"]));
	  			CONTROLLER.coinsValue = countP;
				coinsLabel.text = CONTROLLER.coinsValue;
				NGUITools.SetActive(sharePopUpContainer, false);
				NGUITools.SetActive(messagePopUpContainer, true);
				popupIsActive = true;
				// coinInput.value still holds the shared amount here, since only showSharePopup
				// clears it.
				messagePopUpLabel.text = coinInput.value+" coins has been shared with "+otherUsername;
			}else{
				showMessagePopupwithText("Network error");
			}
		}
	}

	public void showRequestPopup(string selectedUsername, int selectedUserID, int selectedReqId){
		otherUsername = selectedUsername;
		otherUserID = selectedUserID;
		requestID = selectedReqId;
		popupIsActive = true;
		NGUITools.SetActive(requestPopUpContainer, true);
		requestPopUpLabel.text = "Request coins from "+otherUsername+"?";
	}

	/// <summary>
	/// Hides the popup but leaves popupIsActive true; the result message that follows resets it
	/// when OK is pressed.
	/// </summary>
	public void RequestButtonActionInPopUp(){
		NGUITools.SetActive(requestPopUpContainer, false);
		StartCoroutine("SendCoinRequest");
	}

	/// <summary>
	/// Posts RC with the target user id. Status 1 and status 2 each get their own message, and 0 or
	/// any other value shows a network error.
	/// </summary>
	public IEnumerator SendCoinRequest(){

		WWWForm form = new WWWForm();

		form.AddField("action", "RC");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("rid", otherUserID);

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			showMessagePopupwithText("Network error");
		}
		else
		{
			JSONNode node = JSONNode.Parse(download.text);
			int status = node["RC"]["status"].AsInt;
			if(status == 0){
				showMessagePopupwithText("Network error");
			}else if(status == 1){
				showMessagePopupwithText("Request sent to "+otherUsername+" successfully");
			}else if(status == 2){
				showMessagePopupwithText("A request is already pending with "+otherUsername);
			}else{
				showMessagePopupwithText("Network error");
			}
		}
	}

	public void DeclineCoinRequest(int rID, string ouname){
		requestID = rID;
		otherUsername = ouname;
		StartCoroutine("SendDeclineRequest");
	}

	public IEnumerator SendDeclineRequest(){

		WWWForm form = new WWWForm();

		form.AddField("action", "RCR");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("reqid", requestID.ToString());

		WWW download = new WWW("https://game-api.example/unity/unity.php", form);

		yield return download;

		if (!String.IsNullOrEmpty(download.error))
		{
			showMessagePopupwithText("Network error");
		}
		else
		{
			JSONNode node = JSONNode.Parse(download.text);
			int status = node["RCR"]["status"].AsInt;
			if(status == 0){
				showMessagePopupwithText("Network error");
			}else if(status == 1){
				showMessagePopupwithText(otherUsername+"'s request has been declined");
			}else{
				showMessagePopupwithText("Network error");
			}
		}
	}

	/// <summary>
	/// Every result message passes through here. It hides the overlay, shows the text and marks a
	/// popup as active, so OK or Back must dismiss it before any page change.
	/// </summary>
	public void showMessagePopupwithText(string message){
		HideLoadingScreen();
		messagePopUpLabel.text = message;
		NGUITools.SetActive(messagePopUpContainer, true);
		popupIsActive = true;
	}

	/// <summary>
	/// When canStayInShareCoinPage is false, closing the message also runs BackButtonAction, which
	/// in home mode leaves the screen.
	/// </summary>
	public void OkayButtonActionInMessagePopUp(){
		NGUITools.SetActive(messagePopUpContainer, false);
		popupIsActive = false;
		if(!canStayInShareCoinPage){
			BackButtonAction();
		}
	}

	/// <summary>
	/// DestroyImmediate removes the rows within the same frame, so a list built right afterwards
	/// does not mix with the old rows. Entries that are already destroyed compare equal to null and
	/// are skipped.
	/// </summary>
	public void ClearLoadedContents(){
		foreach(GameObject go in contentGameObjects){
			if(go != null){
				DestroyImmediate(go);
			}
		}
		contentGameObjects.Clear();
	}

	public void ClosePopUps(){
		NGUITools.SetActive(sharePopUpContainer, false);
		NGUITools.SetActive(requestPopUpContainer, false);
		popupIsActive = false;
	}

	/// <summary>
	/// Does nothing while the loading overlay is showing. With no popup open, home mode closes the
	/// screen and shows the landing page, and each list page destroys its rows, clears the search
	/// box and its warning, and returns home. With a popup open, the message popup is handled as an
	/// OK press and the share or request popup is closed.
	/// </summary>
	public void BackButtonAction(){
		if(!LoadingScreenContainer.activeSelf){
			if(!popupIsActive){
				if(ShareCoinsPageMode == "ShareCoinsHome"){
					NGUITools.SetActive(defaultContainer, false);
					NGUITools.SetActive(mainContainer, false);
					NGUITools.SetActive(searchWarningSprite, false);
					holder.SetActive(false);
					MainMenuUI.instance.showTheLandingPage();
				}else if(ShareCoinsPageMode == "ShareCoinsFriendsPage"){
					ClearLoadedContents();
					NGUITools.SetActive(friendsContainer, false);
					NGUITools.SetActive(mainContainer, true);
					searchInput.value = string.Empty;
					NGUITools.SetActive(searchWarningSprite, false);
					ShareCoinsPageMode = "ShareCoinsHome";
					titleLabel.text = "SHARE COINS";
				}else if(ShareCoinsPageMode == "ShareCoinsNotificationsPage"){
					ClearLoadedContents();
					NGUITools.SetActive(notificationsContainer, false);
					NGUITools.SetActive(mainContainer, true);
					searchInput.value = string.Empty;
					NGUITools.SetActive(searchWarningSprite, false);
					ShareCoinsPageMode = "ShareCoinsHome";
					titleLabel.text = "SHARE COINS";
				}else if(ShareCoinsPageMode == "ShareCoinsSearchPage"){
					ClearLoadedContents();
					NGUITools.SetActive(friendsContainer, false);
					NGUITools.SetActive(mainContainer, true);
					searchInput.value = string.Empty;
					NGUITools.SetActive(searchWarningSprite, false);
					ShareCoinsPageMode = "ShareCoinsHome";
					titleLabel.text = "SHARE COINS";
				}
			}else{
				if(popupIsActive){
					if(messagePopUpContainer.activeInHierarchy){
						OkayButtonActionInMessagePopUp();
					}else if(sharePopUpContainer.activeInHierarchy || requestPopUpContainer.activeInHierarchy){
						ClosePopUps();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs only after a Google Play sign-in. It posts GetUID with the profile id and name, and on
	/// status 1 or 2 it replaces CONTROLLER.solviraUserID and the coin total with the server's
	/// values and refreshes the label. Because it runs alongside the home parse, the label first
	/// shows the cached total and then the synced one.
	/// </summary>
	private IEnumerator syncCoins()
	{
		if (GoogleRealTime.isSigned) {
		    WWWForm _form = new WWWForm();

				_form.AddField("action", "GetUID");
				_form.AddField("type", "gp");
				_form.AddField("uid", CONTROLLER.profileUserID);
				_form.AddField("username", CONTROLLER.profileUserName);

				WWW _download = new WWW("https://game-api.example/unity/unity.php", _form);
				yield return _download;

				if (!String.IsNullOrEmpty(_download.error)) {
				} else {
					string fullResponse = _download.text;

					JSONNode node = JSONNode.Parse (fullResponse);
					// The status is read as a string here, so it is compared with the strings 1
					// and 2.
					string status = node ["GetUID"] ["status"];
					if (status.Equals ("1") || status.Equals ("2")) {
						CONTROLLER.solviraUserID = node ["GetUID"] ["userid"];
						string countS = (string)(node ["GetUID"] ["coins"]);
						CONTROLLER.coinsValue = countS;
						coinsLabel.text = CONTROLLER.coinsValue;
					}
				}
				// The request is disposed on both the error and the success paths once its text
				// has been read.
				_download.Dispose ();
				_download = null;
		}
	}
}
