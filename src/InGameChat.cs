/*
 * Manages the in-match chat panel: adding chat bubbles for the local user and the opponent,
 * showing and hiding the panel, and storing the user's chat on/off choice in the "chat"
 * PlayerPrefs key. Each message creates a prefab under chatGrid, records it in uiGridItems and
 * fills its label and avatar; numberOfChats is the index of the newest bubble, so it must stay one
 * less than the list count. In multiplayer, bubbles are destroyed and the counter reset on Start
 * and OnDisable. chatActive sets the GameController chat flags and OnDisable resets them.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameChat : MonoBehaviour
{
	public GameObject chatNotification;
	public GameObject chatNotification1;

	public GameObject chatInputfield;
	public List<GameObject> uiGridItems = new List<GameObject>();

	public GameObject chatPanel;

	public UILabel userInputText;
	public UILabel chattingPrefabText;

	public GameObject chattingPrefab;
	public GameObject chattingPrefab1;

	/// <summary>
	/// Starts at -1 so the first message raises it to index 0 in uiGridItems.
	/// </summary>
	public int numberOfChats = -1;
	public bool opponentChat;
	public UIGrid chatGrid;
	public UIScrollView scrollviewComponent;

	/// <summary>
	/// Assigned in Start, so it is available only after this component has started.
	/// </summary>
	public static InGameChat instance;

	public bool isFromopponent;
	public GameObject chat;
	int n;
	GameObject CP;
	public UILabel messageAlert;
	public UILabel messageAlert1;

	public GameObject messageAlertPanel;
	public GameObject messageAlertPanel1;

	public bool chatPanelActivated;

	public bool fromUserChat;
	public GameObject enterYourTextWatermark;
	public UILabel notification;

	public UIToggle chattoggle;
	public bool userControlChatToggle = true;

	void Start ()
	{

		// Clears bubbles left from an earlier match only in multiplayer; numberOfChats returns to
		// -1 to match the empty list.
		if (uiGridItems != null) {
			if (CONTROLLER.isMultiPlayer) {
				numberOfChats = -1;
				chatPanelActivated = false;

				foreach (GameObject go in uiGridItems) {
					NGUITools.Destroy (go);
				}
				uiGridItems.Clear ();
			}
		}
		instance = this;
		userInputText.text = string.Empty;
		Debug.Log ("sendChat.0" + uiGridItems.Count);
	}
	void OnDisable ()
	{
		// Resets the GameController chat flags, leaving emoji as the only one set.
		hideChatPanel ();
		GameController.instance.resetChatValues = 0;
		GameController.instance.chat = false;
		GameController.instance.text = false;
		GameController.instance.emoji = true;

		if (uiGridItems != null) {
			if (CONTROLLER.isMultiPlayer) {
				numberOfChats = -1;
				chatPanelActivated = false;

				foreach (GameObject go in uiGridItems) {
					NGUITools.Destroy (go);
				}
				uiGridItems.Clear ();
				userInputText.text = string.Empty;
			}
		}
	}
	void Update ()
	{
		// Shows the placeholder watermark only while the input label is empty.
		if (userInputText.text == string.Empty) {
			enterYourTextWatermark.SetActive (true);
		} else {
			enterYourTextWatermark.SetActive (false);
		}
		if (GameController.instance.chat) {
			GameController.instance.chatTutorial.SetActive (false);
		}


	}
	public void sendChat (string oppInput)
	{
		// When the stored value is 0, nothing is added, opponent messages included; an unset key
		// also reads 0.
		if (PlayerPrefs.GetInt ("chat") == 0) {
			return;
		}
		Debug.Log ("cahtz.." + oppInput + "   " + userInputText.text);
		// Nothing is shown when both the opponent text and the user's input are empty.
		if (userInputText.text == string.Empty && oppInput == string.Empty) {
			Debug.Log ("cahtz.." + oppInput + "   " + userInputText.text);
			return;
		}
		// opponentChat selects the alternate bubble prefab for one message and then resets; the
		// avatar and text source are chosen separately by isFromopponent below.
		if (opponentChat) {
			CP = chattingPrefab1;
			opponentChat = false;
		} else {
			CP = chattingPrefab;
		}
		Debug.Log ("sendChat." + oppInput);
		// Incrementing before adding keeps numberOfChats equal to the new item's index, e.g. the
		// third message makes it 2.
		numberOfChats++;
		Debug.Log ("sendChat." + numberOfChats);


		GameObject currentItem = NGUITools.AddChild (chatGrid.gameObject, CP);
		NGUITools.SetActive (currentItem, true);
		uiGridItems.Add (currentItem);


		// Lays the grid out again and scrolls back to the start so the new bubble is placed.
		chatGrid.repositionNow = true;
		scrollviewComponent.ResetPosition ();

		Debug.Log ("sendChat.2" + uiGridItems.Count);
		for (int i = 0; i < 1; i++) {
			// The prefab must have its label as child 0 and the avatar texture as the first child
			// of child 1.
			GameObject chattingPrefabText1 = uiGridItems [numberOfChats].transform.GetChild (0).gameObject;
			UILabel chattingPrefabText = chattingPrefabText1.GetComponent<UILabel> ();

			GameObject chattingPrefabAVATAR = uiGridItems [numberOfChats].transform.GetChild (1).GetChild (0).gameObject;
			UITexture chattingPrefabAVATARTexture = chattingPrefabAVATAR.GetComponent<UITexture> ();

			if (isFromopponent) {
				chattingPrefabAVATARTexture.mainTexture = CONTROLLER.OpponentTexture;
				chattingPrefabText.text = oppInput;
				MainMenuUI.instance.showTheInGameChatAlert (chattingPrefabText.text);
				isFromopponent = false;
				oppInput = string.Empty;
			} else {
				chattingPrefabAVATARTexture.mainTexture = CONTROLLER.UserTexture;
				// User text goes through FilterLibrary before display; opponent text is shown as
				// received.
				chattingPrefabText.text = FilterLibrary.FilterText (userInputText.text);
				fromUserChat = true;
				// The message is sent after its bubble is filled; fromUserChat marks it as the
				// user's own.
				MainMenuUI.instance.sendTheChatMsgBtn ();
				AnalyticsController.Instance.logEvent ("CHAT", new string[]{ "CHAT_ACTION", "CHAT_SEND" });
			}
		}


		chatInputfield.GetComponent<UIInput> ().text = string.Empty;
	}

	public void chatActive ()
	{
		GameController.instance.chat = true;
		GameController.instance.text = false;
		GameController.instance.emoji = false;
		messageAlertPanel1.SetActive (false);
		chatNotification.SetActive (false);
		chatPanel.SetActive (true);
		chatInputfield.SetActive (true);
		GameController.instance.chatTextBg.SetActive (true);
		GameController.instance.chatEmojiBg.SetActive (true);
		GameController.instance.chatIngamechatBg.SetActive (false);
		GameController.instance.chatEmoticonsPanel.SetActive (false);
		GameController.instance.chatTextPanel.SetActive (false);
		MainMenuUI.instance.MainGameController.chatToggle.SetActive (true);
		// The panel is shown first, then hidden again if the user turned chat off; the choice is
		// also written to PlayerPrefs, which sendChat checks.
		if (!userControlChatToggle) {
			chatPanel.SetActive (false);
			chatInputfield.SetActive (false);
			PlayerPrefs.SetInt ("chat", 0);
		} else {
			chatPanel.SetActive (true);
			chatInputfield.SetActive (true);
			PlayerPrefs.SetInt ("chat", 1);
		}
		AnalyticsController.Instance.logEvent ("CHAT", new string[] { "CHAT_ACTION", "CHAT_CLICK" });
	}
	public void hideChatPanel ()
	{
		chatNotification1.SetActive (false);

		chatPanel.SetActive (false);
		chatInputfield.SetActive (false);



	}

	/// <summary>
	/// Flips the user's chat preference, updating the panel, the stored "chat" value and the
	/// notification text together.
	/// </summary>
	public void userHideChatPanel ()
	{
		Debug.Log ("chatxxxxxx==1" + userControlChatToggle);
		if (!userControlChatToggle) {
			Debug.Log ("chatxxxxxx==2" + userControlChatToggle);
			userControlChatToggle = true;
			chatPanel.SetActive (true);
			chatInputfield.SetActive (true);
			PlayerPrefs.SetInt ("chat", 1);
			notification.text = string.Empty;
		} else {
			Debug.Log ("chatxxxxxx==3" + userControlChatToggle);
			userControlChatToggle = false;
			chatPanel.SetActive (false);
			chatInputfield.SetActive (false);
			PlayerPrefs.SetInt ("chat", 0);
			notification.text = "You have disabled custom chat. You can still send emoticons and text messages.";
		}
	}

	public void chatType ()
	{
		AnalyticsController.Instance.logEvent ("CHAT", new string[] { "CHAT_ACTION", "CHAT_TYPE" });
	}
}
