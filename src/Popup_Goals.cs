using UnityEngine;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Goals : MonoBehaviour
{
    public static Popup_Goals instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private PopupController popupController = new PopupController();

    /// <summary>
    /// The goals list lives in Goals_Handler, which fills it as the popup shows.
    /// </summary>
    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), Goals_Handler.instance.OnShow, Goals_Handler.instance.OnHide);
        return popupController;
    }
}
