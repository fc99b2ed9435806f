using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class FriendsListItem : MonoBehaviour
{
	private string ListContentLabelDuplicate= string.Empty;
    private bool challengeStart = false;
    public GameObject challengepopup;
    public UILabel boltServerAddress;
    public UILabel boltServerName;
    public GameObject loadingSprite;
    public GameObject loadingSprite1;
    public UILabel ListContentLabel;
    public UILabel GameState;
    public UILabel XpLabel, playerProfileButtonState, matchState;
    string friendLastSeenprofile, friendUniqueID;
    public UILabel matchResult;
    public UITexture ProfilePic;
	int ButtonType;
	int ProfileButtonType;
	public int userindex;
	string otherUsername;
	public string friendId;
	public string friendNwid;
	public UILabel friendLastSeen;
	public string friendSignedBy;
	public GameObject userprofile;

	const float defaultDelay = 2f;
	public UILabel popupText;
	public int status;
	public UIToggle inviteFriendsCheckBoxButton;

	public string alertID;
	public GameObject onlineButton;
	public List<object> inviteCallBack;
	void Update()
	{
        if (MainMenuUI.instance.declinePopup.activeSelf)
        {

		    MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(false);
			MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive(false);
		   Debug.Log ("flideclinepopup");
        }

	}
		string URL, name;
		public UIButton inviteButton;
	public UILabel Url;
	public UILabel Id;
	public UILabel totalMatchesStatus;
	public void UpdateContent(string mainText, int userIndex, string username, int contentType, string reqID, string sinedBy)
	{
		ListContentLabel.text = mainText;
		name = ListContentLabel.text;
		otherUsername = username;
		ButtonType = contentType;
		friendId = reqID;
		friendSignedBy = sinedBy;
		userindex = userIndex;
		Id.text = reqID;
	}
	public void UpdateContent(string mainText, int userIndex, string username, int contentType, string reqID, string sinedBy, string xpText)
	{
		if(FriendsListScript.instance.selectedIndex==1){
			Debug.Log ("updatename====324"+mainText);
			ListContentLabelDuplicate=mainText;
			
			Debug.Log ("updatename====324");
			string[] name= mainText.Split(new string[]{"-"},StringSplitOptions.None);
			Debug.Log ("updatename====325"+name[0]+"|"+name[1]+"|"+name[2]);
			ListContentLabel.text = name[1];
			Debug.Log ("updatename====326");
		}else{
			ListContentLabel.text = mainText;
		}
        otherUsername = username;
        ButtonType = contentType;
        friendId = reqID;
        friendSignedBy = sinedBy;
        XpLabel.text = xpText + " XP";
        userindex = userIndex;
        Id.text = reqID;
    }	
    public void UpdateContent(string mainText, string xpText)
    {
        ListContentLabel.text = mainText;
        XpLabel.text = xpText + " XP";
    }
	public void connectWithServer()
	{		
		if(BoltNetwork.isClient)
		{
			Debug.Log("friendsserveradress.."+boltServerAddress.text);
			PhotonBoltScript.instance.refreshTime=0;
			BoltNetwork.Connect(UdpKit.UdpEndPoint.Parse(boltServerAddress.text));
			PhotonBoltScript.instance.gotoMultiplayer();
			PhotonBoltScript.instance.checkAndConnectWithServerInvoke();
			PhotonBoltScript.instance.localMultiplayerJoinScreen.SetActive(false);
			PhotonBoltScript.instance.manualConnectLocalMultiplayer.SetActive(false);
		}
		else
		{
			if(MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf)
			{
				PhotonBoltScript.instance.gotoMultiplayer();
				PhotonBoltScript.instance.checkAndConnectWithServerInvoke();
				PhotonBoltScript.instance.localMultiplayerJoinScreen.SetActive(false);
				PhotonBoltScript.instance.manualConnectLocalMultiplayer.SetActive(false);
			}
			Invoke("connectWithServer", 1f);
		}
	}
	public void UpdateserverAddress(string serverAddress,  string name, string mode)
	{
		boltServerAddress.text=serverAddress;
		boltServerName.text= name + " (" + mode+ ")";
	}
	public void UpdateContent(string url, int buttonType)
	{
		Url.text = url;
		URL = url;
		if(buttonType==5)
		{
			inviteButton.isEnabled=false;
		}
	}
	public void UpdateNWID(string NWid)
	{
		friendNwid = NWid;
		
	}
	public void UpdateplayerProfileButtonType(int profileButtonType)
	{
		ProfileButtonType = profileButtonType;
	}
	public void Updatelastseen(string lastseen)
	{
		if(lastseen=="ONLINE"){
		friendLastSeen.text=lastseen;
		onlineButton.SetActive(true);
		}else{
		friendLastSeen.text = "Last Seen "+lastseen+" Ago";
		}
		friendLastSeenprofile = lastseen;
	}
	public void uniqueID(string uID, string matcheswon, string matchesPlayed)
	{
		friendUniqueID = uID;
		totalMatchesStatus.text = "Wins :" + matcheswon + " of " + matchesPlayed;
		 totalMatchesStatus.text=string.Empty;
	}
	public void matcheStatistics(string userWon, string oppResult)
	{
		matchResult.text = userWon+":"+oppResult;
	}
	public void onClickinviteFriendCheckbox()
	{
		FriendsListScript.instance.inviteFriendID.Clear();
		if(!inviteFriendsCheckBoxButton.value)
		{
			FriendsListScript.instance.toggleOnSelectAll.value=false;
		}
		else
		{
			int toggleValue=0;
			for(int i=0;i<MainMenuUI.instance.fbManager.invitefriendsList.Count;i++)
			{
				if(FriendsListScript.instance.invitableFriendsToggle[i].value)
					{
					toggleValue++;
					}
				else
				{
					break;
				}
			}
			if(toggleValue==MainMenuUI.instance.fbManager.invitefriendsList.Count)
			{
				FriendsListScript.instance.toggleOnSelectAll.value=true;
			}
			else
			{
				FriendsListScript.instance.toggleOnSelectAll.value=false;
			}
		}
	}
	
	public void UpdatePic(Texture2D UserTexture)
	{
	    ProfilePic.mainTexture = UserTexture;
		loadingSprite.SetActive(false);
	}
	public void UpdateGameStatus(string state)
	{
           GameState.text = state;
	}
	public void PlayerProfileButtonStatus(string state)
	{
		playerProfileButtonState.text = state;
	}
	public void matchstate(string mState)
	{
		matchState.text = mState;
	}
	public void showProfile()
	{
        FriendsListScript.instance.playersProfileactive = true;
		FriendsListScript.instance.getStatistics(friendNwid);
		userprofile.SetActive(true);
		if(UserProfile.instance == null)
		{
			UserProfile.instance = new UserProfile();
			 Debug.Log("userprofilebuttonisNULL....");
		}
		UserProfile.instance.profilContentLabel.text = ListContentLabel.text;
		UserProfile.instance.usersprofilespic.mainTexture = ProfilePic.mainTexture;
		UserProfile.instance.profileuID.text = "UNIQUE ID : "+friendUniqueID;
		UserProfile.instance.fromFriendListItem = this;
		Debug.Log("playerProfileButtonState.."+playerProfileButtonState.text);
		UserProfile.instance.buttonText.text = playerProfileButtonState.text;		
		UserProfile.instance.XP.text = XpLabel.text;
		UserProfile.instance.lastSeen.text = "LAST SEEN : " + friendLastSeenprofile + " AGO";
	}
	public string getId()
	{
		return friendId;
	}
	public void getplayerProfileButtonState(string profilestate)
	{
          playerProfileButtonState.text = profilestate;
	}
	public void AddtoFriendListRandom()
	{
		Debug.Log("randomFrindList==="+friendNwid);
		FriendsListScript.instance.addAsFriend(friendNwid,gameObject,ListContentLabel.text);
		
	}
	public void AddtoFriendList()
	{
		
		StartCoroutine(
		AddFriendListFromSearch());
	}
	IEnumerator AddFriendListFromSearch()
	{
		Debug.Log("AddFriendList...");
		WWWForm form = new WWWForm ();
		form.AddField ("action", "buddylist");
		form.AddField ("userid", CONTROLLER.solviraUserID);
		form.AddField ("friendid", friendNwid);
		if (CONTROLLER.signedBy == 0) {
			form.AddField("platform","gp");
		} else if (CONTROLLER.signedBy == 1) {
			form.AddField("platform","fb");
		} else if (CONTROLLER.signedBy == 2) {
			form.AddField("platform","cl");
		}
		WWW download = new WWW ("https://game-server.example/api/unity.php", form);
		yield return download;
		Debug.Log("Form==searchbuddylist=="+download.text);
		
		if (!string.IsNullOrEmpty (download.error)) {
			
		} else {
			
			var json = SimpleJSON.JSON.Parse (download.text);
			int status= json["buddylist"]["status"].AsInt;
			
			if(status==1){
				Debug.Log("Form==searchbuddylist==");
				NGUITools.Destroy(gameObject);
				FriendsListScript.instance.searchFriendGrid.repositionNow=true;
				MainMenuUI.instance.objNative.Call("showTheToast", "Successfully Added ");
			}else{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Connection Error!!!",0);
			}
		}


	}
	public void ChallengePopup()
	{
		challengepopup.SetActive(true);
	}
	public void hideChallengePopup()
	{
		challengepopup.SetActive(false);
	}
	
	public void ChallengeOrInviteBtn()
	{
		if(ButtonType == 1)
		{
			if(MainMenuUI.instance.checkTheInternet())
			{
				if(GoogleRealTime.isSigned)
				{
					if(CONTROLLER.signedBy==1){
						inviteTheGamethroughFB();
					}else{
						inviteTheGame();
					}
				}else{
					MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.",0);
				}
			}
		}
		else
		{
			if(MainMenuUI.instance.checkTheInternet())
			{
				if(GoogleRealTime.isSigned)
				{
					if(MainMenuUI.instance.GameClientInstance !=null)
					{
						if(MainMenuUI.instance.GameClientInstance.State != ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby || MainMenuUI.instance.delayForChallenge>0)
						{
							if(FriendsListScript.instance.selectedIndex!=1){
								if(MainMenuUI.instance.GameClientInstance.State != ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby)
								{
									MainMenuUI.instance.objNative.Call("showTheToast", "Please wait...connecting to lobby");
								}
								else
								{
									int delayTime = (int)MainMenuUI.instance.delayForChallenge;	
									
									MainMenuUI.instance.objNative.Call("showTheToast", "Please try after "+delayTime+" seconds");
								}
								MainMenuUI.instance.isShowToastToLobby=true;
								Debug.Log("MainMenuUI.instance.connectRegion...9");
								return;
							}
							
						}
					}else
					{
						Debug.Log("=====isconnectedlobby345");
					}
				}
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.",0);
				return;
			}
			
			if(ButtonType == 0)
			{
					MainMenuUI.instance.mpScript.BettingAssets .SetActive (false);
					MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive (true);
					MainMenuUI.instance.mpScript.timer = 120;
					MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
					MainMenuUI.instance.OpponentBet.text="200";
					MainMenuUI.instance.mpScript.tosscript.BetTxt.text="200";	
				if(!friendId.Equals("None") && !challengeStart)
				{
					CONTROLLER.isFromGameOn=false;
					MainMenuUI.instance.passAndPlayOppSideUi.SetActive (false);
					MainMenuUI.instance.isFrommpassandPlay = false;
					challengeStart = true;
					if(FriendsListScript.instance.selectedIndex!=1){
						StartCoroutine(sendChallengeToFriend(friendId,friendSignedBy));
						Invoke("stopchallengestart", 5);
					}else{
						StartCoroutine(joinRoom ());

					}
				}
			}
		}
	}
	public	IEnumerator joinRoom ()
	{
		Debug.Log ("sendChallengeToFriend=== 00000");
	MainMenuUI.instance.isComingFromCAF = true;
	MainMenuUI.instance.mpScript.Timer.text=MainMenuUI.instance.mpScript.timer.ToString();
	FriendsListScript script= MainMenuUI.instance.friendsListUi.GetComponentInParent<FriendsListScript> ();
	MainMenuUI.instance.friendsListUi.SetActive(false);
	MainMenuUI.instance.obj_ConnectingToLobbyScreen.SetActive(false);
	Debug.Log ("sendChallengeToFriend=== 000001");
				MainMenuUI.instance.OpponentProfileTexture.mainTexture=null;
				MainMenuUI.instance.OpponentplayerName.text="OPPONENT";
				MainMenuUI.instance.mpScript.BettingAssets .SetActive (false);
				MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive (true);
				MainMenuUI.instance.mpScript.timer = 120;
				MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
	Debug.Log ("sendChallengeToFriend=== 000002");
				MainMenuUI.instance.OpponentBet.text="200";
				MainMenuUI.instance.mpScript.tosscript.BetTxt.text="200";
				PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
				MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
	Debug.Log ("sendChallengeToFriend=== 000003");
				MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
				if(CONTROLLER.isMultiPlayer)
				{ 
					#if UNITY_ANDROID && !UNITY_EDITOR
					Screen.sleepTimeout = -1;
					#endif
				}
				MainMenuUI.instance.netInfo .SetActive(true);
				MainMenuUI.instance.mpScript.UserXp.text=CONTROLLER.xpValue + " XP";
				MainMenuUI.instance.uiConnectionText.text = "Waiting for "+ ListContentLabel.text + " ...";
		script.clearScroll();
		Debug.Log ("sendChallengeToFriend=== 000004"+ListContentLabelDuplicate);
			MainMenuUI.instance.GameClientInstance.OpJoinRoom(ListContentLabelDuplicate, null);
			CONTROLLER.MY_TEAM = CONTROLLER.USER;
			CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
			CONTROLLER.isCAF=true;
		Debug.Log ("sendChallengeToFriend=== 000005");
		yield return null;
	}
	void stopchallengestart()
	{
		challengeStart = false;
	}
	public void inviteTheGame()
	{
		if(CONTROLLER.signedBy == 0)
		{
			MainMenuUI.instance.share_Invite.inviteToFriend(CONTROLLER.profileUserID, CONTROLLER.profileUserName, friendId, otherUsername);
		}
		else
		{
			MainMenuUI.instance.fbManager.inviteTheApp();
		}
	}
	
	public void inviteTheGamethroughFB()
	{
			Uri appLinkUrl = new Uri("https://fb.me/YOUR_APP_LINK_ID");
			Uri previewImageUrl = new Uri("https://cdn.example/images/app-icon.png");
			Facebook.Unity.OGActionType actionType = new Facebook.Unity.OGActionType();
			List<string> friendsToInvite = null;
			string inviteText;
			string fullInviteText=string.Empty;
		Debug.Log ("friendidinviteapp.." + friendId);
			if(friendId!=null){
				inviteText = "Challenge me at Real Carrom";
			fullInviteText = "Im waiting";
				friendsToInvite = new List<string>( new string[]{friendId});
				
			}else{
				inviteText = "Challenge me at Real Carrom!";
				fullInviteText = "Im waiting!";
			}
			Facebook.Unity.FB.AppRequest(
				message:fullInviteText,
				to:friendsToInvite,
				title:inviteText,
				data:CONTROLLER.uniqueUserString,
				callback:AppRequestCallback
				);
		}
		void AppRequestCallback (Facebook.Unity.IAppRequestResult result)
		{
			Debug.Log ("==============inviteTheAppCallback response================");
			string result1 = string.Empty;
			if(result == null) {
				result1 = "Null Response\n";
				Debug.Log ("fbRequestResposeCallback" + result1);
				return;
			}
			result1 = null;
			
			if(!string.IsNullOrEmpty(result.Error)) {
				result1 = "Error Response:\n" + result.Error;
				Debug.Log (string.Empty + result1);
			} else if(result.Cancelled) {
				result1 = "Cancelled Response:\n" + result.RawResult;
				Debug.Log (string.Empty + result1);
			} else if(!string.IsNullOrEmpty(result.RawResult)) {
				result1 = "Success Response:\n" + result.RawResult;
				Debug.Log("fbRequestResposeCallback1......" + result1);
				MainMenuUI.instance.objNative.Call("showTheToast", "Your invite successfully sent!");
				var json = result.RawResult;
				StartCoroutine(FriendsListScript.instance.referFriend(json));
				MainMenuUI.instance.fbManager.invitedUrlName(name, URL);

				GameState.text="INVITE SENT";
				inviteButton.isEnabled=false;
			} else {
				result1 = "Empty Response\n";
				Debug.Log (string.Empty + result1);
			}
		}
		public	void challengeFromProfile()
		{
			MainMenuUI.instance.mpScript.BettingAssets .SetActive (false);
			MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive (true);
			MainMenuUI.instance.mpScript.timer = 120;
			MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
			MainMenuUI.instance.OpponentBet.text="200";
			MainMenuUI.instance.mpScript.tosscript.BetTxt.text="200";
			if(!friendId.Equals("None") && !challengeStart)
			{
				challengeStart = true;
				Invoke("stopchallengestart", 10);
				StartCoroutine(sendChallengeToFriend(friendId,friendSignedBy));
			}
		}
		
		public	IEnumerator sendChallengeToFriend(string fID, string fSignBy)
		{
		Debug.Log ("sendChallengeToFriend CONTROLLER.MPGameMode==========="+CONTROLLER.MPGameMode);
			Debug.Log ("sendChallengeToFriend"+"===="+CONTROLLER.profileUserID+"=="+fID+"===="+fSignBy+"===="+
			           CONTROLLER.DeviceID+"===="+CONTROLLER.UserImageUrl+"==="+CONTROLLER.MPGameMode+CONTROLLER.signedBy);
			WWWForm form = new WWWForm ();
			form.AddField ("action", "PushNotificationSend");
			form.AddField ("deviceid", CONTROLLER.DeviceID);
			if (CONTROLLER.signedBy == 0) {
				form.AddField("logintype","gp");
			} else if (CONTROLLER.signedBy == 1) {
				form.AddField("logintype","fb");
			} else if (CONTROLLER.signedBy == 2) {
				form.AddField("logintype","cl");
			}
			form.AddField ("senderloginid", CONTROLLER.profileUserID);	
			form.AddField ("senderimageurl", CONTROLLER.UserImageUrl);	
			form.AddField ("challengetype", CONTROLLER.MPGameMode+"$"+CONTROLLER.signedBy);
			form.AddField ("receiverloginid", fID);
			form.AddField ("receiversignedby", fSignBy);
			WWW download = new WWW ("https://game-server.example/api/unity.php", form);
			yield return download;
			Debug.Log ("sendChallengeToFriend==="+download.text+"======"+CONTROLLER.isCAF);
			if (!string.IsNullOrEmpty (download.error)) {
				Debug.Log ("RegisterUserDevice Failed :: " + download.error);
			} else {
				var json = SimpleJSON.JSON.Parse (download.text);

				string status =(string)json ["PushNotificationSend"]["status"];
				int messAgecount=json["PushNotificationSend"]["message"].Count;
					Debug.Log ("PNmessagecount..."+messAgecount);
					Debug.Log ("sendChallengeToFriend=== statusfff"+status);
					if (status == "1") {
						Debug.Log ("sendChallengeToFriend=== 00000");
						MainMenuUI.instance.isComingFromCAF = true;
						MainMenuUI.instance.mpScript.Timer.text=MainMenuUI.instance.mpScript.timer.ToString();
						FriendsListScript script= MainMenuUI.instance.friendsListUi.GetComponentInParent<FriendsListScript> ();
						MainMenuUI.instance.friendsListUi.SetActive(false);
						MainMenuUI.instance.obj_ConnectingToLobbyScreen.SetActive(false);
						Debug.Log ("sendChallengeToFriend=== 000001");
						MainMenuUI.instance.OpponentProfileTexture.mainTexture=null;
						MainMenuUI.instance.OpponentplayerName.text="OPPONENT";
						MainMenuUI.instance.mpScript.BettingAssets .SetActive (false);
						MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive (true);
						MainMenuUI.instance.mpScript.timer = 120;
						MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
						Debug.Log ("sendChallengeToFriend=== 000002");
						MainMenuUI.instance.OpponentBet.text="200";
						MainMenuUI.instance.mpScript.tosscript.BetTxt.text="200";
						PhotonBoltScript.instance.screenCreatedRoom.SetActive(false);
						MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
						Debug.Log ("sendChallengeToFriend=== 000003");
						MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
						if(CONTROLLER.isMultiPlayer)
						{ 
							#if UNITY_ANDROID && !UNITY_EDITOR
							Screen.sleepTimeout = -1;
							#endif
						}
						MainMenuUI.instance.netInfo .SetActive(true);
						MainMenuUI.instance.mpScript.UserXp.text=CONTROLLER.xpValue + " XP";
						MainMenuUI.instance.uiConnectionText.text = "Waiting for "+ otherUsername + " ...";
						script.clearScroll();
						Debug.Log ("sendChallengeToFriend=== 000004");
						MainMenuUI.instance.GameClientInstance.photonGui.createTheGameWithFriendOnly(CONTROLLER.profileUserID + "-" + CONTROLLER.profileUserName+"-"+CONTROLLER.signedBy );
						CONTROLLER.MY_TEAM = CONTROLLER.USER;
						CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;
						CONTROLLER.isCAF=true;
						Debug.Log ("sendChallengeToFriend=== 000005");
					}
					else if(status=="3")
					{
						Debug.Log("CHALLENGEAFRIENG====MESSAGECOUNT"+messAgecount);
						challengeText=(string)json ["PushNotificationSend"]["message"];
						MainMenuUI.instance.obj_PopUp.ShowThePopup(challengeText,0);
					}else
					{
						MainMenuUI.instance.obj_PopUp.ShowThePopup("Connection Error!!!",0);
					}
			}
			
		}
		string challengeText;
}
