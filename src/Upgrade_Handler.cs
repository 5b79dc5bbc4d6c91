/*
 * Sets up one row per gold upgrade type at start, matching each row to its type by array position.
 * A row's buy button either opens the prestige popup or opens the confirmation popup with the
 * type's cost and index. PurchaseWithGold takes such an index, spends that cost, and then applies
 * the upgrade by its type. It saves once and redraws the gold count. When the gold can't be spent,
 * it raises a high-priority no-gold popup and applies and saves nothing. Awake disables the
 * cooldown row's button, and SetCooldownButon switches it later.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The gold upgrades: one row per GoldUpgradeType, bought through the gold confirmation popup.
/// </summary>
public class Upgrade_Handler : MonoBehaviour
{
    public static Upgrade_Handler instance = null;

    /// <summary>
    /// Row i is given GoldUpgradeType i in Start, so the rows set in the inspector must follow the
    /// enum's order.
    /// </summary>
    public SetItemData_GoldUpgrade[] arr_goldUpgrades = new SetItemData_GoldUpgrade[11];
    public TextMeshProUGUI txt_gold;

    /// <summary>
    /// Indexed by GoldUpgradeType value like the rows. The prestige entry is a localization key
    /// translated in Start, and every other entry is shown as it stands.
    /// </summary>
    static readonly string[] arr_desc = new string[]
    {
        TextsConsts.txt_gold_24h, TextsConsts.txt_gold_72h, TextsConsts.txt_gold_4x, TextsConsts.txt_gold_3x,
        TextsConsts.txt_gold_12x, TextsConsts.txt_gold_31x, TextsConsts.txt_gold_cooldown, DataConsts.arr_boostNames[(int)BoostType.BOOST_GOLD_2H],
        TextKeys.txt_smallpop_prestige_title, TextsConsts.txt_gold_10x, TextsConsts.txt_gold_50x
    };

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

        // Off until a boost cools down; the boosts set it as they resume
        SetCooldownButon(false);
    }

    void Start()
    {
        for (int i = 0; i < arr_goldUpgrades.Length; i++)
        {
            // Declared inside the loop body so each button's listener captures its own type;
            // capturing i would hand every listener the loop's final value.
            GoldUpgradeType type = (GoldUpgradeType)i;
            arr_goldUpgrades[i].e_type = type;
            arr_goldUpgrades[i].txt_desc.text = type == GoldUpgradeType.PRESTIGE ? LocalizationManager.instance.GetText(arr_desc[i]) : arr_desc[i];
            // Prestige shows f_prestigeCost, and every other row shows arr_gold_costs at its own
            // index.
            arr_goldUpgrades[i].txt_cost.text = string.Format(TextsConsts.txt_gold, type == GoldUpgradeType.PRESTIGE ? DataConsts.f_prestigeCost : DataConsts.arr_gold_costs[i]);
            arr_goldUpgrades[i].btn_Buy.onClick.AddListener(() => OnBtnBuy(type));
        }
        RefreshGold();
    }

    /// <summary>
    /// The prestige row opens the prestige popup, whose gold prestige takes the gold; the others
    /// ask for confirmation first.
    /// </summary>
    void OnBtnBuy(GoldUpgradeType type)
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        if (type == GoldUpgradeType.PRESTIGE)
        {
            Popup_Manager.instance.ShowPopup(PopupType.PRESTIGE);
            return;
        }
        Popup_Small.instance.SetContent(SmallPopUpType.POPUP_GOLD_CONFIRM, DataConsts.arr_gold_costs[(int)type], (int)type);
        Popup_Manager.instance.ShowPopup(PopupType.CONFIRMATION);
    }

    public void PurchaseWithGold(int index)
    {
        // A failed spend returns before the switch, so no upgrade is applied and nothing is saved
        // here.
        if (!GameManager.instance.SubstractGold(DataConsts.arr_gold_costs[index]))
        {
            // Kept open by Popup_Small's Yes, which is still running
            Popup_Small.instance.SetContent(SmallPopUpType.POPUP_NOGOLD, 0, -1, true);
            Popup_Manager.instance.ShowPopup(PopupType.CONFIRMATION, PopupPriority.HIGH);
            return;
        }

        GameData data = DataManager.Instance.GetGameData();
        switch ((GoldUpgradeType)index)
        {
            case GoldUpgradeType.WARP_24H:
            case GoldUpgradeType.WARP_72H:
                // WARP_24H pays 24 hours of current profit and WARP_72H pays 72, added to the
                // total at once.
                double profit = AdV_Manager.Instance.GetProfitHours(index == (int)GoldUpgradeType.WARP_24H ? 24 : 72);
                GameManager.instance.AddMoneyToTotal(profit);
                GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_gold_you_get) + Utils.FormatMoney(profit, true));
                break;
            case GoldUpgradeType.IDLE_4X:
                // A bonus past its stacked duration starts again from now
                if (TimeManager.GetTimeDiff(data.f_timestamp_gold_idleBonus) > DataConsts.f_gold_4x_idle_duration * data.n_gold_idleBonusStack)
                {
                    data.f_timestamp_gold_idleBonus = TimeManager.GetNowTime();
                    data.n_gold_idleBonusStack = 0;
                }
                // While the bonus is still running, the stack grows from its original timestamp
                // instead. A stack of 2 becomes 3, so the bonus lasts three durations from the
                // first purchase.
                data.n_gold_idleBonusStack++;
                break;
            case GoldUpgradeType.PROFIT_3X:
            case GoldUpgradeType.PROFIT_12X:
            case GoldUpgradeType.PROFIT_31X:
                // PROFIT_3X maps to 1, PROFIT_12X to 2 and PROFIT_31X to 3. Max keeps the highest
                // one bought, so buying 3X after 31X leaves the index at 3 while the gold is still
                // spent.
                data.n_goldProfitBonusIndex = Math.Max(data.n_goldProfitBonusIndex, index - (int)GoldUpgradeType.PROFIT_3X + 1);
                GameManager.instance.RefreshAllBuildings();
                break;
            case GoldUpgradeType.BOOST_COOLDOWN:
                // The boosts resume from their saved state with no cooldown
                Boost_Handler.instance.Save();
                for (int i = 0; i < DataConsts.NO_BOOST; i++)
                {
                    DataManager.Instance.GetBoostData(i).b_cooldown = false;
                    DataManager.Instance.GetBoostData(i).f_timestamp_cool = 0;
                }
                Boost_Handler.boostResumed = false;
                Boost_Handler.instance.Resume();
                break;
            case GoldUpgradeType.BOOST_2H:
                Boost_Handler.instance.StartBoost(BoostType.BOOST_GOLD_2H);
                break;
            case GoldUpgradeType.BOOST_10X:
                Boost_Handler.instance.StartBoost(BoostType.BOOST_GOLD_10X);
                break;
            case GoldUpgradeType.BOOST_50X:
                Boost_Handler.instance.StartBoost(BoostType.BOOST_GOLD_50X);
                break;
        }
        // A single save covers the gold spent and whichever case ran.
        DataManager.Instance.Save();
        RefreshGold();
    }

    public void RefreshGold()
    {
        txt_gold.text = DataManager.Instance.GetGameData().n_totalGold.ToString();
    }

    public void SetCooldownButon(bool enable)
    {
        // Only the BOOST_COOLDOWN row is touched, so the other rows stay interactable.
        arr_goldUpgrades[(int)GoldUpgradeType.BOOST_COOLDOWN].btn_Buy.interactable = enable;
    }
}
