// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours
// and transforms, with only the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy(Object obj, float t = 0) {
			// Only a GameObject can be passed here. A component fails the cast with
			// InvalidCastException, where Unity would remove just that component.
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.Live().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}

		public static Object Instantiate(Object original) {
			Transform source = ((GameObject)original).transform;
			return Instantiate(original, source.position, source.rotation);
		}

		// Copies the hierarchy with its components, their fields copied and references into the
		// copied hierarchy pointed at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform))) {
				for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
					// Every instance field is copied here, private ones too. Unity's Instantiate
					// carries only serialized fields and leaves the rest as a new instance has
					// them.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(pair.Key);
						field.SetValue(pair.Value, value is Object o && copies.ContainsKey(o) ? copies[o] : value);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Adopt();
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copies[source] = go;
			copies[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.angle = source.transform.angle;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) {
				copies[c] = go.Add(c.GetType());
			}
			foreach (Transform child in source.transform) {
				Copy(child.gameObject, go.transform, copies);
			}
			return go;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, inScene;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.created.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool Kept { get { return kept || transform.parent != null && transform.parent.gameObject.Kept; } }

		public void SetActive(bool value) {
			active = value;
			Engine.Sync(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)Add(typeof(T));
		}

		internal Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Live().Where(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}
	}

	// Message methods are private and found by name; the engine calls them.
	public class MonoBehaviour : Component {

		bool isEnabled = true;
		internal bool awoken, started, live;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Engine.Sync(gameObject); }
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, null, routine);
		}

		public void StartCoroutine(string methodName) {
			Engine.Run(this, methodName, (IEnumerator)Engine.Send(this, methodName));
		}

		public void StopCoroutine(string methodName) {
			Engine.coroutines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke() {
			Engine.invokes.RemoveAll(i => i.owner == this);
		}
	}

	// Rotations are about z only, all that this 2D game uses. Children keep their local place.
	public class Transform : Component, IEnumerable {

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal float angle;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			// The parent's localScale is left out of position here, though Unity scales a child's
			// offset by it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Euler(-parent.rotation.z) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(angle + (parent == null ? 0 : parent.rotation.z)); }
			set { angle = value.z - (parent == null ? 0 : parent.rotation.z); }
		}

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			// Only zAngle turns the transform. xAngle and yAngle are ignored, where Unity would
			// turn about those axes too.
			angle += zAngle;
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
