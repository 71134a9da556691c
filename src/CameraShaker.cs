using UnityEngine;

// Moves the camera around in the x/y plane depending on the set magnitude and duration.

public class CameraShaker : SingletonMonoBehaviour<CameraShaker> {

	private bool shaking;

	private float magnitude;
	private float duration;

	public void Shake(float magnitude, float duration) {
		this.magnitude = magnitude;
		this.duration = duration;

		// The pending stop is cancelled, so a new shake restarts the timer and replaces the
		// magnitude.
		CancelInvoke();

		StartShaking();
		Invoke("StopShaking", this.duration);
	}

	void StartShaking() {
		shaking = true;		
	}

	void StopShaking() {
		shaking = false;

		// It returns to the origin, so the camera's rest position is expected at (0, 0).
		transform.position = Vector2.zero;
	}

	void FixedUpdate() {
		if (shaking) {
			transform.position = Random.insideUnitCircle * magnitude;
		}
	}
}
