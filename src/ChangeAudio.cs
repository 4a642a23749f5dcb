/*
 * Swaps the music manager's clip to MenuClip and restarts playback when the object is clicked. The
 * manager object is found by name in Awake.
 */
using UnityEngine;
[System.Serializable]

public class ChangeAudio : MonoBehaviour
{
	public GameObject musicManager;
	public AudioClip MenuClip;

	public virtual void Awake ()
	{
		musicManager = GameObject.Find ("MusicManager");
	}

	public virtual void OnClick ()
	{
		musicManager.audio.clip = MenuClip;
		musicManager.audio.Play ();
	}

	public virtual void Main ()
	{
	}
}
