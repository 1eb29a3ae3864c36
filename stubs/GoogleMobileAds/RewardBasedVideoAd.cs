// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), no ad service: the rewarded video loads at
// once when asked (the caller checks the network first) and, when shown, rewards and closes.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		bool loaded;

		public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

		/// <summary>For a fresh start of the host: no ad loaded, no listeners.</summary>
		internal static void Reset() { instance = null; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
