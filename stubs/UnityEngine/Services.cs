// Stand-ins for the platform's services: Social, a sign-in and leaderboard service (Game Center
// or Google Play Games); UnityAnalytics, an analytics service; Handheld, the device's vibration.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class LocalUser {

		public bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Console.WriteLine("signed in");
			callback(true);
		}
	}

	public static class Social {

		public static LocalUser localUser = new LocalUser();

		// The best score reported to each leaderboard id.
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			callback(true);
		}

		public static void ShowLeaderboardUI() {
			foreach (var entry in scores) {
				Console.WriteLine("leaderboard " + entry.Key + ": " + entry.Value);
			}
		}
	}

	public static class Handheld {

		public static int vibrations;

		public static void Vibrate() {
			vibrations++;
			Console.WriteLine("the device vibrates");
		}
	}
}

namespace UnityEngine.Cloud.Analytics {

	public static class UnityAnalytics {

		public static string projectId;

		public static void StartSDK(string appId) {
			projectId = appId;
			Console.WriteLine("analytics started for " + appId);
		}
	}
}
