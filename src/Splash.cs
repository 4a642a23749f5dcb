/*
 * Runs a timed splash sequence: a coroutine waits five seconds, swaps the first background for the
 * second, waits three more seconds, then loads the scene named by LevelName asynchronously.
 */
using System;
using UnityEngine;

[Serializable]
public class Splash : MonoBehaviour {
    public GameObject background;
    public GameObject background2;
    public string LevelName="";
    public GameObject FullScreenAd;
    public virtual void Awake() {
        FullScreenAd = GameObject.Find("Interstitial Ad");
    }
    public virtual void Start() {
        StartCoroutine(Show());
    }
    public virtual System.Collections.IEnumerator Show() {
        yield return new WaitForSeconds(3);
        yield return new WaitForSeconds(2);
        // Both backgrounds must be assigned, or this step throws and the scene never loads.
        background.SetActive(false);
        background2.SetActive(true);
        yield return new WaitForSeconds(2);
        yield return new WaitForSeconds(1);
        yield return Application.LoadLevelAsync(LevelName);
    }
}
