/*
 * Holds hit points that start at initial. Damage lowers them and raises OnChange, then OnDamage,
 * then OnOutOfHealth once the value is zero or below.
 */
using UnityEngine;

public class Health : MonoBehaviour {
	
	public float initial;
	public float max;

	private float current;

	public float Current { get { return current; } }

	public delegate void ChangeAction();
	public event ChangeAction OnChange;

	public delegate void DamageAction();
	public event DamageAction OnDamage;

    public delegate void OutOfHealthAction();
	public event OutOfHealthAction OnOutOfHealth;

	public void Damage(float damage) {
		current -= damage;

		if (OnChange != null) {
			OnChange.Invoke();	
		}

		if (OnDamage != null) {
			OnDamage.Invoke();
		}

		// This fires again on every later hit once health is at or below zero.
		if (current <= 0 && OnOutOfHealth != null) {
			OnOutOfHealth.Invoke();
		}
	}

	void Awake() {
		current = initial;
	}
}
