/*
 * Puts a test drive behind a rewarded video ad. Start takes the shared ad instance, hooks its
 * callbacks and requests the first ad. ShowRewarded plays the ad if one is loaded, or shows the
 * NoAds object if not, and requests another ad either way. The reward callback only sets
 * isRewarded. The close callback reads and clears that flag to activate TestDriveMain, so the test
 * drive starts once the ad closes, not at the moment of reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api; 


public class TestDrive : MonoBehaviour {

	private RewardBasedVideoAd rewardBasedVideoAd;
	/// <summary>
	/// Set by the reward callback and consumed on close, so an ad closed without a reward leaves it
	/// false and starts no test drive.
	/// </summary>
	private bool isRewarded;
	public GameObject NoAds;
	public GameObject TestDriveMain;

	public string RewardedID;

	// Use this for initialization
	void Start () {
		rewardBasedVideoAd = RewardBasedVideoAd.Instance;


			this.rewardBasedVideoAd.OnAdClosed += this.HandleOnAdClosed;
			this.rewardBasedVideoAd.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
			this.rewardBasedVideoAd.OnAdLeavingApplication +=
				this.HandleOnAdLeavingApplication;
			this.rewardBasedVideoAd.OnAdLoaded += this.HandleOnAdLoaded;
			this.rewardBasedVideoAd.OnAdOpening += this.HandleOnAdOpening;
			this.rewardBasedVideoAd.OnAdRewarded += this.HandleOnAdRewarded;
			this.rewardBasedVideoAd.OnAdStarted += this.HandleOnAdStarted;


		LoadRewared ();
	}

	// The ad singleton outlives this object, so its handlers are released here.
	void OnDestroy () {
		this.rewardBasedVideoAd.OnAdClosed -= this.HandleOnAdClosed;
		this.rewardBasedVideoAd.OnAdFailedToLoad -= this.HandleOnAdFailedToLoad;
		this.rewardBasedVideoAd.OnAdLeavingApplication -= this.HandleOnAdLeavingApplication;
		this.rewardBasedVideoAd.OnAdLoaded -= this.HandleOnAdLoaded;
		this.rewardBasedVideoAd.OnAdOpening -= this.HandleOnAdOpening;
		this.rewardBasedVideoAd.OnAdRewarded -= this.HandleOnAdRewarded;
		this.rewardBasedVideoAd.OnAdStarted -= this.HandleOnAdStarted;
	}

	public void LoadRewared(){
		
			AdRequest request = new AdRequest.Builder().Build();
			this.rewardBasedVideoAd.LoadAd(request, RewardedID);
		
	}

	void OnClick() {
		ShowRewarded ();
	}

	public void PlayTestDrive(){
		// SendMessage calls LoadTestDrive on every component of this GameObject that has it, this
		// one included.
		gameObject.SendMessage ("LoadTestDrive");
	}

	public void LoadTestDrive(){
		TestDriveMain.SetActive (true);
	}

	public void ShowRewarded(){
		if (rewardBasedVideoAd.IsLoaded ()) 
		{
			rewardBasedVideoAd.Show ();
			// Requests the next ad right after Show, so one can be ready for the next click.
			LoadRewared ();
		} 
		else 
		{
			NoAds.SetActive (true);
			LoadRewared ();
		}

	}




	#region RewardBasedVideo callback handlers

	public event EventHandler<EventArgs> OnAdLoaded;
	public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
	public event EventHandler<EventArgs> OnAdOpening;
	public event EventHandler<EventArgs> OnAdStarted;
	public event EventHandler<EventArgs> OnAdClosed;
	public event EventHandler<Reward> OnAdRewarded;
	public event EventHandler<EventArgs> OnAdLeavingApplication;

	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// A failed load requests again at once, with no delay or limit on attempts.
		LoadRewared ();
	}

	public void HandleOnAdOpening(object sender, EventArgs args)
	{
	}

	public void HandleOnAdStarted(object sender, EventArgs args)
	{
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		if (isRewarded) {
			PlayTestDrive ();
			isRewarded = false;
		}
		LoadRewared ();
	
	}

	public void HandleOnAdRewarded(object sender, Reward args)
	{
		isRewarded = true;
	}

	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{


	}
	#endregion
}
