using UnityEngine;

public class DebugController : MonoBehaviour {
    
    public GameObject debugCanvas;

    void Awake() {
        // The game object becomes active only when in debug mode.
        if (Debug.isDebugBuild) {
            // Nothing here deactivates it, so outside debug builds the canvas keeps its scene
            // state.
            debugCanvas.SetActive(true);
        }
    }
}
