using UnityEngine;

/// <summary>
/// Row of the share-coins page (ShareCoins). contentType 0: a friend, with share and request
/// buttons; 1: a notice without buttons; 2: a coin request from userID (requestID), answered by
/// sharing or declining.
/// </summary>
public class ShareCoinListItem : MonoBehaviour
{
	public UILabel ListContentLabel;
	public GameObject shareButton, requestButton, declineButton;
	string otherUsername;
	int otherUserID, contentType, requestID;

	public void UpdateContent(string mainText, int userID, string username, int type, int reqID)
	{
		ListContentLabel.text = mainText;
		otherUserID = userID;
		otherUsername = username;
		contentType = type;
		requestID = reqID;
		shareButton.SetActive(type == 0 || type == 2);
		requestButton.SetActive(type == 0);
		declineButton.SetActive(type == 2);
	}

	ShareCoins Page()
	{
		ShareCoins page = GetComponentInParent<ShareCoins>();
		return page != null ? page : FindObjectOfType<ShareCoins>();
	}

	public void ShareButtonAction()
	{
		if (contentType != 1)
		{
			Page().showSharePopup(otherUsername, otherUserID, requestID);
		}
	}

	public void RequestButtonAction()
	{
		if (contentType == 0)
		{
			Page().showRequestPopup(otherUsername, otherUserID, requestID);
		}
	}

	public void DeclineButtonAction()
	{
		if (contentType == 2)
		{
			Page().DeclineCoinRequest(requestID, otherUsername);
			shareButton.SetActive(false);
			declineButton.SetActive(false);
		}
	}
}
