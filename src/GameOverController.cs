/*
 * Ends and restarts a round. GameOver stops wave spawning, fades in the game-over canvas, shows
 * the leaderboard button only to an authenticated user, reports the score and raises OnGameOver.
 * Restart zeroes the score, destroys all Enemy- and Projectile-tagged objects, spawns a new player
 * and re-enables spawning.
 */
using UnityEngine;

public class GameOverController : SingletonMonoBehaviour<GameOverController> {

	public delegate void GameOverAction();
	public event GameOverAction OnGameOver;

	public GameObject gameOverCanvas;
	public GameObject playerPrefab;
	public GameObject leaderboardButton;
	public SpawnEnemyWaves spawnEnemyWaves;

	public void GameOver() {
		spawnEnemyWaves.enabled = false;

		gameOverCanvas.SetActive(true);
		gameOverCanvas.GetComponent<Animator>().SetTrigger("FadeIn");

		leaderboardButton.SetActive(Social.localUser.authenticated);			
		ScoreManager.Instance.Report(SocialPlatform.Instance.leaderboardID);

		// Raised last, after the score report; ShootAtPlayer stops firing here.
		if (OnGameOver != null) {
			OnGameOver.Invoke();
		}
	}

	public void Restart() {
		ScoreManager.Instance.Reset();

		DestroyEnemies();
		DestroyProjectiles();

		Instantiate(playerPrefab);
		gameOverCanvas.SetActive(false);

		spawnEnemyWaves.enabled = true;
	}

	void DestroyEnemies() {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		foreach (GameObject enemy in enemies) {
			Destroy(enemy);	
		}
	}

	void DestroyProjectiles() {
		GameObject[] projectiles = GameObject.FindGameObjectsWithTag("Projectile");
		
		foreach (GameObject projectile in projectiles) {
			Destroy(projectile);	
		}
	}
}
