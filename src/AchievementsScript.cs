using UnityEngine;

/// <summary>
/// Achievements page: the player's statistics from the server (MainMenuUI.SynchUserStatistics
/// fills the CONTROLLER counts) and, for Google players, the Google Play Games achievements.
/// </summary>
public class AchievementsScript : MonoBehaviour
{
	public GameObject screenLoading;
	public UILabel whiteSlamCount, blackSlamCount, allCornerCount, kingCornerCount, coverQueenCount, winStreakCount;
	public UILabel gamesWon, xpLabel;

	void OnEnable()
	{
		SetTheStatistics();
	}

	public void SetTheStatistics()
	{
		whiteSlamCount.text = Count(CONTROLLER.WHITESLAMCount);
		blackSlamCount.text = Count(CONTROLLER.BLACKSLAMCount);
		allCornerCount.text = Count(CONTROLLER.ALLCORNERCount);
		kingCornerCount.text = Count(CONTROLLER.KINGCORNERCount);
		coverQueenCount.text = Count(CONTROLLER.COVERQUEENCount);
		winStreakCount.text = Count(CONTROLLER.WINSTREAKCount);
		gamesWon.text = string.IsNullOrEmpty(CONTROLLER.GAMESWON) ? "0" : CONTROLLER.GAMESWON;
		xpLabel.text = Count(CONTROLLER.xpValue) + " XP";
	}

	static string Count(string value)
	{
		return string.IsNullOrEmpty(value) ? "0" : value;
	}

	/// <summary>
	/// Landing page achievements button for a Google player: the achievements already earned are
	/// sent first, then Google's achievements screen opens.
	/// </summary>
	public void ShowGPSAchievements()
	{
		if (!GoogleRealTime.isSigned)
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
			return;
		}
		MainMenuUI.instance.googlePlayScript.submitTheAchievementIntoGoogle();
		Social.ShowAchievementsUI();
	}
}
