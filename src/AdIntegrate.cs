/*
 * Shows banner, interstitial and rewarded-video ads through the Google Mobile Ads API, with MoPub
 * initialized alongside, and turns a finished rewarded video into an unlock or a coin grant. Start
 * runs InitiateAllAdNetworks, which initializes the SDKs, wires the rewarded-video events and then
 * makes the first interstitial, rewarded and banner requests. Banner and interstitial requests are
 * skipped when CONTROLLER.isAdPurchased is "1". Rewarded requests are spaced out by the
 * ReadyForNextRequest flag. The ad event handlers update the public availability flags and request
 * a new ad after a close or a failure. The reward event schedules getreward, which reads flags on
 * CONTROLLER and MainMenuUI to decide what to grant.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.MoPub;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton component that owns every ad object in the game, so other scripts reach ads through it
/// rather than making their own.
/// </summary>
public class AdIntegrate : Singleton<AdIntegrate>
{
    public int AdInt;

    /// <summary>
    /// Set true by HandleInterstitialLoaded and false by every other interstitial event, so it
    /// reads true only while a loaded interstitial has not yet been shown.
    /// </summary>
    public bool isInterstitialAvailable;

    /// <summary>
    /// Set true when a rewarded video loads, and false after a load failure or a close.
    /// </summary>
    public bool isRewardedVideoAvailable;

    /// <summary>
    /// Set true only once a rewarded video has actually begun showing. showRewardedVideo clears it
    /// first, unless that call came from the loading screen.
    /// </summary>
    public bool isStartedPlayingVideo;

    public bool ReceivedReward;

    private BannerView bannerView;

    private InterstitialAd interstitial;

    /// <summary>
    /// DontDestroyOnLoad keeps this object, its ad views and its event subscriptions alive across
    /// scene loads.
    /// </summary>
    protected void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }

    /// <summary>
    /// Each call adds another ZaprDataSdkPlugin component, then starts or stops the service
    /// according to CONTROLLER.enableZapr.
    /// </summary>
    public void ZaprAdSetting()
    {
        if (CONTROLLER.enableZapr)
        {
            this.zaprDataPlugin = base.gameObject.AddComponent<ZaprDataSdkPlugin>();
            this.zaprDataPlugin.startZaprService();
            Debug.Log("Zapr On");
        }
        else
        {
            this.zaprDataPlugin = base.gameObject.AddComponent<ZaprDataSdkPlugin>();
            this.zaprDataPlugin.killZaprService();
            Debug.Log("Zapr Off");
        }
    }

    /// <summary>
    /// Call this once. Calling it again adds each rewarded-video handler a second time to the
    /// shared RewardBasedVideoAd.Instance, so every event would run twice.
    /// </summary>
    public void InitiateAllAdNetworks()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        MoPub.Initialize("YOUR_MOPUB_AD_UNIT_ID");
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        // The requests go out after the SDK initialize calls and after the handlers are attached,
        // so the load results are caught.
        this.RequestInterestialAd();
        this.requestRewardedVideo();
        this.RequestBanner();
    }

    public void Start()
    {
        this.InitiateAllAdNetworks();
    }

    /// <summary>
    /// Any isAdPurchased value other than "0" or "1" creates no banner. A new banner at the top of
    /// the screen replaces and destroys any earlier one.
    /// </summary>
    private void RequestBanner()
    {
        if (CONTROLLER.isAdPurchased == "1")
        {
            return;
        }
        if (CONTROLLER.isAdPurchased == "0")
        {
            string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
            if (this.bannerView != null)
            {
                this.bannerView.Destroy();
            }
            this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
            this.bannerView.OnAdLoaded += this.HandleAdLoaded;
            this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
            this.bannerView.OnAdOpening += this.HandleAdOpened;
            this.bannerView.OnAdClosed += this.HandleAdClosed;
            this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
            // The request carries no targeting. LoadAd returns right away, and the outcome arrives
            // through HandleAdLoaded or HandleAdFailedToLoad.
            AdRequest request = new AdRequest.Builder().Build();
            this.bannerView.LoadAd(request);
        }
    }

    public void HideBannerAd()
    {
        if (this.bannerView != null)
        {
            this.bannerView.Hide();
        }
    }

    public void ShowBannerAd()
    {
        Debug.Log("showbannerAdCalled"+  "======");
        Debug.LogError("=Called Show Banner Ad init=");
        if (CONTROLLER.isAdPurchased == "1")
        {
            return;
        }
        if (this.bannerView != null)
        {
            this.bannerView.Show();
        }
    }

    /// <summary>
    /// Clears CONTROLLER.receivedAdEvent, the flag that HandleAdLoaded sets, so other code sees
    /// that no banner is loaded any more.
    /// </summary>
    public void RemoveAds()
    {
        if (this.bannerView != null)
        {
            CONTROLLER.receivedAdEvent = false;
            this.bannerView.Destroy();
        }
    }

    public void RequestInterestialAd()
    {
        if (CONTROLLER.isAdPurchased == "1")
        {
            return;
        }
        if (CONTROLLER.isAdPurchased == "0")
        {
            string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
            // Destroying the old interstitial before replacing it frees the native ad. Its
            // handlers are not detached first.
            if (this.interstitial != null)
            {
                this.interstitial.Destroy();
            }
            this.interstitial = new InterstitialAd(adUnitId);
            this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
            this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
            this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
            this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
            AdRequest request = new AdRequest.Builder().Build();
            this.interstitial.LoadAd(request);
        }
    }

    /// <summary>
    /// If nothing is loaded yet, this starts a new load instead of showing an ad, so the caller
    /// gets no ad on this call.
    /// </summary>
    public void DisplayInterestialAd()
    {
        if (CONTROLLER.isAdPurchased == "1")
        {
            return;
        }
        if (CONTROLLER.isAdPurchased == "0")
        {
            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
            else
            {
                this.RequestInterestialAd();
            }
        }
    }

    /// <summary>
    /// Asks the SDK directly, so the result does not depend on the isRewardedVideoAvailable flag.
    /// </summary>
    public bool isRewardedVideoReadyToPlay()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Closes the request gate for 3 seconds of real time, which Time.timeScale does not affect,
    /// then opens it again.
    /// </summary>
    private IEnumerator waitForNextRequest()
    {
        this.ReadyForNextRequest = false;
        yield return new WaitForSecondsRealtime(3f);
        this.ReadyForNextRequest = true;
        yield break;
    }

    /// <summary>
    /// Any call made within 3 seconds of the last request is dropped with no retry. A load failure
    /// that arrives inside that window therefore requests nothing until hasRewardedVideoAdLoaded is
    /// called.
    /// </summary>
    public void requestRewardedVideo()
    {
        if (this.ReadyForNextRequest)
        {
            string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
            AdRequest request = new AdRequest.Builder().Build();
            this.rewardBasedVideo.LoadAd(request, adUnitId);
            base.StartCoroutine(this.waitForNextRequest());
        }
    }

    /// <summary>
    /// Records the reward type on CONTROLLER for the reward step, disables the watch-video button
    /// and hides the loading bar. It shows the video only when there is internet and the ad is
    /// loaded, and otherwise only logs.
    /// </summary>
    public void showRewardedVideo(int rewardedVideoType, bool fromLoadingScreen = false)
    {
        this.ReceivedReward = false;
        MainMenuUI.instance.watchVideoButton = false;
        CONTROLLER.rewardedVideoType = rewardedVideoType;
        // With fromLoadingScreen set to true, isStartedPlayingVideo keeps the value it had before.
        if (!fromLoadingScreen)
        {
            this.isStartedPlayingVideo = false;
        }
        Debug.Log("rewarderVideo..km5");
        Debug.Log("rewarderVideo..km6");
        RewardVideoLoadingScreen.instance.loadingBar.gameObject.SetActive(false);
        MainMenuUI.instance.watchVideoButton = false;
        if (MainMenuUI.instance.checkTheInternet())
        {
            if (this.rewardBasedVideo.IsLoaded())
            {
                this.isStartedPlayingVideo = true;
                // A sleepTimeout of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen
                // awake while the video plays.
                Screen.sleepTimeout = -1;
                this.rewardBasedVideo.Show();
            }
            else
            {
                print("Reward based video ad is not ready yet");
            }
        }
        else
        {
            this.isRewarededVideoClicked = false;
        }
    }

    public void shownovideoPopup()
    {
    }

    /// <summary>
    /// Returns the SDK's loaded state. When the video is not loaded and an earlier load failed,
    /// this also retries the request, subject to the 3-second gate.
    /// </summary>
    public bool hasRewardedVideoAdLoaded()
    {
        bool result = false;
        if (this.rewardBasedVideo.IsLoaded())
        {
            result = true;
        }
        else if (this.isRewardedVideoFailed)
        {
            this.requestRewardedVideo();
        }
        return result;
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        // The only place in this class that sets receivedAdEvent to true. RemoveAds resets it.
        CONTROLLER.receivedAdEvent = true;
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
        this.isInterstitialAvailable = true;
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.isInterstitialAvailable = false;
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {        
        this.isInterstitialAvailable = false;
        print("HandleInterstitialOpened event received");
    }

    /// <summary>
    /// After a close, a new interstitial is requested at once, so the next DisplayInterestialAd
    /// call can find one loaded.
    /// </summary>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        this.isInterstitialAvailable = false;
        this.RequestInterestialAd();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        this.isInterstitialAvailable = false;
        print("HandleInterstitialLeftApplication event received");
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        this.isRewardedVideoAvailable = true;
        print("HandleRewardBasedVideoLoaded event received");
    }

    /// <summary>
    /// Marks the failure so hasRewardedVideoAdLoaded knows to retry, then retries at once. That
    /// retry runs only if the 3-second gate is open.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.isRewardedVideoFailed = true;
        this.isRewarededVideoClicked = false;
        this.isRewardedVideoAvailable = false;
        this.requestRewardedVideo();
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// Requests the next rewarded video as soon as the current one closes, whether or not a reward
    /// was given.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        this.isRewarededVideoClicked = false;
        this.isRewardedVideoAvailable = false;
        this.requestRewardedVideo();
    }

    private void DelayedCloseEvent()
    {
    }

    /// <summary>
    /// Grants the reward by checking these sources in order, and only the first match is used: the
    /// single-player-by-ad flag, striker unlock, board unlock, daily-bonus double-up, and then a
    /// plain coin reward. Both coin branches add to CONTROLLER.coinsValue, refresh whichever coin
    /// labels are on screen, and send the new total to the server through a MainMenuUI coroutine.
    /// </summary>
    private void getreward()
    {
        Debug.Log("OnRewardedVideoReceivedRewardEvent...." + CONTROLLER.isFromGameOnRewardedVideo);
        AnalyticsController.Instance.RewardedVideoEvent(2);
        if (MainMenuUI.instance.playSinglePlayerThroughWatchADBool)
        {
            Debug.Log("OnRewardedVideoReceivedRewardEvent....1");
            MainMenuUI.instance.playSinglePlayerThroughWatchAD();
            MainMenuUI.instance.playSinglePlayerThroughWatchADBool = false;
        }
        else if (CONTROLLER.isFromStrikerUnlockREwardedVideo)
        {
            Debug.Log("OnRewardedVideoReceivedRewardEvent....2");
            MainMenuUI.instance.BuyStrike.unlockASelectedStriker();
        }
        else if (CONTROLLER.isFromBoardUnlockREwardedVideo)
        {
            Debug.Log("OnRewardedVideoReceivedRewardEvent....3");
            MainMenuUI.instance.boardSelectionScript.unlockASelectedBoard();
        }
        else if (MainMenuUI.instance.googlePlayScript.isFromDoubleUp)
        {
            MainMenuUI.instance.googlePlayScript.ExitDailBonus();
            // amount starts at 0, so the first reward uses CONTROLLER.AdCoinsValue. A positive
            // value is rounded, for example 12.6 becomes 13. amount keeps its value afterwards, so
            // later rewards reuse it.
            if (this.amount <= 0f)
            {
                this.amount = CONTROLLER.AdCoinsValue;
            }
            else
            {
                this.amount = (float)Mathf.RoundToInt(this.amount);
            }
            // coinsValue is stored as a string. With "500" and an amount of 100, it becomes "600".
            // int.Parse throws FormatException on text that is not a number.
            CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) + this.amount).ToString();
            MainMenuUI.instance.offlineEarnedCoins(this.amount);
            if (MainMenuUI.instance.obj_StrikerSelection.activeSelf)
            {
                MainMenuUI.instance.MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue;
            }
            if (MainMenuUI.instance.Obj_EntryFee.activeSelf)
            {
                // The labels are updated by parsing their current text and adding amount, so each
                // label must already hold an integer.
                MainMenuUI.instance.googlePlayScript.EntryFeeScript.UserCoins.text = (int.Parse(MainMenuUI.instance.googlePlayScript.EntryFeeScript.UserCoins.text) + this.amount).ToString();
                MainMenuUI.instance.googlePlayScript.EntryFeeScript.TrickUserCoins.text = (int.Parse(MainMenuUI.instance.googlePlayScript.EntryFeeScript.TrickUserCoins.text) + this.amount).ToString();
            }
            if (MainMenuUI.instance.boardSelectionScript.gameObject.activeSelf)
            {
                MainMenuUI.instance.boardSelectionScript.labelTotalCoins.text = CONTROLLER.coinsValue;
            }
            MainMenuUI.instance.obj_PopUp.ShowThePopup("You have earned 1000 free coins", 0);
            base.StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
            Debug.Log( "updatecoinsinserver======");
            MainMenuUI.instance.googlePlayScript.isFromDoubleUp = false;
        }
        else
        {
            if (this.amount <= 0f)
            {
                this.amount = CONTROLLER.AdCoinsValue;
            }
            else
            {
                this.amount = (float)Mathf.RoundToInt(this.amount);
            }
            CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) + this.amount).ToString();
            MainMenuUI.instance.offlineEarnedCoins(this.amount);
            if (MainMenuUI.instance.obj_StrikerSelection.activeSelf)
            {
                MainMenuUI.instance.MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue;
            }
            if (MainMenuUI.instance.Obj_EntryFee.activeSelf)
            {
                MainMenuUI.instance.googlePlayScript.EntryFeeScript.UserCoins.text = (int.Parse(MainMenuUI.instance.googlePlayScript.EntryFeeScript.UserCoins.text) + this.amount).ToString();
                MainMenuUI.instance.googlePlayScript.EntryFeeScript.TrickUserCoins.text = (int.Parse(MainMenuUI.instance.googlePlayScript.EntryFeeScript.TrickUserCoins.text) + this.amount).ToString();
            }
            if (MainMenuUI.instance.boardSelectionScript.gameObject.activeSelf)
            {
                MainMenuUI.instance.boardSelectionScript.labelTotalCoins.text = CONTROLLER.coinsValue;
            }
            // A reward that came from the GameOn path closes the GameOn store popup and goes on to
            // the location step instead of showing the coin popup. Both branches clear the flag.
            if (!CONTROLLER.isFromGameOnRewardedVideo)
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("You have earned [b]" + this.amount.ToString() + "[/b] free coins", 0);
                CONTROLLER.isFromGameOnRewardedVideo = false;
            }
            else
            {
                CONTROLLER.isFromGameOnRewardedVideo = false;
                MainMenuUI.instance.GameOnStorePopup.SetActive(false);
                MainMenuUI.instance.gettingLocationForGameOn();
            }
            base.StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
            Debug.Log("updatecoinsinserver======");
        }
    }

    /// <summary>
    /// Invoke finds getreward by its name, so renaming that method silently stops rewards. The
    /// grant runs 0.5 seconds after the event, on Unity's main loop.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        base.Invoke("getreward", 0.5f);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    public void InitAdIntegrate()
    {
    }

    /// <summary>
    /// Returns true whenever objNative is null, and otherwise asks the Java object's isInternetOn
    /// method.
    /// </summary>
    public bool CheckForInternet()
    {
        if (this.objNative != null)
        {
            bool result = this.objNative.Call<bool>("isInternetOn", new object[0]);
            return result;
        }
        return true;
    }

    public bool isRewardedVideoLoaded;

    private RewardBasedVideoAd rewardBasedVideo;

    private bool isRewarededVideoClicked;

    /// <summary>
    /// Set by a load failure and not cleared anywhere in this class. hasRewardedVideoAdLoaded reads
    /// it to decide whether to retry.
    /// </summary>
    private bool isRewardedVideoFailed;

    /// <summary>
    /// Coin amount for the next coin reward. Read and rounded in getreward.
    /// </summary>
    private float amount;

    private bool isDestroyed;

    /// <summary>
    /// Starts as true so that the first rewarded request made in InitiateAllAdNetworks is not
    /// blocked.
    /// </summary>
    private bool ReadyForNextRequest = true;

    private AndroidJavaObject objNative;

    private AndroidJavaObject playerActivityContext;

    private ZaprDataSdkPlugin zaprDataPlugin;
 
}
