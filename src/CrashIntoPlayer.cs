/*
 * Turns the object toward the player at a capped rate and thrusts it along its local -y axis on
 * each physics step.
 */
using UnityEngine;

public class CrashIntoPlayer : MonoBehaviour {

	private Transform player;

	public float thrust = 20.0f;
	public float angularVelocity = 100.0f;

	void Start() {
		player = GameObject.FindWithTag("Player").GetComponent<Transform>();
	}

	void Update() {
		if (player != null) {
			float totalAngularDisplacement = angularVelocity * Time.deltaTime;

			Vector2 direction = transform.position - player.position;
			// The vector points away from the player, and the -90 aims local +y along it, so the
			// thrust axis -y faces the player.
			float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
			Quaternion angleAxis = Quaternion.AngleAxis(angle, Vector3.forward);

			transform.rotation = Quaternion.RotateTowards(transform.rotation, angleAxis, totalAngularDisplacement);
		} 		
	}

	void FixedUpdate() {
		if (player != null) {
			GetComponent<Rigidbody2D>().AddForce(-transform.up * thrust);	
		}
	}
}
