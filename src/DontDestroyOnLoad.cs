/*
 * Keeps this object alive across scene loads from the moment it awakes.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
