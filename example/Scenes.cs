// The editor's part: the loader and game scenes and their prefabs, laid out in code, with plain
// values that make the game playable and blank placeholders for art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	// The buttons by the command that presses them, and the canvases from bottom to top.
	public static readonly Dictionary<string, (GameObject button, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();
	public static GameObject[] canvases;

	/// <summary>
	/// Fields set right after AddComponent are in place before any message runs, because the engine
	/// holds back Awake and OnEnable while a scene builds and sends them only once the builder has
	/// returned and its objects are adopted.
	/// </summary>
	public static void Loader() {
		GameObject persistent = new GameObject("Persistent");
		persistent.AddComponent<DontDestroyOnLoad>();
		persistent.AddComponent<IOSFPSFix>();
		persistent.AddComponent<UnityAnalyticsIntegration>();
		persistent.AddComponent<LeaderboardController>();
		// Both IDs are set, and SocialPlatform.detectSocialPlatform keeps the one for
		// Application.platform, which Program.Start sets to IPhonePlayer under --ios and to
		// Android otherwise.
		SocialPlatform platform = persistent.AddComponent<SocialPlatform>();
		platform.gameCenterLeaderboardID = "gamecenter.highscores";
		platform.googlePlayLeaderboardID = "googleplay.highscores";
		persistent.AddComponent<GameSceneLoader>();
	}

	public static void Game() {
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().orthographicSize = 10;
		camera.AddComponent<CameraShaker>();

		GameObject background = new GameObject("Background");
		background.AddComponent<SpriteRenderer>().sprite = new Sprite("Background", 10, 10);
		background.AddComponent<ResizeToScreen>();
		GameObject plane = new GameObject("Background Plane");
		plane.AddComponent<ResizePlaneToScreen>();
		BackgroundShifter shifter = plane.AddComponent<BackgroundShifter>();
		shifter.backgroundMaterial = new Material();
		shifter.circle1 = new BackgroundShifter.ShiftyCircle { point = new Vector2(0.3f, 0.4f), boundaries = new Rect(0, 0, 1, 1) };
		shifter.circle2 = new BackgroundShifter.ShiftyCircle { point = new Vector2(0.7f, 0.6f), boundaries = new Rect(0, 0, 1, 1) };

		// Player() returns a prefab that is outside the scene, and this copy is the one that
		// plays, placed at the prefab's own position. The prefab itself stays in
		// gameOver.playerPrefab for later copies. Adopt waits while the scene builds, so the copy
		// enters the scene with the rest of it.
		GameObject player = Player();
		GameObject.Instantiate(player);

		GameObject controller = new GameObject("Game Controller");
		GameOverController gameOver = controller.AddComponent<GameOverController>();
		ScoreManager score = controller.AddComponent<ScoreManager>();
		PauseController pause = controller.AddComponent<PauseController>();
		controller.AddComponent<ShootingLock>().interval = 1;
		DebugController debug = controller.AddComponent<DebugController>();
		SpawnEnemyWaves waves = controller.AddComponent<SpawnEnemyWaves>();
		// SpawnEnemyWaves picks among these with Random.Range(0, 3), so each of the three kinds is
		// equally likely for every enemy it spawns.
		waves.enemyPrefabs = new[] { Shooter(), Crasher(), Drifter() };
		gameOver.playerPrefab = player;
		gameOver.spawnEnemyWaves = waves;

		GameObject hud = new GameObject("HUD");
		score.scoreLabel = Child(new GameObject("Score"), hud, 0).AddComponent<Text>();
		score.scoreLabel.text = "0";
		Button("pause", hud, pause.Pause);
		gameOver.gameOverCanvas = new GameObject("Game Over Canvas");
		gameOver.gameOverCanvas.AddComponent<Animator>();
		gameOver.gameOverCanvas.AddComponent<FadeInOnGameOver>();
		gameOver.gameOverCanvas.SetActive(false);
		Button("restart", gameOver.gameOverCanvas, gameOver.Restart);
		// Registered while inactive, the leaderboard command is accepted by Program.Run, but
		// Program.Press reports that the button is not shown until the button is activated.
		gameOver.leaderboardButton = Button("leaderboard", gameOver.gameOverCanvas, () => LeaderboardController.Instance.ShowLeaderboard());
		gameOver.leaderboardButton.SetActive(false);
		pause.pauseCanvas = new GameObject("Pause Canvas");
		pause.pauseCanvas.SetActive(false);
		Button("resume", pause.pauseCanvas, pause.Resume);
		// The debug canvas is left out of canvases, so even when shown it never blocks the other
		// canvases' buttons in Program.Press.
		debug.debugCanvas = new GameObject("Debug Canvas");
		debug.debugCanvas.SetActive(false);
		// Order matters here: Press accepts only buttons on the last active canvas in this array.
		// While pause is on, only resume can be pressed. While only game over is on, restart and
		// leaderboard can be pressed. The HUD's pause button works only while neither is on.
		canvases = new[] { hud, gameOver.gameOverCanvas, pause.pauseCanvas };
	}

	/// <summary>
	/// The indexer is used instead of Add, so building the scene again in the same process
	/// overwrites each command's entry instead of throwing on a duplicate key.
	/// </summary>
	static GameObject Button(string command, GameObject canvas, Action press) {
		GameObject button = Child(new GameObject(command + " button"), canvas, 0);
		buttons[command] = (button, press);
		return button;
	}

	/// <summary>
	/// The child is parented first and given its local place after, and the transform keeps that
	/// local place. Once the parent turns, y is therefore an offset along the parent's own up.
	/// </summary>
	static GameObject Child(GameObject child, GameObject parent, float y) {
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(0, y, 0);
		return child;
	}

	static GameObject Body(string name, string tag, string layer, float radius) {
		GameObject body = new GameObject(name) { tag = tag };
		if (layer != null) {
			body.layer = LayerMask.NameToLayer(layer);
		}
		body.AddComponent<Collider2D>().radius = radius;
		return body;
	}

	// The player's core, with the shield in front of it on a turning parent.
	static GameObject Player() {
		GameObject player = Body("Player", "Player", null, 0.6f);
		Health health = player.AddComponent<Health>();
		health.initial = health.max = 100;
		player.AddComponent<SpriteRenderer>().sprite = new Sprite("Core", 1.2f, 1.2f);
		player.AddComponent<PointTowardTouch>().speed = 360;
		player.AddComponent<ShakeOnDamage>();
		player.AddComponent<ShockwaveOnDamage>().shockwavePrefab = Shockwave();
		ChangeSpriteOnDamage cracks = player.AddComponent<ChangeSpriteOnDamage>();
		cracks.sprite = new Sprite("Cracked Core", 1.2f, 1.2f);
		cracks.healthBelow = 30;
		player.AddComponent<GameOverOnDeath>();
		// The shield sits 1.6 up in the player's local space with radius 1. Its collider spans 0.6
		// to 2.6 along that axis and just meets the core's radius of 0.6. As a child, it turns
		// with the player.
		GameObject shield = Child(Body("Shield", "Shield", "Shield", 1), player, 1.6f);
		shield.AddComponent<DeflectProjectiles>();
		shield.AddComponent<AudioSource>();
		shield.AddComponent<HealthIndicator>().animationTime = 0.3f;
		// This call comes after the shield is attached because Prefab recurses into children.
		// Player and shield leave the created list, so no Adopt brings them into the scene, and
		// they never get Awake or Update. They serve only as a template for Instantiate.
		Engine.Prefab(player);
		return player;
	}

	static GameObject Shockwave() {
		GameObject shockwave = new GameObject("Shockwave");
		shockwave.AddComponent<Shockwave>();
		shockwave.AddComponent<ShakeCamera>();
		shockwave.AddComponent<DestroyAfterTime>().lifetime = 1;
		Engine.Prefab(shockwave);
		return shockwave;
	}

	static GameObject Shot() {
		GameObject shot = Body("Shot", "Projectile", "Projectiles", 0.2f);
		shot.AddComponent<Rigidbody2D>();
		shot.AddComponent<DamageOnImpact>().points = 10;
		shot.AddComponent<DestroyOnImpact>().tags = new[] { "Player", "Enemy" };
		shot.AddComponent<DestroyOnExitScreen>();
		shot.AddComponent<DestroyAfterTime>().lifetime = 10;
		shot.AddComponent<RotateWithMovement>();
		Engine.Prefab(shot);
		return shot;
	}

	/// <summary>
	/// Enemy does not call Engine.Prefab, so callers can add children first. Shooter and Rammer
	/// make that call last.
	/// </summary>
	static GameObject Enemy(string name, int points, float health) {
		// The Enemy tag is what SpawnEnemyWaves checks for before starting each wave, and what
		// Status counts.
		GameObject enemy = Body(name, "Enemy", "Enemies", 0.5f);
		Health h = enemy.AddComponent<Health>();
		h.initial = h.max = health;
		Rigidbody2D body = enemy.AddComponent<Rigidbody2D>();
		body.mass = 4;
		body.drag = 2;
		enemy.AddComponent<ScoreOnDeath>().points = points;
		return enemy;
	}

	// Keeps its range, hovers, faces the player, dodges when aiming at the shield and shoots.
	static GameObject Shooter() {
		GameObject enemy = Enemy("Shooter", 10, 20);
		enemy.AddComponent<StayOnScreenAfterEnter>().margin = 0.5f;
		StayInRangeOfPlayer stay = enemy.AddComponent<StayInRangeOfPlayer>();
		stay.thrust = 40;
		stay.minDistance = 5;
		stay.maxDistance = 7;
		enemy.AddComponent<Hover>().thrust = 0.2f;
		enemy.AddComponent<PointTowardPlayer>();
		AvoidShield avoid = enemy.AddComponent<AvoidShield>();
		avoid.thrust = 20;
		avoid.reactionInterval = 0.5f;
		avoid.directionChangeInterval = 2;
		ShootAtPlayer gun = enemy.AddComponent<ShootAtPlayer>();
		gun.prefab = Shot();
		// The spawn point is 0.8 below the enemy's centre in local space. With the enemy's radius
		// of 0.5 and the shot's 0.2, a shot placed there spans 0.6 to 1.0 from the centre, clear
		// of the enemy's own collider.
		gun.spawnPoint = Child(new GameObject("Shot Spawn Point") { tag = "ShotSpawnPoint" }, enemy, -0.8f).transform;
		gun.roundsPerSecond = 0.5f;
		gun.speed = 5;
		gun.range = 9;
		enemy.AddComponent<AudioSource>();
		Engine.Prefab(enemy);
		return enemy;
	}

	// Crashers and drifters damage the player when they reach it, and are gone.
	static GameObject Rammer(GameObject enemy) {
		enemy.AddComponent<DamageOnImpact>().points = 5;
		enemy.AddComponent<DestroyOnImpact>().tags = new[] { "Player" };
		// This call comes last, so the Spikes child that Crasher adds beforehand leaves the scene
		// along with the prefab.
		Engine.Prefab(enemy);
		return enemy;
	}

	static GameObject Crasher() {
		GameObject enemy = Enemy("Crasher", 5, 10);
		CrashIntoPlayer crash = enemy.AddComponent<CrashIntoPlayer>();
		crash.thrust = 24;
		crash.angularVelocity = 180;
		Child(new GameObject("Spikes"), enemy, 0).AddComponent<Rotate>().angularVelocity = 360;
		return Rammer(enemy);
	}

	static GameObject Drifter() {
		GameObject enemy = Enemy("Drifter", 5, 10);
		StayInRangeOfPlayer stay = enemy.AddComponent<StayInRangeOfPlayer>();
		stay.thrust = 24;
		stay.minDistance = stay.maxDistance = 0;
		enemy.AddComponent<RotateWithMovement>();
		return Rammer(enemy);
	}
}
