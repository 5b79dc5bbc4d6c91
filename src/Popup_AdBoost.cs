/*
 * StartP wires the buttons. Show plays the popup animation and then redraws. OnReward is the
 * rewarded video's callback: it starts the BOOST_VIDEO boost and redraws again. Refresh reads the
 * boosts left and the running timer to set the texts, and enables watching only while boosts
 * remain.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The video boost popup: its watch button shows a rewarded video that starts or stacks the video
/// boost.
/// </summary>
[RequireComponent(typeof(AnimPopup))]
public class Popup_AdBoost : MonoBehaviour
{
    public static Popup_AdBoost instance = null;

    public Button btn_watch;
    public Button btn_close;
    public TextMeshProUGUI txt_timer;
    public TextMeshProUGUI txt_left;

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

    public void StartP()
    {
        // Ad_Manager calls OnReward after the video; each StartP call adds another listener, so it
        // runs once.
        btn_watch.onClick.AddListener(() => Ad_Manager.instance.ShowRewardedVideo(OnReward));
        btn_close.onClick.AddListener(GetComponent<AnimPopup>().Hide);
    }

    public void Show()
    {
        GetComponent<AnimPopup>().Show();
        Refresh();
    }

    void OnReward()
    {
        Boost_Handler.instance.StartBoost(BoostType.BOOST_VIDEO);
        Refresh();
    }

    void Refresh()
    {
        Boost boost = Boost_Handler.instance.GetBoost(BoostType.BOOST_VIDEO);
        int left = boost.GetBoostsLeft();
        txt_timer.text = LocalizationManager.instance.GetText(TextKeys.txt_video_pop_activefor) + " "
            + Utils.FormatTimeHoursSpecial(boost.IsRunning() ? boost.GetVideoAdTimer() : DataConsts.f_bv_duration);
        // Zero or fewer shows the "none left" text; exactly 1 uses bonusleft_2, and a count such
        // as 3 uses bonusleft_1.
        txt_left.text = left <= 0 ? LocalizationManager.instance.GetText(TextKeys.txt_video_pop_bonusleft_0)
            : left + " " + LocalizationManager.instance.GetText(left == 1 ? TextKeys.txt_video_pop_bonusleft_2 : TextKeys.txt_video_pop_bonusleft_1);
        btn_watch.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetText(boost.IsRunning() ? TextKeys.txt_video_btn_watch_more : TextKeys.txt_video_btn_watch);
        btn_watch.interactable = left > 0;
    }
}
