/*
 * Shows full-screen ads from two networks: Start initializes Unity Ads and loads an AdMob
 * interstitial. ShowUnityBanner plays a Unity ad when one is ready, otherwise it falls back to
 * ShowBanner, which shows the loaded interstitial. Every ShowBanner call reloads, so a fresh
 * interstitial is requested for the next call.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	public string RewardedID;
	public string FullScreenID;

	private InterstitialAd interstitial;

	public void Start ()
	{
		Advertisement.Initialize("YOUR_UNITY_GAME_ID",false);
		LoadAd ();
	}

	public void LoadSplash()
	{
		interstitial = new InterstitialAd (FullScreenID);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}


	public void LoadAd()
	{
		// The interstitial shown or left unloaded is released before the next is made.
		if (interstitial != null)
			interstitial.Destroy ();
		interstitial = new InterstitialAd (FullScreenID);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void ShowBanner()
	{
		// This expects interstitial to be non-null, which the LoadAd call in Start provides.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			LoadAd ();
		} else {
			LoadAd ();
		}
	}

	public void ShowUnityBanner()
	{
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
		else
		{
			gameObject.GetComponent<AdManager> ().ShowBanner ();
		}
	}
}
