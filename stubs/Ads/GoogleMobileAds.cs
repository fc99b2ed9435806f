// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api) with MoPub mediation: ads "load" a few frames after a request, show, and a rewarded video plays through and rewards.
using System;
using StandIns;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static bool IsInitialized { get; private set; }
		public static void Initialize(string appId) { IsInitialized = true; }
	}

	public class AdRequest
	{
		AdRequest() { }
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	/// <summary>Common life cycle of the stand-in's ad formats.</summary>
	public abstract class StandInAd
	{
		internal const int LoadFrames = 30;
		internal bool loaded, destroyed;
		int loadTicket;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		internal void StartLoad()
		{
			int ticket = ++loadTicket;
			ServiceCallbacks.After(LoadFrames, () =>
			{
				if (destroyed || ticket != loadTicket) return;
				loaded = true;
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}
		internal void RaiseOpening() { OnAdOpening?.Invoke(this, EventArgs.Empty); }
		internal void RaiseClosed() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
	}

	public class BannerView : StandInAd
	{
		public string AdUnitId { get; private set; }
		public AdSize Size { get; private set; }
		public AdPosition Position { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { AdUnitId = adUnitId; Size = adSize; Position = position; }
		/// <summary>A banner is shown once it has loaded, until hidden.</summary>
		public void LoadAd(AdRequest request) { IsShown = true; StartLoad(); }
		public void Show() { if (!destroyed) IsShown = true; }
		public void Hide() { IsShown = false; }
		public void Destroy() { destroyed = true; IsShown = false; loaded = false; }
	}

	public class InterstitialAd : StandInAd
	{
		public string AdUnitId { get; private set; }
		public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { if (!destroyed) StartLoad(); }
		public bool IsLoaded() { return loaded && !destroyed; }
		/// <summary>Opens on the next frame and is closed by the player a second later; a shown ad is used up.</summary>
		public void Show()
		{
			if (!IsLoaded()) return;
			loaded = false;
			ServiceCallbacks.After(1, () => { if (!destroyed) RaiseOpening(); });
			ServiceCallbacks.After(60, () => { if (!destroyed) RaiseClosed(); });
		}
		public void Destroy() { destroyed = true; loaded = false; }
	}

	public class RewardBasedVideoAd : StandInAd
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		RewardBasedVideoAd() { }


		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public string AdUnitId { get; private set; }
		public void LoadAd(AdRequest request, string adUnitId) { AdUnitId = adUnitId; if (!loaded) StartLoad(); }
		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// Opens, starts, rewards and closes on the next frames: on the phone the game is paused behind the
		/// full-screen video, so no game time passes while it plays.
		/// </summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			ServiceCallbacks.After(1, RaiseOpening);
			ServiceCallbacks.After(2, () => OnAdStarted?.Invoke(this, EventArgs.Empty));
			ServiceCallbacks.After(3, () => OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 }));
			ServiceCallbacks.After(4, RaiseClosed);
		}
	}
}

namespace GoogleMobileAds.Api.Mediation.MoPub
{
	public static class MoPub
	{
		public static bool IsInitialized { get; private set; }
		public static void Initialize(string adUnitId) { IsInitialized = true; }
	}
}
