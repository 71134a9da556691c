/*
 * Destroys this object when the tag of an object entering the trigger is in tags; an empty array
 * destroys nothing.
 */
using UnityEngine;
using System;

public class DestroyOnImpact : MonoBehaviour {

    public string[] tags;

	void OnTriggerEnter2D(Collider2D collider) {
        bool relevant = Array.IndexOf(tags, collider.gameObject.tag) != -1;
        if (relevant) {
            Destroy(gameObject);
        }
	}
}
