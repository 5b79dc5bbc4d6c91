using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mega asteroid: offers n_sp_asteroid_elements of one element, and gold every
/// n_sp_asteroid_gold_interval claims; the claim hands them to the reward popup.
/// </summary>
[RequireComponent(typeof(AnimPopup))]
public class Popup_Asteroid : MonoBehaviour, IPopup
{
    public static Popup_Asteroid instance = null;

    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_elements;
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

    void Start()
    {
        txt_title.text = LocalizationManager.instance.GetText(TextKeys.txt_rewardpopup_asteroid);
        btn_claim.onClick.AddListener(OnBtnClaim);
    }

    private PopupController popupController = new PopupController();

    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    public void OnShow()
    {
        ConfigSaveData config = DataManager.Instance.GetConfigData();
        txt_elements.text = string.Format(TextsConsts.txt_sp_qty, config.n_sp_asteroid_elements * config.n_sp_elem_qty);
    }

    public void OnHide(bool backEvent)
    {
    }

    /// <summary>
    /// The slots all hold one element, listed once, so the reward popup shows it once with the
    /// whole quantity.
    /// </summary>
    void OnBtnClaim()
    {
        ConfigSaveData config = DataManager.Instance.GetConfigData();
        GameData game = DataManager.Instance.GetGameData();
        SpaceProgramReward reward = new SpaceProgramReward();
        int element = Random.Range(0, DataConsts.NO_ELEM);
        for (int i = 0; i < config.n_sp_asteroid_elements; i++)
        {
            reward.elements[i] = element;
        }
        reward.no_elements = 1;

        game.n_asteroid_gold_cycle++;
        if (game.n_asteroid_gold_cycle >= config.n_sp_asteroid_gold_interval)
        {
            game.n_asteroid_gold_cycle = 0;
            reward.gold = config.n_sp_asteroid_gold_qty;
        }

        Popup_Manager.instance.ClosePopup();
        GameManager.instance.ShowRewardPopup(reward, false);
    }
}
