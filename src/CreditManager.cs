using UnityEngine;
[System.Serializable]

public class CreditManager : MonoBehaviour
{
	public UILabel CreditLabel;

	public virtual void UpdateCredits ()
	{
		CreditLabel.text = PlayerPrefs.GetInt ("Credits").ToString ();
	}

	// The rewarded video's payout: 20 credits, as the Unity Ads path pays.
	public virtual void AddReward ()
	{
		PlayerPrefs.SetInt ("Credits", PlayerPrefs.GetInt ("Credits") + 20);
		UpdateCredits ();
	}
}
