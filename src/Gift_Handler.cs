/*
 * Runs a timed gift. Restore, called from StartG, sets the saved timestamp on first use, and
 * UpdateGift turns on b_hasGift once the seconds since that timestamp reach the duration at
 * n_giftCooldownIndex. A tap rolls a table row by weighted chance and pays money, gold or an
 * element. It then clears the flag, restarts the timestamp and advances the index, capped at the
 * last duration row. All state lives in GameData and is saved through DataManager.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Gift_Handler : MonoBehaviour
{
    /// <summary>
    /// Singleton: Awake keeps the first instance and destroys the game object of any later copy.
    /// </summary>
    public static Gift_Handler instance = null;

    public Button btn_gift;

    /// <summary>
    /// One generator serves both the row roll and the random element index.
    /// </summary>
    private System.Random p_random = new System.Random();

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

    public void StartG()
    {
        btn_gift.onClick.AddListener(OnBtnGift);
        btn_gift.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetText(TextKeys.txt_gift);
        Restore();
    }

    /// <summary>
    /// The first cooldown starts now; a gift already waiting shows again.
    /// </summary>
    void Restore()
    {
        GameData game = DataManager.Instance.GetGameData();
        // A timestamp of zero or less counts as never set, so the first cooldown counts from now.
        if (game.f_giftTimestamp <= 0)
        {
            game.f_giftTimestamp = TimeManager.GetNowTime();
        }
        btn_gift.gameObject.SetActive(game.b_hasGift);
    }

    /// <summary>
    /// Shows the gift once the cooldown of the current index is over; not while the tutorial runs.
    /// </summary>
    public void UpdateGift()
    {
        GameData game = DataManager.Instance.GetGameData();
        // Returns before SetActive, so during the tutorial the button keeps whatever visibility it
        // already has.
        if (!game.b_tutorialFinished)
        {
            return;
        }
        // Example: with duration 300 at the current index, the gift turns on 300 s after the
        // timestamp. The flag check stops a waiting gift from being saved again on every call.
        if (!game.b_hasGift && TimeManager.GetTimeDiff(game.f_giftTimestamp) >= FileManager.Instance.GetGiftData().arr_gift_duration[game.n_giftCooldownIndex])
        {
            game.b_hasGift = true;
            DataManager.Instance.Save();
        }
        btn_gift.gameObject.SetActive(game.b_hasGift);
    }

    public void HideForTutorial()
    {
        btn_gift.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reruns Restore: the saved timestamp is kept unless it is unset, and the button follows the
    /// saved flag.
    /// </summary>
    public void ResetGiftOnPrestige()
    {
        Restore();
    }

    /// <summary>
    /// The table row a roll in [0, sum of chances) falls on.
    /// </summary>
    int PickGift(int roll)
    {
        GiftValues gift = FileManager.Instance.GetGiftData();
        int row = 0;
        // Subtracts each row's chance until the roll falls inside one. Example: chances {50,30,20}
        // and roll 65 give 65-50=15, then 15<30, so row 1.
        while (roll >= gift.arr_gift_chance[row])
        {
            roll -= gift.arr_gift_chance[row];
            row++;
        }
        return row;
    }

    /// <summary>
    /// Gives the reward of a row picked by the table's chances, then starts the next cooldown.
    /// </summary>
    void OnBtnGift()
    {
        GiftValues gift = FileManager.Instance.GetGiftData();
        GameData game = DataManager.Instance.GetGameData();
        // Sums the chances so Next(total) yields a roll in [0, total), the range PickGift walks.
        int total = 0;
        foreach (int chance in gift.arr_gift_chance)
        {
            total += chance;
        }
        int row = PickGift(p_random.Next(total));
        int amount = gift.arr_gift_amount[row];
        string toast;
        // Type 0 pays money, type 1 pays gold, and any other type pays an element.
        if (gift.arr_gift_type[row] == 0)
        {
            // The amount is minutes of the hourly profit. Example: GetProfitHours(1) of 6000 and
            // amount 10 give 6000/60*10 = 1000.
            double money = AdV_Manager.Instance.GetProfitHours(1) / 60d * amount;
            GameManager.instance.AddMoneyToTotal(money);
            toast = Utils.FormatMoney(money, true);
        }
        else if (gift.arr_gift_type[row] == 1)
        {
            game.n_totalGold += amount;
            GameManager.instance.RefreshHUD();
            toast = string.Format(TextsConsts.txt_gold, amount);
        }
        else
        {
            int elem = p_random.Next(DataConsts.NO_ELEM);
            Elements_Handler.instance.AddElements(elem, amount);
            Elements_Handler.instance.RefreshElementValues();
            toast = string.Format(TextsConsts.txt_elemt_toast, amount, elem);
        }
        GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_gift) + ": " + toast);

        game.b_hasGift = false;
        game.f_giftTimestamp = TimeManager.GetNowTime();
        // Example: with three durations, index 2 stays at 2, so the last cooldown repeats.
        game.n_giftCooldownIndex = Math.Min(game.n_giftCooldownIndex + 1, gift.arr_gift_duration.Count - 1);
        game.n_gift_cycle++;
        DataManager.Instance.Save();
        // Hides the button at once instead of waiting for the next UpdateGift.
        btn_gift.gameObject.SetActive(false);
    }
}
