/*
 * Drives one mission button: when enabled, it reads saved progress from PlayerPrefs to lock or
 * unlock itself and show the reward. When clicked, it passes the mission settings to GameManager
 * and CarActivator static fields and loads the race scene.
 */
using UnityEngine;
[System.Serializable]
public class myMission: MonoBehaviour{
	
	public int myMissionIndex;
	
	public string MissionName;
	public int MissionReward;
	
	public UILabel PrizeLabel;
	public UILabel ButtonText;
	
	public int EnemyCarIndex;
	public bool isAvailable;
	/// <summary>
	/// Stays 0 when no saved key exists and is then stored as 0, so index 0 is unlocked on first
	/// run.
	/// </summary>
	private int CurrentMission;	
	
	public string GameType;
	
	public myMission(){
		GameType="Mission";
		LevelName="Track1";
	}
	public GameObject Loading;
	
	public string LevelName;
	
	public virtual void OnEnable(){
		
		if (PlayerPrefs.HasKey(MissionName)){
			if (PlayerPrefs.GetString(MissionName)=="Win"){
				isAvailable=true;
			}
		}
		
		if (PlayerPrefs.HasKey("CurrentMission")){
			CurrentMission=PlayerPrefs.GetInt("CurrentMission");	
		}
		else{
			PlayerPrefs.SetInt("CurrentMission",CurrentMission);
		}
		
		// Missions at or below the saved progress unlock; for example, progress 2 enables indices
		// 0, 1 and 2.
		if (CurrentMission>=myMissionIndex){
			GetComponent<UIButton>().isEnabled=true;
			ButtonText.text="Race Available";
		}
		else{
			GetComponent<UIButton>().isEnabled=false;
			ButtonText.text="Locked";
		}
		
		PrizeLabel.text=MissionReward.ToString();
		
		// Only the mission matching the saved progress plays the checkmark loop, slowed to 0.2
		// speed.
		if (CurrentMission==myMissionIndex){
			animation["CheckmarkLoop"].speed=0.2f;
			animation.Play("CheckmarkLoop");
		}
	}
	
	public virtual void OnClick(){
		GameManager.GameType=GameType;
		GameManager.MissionIndex=myMissionIndex;
		GameManager.MissionName=MissionName;
		GameManager.isTimeTrial=false;
		
		// Replaces the stored CurrentMoney with this mission's reward.
		PlayerPrefs.SetInt("CurrentMoney",MissionReward);
		CarActivator.EnemyIndex=EnemyCarIndex;
		CarActivator.PlayerIndex=PlayerPrefs.GetInt("SelectedIndex");
		
		Loading.SetActive(true);
		Application.LoadLevel(LevelName);
	}
}
