/*
 * Lets an object fly in from off screen and then keeps it there. Once its position is inside the
 * view inset by margin on every side, LateUpdate clamps it into that area every frame, so it can
 * no longer leave.
 */
using UnityEngine;

public class StayOnScreenAfterEnter : MonoBehaviour {

	public float margin;

	private Rect screen;
	private bool didEnter;

	void Start () {
		Vector2 bottomLeft = Camera.main.ScreenToWorldPoint(Vector2.zero);
		Vector2 topRight = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.pixelWidth, Camera.main.pixelHeight));

		screen = new Rect(
			bottomLeft.x + margin, 
			bottomLeft.y + margin, 
			topRight.x - 2 * margin - bottomLeft.x, 
			topRight.y - 2 * margin - bottomLeft.y);
	}

	void LateUpdate() {
		if (didEnter) {
			transform.position = new Vector2(
				Mathf.Clamp(transform.position.x, screen.xMin, screen.xMax), 
				Mathf.Clamp(transform.position.y, screen.yMin, screen.yMax));
		} else if (screen.Contains(transform.position)) {
			didEnter = true;
		} 
	}
}
