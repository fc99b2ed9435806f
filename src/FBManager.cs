using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using SimpleJSON;

/// <summary>
/// Facebook: sign-in (signedBy 1, registered on the game server with GetUID), the friends list
/// (Facebook friends are handed to FriendsListScript.receiveTheFriendList in its NAMES/URLS/IDS
/// messages), the server buddy list, the invitable friends of the invite panel and app invites.
/// </summary>
public class FBManager : MonoBehaviour
{
	const string ServerUrl = "https://game-server.example/minicarrom2/unity/unity.php";
	static readonly string[] ReadPermissions = { "public_profile", "email", "user_friends" };

	// Ids of the friends listed in the invite panel, in row order (the rows' toggles follow it).
	public List<string> invitefriendsList = new List<string>();

	enum AfterLogin { SignIn, FriendsList, Invite }
	AfterLogin afterLogin;

	void Awake()
	{
		if (!FB.IsInitialized)
		{
			FB.Init(OnInitComplete);
		}
	}

	void OnInitComplete()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
	}

	public bool isLoggedIn()
	{
		return FB.IsInitialized && FB.IsLoggedIn;
	}

	/// <summary>
	/// "Sign in with Facebook" of the sign-in popup.
	/// </summary>
	public void CallFBLogin()
	{
		if (!MainMenuUI.instance.checkTheInternet())
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			return;
		}
		Login(AfterLogin.SignIn);
	}

	/// <summary>
	/// Friends page: logs in if needed, then sends the Facebook friends to FriendsListScript.
	/// </summary>
	public void CallFBLoginForFriendsList()
	{
		if (isLoggedIn())
		{
			FB.API("/me/friends?limit=5000&fields=id,name,picture.width(128).height(128)", HttpMethod.GET, FriendsCallback);
		}
		else
		{
			Login(AfterLogin.FriendsList);
		}
	}

	void Login(AfterLogin next)
	{
		afterLogin = next;
		if (FB.IsInitialized)
		{
			FB.LogInWithReadPermissions(ReadPermissions, LoginCallback);
		}
		else
		{
			FB.Init(() => { FB.ActivateApp(); FB.LogInWithReadPermissions(ReadPermissions, LoginCallback); });
		}
	}

	void LoginCallback(ILoginResult result)
	{
		if (result == null || !string.IsNullOrEmpty(result.Error) || result.Cancelled || !FB.IsLoggedIn)
		{
			Debug.Log("FB login failed: " + (result == null ? "no result" : result.Error));
			if (afterLogin == AfterLogin.FriendsList)
			{
				FriendsListScript.instance.loadingPopup.SetActive(false);
				FriendsListScript.instance.fbConnectBtn.SetActive(true);
			}
			else
			{
				MainMenuUI.instance.obj_PopUp.ShowThePopup("Facebook login failed. Please try again.", 0);
			}
			return;
		}
		switch (afterLogin)
		{
		case AfterLogin.SignIn:
			FB.API("/me?fields=id,name,email", HttpMethod.GET, ProfileCallback);
			break;
		case AfterLogin.FriendsList:
			CallFBLoginForFriendsList();
			break;
		case AfterLogin.Invite:
			inviteTheApp();
			break;
		}
	}

	void ProfileCallback(IGraphResult result)
	{
		if (!string.IsNullOrEmpty(result.Error))
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Facebook login failed. Please try again.", 0);
			return;
		}
		JSONNode me = JSON.Parse(result.RawResult);
		CONTROLLER.signedBy = 1;
		CONTROLLER.profileUserID = me["id"];
		CONTROLLER.profileUserName = me["name"];
		CONTROLLER.UserName = CONTROLLER.profileUserName;
		CONTROLLER.profileEmailId = string.IsNullOrEmpty(me["email"]) ? string.Empty : (string)me["email"];
		CONTROLLER.UserImageUrl = "https://graph.facebook.com/" + CONTROLLER.profileUserID + "/picture?width=128&height=128";
		PlayerPrefs.SetInt("signedBy", 1);
		PlayerPrefs.SetString("profileUserName", CONTROLLER.profileUserName);
		PlayerPrefs.SetString("profileEmailId", CONTROLLER.profileEmailId);
		StartCoroutine(RegisterWithTheServer());
	}

	/// <summary>
	/// The game's account for this Facebook id, as GoogleRealTime does for Google.
	/// </summary>
	IEnumerator RegisterWithTheServer()
	{
		WWW download = GoogleRealTime.requestTheUserID("fb");
		yield return download;
		JSONNode node = string.IsNullOrEmpty(download.error) ? JSONNode.Parse(download.text)["GetUID"] : null;
		string status = node == null ? null : (string)node["status"];
		if (status != "1" && status != "2")
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in failed. Please try again.", 0);
			yield break;
		}
		GoogleRealTime.keepTheUserID(node);
		PlayerPrefs.Save();
		MainMenuUI.instance.googlePlayScript.updateAftrSignout();
		MainMenuUI.instance.googlePlayScript.checkAndSyncOfflineData();
		MainMenuUI.instance.UpdatePoints();
	}

	/// <summary>
	/// /me/friends answer: names and pictures first, the ids last, because the ids start the
	/// server look-up that reads the names.
	/// </summary>
	void FriendsCallback(IGraphResult result)
	{
		FriendsListScript list = FriendsListScript.instance;
		if (!string.IsNullOrEmpty(result.Error))
		{
			list.loadingPopup.SetActive(false);
			list.fbConnectBtn.SetActive(true);
			return;
		}
		JSONNode data = JSON.Parse(result.RawResult)["data"];
		string[] ids = new string[data.Count], names = new string[data.Count], urls = new string[data.Count];
		for (int i = 0; i < data.Count; i++)
		{
			ids[i] = data[i]["id"];
			names[i] = ((string)data[i]["name"] ?? string.Empty).Replace(',', ' ');
			urls[i] = ((string)data[i]["picture"]["data"]["url"] ?? string.Empty).Replace(",", "%2C");
		}
		list.receiveTheFriendList("NAMES$" + string.Join(",", names));
		list.receiveTheFriendList("URLS$" + string.Join(",", urls));
		list.receiveTheFriendList("IDS$" + string.Join(",", ids));
	}

	/// <summary>
	/// The player's friends in the game (server "buddylist"), then the platform friends the server
	/// reported as not playing yet (FriendsListScript.friendids) as invitable rows.
	/// </summary>
	public IEnumerator buddyList()
	{
		FriendsListScript list = FriendsListScript.instance;
		int shown = 0;
		WWWForm form = new WWWForm();
		form.AddField("action", "buddylist");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("platform", CONTROLLER.signedBy == 0 ? "gp" : CONTROLLER.signedBy == 1 ? "fb" : "cl");
		WWW download = new WWW(ServerUrl, form);
		yield return download;
		list.loadingPopup.SetActive(false);
		if (string.IsNullOrEmpty(download.error))
		{
			JSONNode node = JSONNode.Parse(download.text)["buddylist"];
			if (node["status"].AsInt == 1)
			{
				for (int i = 0; i < node["friends"].Count; i++)
				{
					JSONNode f = node["friends"][i];
					int won = f["userwon"].AsInt, lost = f["oppwon"].AsInt;
					// 0 leading, 1 no matches yet, 2 trailing, 3 level.
					int matchState = won + lost == 0 ? 1 : won > lost ? 0 : won < lost ? 2 : 3;
					list.addBuddyInToFriendsList(f["nwid"], i, 0, f["name"], f["id"], f["image"], 2, f["xp"], f["lastLoggedOn"], f["unique_id"],
						f["userwon"], f["oppwon"], matchState, f["matches_played"], f["matches_won"], f["platform"]);
					shown++;
				}
			}
		}
		if (list.friendids != null && list.ids != null)
		{
			List<string> invited = InvitedNames();
			foreach (string id in list.friendids)
			{
				int k = list.CheckIndex(id);
				if (k < 0)
				{
					continue;
				}
				string friendName = list.name != null && k < list.name.Length ? list.name[k] : id;
				string url = list.url != null && k < list.url.Length ? list.url[k] : string.Empty;
				list.addInvitableInToFriendsList(k, invited.Contains(friendName) ? 5 : 1, friendName, id, url);
				shown++;
			}
		}
		if (list.selectedIndex == 0)
		{
			list.nofriendstoShow.SetActive(shown == 0);
		}
		list.actiondone = true;
	}

	/// <summary>
	/// Invitable friends for the invite panel that FriendsListScript.showInviteFriendspanel opens.
	/// </summary>
	public void getinviteFriendsPanelListCallback(IGraphResult result)
	{
		FriendsListScript list = FriendsListScript.instance;
		list.invitePanelactive = true;
		list.inviteFriendspanel.SetActive(true);
		if (list.uiIniteFriendsGridItems.Count > 0)
		{
			list.inviteAllFriendsButton.SetActive(true);
			return;
		}
		FillTheInvitePanel(result);
	}

	/// <summary>
	/// Invitable friends for the invite panel already opened by showInviteFriendspanel1.
	/// </summary>
	public void getinviteFriendsPanelListCallback1(IGraphResult result)
	{
		FillTheInvitePanel(result);
	}

	/// <summary>
	/// One row per friend, alternating between the two columns; each row's toggle is kept at its
	/// index in FriendsListScript.invitableFriendsToggle.
	/// </summary>
	void FillTheInvitePanel(IGraphResult result)
	{
		FriendsListScript list = FriendsListScript.instance;
		list.loadingPopupInvite.SetActive(false);
		if (!string.IsNullOrEmpty(result.Error))
		{
			list.status.text = "Could not load your Facebook friends.";
			return;
		}
		JSONNode data = JSON.Parse(result.RawResult)["data"];
		invitefriendsList.Clear();
		if (list.invitableFriendsToggle == null || list.invitableFriendsToggle.Length < data.Count)
		{
			System.Array.Resize(ref list.invitableFriendsToggle, data.Count);
		}
		for (int i = 0; i < data.Count; i++)
		{
			string id = data[i]["id"];
			invitefriendsList.Add(id);
			list.inviteAllFriendsAtOnce(i % 2 == 0 ? list.inviteGrid1 : list.inviteGrid2, i, 1, data[i]["name"], id, data[i]["picture"]["data"]["url"]);
		}
		if (data.Count == 0)
		{
			list.status.text = "No friends to invite.";
		}
	}

	/// <summary>
	/// Remembers an invited friend so that the friends list shows "INVITE SENT" for them
	/// (PlayerPrefs "fbInvitedFriends", entries "name,url" separated by '|').
	/// </summary>
	public void invitedUrlName(string friendName, string url)
	{
		List<string> invited = InvitedNames();
		if (string.IsNullOrEmpty(friendName) || invited.Contains(friendName))
		{
			return;
		}
		string saved = PlayerPrefs.GetString("fbInvitedFriends", string.Empty);
		PlayerPrefs.SetString("fbInvitedFriends", (saved.Length > 0 ? saved + "|" : string.Empty) + friendName.Replace("|", " ") + "," + url);
		PlayerPrefs.Save();
	}

	static List<string> InvitedNames()
	{
		List<string> names = new List<string>();
		foreach (string entry in PlayerPrefs.GetString("fbInvitedFriends", string.Empty).Split('|'))
		{
			if (entry.Length > 0)
			{
				names.Add(entry.Split(',')[0]);
			}
		}
		return names;
	}

	/// <summary>
	/// Facebook request dialog to the player's friends; a sent request is reported for the
	/// referral bonus.
	/// </summary>
	public void inviteTheApp()
	{
		if (!isLoggedIn())
		{
			Login(AfterLogin.Invite);
			return;
		}
		FB.AppRequest(message: "Im waiting!", title: "Challenge me at carrom!", data: CONTROLLER.uniqueUserString, callback: AppRequestCallback);
	}

	void AppRequestCallback(IAppRequestResult result)
	{
		if (result == null || !string.IsNullOrEmpty(result.Error) || result.Cancelled || string.IsNullOrEmpty(result.RawResult))
		{
			Debug.Log("inviteTheApp: " + (result == null ? "no result" : result.Error));
			return;
		}
		if (MainMenuUI.instance.objNative != null)
		{
			MainMenuUI.instance.objNative.Call("showTheToast", "Your invite successfully sent!");
		}
		StartCoroutine(FriendsListScript.instance.referFriend(result.RawResult));
	}
}
