/*
 * Popup that shows a download prompt. GetPopupController binds the reused controller to this
 * popup's AnimPopup with empty show and hide hooks, and SetData fills the content text.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Download : MonoBehaviour, IPopup
{
    public static Popup_Download instance = null;

    public TextMeshProUGUI txt_content;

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

    /// <summary>
    /// One controller per popup; each GetPopupController call binds it again before returning it.
    /// </summary>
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

    /// <summary>
    /// data is the version number the player is asked to download.
    /// </summary>
    public void SetData(int data)
    {
        // The number fills the format placeholder of the localized download text.
        txt_content.text = string.Format(LocalizationManager.instance.GetText(TextKeys.txt_download_content), data);
    }
}
