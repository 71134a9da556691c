using UnityEngine;

public class ScoreOnDeath : MonoBehaviour {

	public int points;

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
		// Disabled, it unsubscribes, so later hits in this frame do not score again.
		enabled = false;

		Destroy(gameObject);
		ScoreManager.Instance.IncreaseScore(points);
	}
}
