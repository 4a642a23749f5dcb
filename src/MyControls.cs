/*
 * Syncs a control-type toggle and the shared steering setting with the PlayerPrefs "Controls" key,
 * restoring them when enabled and saving them on click.
 */
using UnityEngine;

public class MyControls : MonoBehaviour {


	public bool isTilt = false;
	public bool isButton = false;
	public UIToggle myToggle;
	public RCC_Settings mySettings;

	void OnEnable(){
		//Select control type toggles
		if (PlayerPrefs.HasKey("Controls")){
			if (PlayerPrefs.GetString("Controls")=="Tilt"){
				if(isTilt){
					myToggle.value = true;
					mySettings.useAccelerometerForSteering = true;
				}
			}else{
				// Any saved value other than "Tilt" counts as buttons.
				if(isButton){
					myToggle.value = true;
					mySettings.useAccelerometerForSteering = false;
				}
			}
		}else{
			// With no saved choice, buttons become the stored default, so only a tilt toggle is
			// switched off.
			PlayerPrefs.SetString("Controls","Buttons");
			mySettings.useAccelerometerForSteering = false;
			if (isTilt){
				myToggle.value = false;
			}else{
				myToggle.value = true;
			}
		}
	}

	void OnClick(){
		if(isTilt){
			PlayerPrefs.SetString("Controls","Tilt");
			mySettings.useAccelerometerForSteering = true;
			myToggle.value = true;
		}else{
			// Any instance without isTilt saves buttons.
			PlayerPrefs.SetString("Controls","Buttons");
			mySettings.useAccelerometerForSteering = false;
			myToggle.value = true;
		}
	}

}
