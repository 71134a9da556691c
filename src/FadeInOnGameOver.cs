/*
 * Fires the Animator's FadeIn trigger whenever the game-over event is raised while this component
 * is enabled.
 */
using UnityEngine;

public class FadeInOnGameOver : MonoBehaviour
{
    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        GameOverController.Instance.OnGameOver += FadeIn;
    }

    void OnDisable()
    {
        // Skips unsubscribing when no controller instance remains.
        if (GameOverController.Instance != null)
        {
            GameOverController.Instance.OnGameOver -= FadeIn;
        }
    }

    void FadeIn()
    {
        animator.SetTrigger("FadeIn");
    }
}
