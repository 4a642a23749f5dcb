/*
 * Shows the saved player name on Start. It shows "Player" when none is saved, because GetString
 * then returns an empty string.
 */
using UnityEngine;
[System.Serializable]

public class GetName : MonoBehaviour
{
	public UILabel myLabel;

	public virtual void Start ()
	{
		myLabel.text = PlayerPrefs.GetString("PlayerName");
		if (myLabel.text == string.Empty) {
			myLabel.text = "Player";
		}
	}

	public virtual void Main ()
	{
	}
}
