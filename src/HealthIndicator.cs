/*
 * Each OnChange from the parent Health sets a target scale, and Update eases toward it with
 * SmoothDamp over about animationTime seconds.
 */
using UnityEngine;

// Visualizes the player's health by scaling the transform representing the shield linearly.

public class HealthIndicator : MonoBehaviour {

	public float animationTime;

	private Health health;

	private Vector3 initialScale;
	private Vector3 desiredScale;

	private Vector3 velocity;

	void Awake() {
		health = GetComponentInParent<Health>();

		initialScale = transform.localScale;
		desiredScale = initialScale;
	}

	void OnEnable() {
		health.OnChange += Scale;
	}

	void OnDisable() {
		health.OnChange -= Scale;
	}

	void Update () {
		transform.localScale = Vector3.SmoothDamp(transform.localScale, desiredScale, ref velocity, animationTime);
	}

	void Scale() {
		// Scales x and y by Current/max, so 50 of 100 halves them; z keeps its current value.
		float ratio = health.Current / health.max;
		desiredScale = new Vector3(initialScale.x * ratio, initialScale.y * ratio, transform.localScale.z);
	}
}
