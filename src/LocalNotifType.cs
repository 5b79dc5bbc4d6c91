/// <summary>
/// Three local notification kinds; the value indexes Notification_Handler's key and delay tables.
/// </summary>
public enum LocalNotifType
{
    LOCAL_NOTIF_22H = 0,
    LOCAL_NOTIF_72H,
    LOCAL_NOTIF_SP
}
