using UnityEngine;

public class SpawnEnemyWaves : MonoBehaviour {

	public GameObject[] enemyPrefabs;
	public int firstWaveSize = 1;
	public float pause = 2.0f;
	public float margin = 1.0f;

	private int waveSize;
	private float timer;

	void OnEnable() {
		// Enabled again after a game over, it starts over from the first wave.
		waveSize = firstWaveSize;
		timer = pause;
	}

	void Update() {
		// The pause runs only while no enemy is left, and it is driven from Update because a
		// disabled behaviour's coroutines go on.
		if (GameObject.FindGameObjectsWithTag("Enemy").Length > 0) {
			timer = pause;
			return;
		}

		timer -= Time.deltaTime;

		if (timer <= 0) {
			for (int i = 0; i < waveSize; i++) {
				Spawn();
			}

			// Each wave is one enemy larger than the last.
			waveSize++;
			timer = pause;
		}
	}

	void Spawn() {
		Vector2 bottomLeft = Camera.main.ScreenToWorldPoint(Vector2.zero);
		Vector2 topRight = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.pixelWidth, Camera.main.pixelHeight));

		// A random point along a random edge, margin beyond it, so that the enemy flies in.
		float x = Random.Range(bottomLeft.x, topRight.x);
		float y = Random.Range(bottomLeft.y, topRight.y);
		Vector2 position;

		switch (Random.Range(0, 4)) {
		case 0:
			position = new Vector2(bottomLeft.x - margin, y);
			break;
		case 1:
			position = new Vector2(topRight.x + margin, y);
			break;
		case 2:
			position = new Vector2(x, bottomLeft.y - margin);
			break;
		default:
			position = new Vector2(x, topRight.y + margin);
			break;
		}

		GameObject prefab = enemyPrefabs[Random.Range(0, enemyPrefabs.Length)];
		Instantiate(prefab, position, Quaternion.identity);
	}
}
