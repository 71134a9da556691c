/*
 * Sidesteps the object when a shield lies in its firing line. Avoid raycasts from the
 * ShotSpawnPoint child along that child's local -y axis, against the Shield layer, every
 * reactionInterval. A hit sets a flag that the next FixedUpdate turns into a single impulse and
 * then clears. ChangeDirection separately keeps choosing left or right along the object's own x
 * axis.
 */
using UnityEngine;
using System.Collections;

public class AvoidShield : MonoBehaviour {

	public float thrust;
	public float reactionInterval;
	public float directionChangeInterval;

	private float yMax;
	private bool shouldReact;
	private Vector2 direction;
	private Transform shotSpawnPoint;

	void Start() {
		yMax = Camera.main.orthographicSize * 2;

		foreach (Transform t in transform) {
			if (t.gameObject.tag == "ShotSpawnPoint") {
				shotSpawnPoint = t;
				break;
			}
		}

		StartCoroutine(ChangeDirection());
		StartCoroutine(Avoid());
	}

	void FixedUpdate() {
		if (shouldReact) {
			GetComponent<Rigidbody2D>().AddForce (direction * thrust, ForceMode2D.Impulse);
			shouldReact = false;
		}
	}

	IEnumerator Avoid() {
		while(true) {			
			Vector2 forward = shotSpawnPoint.TransformDirection(-Vector2.up);
			RaycastHit2D hit = Physics2D.Raycast(shotSpawnPoint.position, forward, Mathf.Infinity, LayerMask.GetMask("Shield"));

			if (hit.collider != null && hit.collider.tag == "Shield") {
				shouldReact = true;  
			}

			yield return new WaitForSeconds(reactionInterval);
		}
	}

	IEnumerator ChangeDirection() {
		while (true) {
			// Maps y from -yMax..yMax to 0..1, so y=0 gives 0.5. Right is then picked with chance
			// 1 - probability, and x > 0 inverts this.
			float probability = ((transform.position.y + yMax) / (2.0f * yMax));

			if (transform.position.x > 0) {
				probability = 1.0f - probability;
			}

			if (Random.value >= probability) {
				direction = transform.right;
			} else {
				direction = -transform.right;
			}

			yield return new WaitForSeconds(directionChangeInterval);
		}
	}
}
