using UnityEngine;

public class Notification_Handler : MonoBehaviour
{
    public static Notification_Handler instance = null;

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

    public void CancelAllNotif()
    {
    }

    public void ScheduleLocalNotification(LocalNotifType type, double seconds = 0)
    {
    }

    public void SetSimpleNotif(int seconds, string text)
    {
    }
}
