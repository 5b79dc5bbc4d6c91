/*
 * Plays the button's show or hide state on its Animator; without an Animator the call does
 * nothing.
 */
using UnityEngine;

public class AnimButton : MonoBehaviour
{
    public void ShowAnim()
    {
        Play("btn_show");
    }

    public void HideAnim()
    {
        Play("btn_hide");
    }

    void Play(string anim)
    {
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            animator.Play(anim);
        }
    }
}
