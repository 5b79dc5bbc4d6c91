/*
 * Wraps an AnimPopup plus show and hide callbacks so a popup can be shown or hidden through one
 * object. SetAnimPopup must be called first, because Show and Hide do nothing while no AnimPopup
 * is set. Each callback runs after its animation call.
 */
using UnityEngine;

public class PopupController
{
    private AnimPopup animPopup;

    private OnShow onShowDelegate;
    private OnHide onHideDelegate;

    public delegate void OnShow();

    public delegate void OnHide(bool backEvent);

    public PopupController()
    {
        animPopup = null;
        onShowDelegate = null;
        onHideDelegate = null;
    }

    public void SetAnimPopup(AnimPopup anim, OnShow onShow, OnHide onHide)
    {
        animPopup = anim;
        onShowDelegate = onShow;
        onHideDelegate = onHide;
    }

    public void DisableParent()
    {
        if (animPopup)
        {
            animPopup.DisableParent();
        }
    }

    public void Show()
    {
        if (animPopup != null)
        {
            animPopup.Show();

            if (onShowDelegate != null)
            {
                onShowDelegate();
            }
        }
    }

    /// <summary>
    /// backEvent is passed to the hide callback so the popup can tell a back press from a normal
    /// close.
    /// </summary>
    public void Hide(bool backEvent = false)
    {
        if (animPopup != null)
        {
            animPopup.Hide();

            if (onHideDelegate != null)
            {
                onHideDelegate(backEvent);
            }
        }
    }
}
