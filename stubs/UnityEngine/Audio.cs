// Stand-in for the Unity engine's audio: a sound that plays prints one line; nothing is heard.
namespace UnityEngine {

	public class AudioSource : Component {

		public int plays;

		public void Play() {
			plays++;
			Engine.Show(this, "plays its sound");
		}
	}

	public static class AudioListener {
		public static bool pause;
	}
}
