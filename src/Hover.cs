/*
 * Jitters the body with a random impulse of up to thrust on each physics step.
 */
using UnityEngine;

public class Hover : MonoBehaviour {

	public float thrust;

	void FixedUpdate () {
		GetComponent<Rigidbody2D>().AddForce(Random.insideUnitCircle * thrust, ForceMode2D.Impulse);
	}
}
