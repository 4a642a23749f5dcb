/*
 * A nitrous button driven by a UI fill bar: clicks toggle boosting only above 0.11 fill. While
 * boosting, Update drains the bar, and start or stop is sent by SendMessage to the Player-tagged
 * car.
 */
using System;
using UnityEngine;

[Serializable]
public class NosButton : MonoBehaviour {
	public bool isBoosting;
	
	public GameObject PlayerCar;
	
	public UISprite fillBar;
	
	public bool isAvailable;
	
	public float boostAmount;
	
	public AudioClip boostSound;
	
	public AudioClip boostSoundNA;
	
	public virtual void  Start (){
		PlayerCar = GameObject.FindWithTag("Player");
	}
	
	public virtual void  Update (){
		boostAmount = fillBar.fillAmount;
		if((fillBar.fillAmount > 0.11f)) {
			isAvailable = true;
		}
		else {
			isAvailable = false;
		}
		if(isBoosting) {
			// Drains a quarter of a full bar per second, so from 1.0 a boost lasts about 3.6
			// seconds before reaching 0.11.
			fillBar.fillAmount = fillBar.fillAmount - 0.25f * Time.deltaTime;
			if((fillBar.fillAmount < 0.11f)) {
				isAvailable = false;
				PlayerCar.SendMessage("Noboosting");
				isBoosting = false;
			}
		}
	}
	
	public virtual void  OnClick (){
		if(isAvailable) {
			if(!isBoosting) {
				GetComponent<AudioSource>().PlayOneShot( boostSound);
				PlayerCar.SendMessage("boosting");
				isBoosting = true;
			}
			else {
				GetComponent<AudioSource>().Stop();
				PlayerCar.SendMessage("Noboosting");
				isBoosting = false;
			}
		}
		else {
			GetComponent<AudioSource>().PlayOneShot( boostSoundNA);
		}
	}
}
