using UnityEngine;
[System.Serializable]

public class MusicManager : MonoBehaviour
{
	// Kept under "Mute" (1 muted), the key CheckMute restores on every screen.
	public static bool isMute {
		get { return PlayerPrefs.GetInt ("Mute") == 1; }
		set { PlayerPrefs.SetInt ("Mute", value ? 1 : 0); }
	}

	// Sent by FindAndSet.ChangeVol while the volume slider reports its change.
	public virtual void SetVol ()
	{
		audio.volume = UISlider.current.value;
		PlayerPrefs.SetFloat ("Vol", audio.volume);
	}
}
