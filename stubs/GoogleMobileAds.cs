// Stand-in for AdMob's Unity plug-in (GoogleMobileAds.Api), an ad service that is not rebuilt here:
// an ad loads when its ad unit id is not empty, and showing it is written to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class Reward : EventArgs
	{
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded) {
				loaded = false;
				Debug.Log ("AdMob interstitial " + adUnitId + " shows");
			}
		}

		public void Destroy ()
		{
			loaded = false;
		}
	}

	/// <summary>One rewarded video for the whole app; an ad that is shown is used up until the next load.</summary>
	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance;
		string adUnitId;

		public static RewardBasedVideoAd Instance {
			get { return instance ?? (instance = new RewardBasedVideoAd ()); }
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			if (!string.IsNullOrEmpty (adUnitId)) {
				this.adUnitId = adUnitId;
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			}
		}

		public bool IsLoaded ()
		{
			return adUnitId != null;
		}

		public void Show ()
		{
			if (!IsLoaded ())
				return;
			Debug.Log ("AdMob rewarded video " + adUnitId + " shows");
			adUnitId = null;
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdStarted?.Invoke (this, EventArgs.Empty);
			OnAdRewarded?.Invoke (this, new Reward ());
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
