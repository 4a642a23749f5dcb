/*
 * Drives one upgrade button for one car stat, chosen by flags. Start loads the stat, slider
 * position and price from PlayerPrefs under keys prefixed with CarName, or seeds them from
 * inspector values on first run, then checks the maxed state. UpgradeMyCar spends credits, doubles
 * the stat, moves the slider up one step, raises the price and saves all of it. CheckMaxed
 * disables the button once the slider reaches its limit.
 */
using System;
using UnityEngine;

[Serializable]
public class UpgradeCar : MonoBehaviour {
  // The car feature to upgrade
  public bool isPower;
  public bool isHandling;
  public bool isbraking;
  // The total money the user has
  public int TotalCredits;
  public GameObject creditManager;
  // Upgrade Price Variables
  public int UpgradePrice;
  public UILabel Pricelabel;
  // Loading Car Data
  public string CarName="Xvenom";
  /// <summary>
  /// Inspector values only seed the first run; once keys exist, saved values replace them.
  /// </summary>
  public float DefaultRPM;
  public float DefaultSpeed;
  public float DefaultBrake;
  public UISlider mySlider;
  public bool Maxed;
  public UIButton myButton;
  public float DefaultRPMSlider;
  public float DefaultSpeedSlider;
  public float DefaultBrakeSlider;
  // Sounds
  public AudioClip BuySound;
  public AudioClip NA_Sound;
  public virtual void Start() {
    creditManager = GameObject.Find("CreditManager");
    TotalCredits = PlayerPrefs.GetInt("Credits");
    if (isPower) {
      // The stat key decides whether saved data exists; the slider value is read from its own key
      // alongside it.
      if (PlayerPrefs.HasKey(CarName + "_RPM_New")) {
        DefaultRPM = PlayerPrefs.GetFloat(CarName + "_RPM_New");
        DefaultRPMSlider = PlayerPrefs.GetFloat(CarName + "_RPMSlider");
        mySlider.value = DefaultRPMSlider;
      } else {
        PlayerPrefs.SetFloat(CarName + "_RPM_New", DefaultRPM);
        PlayerPrefs.SetFloat(CarName + "_RPMSlider", DefaultRPMSlider);
        mySlider.value = DefaultRPMSlider;
      }
      
      // Runs after the slider is set so a saved slider already at the limit disables the button on
      // load.
      CheckMaxed();
      // Setting Up The Upgrade Price
      if (PlayerPrefs.HasKey(CarName + "_RPMPrice")) {
        UpgradePrice = PlayerPrefs.GetInt(CarName + "_RPMPrice");
        Pricelabel.text = UpgradePrice.ToString();
      } else {
        UpgradePrice = 250;
        Pricelabel.text = UpgradePrice.ToString();
        PlayerPrefs.SetInt(CarName + "_RPMPrice", UpgradePrice);
      }
    } else if (isHandling) {
      if (PlayerPrefs.HasKey(CarName + "_Speed_New")) {
        DefaultSpeed = PlayerPrefs.GetFloat(CarName + "_Speed_New");
        DefaultSpeedSlider = PlayerPrefs.GetFloat(CarName + "_SpeedSlider");
        mySlider.value = DefaultSpeedSlider;
      } else {
        PlayerPrefs.SetFloat(CarName + "_Speed_New", DefaultSpeed);
        PlayerPrefs.SetFloat(CarName + "_SpeedSlider", DefaultSpeedSlider);
        mySlider.value = DefaultSpeedSlider;
      }
      CheckMaxed();
      // Setting Up The Upgrade Price
      if (PlayerPrefs.HasKey(CarName + "_SpeedPrice")) {
        UpgradePrice = PlayerPrefs.GetInt(CarName + "_SpeedPrice");
        Pricelabel.text = UpgradePrice.ToString();
      } else {
        UpgradePrice = 250;
        Pricelabel.text = UpgradePrice.ToString();
        PlayerPrefs.SetInt(CarName + "_SpeedPrice", UpgradePrice);
      }
    } else if (isbraking) {
      if (PlayerPrefs.HasKey(CarName + "_Brake_New")) {
        DefaultBrake = PlayerPrefs.GetFloat(CarName + "_Brake_New");
        DefaultBrakeSlider = PlayerPrefs.GetFloat(CarName + "_BrakeSlider");
        mySlider.value = DefaultBrakeSlider;
      } else {
        PlayerPrefs.SetFloat(CarName + "_Brake_New", DefaultBrake);
        PlayerPrefs.SetFloat(CarName + "_BrakeSlider", DefaultBrakeSlider);
        mySlider.value = DefaultBrakeSlider;
      }
      CheckMaxed();
      // Setting Up The Upgrade Price
      if (PlayerPrefs.HasKey(CarName + "_BrakePrice")) {
        UpgradePrice = PlayerPrefs.GetInt(CarName + "_BrakePrice");
        Pricelabel.text = UpgradePrice.ToString();
      } else {
        UpgradePrice = 250;
        Pricelabel.text = UpgradePrice.ToString();
        PlayerPrefs.SetInt(CarName + "_BrakePrice", UpgradePrice);
      }
    }
  }
  public virtual void UpgradeMyCar() {
    TotalCredits = PlayerPrefs.GetInt("Credits");
    if (isPower) {
      // Needs credits at least equal to the price and no max; otherwise only NA_Sound plays and
      // nothing changes, e.g. 200 credits against a price of 250.
      if (TotalCredits >= UpgradePrice && !Maxed) {
        // The new balance is saved before CreditManager is told to update.
        PlayerPrefs.SetInt("Credits", TotalCredits - UpgradePrice);
        creditManager.GetComponent<CreditManager>().UpdateCredits();
        // Doubles the stat at each purchase: 1000, then 2000, then 4000.
        DefaultRPM = DefaultRPM + DefaultRPM;
        PlayerPrefs.SetFloat(CarName + "_RPM_New", DefaultRPM);
        // Steps of 0.1 from a seed of 0.5 give 0.6, 0.7, 0.8, 0.9, 1.0, and only the last reaches
        // the limit.
        DefaultRPMSlider = DefaultRPMSlider + 0.1f;
        PlayerPrefs.SetFloat(CarName + "_RPMSlider", DefaultRPMSlider);
        mySlider.value = DefaultRPMSlider;
        CheckMaxed();
        // The price rises after the purchase, including the one that maxes the stat.
        UpgradePrice = UpgradePrice +  200;
        PlayerPrefs.SetInt(CarName + "_RPMPrice", UpgradePrice);
        // Sounds play through the AudioSource on this GameObject.
        audio.PlayOneShot(BuySound);
      } else {
        audio.PlayOneShot(NA_Sound);
      }
    } else {
      // Same steps as the power branch, using the Speed keys.
      if (isHandling) {
        if (TotalCredits >= UpgradePrice && !Maxed) {
          PlayerPrefs.SetInt("Credits", TotalCredits - UpgradePrice);
          creditManager.GetComponent<CreditManager>().UpdateCredits();
          DefaultSpeed = DefaultSpeed + DefaultSpeed;
          PlayerPrefs.SetFloat(CarName + "_Speed_New", DefaultSpeed);
          DefaultSpeedSlider = DefaultSpeedSlider + 0.1f;
          PlayerPrefs.SetFloat(CarName + "_SpeedSlider", DefaultSpeedSlider);
          mySlider.value = DefaultSpeedSlider;
          CheckMaxed();
          UpgradePrice = UpgradePrice +  200;
          PlayerPrefs.SetInt(CarName + "_SpeedPrice", UpgradePrice);
          audio.PlayOneShot(BuySound);
        } else {
          audio.PlayOneShot(NA_Sound);
        }
      } else {
        // Same steps again, using the Brake keys.
        if (isbraking) {
          if (TotalCredits >= UpgradePrice && !Maxed) {
            PlayerPrefs.SetInt("Credits", TotalCredits - UpgradePrice);
            creditManager.GetComponent<CreditManager>().UpdateCredits();
            DefaultBrake = DefaultBrake + DefaultBrake;
            PlayerPrefs.SetFloat(CarName + "_Brake_New", DefaultBrake);
            DefaultBrakeSlider = DefaultBrakeSlider + 0.1f;
            PlayerPrefs.SetFloat(CarName + "_BrakeSlider", DefaultBrakeSlider);
            mySlider.value = DefaultBrakeSlider;
            CheckMaxed();
            UpgradePrice = UpgradePrice +  200;
            PlayerPrefs.SetInt(CarName + "_BrakePrice", UpgradePrice);
            audio.PlayOneShot(BuySound);
          } else {
            audio.PlayOneShot(NA_Sound);
          }
        }
      }
    }
  }
  /// <summary>
  /// The maxed state is decided from the slider value, at load time and after each purchase.
  /// </summary>
  void CheckMaxed() {
    // The negated test sets Maxed for any value of 0.92 or more; 0.9 leaves the button on, 1.0
    // disables it, and nothing here turns it back on.
    if (!(mySlider.value < 0.92f)) {
      Maxed = true;
      myButton.isEnabled = false;
    }
  }
}
