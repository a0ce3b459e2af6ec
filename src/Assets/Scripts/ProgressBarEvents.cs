/*
 * Whenever the bar's value changes, sets the volume of every AudioSource found in the scene to
 * that value.
 */
using UnityEngine;

public class ProgressBarEvents : MonoBehaviour {
    public void OnValueChanged(dfControl control, float value) {
        AudioSource[] sources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in sources) {
            source.GetComponent<AudioSource>().volume = control.GetComponent<dfProgressBar>().Value;
        }
    }
}
