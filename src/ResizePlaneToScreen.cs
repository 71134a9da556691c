/*
 * Scales the object's x and z uniformly by the larger of the view's world width and height,
 * divided by 7.
 */
using UnityEngine;

public class ResizePlaneToScreen : MonoBehaviour {

	void Start () {
		float screenHeight = Camera.main.orthographicSize * 2;
		float screenWidth = screenHeight / Screen.height * Screen.width;

		float scale = screenWidth > screenHeight ? screenWidth / 7.0f : screenHeight / 7.0f;

		transform.localScale = new Vector3(scale, 1, scale);
	}
}
