/*
 * Turns the object toward the pointer's world position at no more than speed degrees per second;
 * the -90 aims its local +y axis there.
 */
using UnityEngine;

public class PointTowardTouch : MonoBehaviour {

	public float speed;

	void Update () {
		Vector3 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
		Quaternion angleAxis = Quaternion.AngleAxis(angle, Vector3.forward);

		float totalAngularDisplacement = speed * Time.deltaTime;

		transform.rotation = Quaternion.RotateTowards(transform.rotation, angleAxis, totalAngularDisplacement);
	}
}
