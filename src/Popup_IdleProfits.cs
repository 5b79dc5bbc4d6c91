/*
 * Idle-profit popup. StartW registers it and wires the claim button, and SetContent writes the
 * amount and time texts. Claiming pays the saved f_idleProductionQty, zeroes the saved quantity
 * and time, refreshes the video-ad button and closes the popup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AnimPopup))]
public class Popup_IdleProfits : MonoBehaviour, IPopup
{
    public static Popup_IdleProfits instance = null;

    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_amount;
    public TextMeshProUGUI txt_time;
    public Button btn_claim;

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
    }

    public void OnHide(bool backEvent)
    {
    }

    /// <summary>
    /// Popup_Manager.Start does not register this popup; GameManager.Start calls this instead.
    /// </summary>
    public void StartW()
    {
        Popup_Manager.instance.RegisterPopup(GetPopupController(), PopupType.IDLE_PROFITS);
        btn_claim.onClick.AddListener(OnBtnClaim);
        txt_title.text = LocalizationManager.instance.GetText(TextKeys.txt_idlepopup_title);
    }

    public void SetContent(double qty, double time)
    {
        // These texts only show the values passed in; the claim pays the quantity saved in
        // GameData.
        txt_amount.text = Utils.FormatMoney(qty, true);
        txt_time.text = LocalizationManager.instance.GetText(TextKeys.txt_idlepopup_time) + " " + Utils.FormatTimeRocket(time);
    }

    /// <summary>
    /// Adds the idle money and clears it, as GameManager's toast path does.
    /// </summary>
    void OnBtnClaim()
    {
        GameData game = DataManager.Instance.GetGameData();
        // The quantity is read into a local before the saved fields are zeroed, so the amount paid
        // is the value read here.
        double qty = game.f_idleProductionQty;
        game.f_idleProductionQty = 0;
        game.f_idleProductionTime = 0;
        GameManager.instance.AddMoneyToTotal(qty);
        GameManager.instance.SetShowVideoAdBtn();
        Popup_Manager.instance.ClosePopup();
    }
}
