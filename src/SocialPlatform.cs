using UnityEngine;

public class SocialPlatform : SingletonMonoBehaviour<SocialPlatform> {

	public string gameCenterLeaderboardID;
	public string googlePlayLeaderboardID;

	[HideInInspector] public string leaderboardID;

	public void detectSocialPlatform() {
		// Game Center serves iOS and Google Play Games serves Android.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			leaderboardID = gameCenterLeaderboardID;
		} else if (Application.platform == RuntimePlatform.Android) {
			leaderboardID = googlePlayLeaderboardID;
		}
	}
}
