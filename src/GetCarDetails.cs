/*
 * Fills a driver card when enabled. For the player, it reads the saved car index, the rank, the
 * name and the car's saved power. For an opponent, it uses CarActivator.EnemyIndex to pick the
 * name, car and power from the inspector arrays.
 */
using UnityEngine;
[System.Serializable]

public class GetCarDetails : MonoBehaviour
{
	public bool isPlayer=false;
	public UILabel PlayerName;
	public UILabel CarName;
	public UILabel CarPower;
	public int PlayerRank=1;
	public int EnemyRank=0;
	public int SelectedIndex;
	public int CurrentRank;
	public string[] CarNames;
	public GameObject[] Ranks;
	public string[] EnemyName;
	public int[] EnemyCarPower;

	public virtual void OnEnable ()
	{
		if (isPlayer) {
			SelectedIndex = PlayerPrefs.GetInt ("SelectedIndex");
			CurrentRank = PlayerPrefs.GetInt ("CurrentRank");
			if (PlayerPrefs.HasKey ("PlayerName")) {
				PlayerName.text = PlayerPrefs.GetString ("PlayerName");
			} else {
				PlayerName.text = "Guest";
			}
			CarName.text = CarNames [SelectedIndex];
			Ranks [CurrentRank].SetActive (true);
			// The key is built from the car's display name, so a car named "Coupe" reads
			// "Coupe_Speed_New". A missing key shows 0.
			CarPower.text = PlayerPrefs.GetFloat (CarName.text + "_Speed_New").ToString ();
		} else {
			// GetCarName sets EnemyIndex when its opponent label is enabled. If that has not run
			// yet, the previous value is used.
			SelectedIndex = CarActivator.EnemyIndex;
			// The rank goes up by one on every enable until the last of Ranks, and earlier rank
			// objects stay active.
			if (CurrentRank < Ranks.Length - 1)
				CurrentRank++;
			Ranks [CurrentRank].SetActive (true);
			CarName.text = CarNames [SelectedIndex];
			PlayerName.text = EnemyName [SelectedIndex];
			CarPower.text = EnemyCarPower [SelectedIndex].ToString ();
		}
	}

	public virtual void Main ()
	{
	}
}
