/*
 * Starts the Unity Analytics SDK with the project ID when this object starts.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

	private const string ProjectId = "YOUR_UNITY_ANALYTICS_PROJECT_ID";

	void Start() {
		UnityAnalytics.StartSDK(ProjectId);
	}
}
