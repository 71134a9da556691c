/*
 * Redirects Projectile-tagged objects that enter the trigger to an angle set by the parent's z
 * rotation, keeping their speed, then plays a sound.
 */
using UnityEngine;

public class DeflectProjectiles : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag == "Projectile") {
			Deflect(collider);
			GetComponent<AudioSource>().Play();
		}	
	}

	void Deflect(Collider2D projectile) {
		Vector2 initial = projectile.GetComponent<Rigidbody2D>().velocity;

		float angle = transform.parent.rotation.eulerAngles.z;
		// Vector2.Angle is unsigned; a velocity 45 degrees off gives deviation -180, so newAngle =
		// angle + 180.
		float deviation = 2 * Vector2.Angle(initial, Direction(angle)) - 270;

		float newAngle = angle - deviation;

		projectile.GetComponent<Rigidbody2D>().velocity = Direction(newAngle) * initial.magnitude;
	}

	Vector2 Direction(float deg) {
		float rad = deg * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad)).normalized;
	}
}
