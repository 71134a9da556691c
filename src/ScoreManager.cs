/*
 * Keeps the running score and mirrors it to scoreLabel on every change. Report submits it to the
 * given leaderboard only for an authenticated user and ignores the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : SingletonMonoBehaviour<ScoreManager> {
    
	public Text scoreLabel;

	private int score;

	public void IncreaseScore(int score) {
		this.score += score;
		UpdateLabel();
	}

	public void Reset() {
		score = 0;
		UpdateLabel();
	}

	void UpdateLabel() {
		scoreLabel.text = score.ToString();
	}

	public void Report(string leaderboardID) {
		if (Social.localUser.authenticated) {
            Social.ReportScore(score, leaderboardID, success => {});
		}
	}
}
