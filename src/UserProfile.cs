/*
 * Backs a player profile panel whose one action button does whatever its current label says,
 * acting on the friend-list item in fromFriendListItem through FriendsListScript.instance; the
 * static instance holds the last constructed or started panel.
 */
using UnityEngine;

public class UserProfile : MonoBehaviour
{
	public static UserProfile instance;

	public UILabel buttonText;
	public FriendsListItem fromFriendListItem;
	public GameObject profilestatebutton;

	public UITexture usersprofilespic;

	public UILabel profilContentLabel,profileuID,XP,gamesWon,lastSeen;

	public UserProfile()
	{
		instance = this;
	}
	void Start ()
	{
		instance = this;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void HideProfile()
	{
		Debug.Log ("UNFRIENDIN0...");
		gameObject.SetActive (false);
		FriendsListScript.instance.playersProfileactive = false;
	}
	/// <summary>
	/// Labels are checked in this order: adding and challenging close the panel, but unfriending
	/// keeps it open and relabels the button, so a second press re-adds the same friend.
	/// </summary>
	public void addAsFriend()
	{
		if (buttonText.text.Contains ("ADD AS FRIEND")) 
		{
			FriendsListScript.instance.addAsFriend (instance.fromFriendListItem.friendNwid, instance.fromFriendListItem.gameObject,instance.fromFriendListItem.ListContentLabel.text);
			gameObject.SetActive(false);

		}	
		else if (buttonText.text.Contains ("UNFRIEND")) 
		{
			FriendsListScript.instance.removeAsFriend (instance.fromFriendListItem.friendNwid);
			buttonText.text = "ADD AS FRIEND";

		}
		else if (buttonText.text.Contains ("CHALLENGE")) 
		{
			instance.fromFriendListItem.challengeFromProfile();
			gameObject.SetActive(false);

		}
	}
}
