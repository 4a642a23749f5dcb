/*
 * Checks the race controls: the scheme toggles, the screen that reads the saved scheme, the NOS
 * button and pickup, the handbrake HUD and the pause screen's time stop. Receiver records the
 * boost messages that the car and camera get, so a test can see what SendMessage delivered. The
 * timing checks count on Engine.Run's 0.02-second frames at timeScale 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
	// What the player's car and the camera receive.
	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// These handlers are private; Engine.Call searches non-public methods too, so SendMessage
		/// still reaches them.
		/// </summary>
		public List<string> got = new List<string> ();
		void boosting () { got.Add ("boosting"); }
		void Noboosting () { got.Add ("Noboosting"); }
		void BoostingEffect () { got.Add ("BoostingEffect"); }
	}

	[Fact]
	public void ControlTogglesSaveTheSchemeAndSetSteeringButtonsOnTheFirstRun ()
	{
		// Both toggles share one settings object. It starts true, so the test can see the
		// first-run default turn it off.
		var settings = new RCC_Settings { useAccelerometerForSteering = true };
		// The UIToggle is added inside the wiring, so it exists before this toggle's Awake and
		// OnEnable run.
		MyControls Toggle (string name, bool tilt) => Engine.Place<MyControls> (name, c => {
			c.isTilt = tilt;
			c.isButton = !tilt;
			c.mySettings = settings;
			c.myToggle = c.gameObject.AddComponent<UIToggle> ();
		});
		var buttons = Toggle ("Buttons", false);
		var tilt = Toggle ("Tilt", true);
		// Placing both toggles already saves Buttons and sets them, without any frame run.
		Assert.Equal ("Buttons", PlayerPrefs.GetString ("Controls"));
		Assert.False (tilt.myToggle.value);
		Assert.True (buttons.myToggle.value);
		Assert.False (settings.useAccelerometerForSteering);
		tilt.SendMessage ("OnClick");
		Assert.Equal ("Tilt", PlayerPrefs.GetString ("Controls"));
		Assert.True (settings.useAccelerometerForSteering);
		buttons.SendMessage ("OnClick");
		Assert.Equal ("Buttons", PlayerPrefs.GetString ("Controls"));
		Assert.False (settings.useAccelerometerForSteering);
	}

	[Fact]
	public void RaceControlsHideTheArrowsForTiltAndShowThemAndMoveTheBrakeForButtons ()
	{
		PlayerPrefs.SetString ("Controls", "Tilt");
		var arrows = new[] { new GameObject ("Left"), new GameObject ("Right") };
		var rightSpot = new GameObject ("BrakeRight");
		rightSpot.transform.position = new Vector3 (5, 1, 0);
		var check = Engine.Place<CheckControls> ("Controls", c => {
			c.LeftRight = arrows;
			c.BrakePedal = new GameObject ("Brake");
			c.BrakePedalRight = rightSpot;
		});
		Assert.False (arrows [0].activeSelf || arrows [1].activeSelf);
		// While Tilt is saved, the brake keeps the zero vector it was made with.
		Assert.Equal (new Vector3 (), check.BrakePedal.transform.position);
		PlayerPrefs.SetString ("Controls", "Buttons");
		// Hiding and reshowing runs OnEnable again (Awake runs only once). That rereads Controls,
		// which now shows the arrows and moves the brake to BrakeRight's position.
		check.gameObject.SetActive (false);
		check.gameObject.SetActive (true);
		Assert.True (arrows [0].activeSelf && arrows [1].activeSelf);
		Assert.Equal (new Vector3 (5, 1, 0), check.BrakePedal.transform.position);
	}

	[Fact]
	public void NosBoostsDrainsTheBarAndStopsAtItsCutoff ()
	{
		var car = Engine.Place<Receiver> ("PlayerCar", r => r.tag = "Player");
		var nos = Engine.Place<NosButton> ("Nos", n => {
			n.fillBar = Engine.Place<UISprite> ("NosBar", s => { });
			n.gameObject.AddComponent<AudioSource> ();
			n.boostSound = Clip ("Boost");
			n.boostSoundNA = Clip ("NoBoost");
		});
		Engine.Run (0);
		nos.SendMessage ("OnClick");
		// Run(3) is 150 frames. By then the car has got boosting once and the bar has drained to
		// between 0.2 and 0.3. Fifty more frames pass the cutoff and send Noboosting.
		Engine.Run (3);
		Assert.Equal (new[] { "boosting" }, car.got);
		Assert.InRange (nos.fillBar.fillAmount, 0.2f, 0.3f);
		Engine.Run (1);
		Assert.Equal (new[] { "boosting", "Noboosting" }, car.got);
		// A click after the cutoff plays the no-boost clip instead.
		nos.SendMessage ("OnClick");
		Assert.Equal (new[] { "Nos plays once Boost", "Nos plays once NoBoost" }, Log);
	}

	[Fact]
	public void NosPickupBoostsThePlayersCarAndHidesUntilReset ()
	{
		var car = Engine.Place<Receiver> ("PlayerCar", r => { });
		// The collider sits on a child of the car, and the car at the transform root is what gets
		// boosting. The camera is found by its MainCamera tag and gets BoostingEffect.
		var body = Engine.Place<BoxCollider> ("Body", b => { b.tag = "PlayerCar"; b.transform.parent = car.transform; });
		var camera = Engine.Place<Receiver> ("Camera", r => { r.tag = "MainCamera"; r.gameObject.AddComponent<Camera> (); });
		var pickup = Engine.Place<CollectNos> ("NosPickup", c => { c.myEffect = new GameObject ("Effect"); c.gameObject.AddComponent<BoxCollider> (); });
		// The collider reaches OnTriggerEnter because Engine.Call passes SendMessage's argument to
		// a one-parameter method.
		pickup.SendMessage ("OnTriggerEnter", body);
		Assert.Equal (new[] { "boosting" }, car.got);
		Assert.Equal (new[] { "BoostingEffect" }, camera.got);
		Assert.False (pickup.myEffect.activeSelf || pickup.GetComponent<BoxCollider> ().enabled);
		pickup.SendMessage ("ResetMe");
		Assert.True (pickup.myEffect.activeSelf && pickup.GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void HandbrakeHudPlaysForwardOnPressAndBackAtDoubleSpeedOnRelease ()
	{
		var hud = Engine.Place<HandbrakeHUD> ("Handbrake", h => h.gameObject.AddComponent<Animation> ());
		hud.SendMessage ("OnPress", true);
		hud.SendMessage ("OnPress", false);
		// Release leaves the clip at normalizedTime 1 with speed -2, so it plays back from the end
		// at double speed.
		Assert.Equal (1, hud.animation ["HandbrakeHUD"].normalizedTime);
		Assert.Equal (new[] { "Handbrake plays animation HandbrakeHUD at speed 1", "Handbrake plays animation HandbrakeHUD at speed -2" }, Log);
	}

	[Fact]
	public void PauseStopsTime1Point3SecondsAfterItIsShown ()
	{
		Engine.Place<TimeScaleCheck> ("Pause", t => { });
		// 1.2 seconds is 60 frames, and time still runs. Ten more frames pass 1.3 seconds, and
		// timeScale drops to 0.
		Engine.Run (1.2f);
		Assert.Equal (1, Time.timeScale);
		Engine.Run (0.2f);
		Assert.Equal (0, Time.timeScale);
	}
}
