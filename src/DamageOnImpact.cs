/*
 * Damages the Health of any object entering this trigger by points; other objects are ignored.
 */
using UnityEngine;

public class DamageOnImpact : MonoBehaviour {

    public float points;

	void OnTriggerEnter2D(Collider2D collider) {
		Health health = collider.gameObject.GetComponent<Health>();

		if (health != null) {
            health.Damage(points);
		}
	}
}
