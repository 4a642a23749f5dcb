/*
 * Shows a car name when enabled and shares the choice through CarActivator's static indices. The
 * player gets their saved index, and an opponent gets a random index.
 */
using UnityEngine;
[System.Serializable]

public class GetCarName : MonoBehaviour
{
	public int SelectedIndex;
	public string[] CarNames;
	public UILabel CarLabel;
	public string[] EnemyCarNames;
	public bool isPlayer = false;

	public virtual void OnEnable ()
	{
		if (isPlayer) {
			SelectedIndex = PlayerPrefs.GetInt ("SelectedIndex");
			CarLabel.text = CarNames [SelectedIndex];
			CarActivator.PlayerIndex = PlayerPrefs.GetInt ("SelectedIndex");
		} else {
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to
			// EnemyCarNames.Length - 1.
			int enemyIndex = Random.Range (0,EnemyCarNames.Length);
			CarLabel.text = CarNames [enemyIndex];
			CarActivator.EnemyIndex = enemyIndex;
		}
	}

	public virtual void Main ()
	{
	}
}
