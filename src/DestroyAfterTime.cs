/*
 * Destroys the object lifetime seconds after it starts.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

	public float lifetime;

    void Start () {
		Destroy(gameObject, lifetime);
	}
}
