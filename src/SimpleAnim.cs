using UnityEngine;

/// <summary>
/// Plays one looping effect on its object while it is wanted.
/// </summary>
public class SimpleAnim : MonoBehaviour
{
    public void PlayAnim(string anim = "FX_play")
    {
        gameObject.SetActive(true);
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            animator.Play(anim);
        }
    }

    public void StopAnim()
    {
        gameObject.SetActive(false);
    }
}
