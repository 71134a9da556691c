using UnityEngine;

// This forces iOS devices to run at >29 FPS which is required for the game to play smoothly.

public class IOSFPSFix : MonoBehaviour {

    void Awake() {
        // It is set in Awake on every platform, with no iOS check.
        Application.targetFrameRate = 60;
    }
}
