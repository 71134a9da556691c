// The start: the host's part. It registers the scenes under their build indexes, runs the frame
// loop and turns typed commands into touches, passing time and button presses.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		Start(args.Contains("--debug"), args.Contains("--ios"));
		for (string line; (line = Console.ReadLine()) != null; ) {
			Run(line);
		}
	}

	// A portrait screen and a seeded Random, so that the same commands play the same game; frames
	// run until the loader, build index 0, has handed over to the game.
	public static void Start(bool debug, bool ios) {
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		Screen.width = 1080;
		Screen.height = 1920;
		Input.mousePosition = new Vector3();
		Debug.isDebugBuild = debug;
		Application.platform = ios ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
		Engine.Scenes[0] = Scenes.Loader;
		Engine.Scenes[2] = Scenes.Game;
		Application.LoadLevelAsync(0);
		while (ScoreManager.Instance == null) {
			Engine.Step();
		}
	}

	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		bool number = words.Length > 1 && float.TryParse(words[1], out x);
		if (words.Length == 3 && words[0] == "touch" && number && float.TryParse(words[2], out y)) {
			Input.mousePosition = new Vector3(x, y, 0);
		} else if (words.Length == 2 && words[0] == "wait" && number) {
			for (int frames = (int)Math.Round(x * Application.targetFrameRate); frames > 0; frames--) {
				Engine.Step();
			}
		} else if (words.Length == 1 && Scenes.buttons.ContainsKey(words[0])) {
			Press(words[0]);
		} else {
			Console.WriteLine("commands: touch X Y | wait S | pause | resume | restart | leaderboard");
			return;
		}
		Console.WriteLine(Status());
	}

	// Only a button on the topmost canvas shown can be pressed.
	static void Press(string command) {
		var (button, press) = Scenes.buttons[command];
		if (button.activeInHierarchy && button.transform.parent.gameObject == Scenes.canvases.Last(c => c.activeSelf)) {
			press();
		} else {
			Console.WriteLine("the " + command + " button is not shown");
		}
	}

	static string Status() {
		GameObject player = GameObject.FindWithTag("Player");
		return string.Format("t={0:0.00} score={1} health={2} enemies={3} shots={4} gameover={5} paused={6}",
			Time.time, ScoreManager.Instance.scoreLabel.text, player != null ? player.GetComponent<Health>().Current.ToString() : "none",
			GameObject.FindGameObjectsWithTag("Enemy").Length, GameObject.FindGameObjectsWithTag("Projectile").Length,
			GameOverController.Instance.gameOverCanvas.activeSelf ? "on" : "off", PauseController.Instance.pauseCanvas.activeSelf ? "on" : "off");
	}
}
