using UnityEngine;

public class PauseController : SingletonMonoBehaviour<PauseController> {

    public GameObject pauseCanvas;

	private float originalTimeScale;

	// Bind to the pause button.
	public void Pause() {
		// The scale is saved so that Resume restores the previous scale rather than 1.
		originalTimeScale = Time.timeScale;
        pauseCanvas.SetActive(true);

		Time.timeScale = 0;
		// Audio is paused too, because a timeScale of 0 alone does not stop sounds.
		AudioListener.pause = true;
	}

	// Bind to the resume button.
	public void Resume() {
		AudioListener.pause = false;
		Time.timeScale = originalTimeScale;

        pauseCanvas.SetActive(false);
	}	
}
