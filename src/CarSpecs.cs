/*
 * Shows one car model at a time from CarInUse, chosen by the saved "SelectedIndex" preference. On
 * enable or SelectIt, every car is hidden and the saved one is shown. fwd and Back step through
 * the list and wrap around, and Evaluate writes the current index back to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]

public class CarSpecs : MonoBehaviour
{
	public GameObject[] CarInUse;

	public int CarToSelect;

	public virtual void Awake ()
	{
		CarToSelect = PlayerPrefs.GetInt ("SelectedIndex");
	}

	public virtual void SelectIt ()
	{
		CarToSelect = PlayerPrefs.GetInt ("SelectedIndex");

		for (int i = 0; i < CarInUse.Length; i++) {
			CarInUse [i].SetActive (false);
		}
		CarInUse [CarToSelect].SetActive (true);
	}

	public virtual void OnEnable ()
	{
		CarToSelect = PlayerPrefs.GetInt ("SelectedIndex");

		for (int i = 0; i < CarInUse.Length; i++) {
			CarInUse [i].SetActive (false);
		}
		CarInUse [CarToSelect].SetActive (true);
	}

	/// <summary>
	/// Neither fwd nor Back saves the new index; Evaluate does, when the garage is left.
	/// </summary>
	public virtual void fwd ()
	{
		CarInUse [CarToSelect].SetActive (false);

		// Moving past the last car wraps to index 0. With four cars, index 3 goes to 0.
		if (CarToSelect < CarInUse.Length - 1) {
			CarToSelect++;
		} else if (CarToSelect == CarInUse.Length - 1) {
			CarToSelect = 0;
		}

		CarInUse [CarToSelect].SetActive (true);
	}

	public virtual void Back ()
	{
		CarInUse [CarToSelect].SetActive (false);

		// Stepping back from index 0 wraps to the last car, which is index 3 when there are four
		// cars.
		if (CarToSelect > 0) {
			CarToSelect--;
		} else if (CarToSelect == 0) {
			CarToSelect = CarInUse.Length - 1;
		}

		CarInUse [CarToSelect].SetActive (true);
	}

	public virtual void Evaluate ()
	{
		PlayerPrefs.SetInt ("SelectedIndex", CarToSelect);
	}

	public virtual void Main ()
	{
	}
}
