/*
 * Schedules Android local notifications on the "default" channel. ScheduleLocalNotification picks
 * a text key and a delay by LocalNotifType, and SetSimpleNotif passes the caller's text. Both go
 * through Send, which adds the localized title and a fire time. CancelAllNotif clears every
 * scheduled notification.
 */
using System;
using Unity.Notifications.Android;
using UnityEngine;

public class Notification_Handler : MonoBehaviour
{
    public static Notification_Handler instance = null;

    private readonly string CHANNEL_ID = "default";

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
        AndroidNotificationCenter.CancelAllNotifications();
    }

    /// <summary>
    /// The 22 h and 72 h reminders, or the space program's end after the seconds given.
    /// </summary>
    public void ScheduleLocalNotification(LocalNotifType type, double seconds = 0)
    {
        string[] arr_keys = { TextKeys.txt_notif_22h, TextKeys.txt_notif_72h, TextKeys.txt_notif_reward };
        // Both arrays follow the enum order. The seconds argument is used only for LOCAL_NOTIF_SP,
        // and the 72 h entry is 259200 s.
        double[] arr_seconds = { 22 * 3600, 72 * 3600, seconds };
        Send(arr_seconds[(int)type], LocalizationManager.instance.GetText(arr_keys[(int)type]));
    }

    public void SetSimpleNotif(int seconds, string text)
    {
        Send(seconds, text);
    }

    void Send(double seconds, string text)
    {
        AndroidNotification notification = new AndroidNotification();
        notification.Title = LocalizationManager.instance.GetText(TextKeys.txt_notif_title);
        notification.Text = text;
        // The fire time is the device's local clock now plus the delay.
        notification.FireTime = DateTime.Now.AddSeconds(seconds);
        AndroidNotificationCenter.SendNotification(notification, CHANNEL_ID);
    }
}
