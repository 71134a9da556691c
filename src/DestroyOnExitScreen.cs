/*
 * Destroys the object as soon as its position leaves the main camera's view, which is captured
 * once at Start as a world-space rectangle.
 */
using UnityEngine;

public class DestroyOnExitScreen : MonoBehaviour {

	private Rect screen;

	void Start () {
		Vector2 bottomLeft = Camera.main.ScreenToWorldPoint(Vector2.zero);
		Vector2 topRight = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.pixelWidth, Camera.main.pixelHeight));

		screen = new Rect(bottomLeft.x, bottomLeft.y, topRight.x - bottomLeft.x, topRight.y - bottomLeft.y);
	}
	
	void Update() {
		if (!screen.Contains(transform.position)) {
			Destroy(gameObject);
		}
	}
}
