/*
 * Shakes the camera once through CameraShaker when this object starts.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	public float magnitude = 0.15f;
	public float duration = 0.75f;

	void Start() {
		CameraShaker.Instance.Shake(magnitude, duration);
	}
}
