/*
 * Shakes this object's position and vibrates the device each time the parent Health takes damage.
 * A new hit cancels the pending stop and restarts the full duration. When the shake ends, the
 * position resets to the world origin.
 */
using UnityEngine;

public class ShakeOnDamage : MonoBehaviour {

	public float magnitude = 0.15f;
	public float duration = 0.75f;

	private Health health;
	private bool shaking;

	void Awake() {
		health = GetComponentInParent<Health>();	
	}

	void OnEnable() {
		health.OnDamage += Shake;
	}

	void OnDisable() {
		health.OnDamage -= Shake;
	}

	void Shake() {
		CancelInvoke();

		StartShaking();
		Invoke("StopShaking", duration);
	}

	void StartShaking() {
		shaking = true;

		Handheld.Vibrate();
	}

	void StopShaking() {
		shaking = false;

		transform.position = Vector2.zero;
	}

	void FixedUpdate() {
		if (shaking) {
			transform.position = Random.insideUnitCircle * magnitude;
		}
	}
}
