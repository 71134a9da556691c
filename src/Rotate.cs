/*
 * Spins the object about z at angularVelocity degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angularVelocity;

	void Update () {
		transform.Rotate(0, 0, angularVelocity * Time.deltaTime);
	}
}
