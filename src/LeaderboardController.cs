using UnityEngine;

public class LeaderboardController : SingletonMonoBehaviour<LeaderboardController> {

	void Start() {
		SocialPlatform.Instance.detectSocialPlatform();

		// Authenticates the player with the native game center/play games methods.
		if (!Social.localUser.authenticated) {
			// The result is ignored, and later code checks Social.localUser.authenticated instead.
			Social.localUser.Authenticate(success => {});
		}
	}

	// Bind to button.
	public void ShowLeaderboard() {
		Social.ShowLeaderboardUI();
	}
}
