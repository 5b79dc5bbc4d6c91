using UnityEngine;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Help : MonoBehaviour, IPopup
{
    public static Popup_Help instance = null;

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

    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    public void OnShow()
    {
    }

    public void OnHide(bool backEvent)
    {
    }

}
