/*
 * Applies a one-time blast when the object starts: enemies within radius get an outward impulse,
 * and projectiles within radius are destroyed.
 */
using UnityEngine;

public class Shockwave : MonoBehaviour {
    private float radius = 15;
    private float force = 75;
    
    void Start () {
        LayerMask enemies = LayerMask.GetMask("Enemies");
        LayerMask projectiles = LayerMask.GetMask("Projectiles");

        Collider2D[] enemyColliders = Physics2D.OverlapCircleAll(transform.position, radius, enemies);
        Collider2D[] projectileColliders = Physics2D.OverlapCircleAll(transform.position, radius, projectiles);

        foreach (Collider2D collider in enemyColliders) {
            Transform enemy = collider.gameObject.GetComponent<Transform>();

            Rigidbody2D body = enemy.gameObject.GetComponent<Rigidbody2D>();

            Vector2 direction = enemy.position - transform.position;
            
            // Force falls off linearly from full at the centre to none at the edge, so an enemy
            // 7.5 units away gets half of 75; clamping stops negative values for colliders that
            // overlap the edge but have their centre outside it.
            float intensity = Mathf.Clamp(1.0f - direction.magnitude / radius, 0, 1);

            body.AddForce(direction.normalized * force * intensity, ForceMode2D.Impulse);
        }

        foreach (Collider2D collider in projectileColliders) {
            Destroy(collider.gameObject);
        }
    }
}
