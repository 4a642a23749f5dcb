/*
 * Sets a driver name label when enabled. The player gets their saved name, or "Furious Racer" when
 * none is stored. An opponent gets a random entry of PlayerNames.
 */
using UnityEngine;
[System.Serializable]

public class GetPlayerName : MonoBehaviour
{
	public UILabel myLable;
	public bool isPlayer=false;
	public string[] PlayerNames;
	
	public virtual void Start ()
	{
	}

	public virtual void OnEnable ()
	{
		if (isPlayer) {
			if (!PlayerPrefs.HasKey ("PlayerName")) {
				myLable.text = "Furious Racer";
			} else {
				myLable.text = PlayerPrefs.GetString ("PlayerName");
			}
		} else {
			// The integer Range excludes PlayerNames.Length, so every entry can be picked and the
			// index never runs past the end.
			myLable.text = PlayerNames[Random.Range (0,PlayerNames.Length)];
		}
	}

	public virtual void Main ()
	{
	}
}
