/*
 * Swaps this renderer's sprite once the parent Health falls below healthBelow, checking on each
 * damage event, but only while this component is enabled and subscribed.
 */
using UnityEngine;

public class ChangeSpriteOnDamage : MonoBehaviour {

	public Sprite sprite;
	public float healthBelow;

	private Health health;
	private SpriteRenderer spriteRenderer;

	void Awake() {
		health = GetComponentInParent<Health>();	
		spriteRenderer = GetComponent<SpriteRenderer>();	
	}

	void OnEnable() {
		health.OnDamage += ChangeSprite;
	}

	void OnDisable() {
		health.OnDamage -= ChangeSprite;
	}

	void ChangeSprite() {
		if (health.Current < healthBelow) {
			spriteRenderer.sprite = sprite;
		}
	}
}
