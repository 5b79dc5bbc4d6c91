/*
 * Help popup whose controller binds to its AnimPopup. OnShow reads the title and help text from
 * LocalizationManager on every show, so a language change appears the next time it opens.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Help : MonoBehaviour, IPopup
{
    public static Popup_Help instance = null;

    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_help;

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
    /// One controller per popup; each GetPopupController call binds it again.
    /// </summary>
    private PopupController popupController = new PopupController();

    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    public void OnShow()
    {
        txt_title.text = LocalizationManager.instance.GetText(TextKeys.txt_settings_help);
        txt_help.text = LocalizationManager.instance.GetText(TextKeys.txt_help_content);
    }

    public void OnHide(bool backEvent)
    {
    }

}
