using UnityEngine;

public class GameOverOnDeath : MonoBehaviour {

	private Health health;

	void Awake() {
		health = GetComponentInParent<Health>();
	}

	void OnEnable() {
		health.OnOutOfHealth += Die;
	}

	void OnDisable() {
		health.OnOutOfHealth -= Die;
	}

	void Die() {
		// Disabled, it unsubscribes, so later hits in this frame do not end the run again.
		enabled = false;

		// Enemies check player != null, so the player is gone before Restart spawns a new one.
		Destroy(gameObject);
		GameOverController.Instance.GameOver();
	}
}
