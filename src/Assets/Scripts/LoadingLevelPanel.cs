/*
 * Spins the attached loading sprite while it is visible and loads the GamePlay scene after five
 * seconds.
 */
using UnityEngine;

public class LoadingLevelPanel : MonoBehaviour {
    private float loadTime = 0;
    private dfTextureSprite _textureSprite;

	// Use this for initialization
	public void Start () {
        _textureSprite = GetComponent<dfTextureSprite>();
	}
	
	// Update is called once per frame
	void Update () {
        if (_textureSprite != null && _textureSprite.IsVisible) {
            // Forcing timeScale back to 1 lets Time.deltaTime advance, so the countdown ends even
            // after a pause.
            GameStatus.Resume();
            // The angle added each frame grows with loadTime, so the spin speeds up.
            _textureSprite.transform.Rotate(new Vector3(0, 0, loadTime));

            loadTime += Time.deltaTime;

            if (loadTime > 5f) {
                loadTime = 0f;
                GameStatus.CurrentScreen = GameScreen.GamePlay;
                Application.LoadLevel("GamePlay");
            }
        }
    }
}
