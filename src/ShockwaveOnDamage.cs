/*
 * Spawns shockwavePrefab, unrotated, at this object's position whenever the parent Health takes
 * damage while this component is enabled.
 */
using UnityEngine;

public class ShockwaveOnDamage : MonoBehaviour {

    public GameObject shockwavePrefab;

    private Health health;

	void Awake() {
		health = GetComponentInParent<Health>();	
	}

    void OnEnable() {
        health.OnDamage += Shock;
    }

    void OnDisable() {
        health.OnDamage -= Shock;
    }

    void Shock() {
        Instantiate(shockwavePrefab, transform.position, Quaternion.identity);
    }
}
