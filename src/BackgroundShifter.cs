/*
 * Drifts two circle centres inside their own rectangles and writes both centres and a shared
 * radius into the background material every frame. Start binds each circle to its shader property
 * IDs and gives it a random velocity before Shifty begins updating.
 */
using UnityEngine;
using System.Collections;

public class BackgroundShifter : MonoBehaviour {

	public Material backgroundMaterial;
	public ShiftyCircle circle1;
	public ShiftyCircle circle2;
	public float radiusAdjustFactor = 1.1f;

	void Start() {
		circle1.Setup("_Center1", "_Radius1");
		circle2.Setup("_Center2", "_Radius2");

		StartCoroutine(Shifty());
	}

	IEnumerator Shifty() {
		while(true) {
			circle1.UpdatePosition(backgroundMaterial);
			circle2.UpdatePosition(backgroundMaterial);

			// Both circles get the same radius, the distance between centres times
			// radiusAdjustFactor; centres 2 units apart with 1.1 give 2.2.
			float radius = ((circle1.point - circle2.point).magnitude) * radiusAdjustFactor;

			backgroundMaterial.SetFloat(circle1.radiusID, radius);
			backgroundMaterial.SetFloat(circle2.radiusID, radius);

			yield return null;
		}
	}

	[System.Serializable]
	public class ShiftyCircle {

		public Vector2 point, velocity;
		public Rect boundaries;

		[HideInInspector] public int centerID, radiusID;

		public float minSpeed = 0.0005f, maxSpeed = 0.0015f;

		public void Setup(string centerPropertyName, string radiusPropertyName) {
			centerID = Shader.PropertyToID(centerPropertyName);
			radiusID = Shader.PropertyToID(radiusPropertyName);

			velocity = new Vector2(RandomVelocityComponent(), RandomVelocityComponent());
		}

		public void UpdatePosition(Material backgroundMaterial) {
			point += velocity;

			// When a point leaves the rectangle, the step on that axis is undone and the velocity
			// is reversed with a fresh random speed, so the point bounces back inside.
			if(point.x > boundaries.xMax || point.x < boundaries.xMin) {
				point.x -= velocity.x;					
				velocity.x = -Mathf.Sign(velocity.x) * RandomVelocityComponent();
			}

			if(point.y > boundaries.yMax || point.y < boundaries.yMin) {
				point.y -= velocity.y;
				velocity.y = -Mathf.Sign(velocity.y) * RandomVelocityComponent(); 
			}

			backgroundMaterial.SetVector(centerID, point);
		}

		float RandomVelocityComponent() {
			return Random.Range(minSpeed, maxSpeed);
		}

	}
}
