/*
 * Checks the ad scripts by the lines the ad services log: the interstitial AdManager, the
 * rewarded-video button that pays credits, the test-drive button and Toast. Each test places its
 * objects with Engine.Place and runs a frame where Start must happen. It then sends the messages a
 * click would and compares Log with the expected show and Java-object lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void AdManagerShowsTheInterstitialAndLoadsTheNextAndLeadsWithUnityAdsOnceReady ()
	{
		var ads = Engine.Place<AdManager> ("Interstitial Ad", a => a.FullScreenID = "unit");
		ads.LoadAd ();
		// Before any frame Unity Ads has no game id, so IsReady is false and this falls to the
		// AdMob interstitial. After Run(0), the same message shows Unity Ads.
		ads.SendMessage ("ShowUnityBanner");
		Engine.Run (0);
		ads.SendMessage ("ShowUnityBanner");
		ads.SendMessage ("ShowBanner");
		// InterstitialAd.Show clears its loaded flag, so this second ShowBanner logs only because
		// AdManager loaded again after the first.
		ads.SendMessage ("ShowBanner");
		Assert.Equal (new[] { "AdMob interstitial unit shows", "Unity Ads shows", "AdMob interstitial unit shows", "AdMob interstitial unit shows" }, Log);
	}

	static UnityReward RewardButton (string rewardedID)
	{
		Engine.Place<CreditManager> ("CreditManager", c => c.CreditLabel = Label ("Credits"));
		return Engine.Place<UnityReward> ("RewardButton", r => { r.RewardedID = rewardedID; r.NoAds = Hidden ("NoAds"); });
	}

	[Fact]
	public void RewardedVideosPayThroughCreditManagerLeadingWithAdMobThenUnityAdsInTurn ()
	{
		var button = RewardButton ("rewarded");
		var credits = GameObject.Find ("Credits").GetComponent<UILabel> ();
		Engine.Run (0);
		// Each click pays 20, read back from both the label and PlayerPrefs: 20, then 40, then 60.
		foreach (var paid in new[] { "20", "40", "60" }) {
			button.SendMessage ("OnClick");
			Engine.Run (0);
			Assert.Equal (paid, credits.text);
			Assert.Equal (paid, PlayerPrefs.GetInt ("Credits").ToString ());
		}
		// Shows alternate AdMob, Unity Ads, AdMob. The third AdMob line needs a fresh load,
		// because Show clears the ad unit id.
		Assert.Equal (new[] { "AdMob rewarded video rewarded shows", "Unity Ads shows rewardedVideo", "AdMob rewarded video rewarded shows" }, Log);
		Assert.Equal (1, PlayerPrefs.GetInt ("RewardAd_Status"));
	}

	[Fact]
	public void WithNoAdTheFirstRunShowsNothingAndLaterClicksShowNoAds ()
	{
		var button = RewardButton ("");
		Engine.Run (0);
		// An empty game id overrides whatever Start set, so Unity Ads stays not ready.
		Advertisement.Initialize ("", false);
		button.SendMessage ("OnClick");
		Assert.False (button.NoAds.activeSelf);
		// With nothing loaded, the first click shows nothing and leaves NoAds hidden. Only the
		// second click shows NoAds and puts RewardAd_Status back to 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("RewardAd_Status"));
		button.SendMessage ("OnClick");
		Assert.True (button.NoAds.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("RewardAd_Status"));
		Assert.Empty (Log);
	}

	static TestDrive TestDriveButton (string rewardedID)
	{
		return Engine.Place<TestDrive> ("TestDrive", t => {
			t.RewardedID = rewardedID;
			t.NoAds = Hidden ("NoAds");
			t.TestDriveMain = Hidden ("TestDriveMain");
		});
	}

	[Fact]
	public void TestDriveStartsOnceTheRewardedVideoIsWatchedAndClosedAndTheNextIsLoaded ()
	{
		var drive = TestDriveButton ("rewarded");
		Engine.Run (0);
		// Show fires the rewarded and closed events inside the call, so TestDriveMain is shown by
		// the time SendMessage returns.
		drive.SendMessage ("OnClick");
		Assert.True (drive.TestDriveMain.activeSelf);
		Assert.False (drive.NoAds.activeSelf);
		drive.SendMessage ("OnClick");
		// A second show in Log proves the video was loaded again after it closed.
		Assert.Equal (2, Log.Count (l => l == "AdMob rewarded video rewarded shows"));
	}

	[Fact]
	public void WithAnEmptyAdUnitIdNothingShowsAndTestDriveShowsNoAds ()
	{
		var drive = TestDriveButton ("");
		var ads = Engine.Place<AdManager> ("Interstitial Ad", a => a.FullScreenID = "");
		Engine.Run (0);
		drive.SendMessage ("OnClick");
		// An empty FullScreenID never loads, so ShowBanner logs nothing.
		ads.SendMessage ("ShowBanner");
		Assert.True (drive.NoAds.activeSelf);
		Assert.False (drive.TestDriveMain.activeSelf);
		Assert.Empty (Log);
	}

	[Fact]
	public void ToastMakesThePluginsJavaObjectWithTheMessageAndDuration ()
	{
		// The logged arguments are the message and the duration passed: 1 for LENGTH_LONG, 0 when
		// it is left out.
		Toast.showText ("Saved", Toast.LENGTH_LONG);
		Toast.showText ("Hi");
		Assert.Equal (new[] { "AndroidJavaObject gs.extralibrary.vn.extraclass(Saved, 1)", "AndroidJavaObject gs.extralibrary.vn.extraclass(Hi, 0)" }, Log);
	}
}
