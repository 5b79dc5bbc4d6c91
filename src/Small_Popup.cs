/*
 * Defines the small popup types and one popup that fills itself from a prefab chosen by type in
 * SetContent, then acts on Yes according to that type. SetContent destroys the previous content,
 * instantiates new content, hooks its Yes button to OnClickYes and stores the type, amount and
 * gold upgrade index. OnClickYes performs the type's action and closes through Popup_Manager
 * unless doNotHide was passed. OnClickNo and a back-press hide clear the pending amount and index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public enum SmallPopUpType
{
    POPUP_GOLD_CONFIRM = 0,
    POPUP_PRESTIGE,
    POPUP_RATE,
    POPUP_EXIT,
    POPUP_NOGOLD,
}

[RequireComponent(typeof(AnimPopup))]
public class Popup_Small : MonoBehaviour, IPopup
{
    public static Popup_Small instance = null;

    public GameObject prefabTItleIcon;
    public GameObject prefabTitleText;
    public GameObject prefabText;
    public GameObject spawnBox;

    public Sprite[] elementList = new Sprite[DataConsts.NO_ELEM];
    /// <summary>
    /// Indexed by the GoldUpgradeType value passed as index, so it needs an entry for each type
    /// SetContent shows with an icon.
    /// </summary>
    public Sprite[] goldIconList;

    public Button btnClose;

    private GameObject cloneContent;
    private SetItemData_Confirm scriptPrefab;
    /// <summary>
    /// -1 means no pending gold purchase; OnClickYes buys only when the index is 0 or more, then
    /// resets it.
    /// </summary>
    private int gold_index = -1;
    private SmallPopUpType etype;
    private double pendingAmount;
    private GoldUpgradeType purchase_type;
    /// <summary>
    /// When true, OnClickYes leaves the popup open after its action.
    /// </summary>
    private bool noHide;
    private StringBuilder sb;

    private PopupController popupController = new PopupController();

    //------------------------------------------------
    //  Unity Methods
    //------------------------------------------------

    private void Awake()
    {
        // Singleton: a second instance destroys its own GameObject.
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

    private void Init()
    {
        sb = new StringBuilder();

        // Close is bound once here, while Yes is bound on each new content clone in SetPrefabData.
        btnClose.onClick.AddListener(OnClickNo);
    }

    private void Start()
    {
    }


    //-----------------------------------------------
    // Public Methods
    //-----------------------------------------------

    public void OnClickYes()
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        DataManager.Instance.GetGameData().n_noBtnClicks++;

        if (etype == SmallPopUpType.POPUP_GOLD_CONFIRM)
        {
            // The index is cleared after the purchase, so another Yes buys nothing until
            // SetContent sets it again.
            if (gold_index >= 0)
            {
                Upgrade_Handler.instance.PurchaseWithGold(gold_index);
                gold_index = -1;
            }
        }
        else if (etype == SmallPopUpType.POPUP_PRESTIGE)
        {
        }
        else if (etype == SmallPopUpType.POPUP_EXIT)
        {
            // Sends the Android activity to the background instead of quitting; AndroidJavaClass
            // works only in Android player builds.
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);
        }
        else if (etype == SmallPopUpType.POPUP_RATE)
        {
            // The game is marked rated and the rate button and HUD are refreshed before the rate
            // page opens.
            DataManager.Instance.GetGameData().b_gameRated = true;
            Settings_Handler.instance.RefreshRateButton();
            GameManager.instance.RefreshHUD();

            AnalyticsManager.instance.SendAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
            Settings_Handler.instance.OpenRateUs();
        }
        else if (etype == SmallPopUpType.POPUP_NOGOLD)
        {
            ShopScreenSelector.instance.ShowShop();
        }

        if (!noHide)
        {
            Popup_Manager.instance.ClosePopup();
        }
    }

    public void OnClickNo()
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        DataManager.Instance.GetGameData().n_noBtnClicks++;

        // Pending state is cleared before closing; a back-press hide calls DoActionNo too, which
        // only resets fields.
        DoActionNo();
        Popup_Manager.instance.ClosePopup();
    }

    private void DoActionNo()
    {
        pendingAmount = 0;
        gold_index = -1;
    }

    private void SetPrefabData(GameObject prefabCLone)
    {
        scriptPrefab = prefabCLone.GetComponent<SetItemData_Confirm>();
        // Each clone is new, so adding this listener does not stack across SetContent calls.
        scriptPrefab.btn_Yes.onClick.AddListener(OnClickYes);
        // includeInactive lets this find the label even when it starts disabled.
        scriptPrefab.btn_Yes.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text = LocalizationManager.instance.GetText(TextKeys.txt_gen_yes);
    }

    public void SetContent(SmallPopUpType type, double amount = 0, int index = -1, bool doNotHide = false)
    {
        // amount and index are used only by the gold confirmation content.
        etype = type;
        pendingAmount = amount;
        noHide = doNotHide;

        // The old content is destroyed so only one content clone stays under the popup.
        if (cloneContent)
        {
            Destroy(cloneContent);
        }

        switch (etype)
        {
            case SmallPopUpType.POPUP_EXIT:
                {
                    cloneContent = Instantiate(prefabText, spawnBox.transform.position, Quaternion.identity, gameObject.transform);
                    SetPrefabData(cloneContent);

                    scriptPrefab.txt_content.text = LocalizationManager.instance.GetText(TextKeys.txt_smallpop_exit_content);
                }
                break;

            // No-gold content keeps the texts the prefab already holds; only the Yes label is set.
            case SmallPopUpType.POPUP_NOGOLD:
                {
                    cloneContent = Instantiate(prefabText, spawnBox.transform.position, Quaternion.identity, gameObject.transform);
                    SetPrefabData(cloneContent);
                }
                break;

            case SmallPopUpType.POPUP_RATE:
                {
                    cloneContent = Instantiate(prefabText, spawnBox.transform.position, Quaternion.identity, gameObject.transform);
                    SetPrefabData(cloneContent);

                    scriptPrefab.txt_title.text = "Rate Us";
                    scriptPrefab.txt_content.text = LocalizationManager.instance.GetText(TextKeys.txt_smallpop_rate_content);
                }
                break;

            // Prestige builds no content.
            case SmallPopUpType.POPUP_PRESTIGE:
                {
                }
                break;

            case SmallPopUpType.POPUP_GOLD_CONFIRM:
                {
                    cloneContent = Instantiate(prefabTItleIcon, spawnBox.transform.position, Quaternion.identity, gameObject.transform);
                    SetPrefabData(cloneContent);

                    // Each known upgrade takes its icon from goldIconList at the same index. The
                    // warp types show the profit for 24 or 72 hours, formatted as money.
                    switch (index)
                    {
                        case (int)GoldUpgradeType.WARP_24H:
                            scriptPrefab.txt_multiplier.text = TextsConsts.txt_gold_24h;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            scriptPrefab.txt_content.text = Utils.FormatMoney(AdV_Manager.Instance.GetProfitHours(24), true);
                            break;

                        case (int)GoldUpgradeType.WARP_72H:
                            scriptPrefab.txt_multiplier.text = TextsConsts.txt_gold_72h;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            scriptPrefab.txt_content.text = Utils.FormatMoney(AdV_Manager.Instance.GetProfitHours(72), true);
                            break;

                        case (int)GoldUpgradeType.PROFIT_3X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_3x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.arr_gold_multipliers[0]);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "Forever";
                            break;

                        case (int)GoldUpgradeType.PROFIT_12X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_12x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.arr_gold_multipliers[1]);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "Forever";
                            break;

                        case (int)GoldUpgradeType.PROFIT_31X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_31x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.arr_gold_multipliers[3]);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "Forever";
                            break;

                        case (int)GoldUpgradeType.IDLE_4X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_4x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.gold_multiplier_x4);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "4 hours";
                            break;

                        case (int)GoldUpgradeType.BOOST_10X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_10x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.gold_multiplier_x10);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "1 hour";
                            break;
                        case (int)GoldUpgradeType.BOOST_50X:
                            scriptPrefab.txt_content.text = TextsConsts.txt_gold_50x;
                            scriptPrefab.icon.sprite = goldIconList[index];
                            sb.Length = 0;
                            sb.Append(DataConsts.gold_multiplier_x50);
                            sb.Append("X");
                            scriptPrefab.txt_multiplier.text = "1 hour";
                            break;
                        // These types and any unknown index keep the prefab's default texts and
                        // icon.
                        case (int)GoldUpgradeType.BOOST_COOLDOWN:
                        case (int)GoldUpgradeType.BOOST_2H:
                        case (int)GoldUpgradeType.PRESTIGE:
                        default:
                            break;
                    }

                    // amount fills the {0} slot of the localized cost template.
                    sb.Length = 0;
                    sb.AppendFormat(LocalizationManager.instance.GetText(TextKeys.txt_smallpop_gold_content), amount);
                    scriptPrefab.txt_cost.text = sb.ToString();

                    // Stored so OnClickYes can buy this upgrade; purchase_type holds the same
                    // value as an enum.
                    gold_index = index;
                    purchase_type = (GoldUpgradeType)index;
                }
                break;
        }
    }

    //-----------------------------------------------
    // IPopUp Implementation
    //-----------------------------------------------
    public PopupController GetPopupController()
    {
        // Rebinds the controller on each call so it points at this popup's AnimPopup and
        // callbacks.
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    public void OnShow()
    {
    }

    public void OnHide(bool backEvent)
    {
        if (cloneContent)
        {
            // Destroyed after 0.3 seconds, so the content remains while hiding begins.
            Destroy(cloneContent, 0.3f);
        }

        // Only a back press clears pending state here, because a No tap already did it in
        // OnClickNo.
        if (backEvent)
        {
            DoActionNo();
        }
    }
}
