/*
 * Builds a text share that names the friend the player has passed, and hands it to the native
 * share sheet. The close method hides the popup and sets the main menu's test flag.
 */
using UnityEngine;





public class SurpassedYourFriend : MonoBehaviour {
	
	public static SurpassedYourFriend instance;
	
	private System.Uri appLinkUrl = new System.Uri("https://fb.me/APP_LINK_ID");
	
	
	
	// Use this for initialization
	void Start () {
		// The static instance is set in Start, not Awake, so it is null until this object's first
		// frame.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShareBrag(){
		
		string toShare = CONTROLLER.uniqueUserString;
		string usrName = CONTROLLER.UserName;
		if (toShare.Length < 2){
			toShare = "ReSend";
		}
		
		
		string itemShare = "REAL CARROM 3D";
		
		
		// The friend's name is read from CONTROLLER.surpassedFriendname when the share happens.
		string shareMessage = "I HAVE SURPASSED MY FRIEND " + CONTROLLER.surpassedFriendname
		                      + " IN REAL CARROM 3D";
		
		
		NativeImageShare ni = new NativeImageShare();
		ni.SetSubject(itemShare);
		ni.SetText(shareMessage);
		ni.Share();
		
	}
	
	public void closeSurpassedYourFriend(){
		this.gameObject.SetActive(false);
		// The main menu's test flag is set to true as the popup closes.
		MainMenuUI.instance.test = true;
	}
}
