using UnityEngine;

/// <summary>
/// Shows and hides a popup. A popup not shown hides itself on its first frame, once every script
/// of the scene has started.
/// </summary>
public class AnimPopup : MonoBehaviour
{
    private bool b_shown = false;

    void Update()
    {
        if (!b_shown)
        {
            gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        b_shown = true;
        gameObject.SetActive(true);
        PlayAnim("popup_show");
    }

    public void Hide()
    {
        b_shown = false;
        gameObject.SetActive(false);
    }

    public void DisableParent()
    {
        if (transform.parent)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }

    public void PlayAnim(string anim)
    {
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            animator.Play(anim);
        }
    }
}
