/*
 * Pushes the body toward the player with a constant force while it is farther away than a distance
 * picked once at Start between minDistance and maxDistance; closer than that, no force is added.
 */
using UnityEngine;

public class StayInRangeOfPlayer : MonoBehaviour {

	public float thrust;
	public float minDistance = 14.0f;
	public float maxDistance = 17.0f;

	private Transform player;
	private float distance;

	void Start() {
		player = GameObject.FindWithTag("Player").GetComponent<Transform>();
		distance = Random.Range(minDistance, maxDistance);
	}

	void FixedUpdate() {
		if (player != null) {
			Vector2 direction = player.position - transform.position;

			Vector2 normalDirection = direction.normalized;

			float actualDistance = direction.magnitude;

			if (actualDistance > distance) {
				GetComponent<Rigidbody2D>().AddForce(normalDirection * thrust);
			}
		}	
	}
}
