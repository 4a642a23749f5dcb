/*
 * Each time it is enabled, waits 1.3 scaled seconds, then sets Time.timeScale to zero, pausing
 * scaled time.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeScaleCheck : MonoBehaviour {
    public TimeScaleCheck() {
    }
    public virtual void OnEnable() {
        StartCoroutine(Freeze());
    }
    public virtual System.Collections.IEnumerator Freeze() {
        yield return new WaitForSeconds(1.3f);
        Time.timeScale = 0;
    }
}
