/*
 * Checks the menu screens against PlayerPrefs: sound and volume that carry across NewScene, the
 * music clips, the garage's car browsing, a car's saved looks, the race start screen, upgrades,
 * missions, the update notice and a pop-up. Most tests seed PlayerPrefs and place the scripts with
 * their widgets wired before Awake. They run a frame where Start matters, then send the messages a
 * click would and read back labels, shown flags, saved keys and Log. Helpers build the wiring that
 * several tests repeat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// The returned AudioSource is the one MusicManager's audio property finds, so its mute and
	/// volume show what the scripts set.
	/// </summary>
	static AudioSource Music ()
	{
		return Engine.Place<MusicManager> ("MusicManager", m => m.gameObject.AddComponent<AudioSource> ()).audio;
	}

	[Fact]
	public void MuteAndVolumeReachTheMusicAndHoldOnTheNextScreen ()
	{
		var music = Music ();
		var sound = Engine.Place<ClickMute> ("Sound", c => c.toggle = c.gameObject.AddComponent<UIToggle> ());
		// ChangeVol is the slider's onChange, so setting value runs it while UISlider.current
		// points at this slider.
		var volume = Engine.Place<UISlider> ("Volume", s => s.onChange = s.gameObject.AddComponent<FindAndSet> ().ChangeVol);
		Engine.Run (0);
		// The toggle shows true, sound on, until the click mutes.
		Assert.True (sound.toggle.value);
		sound.SendMessage ("OnClick");
		// 0.4 differs from the slider's starting 0, so the setter reports the change; setting an
		// equal value would report nothing.
		volume.value = 0.4f;
		Assert.True (music.mute);
		Assert.Equal (0.4f, music.volume);

		// NewScene drops the objects but not PlayerPrefs. The new screen therefore restores mute
		// and 0.4 from the saved Mute and Vol keys, and the toggle comes up false.
		Engine.NewScene ();
		music = Music ();
		Engine.Place<CheckMute> ("Screen", c => { });
		sound = Engine.Place<ClickMute> ("Sound", c => c.toggle = c.gameObject.AddComponent<UIToggle> ());
		Engine.Run (0);
		Assert.True (music.mute);
		Assert.Equal (0.4f, music.volume);
		Assert.False (sound.toggle.value);
		// Clicking again unmutes, and isMute reads the saved Mute key back as 0.
		sound.SendMessage ("OnClick");
		Assert.False (music.mute);
		Assert.False (MusicManager.isMute);
	}

	[Fact]
	public void MenuButtonAndRaceScreenPlayTheirClips ()
	{
		var music = Music ();
		// A volume of 0.5 that differs from the saved 0.7 shows that neither script reapplies Vol.
		music.volume = 0.5f;
		PlayerPrefs.SetFloat ("Vol", 0.7f);
		// No frame runs, so the race clip plays as the CheckMute is placed. Log names MusicManager
		// because an AudioSource takes its object's name.
		Engine.Place<CheckMute> ("Race", c => { c.isGameplay = true; c.RaceClip = Clip ("RaceMusic"); });
		Engine.Place<ChangeAudio> ("Menu", c => c.MenuClip = Clip ("MenuMusic")).SendMessage ("OnClick");
		Assert.Equal (new[] { "MusicManager plays RaceMusic", "MusicManager plays MenuMusic" }, Log);
		Assert.Equal (0.5f, music.volume);
	}

	static bool[] Shown (GameObject[] objects)
	{
		return objects.Select (o => o.activeSelf).ToArray ();
	}

	[Fact]
	public void GarageBrowsesAroundTheCarsAndBackSavesTheCarOnShow ()
	{
		var cars = new[] { new GameObject ("Car1"), new GameObject ("Car2"), new GameObject ("Car3") };
		var specs = Engine.Place<CarSpecs> ("CarManager", c => c.CarInUse = cars);
		// All three cars are made shown, and placing CarSpecs leaves only the first.
		Assert.Equal (new[] { true, false, false }, Shown (cars));
		// Back from the first car wraps to the last; the two fwd steps then go from 2 to 0 to 1.
		specs.SendMessage ("Back");
		Assert.Equal (new[] { false, false, true }, Shown (cars));
		specs.SendMessage ("fwd");
		specs.SendMessage ("fwd");
		Assert.Equal (new[] { false, true, false }, Shown (cars));
		var menu = Hidden ("MainMenu");
		var back = Engine.Place<GarageBack> ("GarageBack", g => { g.CarManager = specs.gameObject; g.myContents = g.gameObject; g.NextContents = new[] { menu }; });
		// The click saves index 1 as SelectedIndex, shows the main menu and hides its own object,
		// which is myContents.
		back.SendMessage ("OnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedIndex"));
		Assert.True (menu.activeSelf);
		Assert.False (back.gameObject.activeSelf);
		// Reshowing the manager after car 0 was shown brings back car 1 alone.
		specs.gameObject.SetActive (false);
		cars [0].SetActive (true);
		specs.gameObject.SetActive (true);
		Assert.Equal (new[] { false, true, false }, Shown (cars));
	}

	static GameObject[] Parts (string name)
	{
		// Both parts start shown, so a test can see which one the looks hide.
		return new[] { new GameObject (name + "0"), new GameObject (name + "1") };
	}

	[Fact]
	public void CarLooksApplyTheSavedPaintKitRimsTyresAndSpoiler ()
	{
		var red = new Color (1, 0, 0);
		var blue = new Color (0, 0, 1);
		// The keys are "Xvenom_Color", "XvenomSelectedKit" and so on, each set to index 1.
		foreach (var part in new[] { "_Color", "SelectedKit", "SelectedRim", "SelectedTire", "SelectedSpoiler" })
			PlayerPrefs.SetInt ("Xvenom" + part, 1);
		var looks = Engine.Place<GetColor> ("Car", g => {
			g.CarName = "Xvenom";
			g.Body = new Material ();
			g.Colors = new[] { red, blue };
			g.BodyKits = new[] { new GameObject ("Kit0"), Hidden ("Kit1") };
			g.FL_Rims = Parts ("FLRim"); g.FR_Rims = Parts ("FRRim"); g.BL_Rims = Parts ("BLRim"); g.BR_Rims = Parts ("BRRim");
			g.FL_Tires = Parts ("FLTire"); g.FR_Tires = Parts ("FRTire"); g.BL_Tires = Parts ("BLTire"); g.BR_Tires = Parts ("BRTire");
			g.Spoilers = Parts ("Spoiler");
		});
		// GetColor returns the default Color for an unset property, so blue here proves Colors[1]
		// was set under _DiffuseColor.
		Assert.Equal (blue, looks.Body.GetColor ("_DiffuseColor"));
		Assert.True (looks.BodyKits [1].activeSelf);
		// Each rim, tyre and spoiler pair shows only its index-1 part, including Kit1, which was
		// made hidden.
		foreach (var parts in new[] { looks.FL_Rims, looks.FR_Rims, looks.BL_Rims, looks.BR_Rims, looks.FL_Tires, looks.FR_Tires, looks.BL_Tires, looks.BR_Tires, looks.Spoilers })
			Assert.Equal (new[] { false, true }, Shown (parts));
		// The AI car has red as its only color and gets it without any saved keys.
		var rival = Engine.Place<GetColor> ("Rival", g => { g.isAI = true; g.Body = new Material (); g.Colors = new[] { red }; });
		Assert.Equal (red, rival.Body.GetColor ("_DiffuseColor"));
	}

	[Fact]
	public void RaceStartScreenShowsThePlayersSavedCarNameRankPowerAndCreditsAndARivals ()
	{
		var names = new[] { "Xvenom", "Raptor" };
		PlayerPrefs.SetInt ("SelectedIndex", 1);
		PlayerPrefs.SetString ("PlayerName", "Ann");
		PlayerPrefs.SetInt ("CurrentRank", 1);
		PlayerPrefs.SetFloat ("Raptor_Speed_New", 120);
		PlayerPrefs.SetInt ("Credits", 300);
		// The GetCarName objects are placed before the GetCarDetails that read CarActivator, so in
		// each of Awake, OnEnable and Start they run first.
		var playerCar = Engine.Place<GetCarName> ("PlayerCar", g => { g.isPlayer = true; g.CarNames = names; g.CarLabel = Label ("PlayerCarLabel"); });
		var rivalCar = Engine.Place<GetCarName> ("RivalCar", g => { g.CarNames = names; g.EnemyCarNames = names; g.CarLabel = Label ("RivalCarLabel"); });
		GetCarDetails Details (string name, bool player) => Engine.Place<GetCarDetails> (name, d => {
			d.isPlayer = player;
			d.CarNames = names;
			d.EnemyName = new[] { "Bo", "Cy" };
			d.EnemyCarPower = new[] { 90, 95 };
			d.Ranks = new[] { Hidden ("Rank0"), Hidden ("Rank1") };
			d.PlayerName = Label (name + "Name");
			d.CarName = Label (name + "Car");
			d.CarPower = Label (name + "Power");
		});
		var player = Details ("Player", true);
		var rival = Details ("Rival", false);
		var coins = Engine.Place<GetCoins> ("Coins", g => { g.isPlayer = true; g.MoneyLabel = Label ("CoinsLabel"); });
		var rivalCoins = Engine.Place<GetCoins> ("RivalCoins", g => g.MoneyLabel = Label ("RivalCoinsLabel"));
		var playerName = Engine.Place<GetPlayerName> ("PlayerTag", g => { g.isPlayer = true; g.myLable = Label ("PlayerTagLabel"); });
		var rivalName = Engine.Place<GetPlayerName> ("RivalTag", g => { g.PlayerNames = new[] { "Dee" }; g.myLable = Label ("RivalTagLabel"); });
		var name = Engine.Place<GetName> ("Name", g => g.myLabel = Label ("NameLabel"));
		Engine.Run (0);

		Assert.Equal ("Raptor", playerCar.CarLabel.text);
		Assert.Equal (1, CarActivator.PlayerIndex);
		// Power shows the saved Raptor_Speed_New, 120, and rank 1 shows Ranks[1].
		Assert.Equal (new[] { "Ann", "Raptor", "120" }, new[] { player.PlayerName.text, player.CarName.text, player.CarPower.text });
		Assert.True (player.Ranks [1].activeSelf);
		// The rival's index is read back rather than fixed, and every rival label must agree with
		// that one index.
		int enemy = CarActivator.EnemyIndex;
		Assert.Equal (names [enemy], rivalCar.CarLabel.text);
		Assert.Equal (new[] { new[] { "Bo", "Cy" } [enemy], names [enemy], new[] { "90", "95" } [enemy] }, new[] { rival.PlayerName.text, rival.CarName.text, rival.CarPower.text });
		Assert.True (rival.Ranks [1].activeSelf);
		// Reshowing the rival keeps CurrentRank at 1.
		rival.gameObject.SetActive (false);
		rival.gameObject.SetActive (true);
		Assert.Equal (1, rival.CurrentRank);
		Assert.Equal ("300", coins.MoneyLabel.text);
		// Rival money is only bounded, from 999 up to 895589513.
		Assert.InRange (int.Parse (rivalCoins.MoneyLabel.text), 999, 895589513);
		// The rival tag takes the single name in PlayerNames, while the player tag and GetName
		// both show the saved Ann.
		Assert.Equal (new[] { "Ann", "Dee", "Ann" }, new[] { playerName.myLable.text, rivalName.myLable.text, name.myLabel.text });
	}

	[Fact]
	public void WithNoSavedNameEachScreenShowsItsDefault ()
	{
		var tag = Engine.Place<GetPlayerName> ("PlayerTag", g => { g.isPlayer = true; g.myLable = Label ("PlayerTagLabel"); });
		var name = Engine.Place<GetName> ("Name", g => g.myLabel = Label ("NameLabel"));
		var details = Engine.Place<GetCarDetails> ("Player", d => {
			d.isPlayer = true;
			d.CarNames = new[] { "Xvenom" };
			d.Ranks = new[] { Hidden ("Rank0") };
			d.PlayerName = Label ("PlayerName");
			d.CarName = Label ("PlayerCar");
			d.CarPower = Label ("PlayerPower");
		});
		Engine.Run (0);
		// The defaults are Furious Racer on the player tag, Player from GetName, and Guest with
		// power 0 on the details.
		Assert.Equal (new[] { "Furious Racer", "Player", "Guest", "0" }, new[] { tag.myLable.text, name.myLabel.text, details.PlayerName.text, details.CarPower.text });
	}

	static UpgradeCar Upgrade (string name, bool power, bool handling, bool braking)
	{
		return Engine.Place<UpgradeCar> (name, u => {
			u.isPower = power;
			u.isHandling = handling;
			u.isbraking = braking;
			u.DefaultRPM = 1000;
			u.DefaultSpeed = 100;
			// All three sliders default to 0.5. Prices, stats and sliders are saved under Xvenom
			// keys.
			u.DefaultRPMSlider = u.DefaultSpeedSlider = u.DefaultBrakeSlider = 0.5f;
			// The slider is its own object, so its value can be read after a purchase.
			u.mySlider = Engine.Place<UISlider> (name + "Slider", s => { });
			u.Pricelabel = Label (name + "Price");
			u.myButton = u.gameObject.AddComponent<UIButton> ();
			u.gameObject.AddComponent<AudioSource> ();
			u.BuySound = Clip ("Buy");
			u.NA_Sound = Clip ("NA");
		});
	}

	[Fact]
	public void UpgradesChargeTheSavedCreditsAndRaisePriceStatAndSlider ()
	{
		PlayerPrefs.SetInt ("Credits", 500);
		var credits = Engine.Place<CreditManager> ("CreditManager", c => c.CreditLabel = Label ("Credits"));
		var power = Upgrade ("Power", true, false, false);
		var handling = Upgrade ("Handling", false, true, false);
		Engine.Run (0);
		// Both prices start at 250, and placing already saved the 1000 default RPM.
		Assert.Equal (new[] { "250", "250" }, new[] { power.Pricelabel.text, handling.Pricelabel.text });
		Assert.Equal (1000, PlayerPrefs.GetFloat ("Xvenom_RPM_New"));
		// Worked: 500 credits minus 250 leaves 250, RPM goes from 1000 to 2000, the slider from
		// 0.5 to 0.6, and the next price from 250 to 450.
		power.SendMessage ("UpgradeMyCar");
		Assert.Equal ("250", credits.CreditLabel.text);
		Assert.Equal (2000, PlayerPrefs.GetFloat ("Xvenom_RPM_New"));
		Assert.Equal (0.6f, power.mySlider.value, 3);
		Assert.Equal (450, PlayerPrefs.GetInt ("Xvenom_RPMPrice"));
		// Handling charges its own 250, leaving 0, and raises speed from 100 to 200. The next try,
		// with 0 credits, plays NA.
		handling.SendMessage ("UpgradeMyCar");
		Assert.Equal (0, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (200, PlayerPrefs.GetFloat ("Xvenom_Speed_New"));
		handling.SendMessage ("UpgradeMyCar");
		Assert.Equal (new[] { "Power plays once Buy", "Handling plays once Buy", "Handling plays once NA" }, Log);
	}

	[Fact]
	public void AnUpgradeMaxedOnLoadOrByAPurchaseIsDisabledAndRefusedWhateverTheCredits ()
	{
		PlayerPrefs.SetInt ("Credits", 10000);
		// A brake slider of 0.92 already counts as maxed on load. A power slider of 0.85 does not,
		// but one purchase maxes it.
		PlayerPrefs.SetFloat ("Xvenom_Brake_New", 80);
		PlayerPrefs.SetFloat ("Xvenom_BrakeSlider", 0.92f);
		PlayerPrefs.SetFloat ("Xvenom_RPMSlider", 0.85f);
		PlayerPrefs.SetFloat ("Xvenom_RPM_New", 1000);
		Engine.Place<CreditManager> ("CreditManager", c => c.CreditLabel = Label ("Credits"));
		var brakes = Upgrade ("Brakes", false, false, true);
		var power = Upgrade ("Power", true, false, false);
		Engine.Run (0);
		// SendMessage goes straight to UpgradeMyCar, skipping the disabled-button check in
		// Program's loop, so the refusal and NA sound come from the script itself.
		brakes.SendMessage ("UpgradeMyCar");
		Assert.False (brakes.myButton.isEnabled);
		Assert.Equal (10000, PlayerPrefs.GetInt ("Credits"));
		power.SendMessage ("UpgradeMyCar");
		Assert.False (power.myButton.isEnabled);
		power.SendMessage ("UpgradeMyCar");
		// Only the one power purchase was charged: 10000 - 250 = 9750.
		Assert.Equal (9750, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (new[] { "Brakes plays once NA", "Power plays once Buy", "Power plays once NA" }, Log);
	}

	static myMission Mission (int index)
	{
		return Engine.Place<myMission> ("Mission" + index, m => {
			m.myMissionIndex = index;
			m.MissionName = "Mission" + index;
			m.MissionReward = 500;
			m.EnemyCarIndex = 3;
			m.PrizeLabel = Label ("Prize" + index);
			m.ButtonText = Label ("Text" + index);
			m.Loading = Hidden ("Loading");
			// The button and Animation sit on the mission object itself. Its button's isEnabled
			// shows whether the mission is open, and its name heads the checkmark's log line.
			m.gameObject.AddComponent<UIButton> ();
			m.gameObject.AddComponent<Animation> ();
		});
	}

	[Fact]
	public void MissionsUpToTheSavedOneOpenAndAClickSetsUpTheRace ()
	{
		PlayerPrefs.SetInt ("CurrentMission", 1);
		PlayerPrefs.SetInt ("SelectedIndex", 2);
		var mission = Mission (1);
		Assert.True (mission.GetComponent<UIButton> ().isEnabled);
		Assert.Equal (new[] { "Race Available", "500" }, new[] { mission.ButtonText.text, mission.PrizeLabel.text });
		// The checkmark plays on placement, without any frame run.
		Assert.Equal (new[] { "Mission1 plays animation CheckmarkLoop at speed 0.2" }, Log);
		mission.SendMessage ("OnClick");
		// The click fills GameManager with a Mission race at index 1, its name, and no time trial.
		Assert.Equal (new object[] { "Mission", 1, "Mission1", false }, new object[] { GameManager.GameType, GameManager.MissionIndex, GameManager.MissionName, GameManager.isTimeTrial });
		// CurrentMoney holds the reward. EnemyIndex is the mission's EnemyCarIndex, and
		// PlayerIndex is the saved SelectedIndex.
		Assert.Equal (new[] { 500, 3, 2 }, new[] { PlayerPrefs.GetInt ("CurrentMoney"), CarActivator.EnemyIndex, CarActivator.PlayerIndex });
		Assert.True (mission.Loading.activeSelf);
		// LoadLevel only records the name, so the requested level is read back from
		// loadedLevelName.
		Assert.Equal ("Track1", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoSavedMissionOnlyTheFirstIsOpenAndLaterOnesAreLocked ()
	{
		var first = Mission (0);
		var second = Mission (1);
		// The -1 default yields 0 only if the key exists, so placing the missions saved
		// CurrentMission as 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentMission", -1));
		Assert.Equal (new[] { "Race Available", "Locked" }, new[] { first.ButtonText.text, second.ButtonText.text });
		Assert.False (second.GetComponent<UIButton> ().isEnabled);
	}

	[Fact]
	public void WhatsNewShowsUntilDoneThenOpensTheMainScreens ()
	{
		var menu = Hidden ("MainMenu");
		var update = Engine.Place<GetUpdate> ("Update", g => {
			g.UpdateID = "Update2";
			g.MainContents = new[] { menu };
			g.UpdateContent = Hidden ("Notice");
			g.OrbitCamera = new GameObject ("OrbitCamera");
			g.ShowCar = Hidden ("ShowCar");
		});
		// The notice shows as soon as the screen is placed.
		Assert.True (update.UpdateContent.activeSelf);
		update.SendMessage ("DoneUpdate");
		Assert.True (update.ShowCar.activeSelf);
		// Reshowing after DoneUpdate skips the notice and orbit camera and opens the main menu.
		update.gameObject.SetActive (false);
		update.gameObject.SetActive (true);
		Assert.False (update.UpdateContent.activeSelf || update.OrbitCamera.activeSelf);
		Assert.True (menu.activeSelf);
		// ToGarage hides the car that DoneUpdate showed.
		update.SendMessage ("ToGarage");
		Assert.False (update.ShowCar.activeSelf);
	}

	[Fact]
	public void PopUpOkayHidesItsPopUp ()
	{
		var okay = Engine.Place<PopUpOkay> ("Okay", p => p.PopUp = new GameObject ("PopUp"));
		// The pop-up starts shown, so finding it hidden afterwards shows the click did it.
		okay.SendMessage ("OnClick");
		Assert.False (okay.PopUp.activeSelf);
	}
}
