/*
 * Scales the sprite uniformly to cover the view's longer side; a wide view 20 units across and a
 * 5-unit-wide sprite give a scale of 4.
 */
using UnityEngine;

public class ResizeToScreen : MonoBehaviour {

	void Start () {
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		float screenHeight = Camera.main.orthographicSize * 2;
		float screenWidth = screenHeight / Screen.height * Screen.width;

		float scale = screenWidth > screenHeight ? screenWidth / spriteRenderer.sprite.bounds.size.x : screenHeight / spriteRenderer.sprite.bounds.size.y;

		transform.localScale = new Vector3(scale, scale, 1);			
	}
}
