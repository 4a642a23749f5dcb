/*
 * Dresses a car model when enabled, using preferences keyed by CarName. These cover the body
 * color, which indexes into Colors and sets Body's "_DiffuseColor", plus the body kit, the rim and
 * tire sets, and the spoiler. An AI car gets only a random body color. Rims and tires are four
 * parallel arrays, one per wheel, all indexed by the same choice.
 */
using UnityEngine;
[System.Serializable]

public class GetColor : MonoBehaviour
{
	public string CarName;
	public Material Body;
	public Color[] Colors;
	int ColorIndex;

	public bool isAI = false;

	public GameObject[] FL_Rims;
	public GameObject[] FR_Rims;
	public GameObject[] BL_Rims;
	public GameObject[] BR_Rims;
	int SelectedRim;

	public GameObject[] FL_Tires;
	public GameObject[] FR_Tires;
	public GameObject[] BL_Tires;
	public GameObject[] BR_Tires;
	int SelectedTire;

	public GameObject[] BodyKits;
	int SelectedKit;

	public GameObject[] Spoilers;
	int SelectedSpoiler;

	public virtual void OnEnable ()
	{
		if (!isAI) {
			if (PlayerPrefs.HasKey (CarName + "_Color")) {
				ColorIndex = PlayerPrefs.GetInt (CarName + "_Color");
				// Body is a Material reference, so the new color shows on every renderer that uses
				// this material.
				Body.SetColor ("_DiffuseColor",Colors[ColorIndex]);
			} else {
				Debug.Log ("No Color Selected");
			}

			// Key names differ in form. For a CarName of "Coupe", the color key is "Coupe_Color"
			// and the kit key is "CoupeSelectedKit", with no separator.
			if (PlayerPrefs.HasKey (CarName + "SelectedKit")) {
				SelectedKit = PlayerPrefs.GetInt (CarName + "SelectedKit");
				// Only the saved kit is switched on; the other kits keep the state they have in
				// the scene.
				BodyKits [SelectedKit].SetActive (true);
			}

			if (PlayerPrefs.HasKey (CarName + "SelectedRim")) {
				SelectedRim = PlayerPrefs.GetInt (CarName + "SelectedRim");
				// The loop is bounded by FL_Rims.Length, so the other three rim arrays need at
				// least that many entries.
				for (int i = 0; i < FL_Rims.Length; i++) {
					FL_Rims [i].SetActive (false);
					FR_Rims [i].SetActive (false);
					BL_Rims [i].SetActive (false);
					BR_Rims [i].SetActive (false);
				}
				FL_Rims [SelectedRim].SetActive (true);
				FR_Rims [SelectedRim].SetActive (true);
				BL_Rims [SelectedRim].SetActive (true);
				BR_Rims [SelectedRim].SetActive (true);
			} else {
				// With no saved rim, index 0 is shown on each wheel, and the other rims keep their
				// scene state.
				FL_Rims [0].SetActive (true);
				FR_Rims [0].SetActive (true);
				BL_Rims [0].SetActive (true);
				BR_Rims [0].SetActive (true);
			}

			if (PlayerPrefs.HasKey (CarName + "SelectedTire")) {
				SelectedTire = PlayerPrefs.GetInt (CarName + "SelectedTire");
				// As with the rims, FL_Tires.Length bounds all four tire arrays.
				for (int i = 0; i < FL_Tires.Length; i++) {
					FL_Tires [i].SetActive (false);
					FR_Tires [i].SetActive (false);
					BL_Tires [i].SetActive (false);
					BR_Tires [i].SetActive (false);
				}
				FL_Tires [SelectedTire].SetActive (true);
				FR_Tires [SelectedTire].SetActive (true);
				BL_Tires [SelectedTire].SetActive (true);
				BR_Tires [SelectedTire].SetActive (true);
			} else {
				FL_Tires [0].SetActive (true);
				FR_Tires [0].SetActive (true);
				BL_Tires [0].SetActive (true);
				BR_Tires [0].SetActive (true);
			}

			// With no saved spoiler, the spoilers are left as the scene set them.
			if (PlayerPrefs.HasKey (CarName + "SelectedSpoiler")) {
				SelectedSpoiler = PlayerPrefs.GetInt (CarName + "SelectedSpoiler");
				for (int i = 0; i < Spoilers.Length; i++) {
					Spoilers [i].SetActive (false);
				}
				Spoilers [SelectedSpoiler].SetActive (true);
			}
		} else {
			// Integer Range excludes its top, so any entry of Colors can be picked.
			Body.SetColor ("_DiffuseColor",Colors[Random.Range(0,Colors.Length)]);
		}
	}

	public virtual void Main ()
	{
	}
}
