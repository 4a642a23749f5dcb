/*
 * Shows the update screen on enable until a PlayerPrefs key named by UpdateID exists. After that
 * it shows the main contents and hides the orbit camera. DoneUpdate stores the key and shows the
 * car, and ToGarage later restores the main contents.
 */
using System;
using UnityEngine;

[Serializable]
public class GetUpdate : MonoBehaviour {
	public GameObject[] MainContents;
	public string UpdateID;
	public GameObject UpdateContent;
	public GameObject OrbitCamera;
	public GameObject ShowCar;
	public virtual void  OnEnable (){
		// Only the key's presence marks the update as done, and the stored "Done" value is never
		// read.
		if(!PlayerPrefs.HasKey( UpdateID)) {
			UpdateContent.SetActive( true);
		}
		else {
			UpdateContent.SetActive( false);
			for (var i=0; i < MainContents.Length; i++){
				MainContents[i].SetActive( true);
			}
			OrbitCamera.SetActive( false);
		}
	}
	
	public virtual void  DoneUpdate (){
		PlayerPrefs.SetString( UpdateID, "Done");
		ShowCar.SetActive( true);
		UpdateContent.SetActive( false);
	}
	
	public virtual void  ToGarage (){
		for (var i=0; i < MainContents.Length; i++){
			MainContents[i].SetActive( true);
		}
		OrbitCamera.SetActive( false);
		ShowCar.SetActive( false);
	}
}
