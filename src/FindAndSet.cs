/*
 * Sends a SetVol message to the MusicManager object each time ChangeVol is called.
 */
using UnityEngine;
[System.Serializable]

public class FindAndSet : MonoBehaviour
{
	public GameObject musicManager;

	public virtual void Awake ()
	{
		musicManager = GameObject.Find ("MusicManager");
	}

	public virtual void ChangeVol ()
	{
		// If the earlier lookup found nothing, it is retried here, and SetVol is sent only on a
		// later call.
		if (musicManager == null) {
			musicManager = GameObject.Find ("MusicManager");
		} else {
			musicManager.SendMessage ("SetVol");
		}
	}

	public virtual void Main ()
	{
	}
}
