using System.Collections;
using UnityEngine;

/// <summary>
/// Loading bar shown when the player asks for a rewarded video that is not loaded yet
/// (MainMenuUI.earnTheCoinsByRewardedVideo). The video plays as soon as it is ready; after
/// loadingTime seconds the player is told to try later. While the bar shows, Android back does
/// nothing.
/// </summary>
public class RewardVideoLoadingScreen : MonoBehaviour
{
	public static RewardVideoLoadingScreen instance;

	public UIProgressBar loadingBar;
	public float loadingTime = 6f;

	void Awake()
	{
		instance = this;
		loadingBar.gameObject.SetActive(false);
	}

	public IEnumerator runLoadingTimer()
	{
		AdIntegrate ads = Singleton<AdIntegrate>.instance;
		loadingBar.value = 0f;
		loadingBar.gameObject.SetActive(true);
		ads.requestRewardedVideo();
		float waited = 0f;
		while (waited < loadingTime)
		{
			if (ads.isRewardedVideoReadyToPlay())
			{
				loadingBar.gameObject.SetActive(false);
				ads.showRewardedVideo(CONTROLLER.rewardedVideoType, true);
				yield break;
			}
			waited += Time.unscaledDeltaTime;
			loadingBar.value = waited / loadingTime;
			yield return null;
		}
		loadingBar.gameObject.SetActive(false);
		MainMenuUI.instance.obj_PopUp.ShowThePopup("No video available right now. Please try again later.", 0);
	}
}
