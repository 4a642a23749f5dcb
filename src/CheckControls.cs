/*
 * Lays out the on-screen controls from the "Controls" preference when enabled. "Tilt" hides every
 * LeftRight object; any other value shows them and moves the brake pedal to BrakePedalRight's
 * position.
 */
using UnityEngine;
[System.Serializable]

public class CheckControls : MonoBehaviour
{
	public GameObject[] LeftRight;
	public GameObject BrakePedal;
	public GameObject BrakePedalRight;
	public Vector3 defaultPos;

	public virtual void OnEnable ()
	{
		// With no saved key nothing is changed, so the scene's own layout stays.
		if (PlayerPrefs.HasKey ("Controls")) {
			if (PlayerPrefs.GetString ("Controls") == "Tilt") {
				for (int i = 0; i < LeftRight.Length; i++) {
					LeftRight [i].SetActive (false);
				}
			} else {
				for (int i = 0; i < LeftRight.Length; i++) {
					LeftRight [i].SetActive (true);
				}
				BrakePedal.transform.position = BrakePedalRight.transform.position;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
