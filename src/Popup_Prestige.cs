/*
 * Runs the prestige popup. OnShow fills the now/after dark-matter and bonus texts and the money
 * requirement from AdV_Manager. Both buttons need claimable dark matter above zero; otherwise they
 * show a toast and change nothing. A normal prestige adds the claim to the game data, resets
 * through GameManager, refreshes, closes the popup and sends analytics. A gold prestige first
 * charges f_prestigeCost gold, then refreshes the buildings instead of calling the reset. If the
 * gold cannot be paid, it opens the no-gold confirmation over this popup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using GameAnalyticsSDK;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Prestige : MonoBehaviour, IPopup
{
    public static Popup_Prestige instance = null;

    // Texts localization
    [Header("Localization")]
    public TextMeshProUGUI txt_set_desc;
    public TextMeshProUGUI txt_set_rewards;
    public TextMeshProUGUI txt_set_particles;
    public TextMeshProUGUI txt_set_boost;
    public TextMeshProUGUI txt_set_now;
    public TextMeshProUGUI txt_set_after;

    //Texts content
    [Header("Texts")]
    public TextMeshProUGUI txt_dm_now;
    public TextMeshProUGUI txt_dm_after;
    public TextMeshProUGUI txt_boost_now;
    public TextMeshProUGUI txt_boost_after;
    public TextMeshProUGUI txt_money;

    [Header("Button")]
    public Button btn_prestige;
    public Button btn_gold_prestige;
    /// <summary>
    /// One builder is reused for every text in OnShow; setting Length to 0 clears it before each
    /// format.
    /// </summary>
    StringBuilder p_sb;
    PopupController popupController = new PopupController();

    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        p_sb = new StringBuilder();

        btn_prestige.onClick.AddListener(OnBtnPrestige);
        btn_gold_prestige.onClick.AddListener(OnBtnGoldPrestige);
    }

    void OnBtnPrestige()
    {
        if (AdV_Manager.Instance.GetDarkMatterToClaim() > 0)
        {
            // The prestige count and claimed dark matter are updated before the reset and refresh
            // calls run, and CheckGoal then receives the incremented count.
            DataManager.Instance.GetGameData().n_noPrestige++;
            DataManager.Instance.GetGameData().f_claimedDarkMatter += AdV_Manager.Instance.GetDarkMatterToClaim();

            GameManager.instance.OnClickResetAllBtn(true);
            Elements_Handler.instance.RefreshOnPrestige();
            AnalyticsManager.instance.SendAchievement("YOUR_ACHIEVEMENT_ID");
            // ClosePopup pops whatever is on top of Popup_Manager's stack, which is this popup
            // while it is displayed. It is called without backEvent, so Hide receives false.
            Popup_Manager.instance.ClosePopup();
            GameManager.instance.RefreshSpaceRacePointsDisp(DataConsts.n_srp_prestige);
            Goals_Handler.instance.CheckGoal(GoalType.Prestige, DataManager.Instance.GetGameData().n_noPrestige);
            GameAnalytics.NewDesignEvent("Prestige:normal");
            AnalyticsManager.instance.ReportFBPrestige(DataManager.Instance.GetGameData().n_noPrestige);
        }
        else
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_pretige_nogain));
        }
    }

    void OnBtnGoldPrestige()
    {
        if (AdV_Manager.Instance.GetDarkMatterToClaim() > 0)
        {
            // Claimable dark matter is checked before gold is charged. When SubstractGold returns
            // false, no prestige data is touched.
            if (GameManager.instance.SubstractGold(DataConsts.f_prestigeCost))
            {
                DataManager.Instance.GetGameData().n_noPrestige++;
                DataManager.Instance.GetGameData().f_claimedDarkMatter += AdV_Manager.Instance.GetDarkMatterToClaim();

                // Unlike the normal path, this path skips OnClickResetAllBtn and calls
                // RefreshAllBuildings in its place.
                Elements_Handler.instance.RefreshOnPrestige();
                GameManager.instance.RefreshAllBuildings();
                Popup_Manager.instance.ClosePopup();
                Goals_Handler.instance.CheckGoal(GoalType.Prestige, DataManager.Instance.GetGameData().n_noPrestige);
                GameAnalytics.NewDesignEvent("Prestige:gold");
            }
            else
            {
                Popup_Small.instance.SetContent(SmallPopUpType.POPUP_NOGOLD);
                // HIGH priority pushes the confirmation straight onto the stack above this popup,
                // so the prestige popup stays open beneath it.
                Popup_Manager.instance.ShowPopup(PopupType.CONFIRMATION, PopupPriority.HIGH);
            }
        }
        else
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_pretige_nogain));
        }
    }

    public void OnHide(bool backEvent)
    {

    }

    public void OnShow()
    {
        // Now and after values come from separate AdV_Manager getters (GetUsableDarkMatter and
        // GetTotalUsableDarkMatter, GetPrestigeBonus and GetNewPrestigeBonus), formatted with
        // TextsConsts patterns.
        p_sb.Length = 0;
        p_sb.AppendFormat(TextsConsts.txt_prestige_dm,
            Utils.FormatDarkMatter(AdV_Manager.Instance.GetUsableDarkMatter()));
        txt_dm_now.text = p_sb.ToString();

        p_sb.Length = 0;
        p_sb.AppendFormat(TextsConsts.txt_prestige_dm,
            Utils.FormatDarkMatter(AdV_Manager.Instance.GetTotalUsableDarkMatter()));
        txt_dm_after.text = p_sb.ToString();

        p_sb.Length = 0;
        p_sb.AppendFormat(TextsConsts.txt_prestige_val,
            Utils.FormatVal(AdV_Manager.Instance.GetPrestigeBonus(), true));
        txt_boost_now.text = p_sb.ToString();

        p_sb.Length = 0;
        p_sb.AppendFormat(TextsConsts.txt_prestige_val,
            Utils.FormatVal(AdV_Manager.Instance.GetNewPrestigeBonus(), true));
        txt_boost_after.text = p_sb.ToString();

        txt_money.gameObject.SetActive(true);
        p_sb.Length = 0;
        // Unlike the other texts, this format string comes from localization, so its placeholder
        // must accept the formatted money value.
        p_sb.AppendFormat(LocalizationManager.instance.GetText(TextKeys.txt_prestige_money_req),
            Utils.FormatMoney(AdV_Manager.Instance.GetMoneyToPrestige(), true));
        txt_money.text = p_sb.ToString();
    }

    /// <summary>
    /// Each call rebinds the AnimPopup and the OnShow/OnHide callbacks on the same controller
    /// instance before returning it.
    /// </summary>
    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(gameObject.GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    void Start()
    {

    }
}
