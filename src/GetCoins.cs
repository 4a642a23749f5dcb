/*
 * Shows the player's saved "Credits" when enabled, or a random amount for an opponent.
 */
using UnityEngine;
[System.Serializable]

public class GetCoins : MonoBehaviour
{
	public UILabel MoneyLabel;
	public int TotalCredit;
	public bool isPlayer=false;

	public virtual void OnEnable ()
	{
		if (isPlayer) {
			TotalCredit = PlayerPrefs.GetInt ("Credits");
			MoneyLabel.text = TotalCredit.ToString ();
		} else {
			// The integer Range excludes its top, so the amount runs from 999 up to 895589513.
			TotalCredit = Random.Range(999,895589514);
			MoneyLabel.text = TotalCredit.ToString();
		}
	}

	public virtual void Main ()
	{
	}
}
