/*
 * Fires prefab from spawnPoint toward the player at speed whenever the player is within range and
 * the shared ShootingLock grants the shot. The loop runs as a coroutine started by name, so
 * OnGameOver can stop it by name. The subscription follows the component's enabled state.
 */
using UnityEngine;
using System.Collections;

public class ShootAtPlayer : MonoBehaviour {
    
    public GameObject prefab;
	public Transform spawnPoint;
	public float roundsPerSecond;
	public float speed;
	public float range;
	
	private Transform player;

	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<Transform>();
		StartCoroutine("Shoot");
	}

	void OnEnable() {
		GameOverController.Instance.OnGameOver += StopShooting;
	}

	void OnDisable() {
		if (GameOverController.Instance != null) {
			GameOverController.Instance.OnGameOver -= StopShooting;
		}
	}

	void StopShooting() {
		StopCoroutine("Shoot");
	}

	IEnumerator Shoot() {
		while (true) {
			if (Vector2.Distance(transform.position, player.position) <= range && ShootingLock.Instance.Acquire()) {
				GetComponent<AudioSource>().Play();
				
				GameObject projectile = Instantiate(prefab, spawnPoint.position, spawnPoint.rotation) as GameObject;
				Vector2 direction = (player.position - transform.position).normalized;
				projectile.GetComponent<Rigidbody2D>().velocity = direction * speed;

				// After a shot it waits 1/roundsPerSecond, so 2 gives half a second; otherwise it
				// checks again next frame.
				yield return new WaitForSeconds(1 / roundsPerSecond);
			} else { 
				yield return null;
			}
		}
	}
}
