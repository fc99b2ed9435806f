using UnityEngine;

/// <summary>
/// Row of the contest "prizes won" grid (GameOn.showListofPrizesWon). Status "1": the winner's
/// e-mail has reached the organiser; otherwise the claim button opens the e-mail popup.
/// </summary>
public class GameonClaimPrize : MonoBehaviour
{
	public UILabel prizeInfoText;
	public UILabel claimStatusText;
	public UITexture prizePic;
	public GameObject claimButton;
	public GameObject loadingSprite;
	public string prizeId;
	public string claimStatus;

	public void GameonUpdateContent(string id, string status, string prizeInfo)
	{
		prizeId = id;
		claimStatus = status;
		prizeInfoText.text = prizeInfo;
		bool claimed = status == "1";
		claimStatusText.text = claimed ? "CLAIMED" : "CLAIM YOUR PRIZE";
		claimButton.SetActive(!claimed);
		loadingSprite.SetActive(true);
	}

	public void UpdateGameonPrizePic(Texture2D picture)
	{
		prizePic.mainTexture = picture;
		loadingSprite.SetActive(false);
	}
}
