/*
 * Acts as a boost pickup. When an object tagged PlayerCar enters the trigger, the car's root
 * object and the main camera get boost messages. The pickup then hides its effect and disables its
 * collider until ResetMe restores both.
 */
using UnityEngine;
[System.Serializable]

public class CollectNos : MonoBehaviour
{
	public GameObject myEffect;

	public virtual void Start ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.collider.tag == "PlayerCar") {
			other.transform.root.gameObject.SendMessage ("boosting");
			Camera.main.SendMessage ("BoostingEffect");
			myEffect.SetActive (false);
			// Disabling the collider stops the same pickup from firing again.
			GetComponent<BoxCollider>().enabled = false;
		}
	}

	public virtual void ResetMe ()
	{
		myEffect.SetActive (true);
		GetComponent<BoxCollider>().enabled = true;
	}

	public virtual void Main ()
	{
	}
}
