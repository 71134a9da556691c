/*
 * Asynchronously loads the scene at build index 2 when this object starts.
 */
using UnityEngine;

public class GameSceneLoader : SingletonMonoBehaviour<GameSceneLoader> {

    void Start() {
        Application.LoadLevelAsync(2);
    }
}
