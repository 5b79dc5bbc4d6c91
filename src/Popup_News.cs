/*
 * News popup with empty show and hide hooks; SetData writes the given text straight into the
 * field.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(AnimPopup))]
public class Popup_News : MonoBehaviour, IPopup
{
    public static Popup_News instance = null;

    public TextMeshProUGUI txt_news;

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

    public void SetData(string data)
    {
        // The text shows as given, without a lookup in LocalizationManager.
        txt_news.text = data;
    }
}
