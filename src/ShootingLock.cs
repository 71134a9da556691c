using UnityEngine;

// Prevents multiple objects from firing in each frame.

public class ShootingLock : SingletonMonoBehaviour<ShootingLock> {

	public float interval;

	private bool acquired;

	public bool Acquire() {
		if (!acquired) {
			acquired = true;
			// The lock is freed after interval seconds of scaled time, so pausing keeps it held.
			Invoke("Release", interval);
			return true;
		} else {
			return false;
		}
	}

	void Release() {
		acquired = false;
	}
}
