/*
 * Each time the card shows, it restarts its expiry timer; on accept it checks internet, sign-in,
 * at least 200 coins and a lobby connection, in that order, then sets the multiplayer state and
 * screens and joins the challenger's room through the match controller.
 */
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

/// <summary>
/// The incoming challenge card (MainMenuUI.obj_InvitePage). MainMenuUI fills the static
/// challenged* fields; the room to join is "inviterId-inviterName-signedBy", the name the
/// challenger's PhotonMatchGui.createTheGameWithFriendOnly opened. The challenge expires after
/// challengeTime seconds.
/// </summary>
public class PlayerInviteCardScript : MonoBehaviour
{
	public static int challengedBoardIndex;
	public static string challengedFriendId = string.Empty;
	public static string challengedFriendName = string.Empty;
	public static int challengedFriendSignedBy;
	public static string challengedRoomName = string.Empty;

	/// <summary>
	/// Indexed by challengedBoardIndex: indices 0 and 1 both give "BlackWhite".
	/// </summary>
	private static readonly string[] modeNames = { "BlackWhite", "BlackWhite", "FreeStyle", "Tournament", "Timer", "TrickShot" };

	public GameObject acceptButton;
	public UILabel nameLabel;
	public UILabel expireText;
	public UISprite modeImage;
	public bool isExpiredInvitation;
	public float challengeTime = 120f;

	void OnEnable()
	{
		// Cancelling first keeps a re-shown card from running two expiry timers at once.
		CancelInvoke("ChallengeExpired");
		Invoke("ChallengeExpired", challengeTime);
	}

	void OnDisable()
	{
		StopChallengeTimer();
	}

	public void StopChallengeTimer()
	{
		CancelInvoke("ChallengeExpired");
	}

	private void ChallengeExpired()
	{
		isExpiredInvitation = true;
		acceptButton.SetActive(false);
		expireText.text = "THIS CHALLENGE HAS EXPIRED";
	}

	/// <summary>The mode of the challenge; modes 4 and 5 swap their pictures as on the banner.</summary>
	public void showTheChallengedBoardOnly()
	{
		// Board 5 shows "mode3", board 4 shows "mode5", and any other index, e.g. 2, shows its own
		// "mode2".
		int sprite = challengedBoardIndex == 5 ? 3 : challengedBoardIndex == 4 ? 5 : challengedBoardIndex;
		UISprite image = modeImage != null ? modeImage : MainMenuUI.instance.googlePlayScript.invitedModeImg;
		if (image != null)
		{
			image.spriteName = "mode" + sprite;
		}
	}

	/// <summary>Accept button: joins the challenger's room and waits on the multiplayer screen.</summary>
	public void acceptTheChallenge()
	{
		MainMenuUI ui = MainMenuUI.instance;
		// An expired card ignores the tap entirely, with no popup.
		if (isExpiredInvitation)
		{
			return;
		}
		if (!ui.checkTheInternet())
		{
			ui.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
			return;
		}
		if (!GoogleRealTime.isSigned)
		{
			ui.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
			return;
		}
		int coins;
		// The coin count is stored as text, so unparsable text is treated like a balance under 200
		// and opens the store.
		if (!int.TryParse(CONTROLLER.coinsValue, out coins) || coins < 200)
		{
			ui.StorePopup.SetActive(true);
			return;
		}
		// Rooms are joined only from the lobby; a client that exists but is still connecting gets
		// just the toast, so the player must tap again.
		if (ui.GameClientInstance == null || ui.GameClientInstance.State != ClientState.JoinedLobby)
		{
			ui.objNative.Call("showTheToast", "Please wait...connecting to lobby");
			if (ui.GameClientInstance == null)
			{
				ui.againConnectWithPhoton();
			}
			return;
		}
		// Stopped here so the card cannot expire while the join is under way.
		StopChallengeTimer();
		CONTROLLER.isCAF = true;
		CONTROLLER.isMultiPlayer = true;
		CONTROLLER.isFromGameOn = false;
		CONTROLLER.MPGameMode = challengedBoardIndex;
		// An index outside 0-5 falls back to entry 1, so the mode name is "BlackWhite".
		CONTROLLER.gameMode = modeNames[challengedBoardIndex >= 0 && challengedBoardIndex < modeNames.Length ? challengedBoardIndex : 1];
		ui.SelectedGameType = CONTROLLER.gameMode;
		ui.isComingFromCAF = true;
		ui.obj_InvitePage.SetActive(false);
		ui.obj_LandingPage.SetActive(false);
		ui.OpponentProfileTexture.mainTexture = null;
		ui.OpponentplayerName.text = "OPPONENT";
		ui.mpScript.BettingAssets.SetActive(false);
		ui.mpScript.scrollView.gameObject.SetActive(true);
		ui.mpScript.timer = 120;
		ui.mpScript.tosscript.isPlayersConnected = false;
		ui.OpponentBet.text = "200";
		ui.mpScript.tosscript.BetTxt.text = "200";
		ui.mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
		ui.obj_BGpanel.SetActive(true);
		ui.obj_MultiPlayerSelection.SetActive(true);
		ui.netInfo.SetActive(true);
		ui.uiConnectionText.text = "Waiting for " + challengedFriendName + " ...";
		CONTROLLER.CurrentPage = ui.obj_MultiPlayerSelection;
		// A failed join is handled by PhotonMatchGui.OnOperationFailed, which shows the popup and
		// leaves the multiplayer screen.
		ui.GameClientInstance.photonGui.joinTheFriendRoom(challengedRoomName);
	}
}
