/*
 * Plays the UI camera's AudioSource for any click this handler receives.
 */
using UnityEngine;

public class MainMenuEventScript : MonoBehaviour {

    public GameObject uiCamera;

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
        uiCamera.GetComponent<AudioSource>().Play();
    }
}
