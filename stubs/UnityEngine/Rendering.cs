// Stand-in for the Unity engine's camera, screen, input, sprites, materials, animators and UI
// text. What a player would see prints one line; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Screen {
		public static int width, height;
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	// An orthographic camera that looks along z.
	public class Camera : Component {

		public float orthographicSize = 5;

		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public int pixelWidth { get { return Screen.width; } }

		public int pixelHeight { get { return Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			// position.z is ignored here, so the point keeps the camera's z; Unity instead places
			// it position.z units in front of the camera.
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	// A blank placeholder of a given size.
	public class Sprite : Object {

		public Bounds bounds;

		public Sprite(string name, float width, float height) {
			this.name = name;
			bounds.size = new Vector3(width, height, 0);
		}
	}

	public class SpriteRenderer : Component {

		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			// Setting null throws here because value.name is read; Unity accepts a null sprite and
			// shows nothing.
			set { shown = value; Engine.Show(this, "shows " + value.name); }
		}
	}

	public class Material : Object {

		public readonly Dictionary<int, object> values = new Dictionary<int, object>();

		public void SetFloat(int nameID, float value) {
			values[nameID] = value;
		}

		public void SetVector(int nameID, Vector2 value) {
			values[nameID] = value;
		}
	}

	public static class Shader {

		static List<string> properties = new List<string>();

		public static int PropertyToID(string name) {
			if (!properties.Contains(name)) {
				properties.Add(name);
			}
			return properties.IndexOf(name);
		}
	}

	public class Animator : Component {

		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) {
			triggers.Add(name);
			Engine.Show(this, "animates " + name);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		string shown;

		public string text {
			get { return shown; }
			set { shown = value; Engine.Show(this, "reads " + value); }
		}
	}
}
