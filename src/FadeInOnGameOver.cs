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
        // Paired with OnDisable, so re-enabling never adds a duplicate handler.
        SingletonMonoBehaviour<GameOverController>.Instance.OnGameOver += FadeIn;
    }

    void OnDisable()
    {
        // Instance can be null during teardown, so unsubscribe only when it exists.
        if (SingletonMonoBehaviour<GameOverController>.Instance != null)
        {
            SingletonMonoBehaviour<GameOverController>.Instance.OnGameOver -= FadeIn;
        }
    }

    void FadeIn()
    {
        animator.SetTrigger("FadeIn");
    }
}
