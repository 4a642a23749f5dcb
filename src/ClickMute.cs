/*
 * Toggles music muting on click. It keeps the UI toggle, myVal and the shared static
 * MusicManager.isMute in step, so other scenes see the same state.
 */
using UnityEngine;
[System.Serializable]

public class ClickMute : MonoBehaviour
{
	public UIToggle toggle;
	public MusicManager musicManager;
	public bool myVal;

	public virtual void Awake ()
	{
		musicManager = GameObject.Find ("MusicManager").GetComponent<MusicManager> ();
	}

	public virtual void Start ()
	{
		// The toggle means sound is on, so it is checked only when the music is not muted.
		if (MusicManager.isMute) {
			toggle.value = false;
			myVal = false;
		} else {
			toggle.value = true;
			myVal = true;
		}
	}

	public virtual void OnClick ()
	{
		// A true myVal means sound is on, so this click mutes it.
		if (myVal) {
				Debug.Log ("Checked");
				musicManager.audio.mute = true;
				myVal = false;
				MusicManager.isMute = true;
		} else {
				musicManager.audio.mute = false;
				MusicManager.isMute = false;
				myVal = true;
		}
	}

	public virtual void Main ()
	{
	}
}
