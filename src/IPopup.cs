/// <summary>
/// A popup shown through Popup_Manager: its PopupController calls these on show and hide.
/// </summary>
public interface IPopup
{
    void OnShow();
    void OnHide(bool backEvent);
}
