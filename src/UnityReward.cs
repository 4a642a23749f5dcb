/*
 * Shows rewarded video ads from two networks, AdMob's rewarded video singleton and Unity Ads, and
 * switches which one is tried first on each request through a PlayerPrefs flag. Start subscribes
 * the AdMob callbacks and requests the first ad, and a new ad is requested after every AdMob show,
 * close or failed load. An AdMob reward is paid in two steps: the reward callback and the close
 * callback each set a flag, and Update pays out through the CreditManager object once both are
 * set. Unity Ads results go straight to HandleShowResult, which adds credits in PlayerPrefs.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class UnityReward : MonoBehaviour
{


    private RewardBasedVideoAd rewardBasedVideoAd;
    public GameObject creditManager;
    bool isRewarded;
	public GameObject NoAds;

	public string RewardedID;
   

    void Start()
    {
        // Found by name; RewardPlayer and HandleShowResult send messages to it, so the scene needs
        // an object named CreditManager.
        creditManager = GameObject.Find("CreditManager");

        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        // Called when the ad is closed.
        rewardBasedVideoAd.OnAdClosed += HandleOnAdClosed;
        // Called when an ad request failed to load.
        rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Called when an ad leaves the application (e.g., navigating to the Google Play Store).
        rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        // Called when an ad request has successfully loaded.
        rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad is shown.
        rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
        // Called when the user should be rewarded for interacting with the ad.
        rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
        rewardBasedVideoAd.OnAdStarted += HandleOnAdStarted;

        // RewardedID must already be set, since LoadRewared reads it here.
        LoadRewared();


    }

    // The ad singleton outlives this object, so its handlers are released here.
    void OnDestroy()
    {
        rewardBasedVideoAd.OnAdClosed -= HandleOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication -= HandleOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded -= HandleOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening -= HandleOnAdOpening;
        rewardBasedVideoAd.OnAdRewarded -= HandleOnAdRewarded;
        rewardBasedVideoAd.OnAdStarted -= HandleOnAdStarted;
    }

    public void LoadRewared()
    {
        // Sends a plain request with no targeting, and is called again after each AdMob show,
        // close and failed load so that an ad is ready for the next request.
        this.rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), RewardedID);
    }

    void OnClick()
    {
    
        ShowRewarded();
    }

    public void RewardPlayer()
    {
        creditManager.SendMessage("AddReward");
    }



    public void ShowRewarded()
    {

		// A stored 0 means try AdMob first and a stored 1 means try Unity Ads first. Each call
		// flips the value even when no ad is shown. For example, 0 tries AdMob and stores 1, and
		// the next call tries Unity Ads and stores 0.
		if (PlayerPrefs.HasKey ("RewardAd_Status")) {

			if (PlayerPrefs.GetInt ("RewardAd_Status") == 0) {  //StatusがUnityAD仕様だった場合、AdMob優先な為AdMobを表示

				if (rewardBasedVideoAd.IsLoaded ()) {
					rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
					rewardBasedVideoAd.Show ();

					LoadRewared();
				} else if (Advertisement.IsReady ("rewardedVideo")) { 
					string placementId = "rewardedVideo";
					ShowOptions options = new ShowOptions {//UnityAD広告を呼び出す事が出来れば
						resultCallback = HandleShowResult
					};
					Advertisement.Show (placementId, options);
				} else {  //どちらも無い場合エラー 
					// Reached only when neither network has an ad ready.
					NoAds.SetActive (true);

				}
				PlayerPrefs.SetInt ("RewardAd_Status", 1);
			} else if (PlayerPrefs.GetInt ("RewardAd_Status") == 1) { //StatusがAdMob仕様だった場合、UnityAD優先な為UnityADを表示
				if (Advertisement.IsReady ("rewardedVideo")) {
					string placementId = "rewardedVideo";
					ShowOptions options = new ShowOptions {//UnityAD広告を呼び出す事が出来れば
						resultCallback = HandleShowResult
					};
					Advertisement.Show (placementId, options);

				} else if (rewardBasedVideoAd.IsLoaded ()) {
					rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
					rewardBasedVideoAd.Show ();
					LoadRewared();
				} else {  //どちらも無い場合エラー 
					NoAds.SetActive (true);

				}	
				PlayerPrefs.SetInt ("RewardAd_Status", 0);
			}

		} else {   //初回はAdMobが表示される
			// With no stored status, only AdMob is tried, and the NoAds object is not shown if no
			// ad is loaded. Status 1 is stored either way.
			if (rewardBasedVideoAd.IsLoaded ()) {
				rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
				rewardBasedVideoAd.Show ();
				LoadRewared ();
			}
			PlayerPrefs.SetInt ("RewardAd_Status", 1);//初回起動してる為、NextStatusをUnityにしておく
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
        // Requests another ad right after a failed load.
        LoadRewared();
    }

    public void HandleOnAdOpening(object sender, EventArgs args)
    {

    }

    public void HandleOnAdStarted(object sender, EventArgs args)
    {

    }
    /// <summary>
    /// Set by the AdMob close callback and cleared only in Update after a payout.
    /// </summary>
    bool adClosed;
    public void HandleOnAdClosed(object sender, EventArgs args)
    {

        adClosed = true;
        LoadRewared();
    }

    public void HandleOnAdRewarded(object sender, Reward args)
    {
        isRewarded = true;
    }


    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {

    }


    /// <summary>
    /// Pays out only when both flags are set. If an ad closes without a reward, adClosed stays
    /// true, so a later reward alone triggers the payout.
    /// </summary>
    void Update()
    {
        if (adClosed)
        {
            if (isRewarded){
                RewardPlayer();
                isRewarded = false;
                adClosed = false;
            }
        }
    }


    /// <summary>
    /// Handles Unity Ads results only. Finished adds 20 to the stored Credits, so 35 becomes 55,
    /// and a missing key starts from 0. CreditManager is then looked up again and told to
    /// UpdateCredits. Skipped and Failed results only log a message.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                creditManager = GameObject.Find("CreditManager");
                int credits = PlayerPrefs.GetInt("Credits");
                credits += 20;

                PlayerPrefs.SetInt("Credits", credits);

                creditManager.SendMessage("UpdateCredits");

                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");

                break;
            case ShowResult.Failed:
                Debug.Log("Video Load Failed");

                break;
        }
    }
    #endregion

}
