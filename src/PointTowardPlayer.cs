/*
 * Snaps the rotation every frame so the object's local -y axis faces the player, which is why 90
 * is added to the angle.
 */
using UnityEngine;

public class PointTowardPlayer : MonoBehaviour {

	private Transform player;

	void Start() {
		player = GameObject.FindWithTag("Player").GetComponent<Transform>();
	}

	void Update () {
		if (player != null) {
			Vector2 direction = (player.position - transform.position).normalized;
			float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90;

			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}	
	}
}
