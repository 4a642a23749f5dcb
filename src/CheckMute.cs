/*
 * Applies saved audio settings in Awake to the object named MusicManager. The "Mute" preference
 * sets muting. Then menu scenes apply the saved volume, while gameplay scenes switch to RaceClip
 * and play it.
 */
using UnityEngine;
[System.Serializable]

public class CheckMute : MonoBehaviour
{
	public float myVol = 1;
	public bool isGameplay = false;
	public GameObject musicManager;
	public AudioClip RaceClip;

	public virtual void Awake ()
	{
		musicManager = GameObject.Find ("MusicManager");
		if (PlayerPrefs.HasKey ("Mute")) {
			if (PlayerPrefs.GetInt ("Mute") == 1) {
				musicManager.audio.mute = true;
			} else {
				musicManager.audio.mute = false;
			}
		}

		if (!isGameplay) {
			if (PlayerPrefs.HasKey ("Vol")) {
				myVol = PlayerPrefs.GetFloat ("Vol");
				musicManager.audio.volume = myVol;
			} else {
				// On first run, full volume is stored and myVol's default of 1 is applied.
				PlayerPrefs.SetFloat ("Vol", 1);
				musicManager.audio.volume = myVol;
			}
		} else {
			musicManager.audio.clip = RaceClip;
			musicManager.audio.Play ();
		}
	}

	public virtual void Main ()
	{
	}
}
