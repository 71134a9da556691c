/*
 * Each frame turns the object so its local -y axis points along its Rigidbody2D velocity.
 */
using UnityEngine;

public class RotateWithMovement : MonoBehaviour {

	void Update () {
		Vector2 direction = GetComponent<Rigidbody2D>().velocity;
		
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90;

		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
