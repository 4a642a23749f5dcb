// The start: does the engine's part for the first screens. It makes the splash and runs it until it
// asks for its level, then makes the menu, and reads lines from standard input: "OBJECT MESSAGE"
// sends the message to that shown object as a click does, "wait SECONDS" runs frames.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	static void Main ()
	{
		// Place wires the fields while the object is still hidden, then shows it, so Awake and
		// OnEnable already see the ad unit ids.
		Engine.Place<AdManager> ("Interstitial Ad", a => { a.FullScreenID = "interstitial-unit"; a.RewardedID = "rewarded-unit"; });
		var background = new GameObject ("Background");
		var background2 = new GameObject ("Background2");
		background2.SetActive (false);
		Engine.Place<Splash> ("Splash", s => { s.background = background; s.background2 = background2; s.LevelName = "MainMenu"; });
		// Each pass runs one second, which is 50 frames of 0.02, and then prints. The level name
		// starts null, so the loop ends only once a script calls LoadLevel.
		while (Application.loadedLevelName == null) {
			Engine.Run (1);
			Print ();
		}

		// NewScene drops every object made so far, the splash and ad object included, and clears
		// both ad services, so the menu starts from an empty scene at time 0.
		Engine.NewScene ();
		// Components added inside the wiring wait while the object is hidden, then wake in the
		// order added when Place shows it.
		Engine.Place<MusicManager> ("MusicManager", m => {
			m.gameObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "MenuMusic" };
			m.gameObject.AddComponent<CheckMute> ();
		});
		var credits = Engine.Place<UILabel> ("Credits", l => {
			var coins = l.gameObject.AddComponent<GetCoins> ();
			coins.isPlayer = true;
			coins.MoneyLabel = l;
		});
		Engine.Place<CreditManager> ("CreditManager", c => c.CreditLabel = credits);
		Engine.Place<CarSpecs> ("CarManager", c => c.CarInUse = new[] { new GameObject ("Car1"), new GameObject ("Car2"), new GameObject ("Car3") });
		var mainMenu = new GameObject ("MainMenu");
		mainMenu.SetActive (false);
		Engine.Place<GarageBack> ("GarageBack", g => {
			// Find sees only shown objects, so CarManager must be placed above this line.
			g.CarManager = GameObject.Find ("CarManager");
			g.myContents = g.gameObject;
			g.NextContents = new[] { mainMenu };
		});
		var slider = Engine.Place<UISlider> ("PowerSlider", s => { });
		var price = Engine.Place<UILabel> ("PowerPrice", l => { });
		Engine.Place<UpgradeCar> ("UpgradePower", u => {
			u.isPower = true;
			u.DefaultRPM = 1000;
			u.DefaultRPMSlider = 0.5f;
			u.mySlider = slider;
			u.Pricelabel = price;
			u.myButton = u.gameObject.AddComponent<UIButton> ();
			u.gameObject.AddComponent<AudioSource> ();
			u.BuySound = new AudioClip { name = "Buy" };
			u.NA_Sound = new AudioClip { name = "NA" };
		});
		var noAds = new GameObject ("NoAds");
		noAds.SetActive (false);
		Engine.Place<UnityReward> ("RewardButton", r => { r.RewardedID = "rewarded-unit"; r.NoAds = noAds; });
		// Run(0) still runs one frame, so every placed script has had its Start before the first
		// prompt.
		Engine.Run (0);
		Print ();

		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			// Splitting at the last space lets a name hold spaces: "Interstitial Ad ShowBanner"
			// sends ShowBanner to the object named Interstitial Ad.
			int space = line.LastIndexOf (' ');
			string target = space < 0 ? line : line.Substring (0, space);
			string message = line.Substring (space + 1);
			var obj = GameObject.Find (target);
			// "wait 0.5" runs 25 frames, and the invariant culture means the number takes a dot.
			// An object without a UIButton gets a null isEnabled, which is not false, so it still
			// receives the message.
			if (target == "wait")
				Engine.Run (float.Parse (message, System.Globalization.CultureInfo.InvariantCulture));
			else if (obj == null)
				Console.WriteLine ("No shown object is named " + target);
			else if (obj.GetComponent<UIButton> ()?.isEnabled == false)
				Console.WriteLine (target + " is disabled");
			else
				obj.SendMessage (message);
			Print ();
		}
	}

	static void Print ()
	{
		// Only shown objects are listed, in the order they were made.
		Console.WriteLine ("labels: " + string.Join (", ", Object.FindObjectsOfType<UILabel> ().Select (l => l.name + "=" + l.text)));
		Console.WriteLine ("shown: " + string.Join (", ", Object.FindObjectsOfType<GameObject> ().Select (g => g.name)));
	}
}
