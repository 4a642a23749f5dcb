/*
 * Hides the assigned pop-up object whenever its OnClick is called.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpOkay : MonoBehaviour {
	public GameObject PopUp;
	public virtual void  OnClick (){
		PopUp.SetActive( false);
	}
}
