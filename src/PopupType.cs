/// <summary>
/// Eleven popup kinds, valued 0 to 10, passed to Popup_Manager.RegisterPopup.
/// </summary>
public enum PopupType
{
    NEWS = 0,
    HELP,
    SETTINGS,
    CONFIRMATION,
    GOALS,
    REWARD,
    LANG,
    PRESTIGE,
    MEGA_ASTEROID,
    DOWNLOAD,
    IDLE_PROFITS
}
