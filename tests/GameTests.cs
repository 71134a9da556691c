/*
 * Runs the whole game headless under xUnit and checks it from outside. Each test restarts the game
 * through Program.Start, where the first flag makes a development build and the second switches
 * the leaderboard to Game Center. Tests then advance time with "wait" commands or Engine.Step,
 * feed touches as "touch x y", and read the components, tags, Social scores and Handheld counter.
 * Parallel runs are off for the assembly because these, like the stubs' static layer and
 * leaderboard tables, are shared by every test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, with the waves off unless it turns them on.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for every Fact, so this fresh start runs before each test.
	/// </summary>
	public GameTests() {
		Program.Start(false, false);
		Waves.enabled = false;
	}

	static SpawnEnemyWaves Waves { get { return Object.FindObjectOfType<SpawnEnemyWaves>(); } }
	static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	static void Wait(float seconds) { Program.Run("wait " + seconds); }

	/// <summary>
	/// Enumerating a Transform yields its children, so this returns the first child, or null when
	/// there is none.
	/// </summary>
	static Transform Child(GameObject parent) {
		foreach (Transform t in parent.transform) {
			return t;
		}
		return null;
	}

	// An enemy of the given kind (0 shooter, 1 crasher, 2 drifter), with its gun off.
	static GameObject Spawn(int kind, float x, float y) {
		GameObject enemy = (GameObject)Object.Instantiate(Waves.enemyPrefabs[kind], new Vector3(x, y, 0), Quaternion.identity);
		// Only shooters carry a gun, so firing happens only in tests that switch it back on.
		if (kind == 0) {
			enemy.GetComponent<ShootAtPlayer>().enabled = false;
		}
		return enemy;
	}

	static Rigidbody2D Shoot(float x, float y, float vx, float vy) {
		// Test shots come from the shooter's own projectile prefab, so they act as enemy fire; the
		// velocity is set directly.
		GameObject prefab = Waves.enemyPrefabs[0].GetComponent<ShootAtPlayer>().prefab;
		Rigidbody2D shot = ((GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity)).GetComponent<Rigidbody2D>();
		shot.velocity = new Vector2(vx, vy);
		return shot;
	}

	[Fact]
	public void LoaderKeepsItsObjectAndLoadsTheGame() {
		Assert.NotNull(Object.FindObjectOfType<DontDestroyOnLoad>());
		Assert.NotNull(GameOverController.Instance);
	}

	[Fact]
	public void FramesLastOneSixtieth() {
		Engine.Step();
		Assert.Equal(1 / 60f, Time.deltaTime, 5);
	}

	[Fact]
	public void AnalyticsStartWithTheProjectId() {
		// Cleared first, so the assertion proves that this Start set the id.
		UnityAnalytics.projectId = null;
		Program.Start(false, false);
		Assert.Equal("YOUR_UNITY_ANALYTICS_PROJECT_ID", UnityAnalytics.projectId);
	}

	[Fact]
	public void SignInAndTheLeaderboardOfEachPlatform() {
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("googleplay.highscores", SocialPlatform.Instance.leaderboardID);
		Program.Start(false, true);
		Assert.Equal("gamecenter.highscores", SocialPlatform.Instance.leaderboardID);
	}

	[Fact]
	public void DebugCanvasOnlyInADevelopmentBuild() {
		Assert.False(Object.FindObjectOfType<DebugController>().debugCanvas.activeSelf);
		Program.Start(true, false);
		Assert.True(Object.FindObjectOfType<DebugController>().debugCanvas.activeSelf);
	}

	[Fact]
	public void BackgroundFitsTheLongerSide() {
		Wait(0.1f);
		Assert.Equal(2, Object.FindObjectOfType<ResizeToScreen>().transform.localScale.x, 4);
		Assert.Equal(20 / 7f, Object.FindObjectOfType<ResizePlaneToScreen>().transform.localScale.z, 4);
	}

	[Fact]
	public void BackgroundCirclesMoveWithASharedRadius() {
		Wait(1);
		BackgroundShifter shifter = Object.FindObjectOfType<BackgroundShifter>();
		var values = shifter.backgroundMaterial.values;
		// After a second the first circle has left (0.3, 0.4). The material gets its point as a
		// centre and 1.1 times the distance between both points as a radius that both circles
		// share; points 2 apart give 2.2.
		Assert.NotEqual(new Vector2(0.3f, 0.4f), shifter.circle1.point);
		Assert.Equal(shifter.circle1.point, values[shifter.circle1.centerID]);
		Assert.Equal((shifter.circle1.point - shifter.circle2.point).magnitude * 1.1f, (float)values[shifter.circle1.radiusID], 5);
		Assert.Equal(values[shifter.circle1.radiusID], values[shifter.circle2.radiusID]);
	}

	[Fact]
	public void ShieldTurnsTowardTheTouchAtItsSpeed() {
		Program.Run("touch 1080 960");
		Wait(0.1f);
		// 324 is part-way through the turn; a second later the shield has settled at 270, facing
		// the touch.
		Assert.Equal(324, Player.transform.rotation.eulerAngles.z, 2);
		Wait(1);
		Assert.Equal(270, Player.transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void WavesFromOffScreenGrowAndStopWhenDisabled() {
		Waves.enabled = true;
		// Steps up to 200 frames until an enemy exists; it must appear outside the ±5.7 by ±10
		// rectangle.
		for (int i = 0; i < 200 && Tagged("Enemy").Length == 0; i++) {
			Engine.Step();
		}
		Vector3 p = Tagged("Enemy")[0].transform.position;
		Assert.True(Mathf.Clamp(p.x, -5.7f, 5.7f) != p.x || Mathf.Clamp(p.y, -10, 10) != p.y);
		Object.Destroy(Tagged("Enemy")[0]);
		// Once the first enemy is removed, the next wave brings two. With waves disabled, three
		// seconds pass without a spawn.
		Wait(2.5f);
		Assert.Equal(2, Tagged("Enemy").Length);
		Waves.enabled = false;
		Object.Destroy(Tagged("Enemy")[0]);
		Object.Destroy(Tagged("Enemy")[1]);
		Wait(3);
		Assert.Empty(Tagged("Enemy"));
	}

	[Fact]
	public void ShooterFliesInKeepsRangeFacesThePlayerAndDodgesTheShield() {
		// The shield faces up, so the shooter must settle 4 to 7.5 units from the origin, above
		// it, and off the strip |x| ≤ 0.5.
		Program.Run("touch 540 1920");
		GameObject shooter = Spawn(0, 0, 12);
		Wait(3);
		Vector3 p = shooter.transform.position;
		Assert.InRange(p.y, 0, 9.5f);
		Assert.InRange(p.magnitude, 4, 7.5f);
		Assert.True(Mathf.Clamp(p.x, -0.5f, 0.5f) != p.x);
		// Adding 450 and taking % 360 adds a quarter turn and maps the angle into 0–360, as
		// eulerAngles does; a shooter at (5, 0) gives atan2(0, −5) = 180°, so 270 is expected.
		Assert.Equal((Mathf.Atan2(-p.y, -p.x) * Mathf.Rad2Deg + 450) % 360, shooter.transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void CrashersSpinAndCrashIntoThePlayer() {
		GameObject crasher = Spawn(1, 8, 0), drifter = Spawn(2, -8, 0);
		Wait(0.5f);
		Transform spikes = Child(crasher);
		// The spikes sit half a turn from their body. By 6.5 s both enemies compare as null, the
		// pair has cost 10 health, and crashing scores nothing.
		Assert.Equal(180, (spikes.rotation.eulerAngles.z - crasher.transform.rotation.eulerAngles.z + 360) % 360, 1);
		Wait(6);
		Assert.True(crasher == null && drifter == null);
		Assert.Equal(90, Player.GetComponent<Health>().Current);
		Assert.Equal("0", ScoreManager.Instance.scoreLabel.text);
	}

	[Fact]
	public void OneShooterAtATimeFiresUntilGameOver() {
		GameObject a = Spawn(0, 0, -6), b = Spawn(0, 4, 0);
		Wait(0.1f);
		// With both guns on, only one shot is in flight, at speed 5; one fire sound in total
		// across both shooters shows that nothing fires after game over.
		a.GetComponent<ShootAtPlayer>().enabled = b.GetComponent<ShootAtPlayer>().enabled = true;
		Wait(0.5f);
		Rigidbody2D shot = Tagged("Projectile")[0].GetComponent<Rigidbody2D>();
		Assert.Single(Tagged("Projectile"));
		Assert.Equal(5, shot.velocity.magnitude, 3);
		GameOverController.Instance.GameOver();
		Wait(3);
		Assert.Equal(1, a.GetComponent<AudioSource>().plays + b.GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void ShooterOutOfRangeLeavesTheLock() {
		GameObject shooter = Spawn(0, 0, -9.5f);
		// Range-keeping is off, so the shooter stays 9.5 away: it fires nothing in a second and
		// leaves the shooting lock free.
		shooter.GetComponent<StayInRangeOfPlayer>().enabled = false;
		shooter.GetComponent<ShootAtPlayer>().enabled = true;
		Wait(1);
		Assert.Empty(Tagged("Projectile"));
		Assert.True(ShootingLock.Instance.Acquire());
	}

	[Fact]
	public void ShieldBouncesShotsWithASound() {
		Program.Run("touch 540 1920");
		// A shot falling at 5 onto the upward shield returns straight up at the same speed, with
		// one shield sound.
		Rigidbody2D shot = Shoot(0, 4, 0, -5);
		Wait(0.5f);
		Assert.True(shot != null);
		Assert.Equal(0, shot.velocity.x, 3);
		Assert.Equal(5, shot.velocity.y, 3);
		Assert.Equal(1, GameObject.FindWithTag("Shield").GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void HitsDamageShrinkShakeAndShockwave() {
		Program.Run("touch 540 1920");
		GameObject enemy = Spawn(0, 3, 0);
		// The shot from below gets past the upward shield and costs 10 health and one vibration.
		// The still shot at (−4, 0) also goes, and the enemy at (3, 0) is pushed along +x. The
		// camera and player shake, the camera is back at the origin 1.5 s later, and the shield
		// has shrunk to 0.9.
		Shoot(0, -3, 0, 5);
		Shoot(-4, 0, 0, 0);
		int vibrations = Handheld.vibrations;
		Wait(0.5f);
		Assert.Equal(90, Player.GetComponent<Health>().Current);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.Empty(Tagged("Projectile"));
		Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.x > 1);
		Assert.NotEqual(0, Camera.main.transform.position.magnitude);
		Assert.NotEqual(0, Player.transform.position.magnitude);
		Wait(1.5f);
		Assert.Equal(0, Camera.main.transform.position.magnitude);
		Assert.Equal(0.9f, GameObject.FindWithTag("Shield").transform.localScale.x, 2);
	}

	[Fact]
	public void HealthEventsAndTheSpriteBelowItsThreshold() {
		Health health = Player.GetComponent<Health>();
		SpriteRenderer renderer = Player.GetComponent<SpriteRenderer>();
		int damages = 0, outs = 0;
		health.OnDamage += () => damages++;
		health.OnOutOfHealth += () => outs++;
		// Damage of 70 leaves 30 and the plain sprite; 10 more leaves 20 and the cracked one.
		// Another 20 reaches zero, and 5 more fires out-of-health again, so all four calls count
		// as damage.
		health.Damage(70);
		Assert.Equal("Core", renderer.sprite.name);
		health.Damage(10);
		Assert.Equal("Cracked Core", renderer.sprite.name);
		Assert.Equal(0, outs);
		health.Damage(20);
		health.Damage(5);
		Assert.Equal(4, damages);
		Assert.Equal(2, outs);
	}

	[Fact]
	public void ShotsGoOffScreenAfterTheirLifetimeOrOnImpact() {
		Spawn(0, 3, 3);
		// Within 1 s the upward shot passes y 14.5 and is removed, and the sideways one hits the
		// enemy at (3, 3); the still shot lasts until some time before 10.5 s.
		Rigidbody2D leaving = Shoot(0, 9.5f, 0, 5), resting = Shoot(-3, -3, 0, 0), hitting = Shoot(1, 3, 5, 0);
		Wait(1);
		Assert.True(leaving == null && hitting == null);
		Assert.True(resting != null);
		Wait(9.5f);
		Assert.True(resting == null);
	}

	[Fact]
	public void KilledEnemyScoresOnce() {
		GameObject enemy = Spawn(0, 3, 3);
		// Two shots reach the enemy from both sides within 0.2 s, yet the kill adds 10 only once.
		Shoot(2, 3, 5, 0);
		Shoot(4, 3, -5, 0);
		Wait(0.2f);
		Assert.True(enemy == null);
		Assert.Equal("10", ScoreManager.Instance.scoreLabel.text);
	}

	[Fact]
	public void PlayerOutOfHealthEndsTheRun() {
		Waves.enabled = true;
		// A lethal hit after scoring 30: the player is gone, waves stop, the canvas fades in, and
		// 30 reaches the Google Play board.
		ScoreManager.Instance.IncreaseScore(30);
		Player.GetComponent<Health>().Damage(100);
		Wait(0.1f);
		GameOverController gameOver = GameOverController.Instance;
		Assert.Null(Player);
		Assert.False(Waves.enabled);
		Assert.Contains("FadeIn", gameOver.gameOverCanvas.GetComponent<Animator>().triggers);
		Assert.True(gameOver.leaderboardButton.activeInHierarchy);
		Assert.Equal(30, Social.scores["googleplay.highscores"]);
	}

	[Fact]
	public void NotSignedInReportsNothingAndHidesTheLeaderboard() {
		// Signed out, the death reports nothing. Output is captured after the wait, so only the
		// leaderboard command's message is checked.
		Social.localUser.authenticated = false;
		Player.GetComponent<Health>().Damage(100);
		Wait(0.1f);
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Run("leaderboard");
		Assert.Empty(Social.scores);
		Assert.StartsWith("the leaderboard button is not shown", output.ToString());
	}

	[Fact]
	public void RestartClearsAndStartsOver() {
		Waves.enabled = true;
		Wait(2.5f);
		// Restart must clear the score, enemies and the leftover shot and restore full health; 2.5
		// s later the single enemy of the first wave is back.
		Player.GetComponent<Health>().Damage(100);
		ScoreManager.Instance.IncreaseScore(30);
		Shoot(-3, -3, 0, 0);
		Wait(0.1f);
		Program.Run("restart");
		Wait(0.1f);
		Assert.Equal("0", ScoreManager.Instance.scoreLabel.text);
		Assert.Empty(Tagged("Enemy"));
		Assert.Empty(Tagged("Projectile"));
		Assert.Equal(100, Player.GetComponent<Health>().Current);
		Wait(2.5f);
		Assert.Single(Tagged("Enemy"));
	}

	[Fact]
	public void PauseStopsTimeAndAudioThenResumeRestoresTheScale() {
		// A scale of 0.5 set before pausing must return on resume, and Time.time must not advance
		// while paused.
		Time.timeScale = 0.5f;
		Program.Run("pause");
		float time = Time.time;
		Wait(1);
		Assert.Equal(time, Time.time);
		Assert.True(AudioListener.pause);
		Program.Run("resume");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void LeaderboardShowsTheReportedScore() {
		ScoreManager.Instance.IncreaseScore(30);
		Player.GetComponent<Health>().Damage(100);
		Wait(0.1f);
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Run("leaderboard");
		Assert.StartsWith("leaderboard googleplay.highscores: 30", output.ToString());
	}

	[Fact]
	public void StayOnScreenClampsOnlyAfterEntering() {
		GameObject enemy = Spawn(0, 0, 12);
		// Range-keeping is off, so the enemy stays unclamped above 11 until it has been on screen.
		// After being placed at y 5 and then 15, it is pulled back to 9.5 within 0.05 s.
		enemy.GetComponent<StayInRangeOfPlayer>().enabled = false;
		Wait(0.1f);
		Assert.True(enemy.transform.position.y > 11);
		enemy.transform.position = new Vector3(0, 5, 0);
		Wait(0.1f);
		enemy.transform.position = new Vector3(0, 15, 0);
		Wait(0.05f);
		Assert.Equal(9.5f, enemy.transform.position.y, 3);
	}
}
