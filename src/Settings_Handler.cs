/*
 * Drives the settings popup. Awake keeps one static instance and wires each button to its handler.
 * GetPopupController hands the popup system a controller that calls OnShow and OnHide around the
 * AnimPopup animation. Each time the window is shown, OnShow fills the statistics labels from the
 * persisted game data, reports achievements whose thresholds are met, and redraws the sign-in,
 * music, sound and notification buttons from that same data. The toggle handlers flip the stored
 * flags first and then update SoundManager and the button sprites, so the game data stays the
 * source of truth.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using TMPro;

/// <summary>
/// Handle the presentation of the Settings window.
/// </summary>
[RequireComponent(typeof(AnimPopup))]
public class Settings_Handler : MonoBehaviour, IPopup
{
    /// <summary>
    /// Set true when the achievements or leaderboard UI is opened; nothing in this class sets it
    /// back to false.
    /// </summary>
    public static bool achieShown = false;

    [Header("SETTINGS")]
    public Button musicBtn;
    public Button soundBtn;
    public Button notifBtn;
    public Button playBtn;
    public Button achievBtn;
    public Button leaderboardBtn;
    public Button prestigeBtn;
    public Button creditsBtn;
    public Button helpBtn;
    public Button feedbackBtn;
    public Button privacyBtn;

    [Header("Language")]
    public Button langBtn;
    public Image img_flag;
    private TextMeshProUGUI txt_lang;
    private string[] langExtension = { "ENGLISH", "ESPANOL", "DEUTSCH", "FRANÇAIS" , "РУССКИЙ" };

    [Header("Rate Btn")]
    public Button rateBtn;
    public TextMeshProUGUI txt_rateus;

    [Header("PRESTIGE Box")]
    public TextMeshProUGUI txt_prestigeVal;
    public TextMeshProUGUI txt_prestigeDescription;

    [Header("STATS")]
    public TextMeshProUGUI txt_timePlayed;
    public TextMeshProUGUI txt_mission;
    public TextMeshProUGUI txt_ads;
    public TextMeshProUGUI txt_prestige;
    public TextMeshProUGUI txt_spent;
    public TextMeshProUGUI txt_clicks;
    public TextMeshProUGUI txt_awesome;
    public TextMeshProUGUI txt_elements;

    [Header("Localization")]
    public Sprite[] arr_flagList;
    public TextMeshProUGUI txt_set_music;
    public TextMeshProUGUI txt_set_sound;
    public TextMeshProUGUI txt_set_notif;
    public TextMeshProUGUI txt_set_help;
    public TextMeshProUGUI txt_set_write;
    public TextMeshProUGUI txt_set_time;
    public TextMeshProUGUI txt_set_no_missions;
    public TextMeshProUGUI txt_set_no_ads;
    public TextMeshProUGUI txt_set_no_prestiges;
    public TextMeshProUGUI txt_set_money;
    public TextMeshProUGUI txt_set_no_clicks;

    /// <summary>
    /// Label inside playBtn, found once in Init and rewritten by SetPlayButton.
    /// </summary>
    private TextMeshProUGUI txt_playBtn;
    private static bool cheatLogOut;

    /// <summary>
    /// Index 0 is the sprite for the on state and index 1 for off, so both entries must be
    /// assigned.
    /// </summary>
    public Sprite[] onoffStates = new Sprite[2];

    public static Settings_Handler instance;
    private PopupController popupController = new PopupController();

    private void Awake()
    {
        // Keeps the first instance in the static field and destroys the game objects of later
        // duplicates.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        Init();
    }

    /// <summary>
    /// Hides the language button and adds one listener per button; since listeners are only added,
    /// running it a second time would make each click call its handler twice.
    /// </summary>
    private void Init()
    {
        langBtn.gameObject.SetActive(false);

        Button btn;
        btn = musicBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnMusicBtn);

        btn = soundBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnSoundBtn);

        btn = notifBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnNotifBtn);

        btn = playBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnPlayBtn);

        btn = achievBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnAchievBtn);

        btn = leaderboardBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnLeaderboardBtn);

        btn = prestigeBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnPrestigeBtn);
        
        btn = creditsBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnCreditsBtn);

        btn = helpBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnHelpBtn);

        btn = rateBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnRateBtn);

        btn = feedbackBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnFeedbackBtn);

        btn = privacyBtn.GetComponent<Button>();
        btn.onClick.AddListener(OnPrivacyBtn);

        txt_playBtn = playBtn.gameObject.GetComponentInChildren<TextMeshProUGUI>();
    }

    private void Start()
    {
    }

    public PopupController GetPopupController()
    {
        // Rebinds the AnimPopup and the OnShow and OnHide callbacks on every call, then returns
        // the same controller instance each time.
        popupController.SetAnimPopup(gameObject.GetComponent<AnimPopup>(), OnShow, OnHide);

        return popupController;
    }

    public void OnShow()
    {
        // Adds the time elapsed since GameManager's played timestamp to the stored play-time
        // total.
        double timePlayed = DataManager.Instance.GetGameData().f_stat_timePlayed + TimeManager.GetTimeDiff(GameManager.f_playedTimestamp);
        txt_timePlayed.text = Utils.FormatTimeRocket(timePlayed);
        // n_progIndex is shown one-based, so an index of 0 displays as 1.
        txt_mission.text = (DataManager.Instance.GetGameData().n_progIndex + 1) + "";  
        // Money spent is derived as lifetime earnings minus money currently held; for example,
        // 5000 earned with 1200 left shows 3800.
        txt_spent.text = Utils.FormatMoney(DataManager.Instance.GetGameData().f_lifetimeMoney - DataManager.Instance.GetGameData().f_totalMoney, true);
        txt_ads.text = DataManager.Instance.GetGameData().n_stat_noAds.ToString();
        txt_prestige.text = DataManager.Instance.GetGameData().n_noPrestige.ToString();
        txt_clicks.text = DataManager.Instance.GetGameData().n_noBtnClicks.ToString();
        txt_elements.text = DataManager.Instance.GetGameData().n_elem_convert_total.ToString();

        // Checked on every open, so once the threshold is passed the achievement is sent again
        // each time the window is shown.
        if (timePlayed > 10800 ) //3hours
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_TIME_PLAYED");

        CheckAchivements();
        RefreshRateButton();
        SetPlayButton();
        // Button sprites are taken from the persisted flags, so they reflect any change made
        // elsewhere since the last open.
        SetMusicButton(DataManager.Instance.GetGameData().b_musicOn);
        SetSoundButton(DataManager.Instance.GetGameData().b_soundOn);
        SetNotifButton(DataManager.Instance.GetGameData().b_notifOn);
        SetLanguageBtn();
    }

    /// <summary>
    /// Sends every achievement whose counter has reached its threshold on each call. Only the x100
    /// bonus is guarded, by the persisted b_stat_bonus_x100 flag, which is set before sending so
    /// that it is reported once.
    /// </summary>
    private void CheckAchivements()
    {
        //Clicks
        if (DataManager.Instance.GetGameData().n_noBtnClicks >= 1000)
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_CLICKS");

        //Asteroids
        if (DataManager.Instance.GetGameData().n_asteroid_lifecount >= 1000)
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_ASTEROIDS");

        //UFO
        if (DataManager.Instance.GetGameData().n_ufo_total >= 50)
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_UFO");

        //Elements
        if (Elements_Handler.instance.GetTotalElementsUsed() >= 100)
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_ELEMENTS");

        //Automation
        if (DataManager.Instance.GetGameData().n_stat_manager_total >= 100)
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_AUTOMATION");

        //Bonus x100
        if (Elements_Handler.instance.CheckBonusAchivement() && !DataManager.Instance.GetGameData().b_stat_bonus_x100)
        {
            DataManager.Instance.GetGameData().b_stat_bonus_x100 = true;
            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_BONUS_X100");
        }
    }

    public void RefreshRateButton()
    {
        if (!DataManager.Instance.GetGameData().b_gameRated)
        {
            txt_rateus.text = LocalizationManager.instance.GetText(TextKeys.txt_settings_rateus);
        }
        else
        {
            txt_rateus.text = LocalizationManager.instance.GetText(TextKeys.txt_settings_rateus);
        }
    }

    public void RefreshPrestigeValue()
    {
    }

    public void SetPlayButton()
    {
        // Reads the sign-in state at call time: the label offers sign-in when signed out and
        // sign-out when signed in.
        if (!Social.localUser.authenticated)
        {
            txt_playBtn.text = LocalizationManager.instance.GetText(TextKeys.txt_settings_play_in);
        }
        else
        {
            txt_playBtn.text = LocalizationManager.instance.GetText(TextKeys.txt_settings_play_out);
        }
    }

    public void SetMusicButton(bool active)
    {
        if (active)
            musicBtn.image.sprite = onoffStates[0];
        else
            musicBtn.image.sprite = onoffStates[1];
    }

    public void SetSoundButton(bool active)
    {
        if (active)
            soundBtn.image.sprite = onoffStates[0];
        else
            soundBtn.image.sprite = onoffStates[1];
    }

    public void SetNotifButton(bool active)
    {
        if (active)
            notifBtn.image.sprite = onoffStates[0];
        else
            notifBtn.image.sprite = onoffStates[1];
    }

    /// <summary>
    /// Counts the click, flips the stored music flag, applies it to SoundManager, then redraws the
    /// sprite from the new value.
    /// </summary>
    public void OnMusicBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        DataManager.Instance.GetGameData().b_musicOn = !DataManager.Instance.GetGameData().b_musicOn;
        SoundManager.instance.SetMusic(DataManager.Instance.GetGameData().b_musicOn);
        SetMusicButton(DataManager.Instance.GetGameData().b_musicOn);
    }

    /// <summary>
    /// Follows the same order as OnMusicBtn; SoundManager only changes whether later effects play.
    /// </summary>
    public void OnSoundBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        DataManager.Instance.GetGameData().b_soundOn = !DataManager.Instance.GetGameData().b_soundOn;
        SoundManager.instance.SetSound(DataManager.Instance.GetGameData().b_soundOn);
        SetSoundButton(DataManager.Instance.GetGameData().b_soundOn);
    }

    /// <summary>
    /// Only the stored flag and the sprite change here; no other component is told.
    /// </summary>
    public void OnNotifBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        DataManager.Instance.GetGameData().b_notifOn = !DataManager.Instance.GetGameData().b_notifOn;
        SetNotifButton(DataManager.Instance.GetGameData().b_notifOn);
    }

    public void OnPlayBtn()
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        // Signing out relabels the button at once. Signing in is asynchronous, so the label is
        // refreshed in the callback whatever its success value.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.SignOut();
            SetPlayButton();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                SetPlayButton();
            });
        }
    }

    private void OnLogin(bool success)
    {
        Debug.Log("GPlay status: " + success);
    }

    public void OnAchievBtn()
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        Social.ShowAchievementsUI();
        achieShown = true;
        AnalyticsManager.instance.ReportDesignEvent("Achivements:Open");
    }

    public void OnLeaderboardBtn()
    {
        // Pushes the current space race points as the leaderboard score before the leaderboard UI
        // opens.
        AnalyticsManager.instance.UpdateLeaderboard(AdV_Manager.Instance.GetSpaceRacePoints());

        SoundManager.instance.PlaySFX(SFX.CLICK);
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        Social.ShowLeaderboardUI();
        achieShown = true;
        AnalyticsManager.instance.ReportDesignEvent("Leaderboard:Open");
    }

    public void OnPrestigeBtn()
    {
        Popup_Manager.instance.ShowPopup(PopupType.PRESTIGE, PopupPriority.MEDIUM);
    }

    public void OnCreditsBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
    }

    public void OnHelpBtn()
    {
        DataManager.Instance.GetGameData().n_noBtnClicks++;
        // Closes the current popup before requesting the help popup.
        Popup_Manager.instance.ClosePopup(false);
        Popup_Manager.instance.ShowPopup(PopupType.HELP);
        AnalyticsManager.instance.ReportDesignEvent("Help:Open");
    }

    public void OnRateBtn()
    {
        // Configures the shared small popup as the rate prompt before the confirmation popup is
        // shown; the numeric and bool arguments are left at zero and false.
        Popup_Small.instance.SetContent(SmallPopUpType.POPUP_RATE, 0d, 0, false);
        Popup_Manager.instance.ShowPopup(PopupType.CONFIRMATION, PopupPriority.MEDIUM);
    }

    /// <summary>
    /// Opens a fixed URI and reports the press as a design event.
    /// </summary>
    public void OpenRateUs()
    {
        var uri = "market://details?id=com.zaltato.idlespacerace";
        Application.OpenURL(uri);

        AnalyticsManager.instance.ReportDesignEvent("RateUs:pressed");
    }


    public void OnFeedbackBtn()
    {
        // Builds a mailto URI in which the address is inserted unescaped. The subject and body go
        // through Uri.EscapeDataString so spaces and symbols are percent-encoded; for example, a
        // space becomes %20.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append("mailto:");
        sb.Append(LocalizationManager.instance.GetText(TextKeys.txt_feedback_email));
        sb.Append("?subject=");
        sb.Append(System.Uri.EscapeDataString(LocalizationManager.instance.GetText(TextKeys.txt_feedback_subject)));
        sb.Append("&body=");
        // The body carries the text of GameManager's player ID label.
        sb.Append(System.Uri.EscapeDataString(GameManager.instance.txt_playFabID.text));
        Application.OpenURL(sb.ToString());
    }

    public void OnPrivacyBtn()
    {
        Application.OpenURL("http://selrano.com/privacy-policy/");
        AnalyticsManager.instance.ReportDesignEvent("Privacy:open");
    }

    public void Prestige()
    {
    }


    private void SetLanguageBtn()
    {
    }

    /// <summary>
    /// Nothing needs undoing when the window hides.
    /// </summary>
    public void OnHide(bool backEvent) { }
}
