using UnityEngine;

// Breaks some code quality rules for the sake of quick prototyping.

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
  
    private static T instance;
    
    public static T Instance {
        get {
            if (instance == null) {
                // The instance is looked up on first access and cached. It stays null when none is
                // in the scene, and the lookup is retried on the next access.
                instance = FindObjectOfType<T>();
            }

            return instance;
        }
    }
}
