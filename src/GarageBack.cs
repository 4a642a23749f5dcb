/*
 * Leaves the garage on click: it sends Evaluate to CarManager, then shows every NextContents
 * object and hides myContents.
 */
using UnityEngine;
[System.Serializable]

public class GarageBack : MonoBehaviour
{
	public GameObject CarManager;
	public GameObject myContents;
	public GameObject[] NextContents;

	public virtual void Start ()
	{
	}

	public virtual void OnClick ()
	{
		CarManager.SendMessage ("Evaluate");
	
		for (int i = 0; i < NextContents.Length; i++) {
			NextContents [i].SetActive (true);
		}
		myContents.SetActive (false);
	}

	public virtual void Main ()
	{
	}
}
