/*
 * Shows a space-program reward one item at a time, after granting all of it up front.
 * SetRewardData credits elements and gold at once through DoActionClaim, then HandleReward spawns
 * a card for the next unshown part and clears that part. While a card is on screen, Update waits
 * REWARD_TIME, sends the card toward elementTarget and calls HandleReward again, so gold shows
 * first and then each element. When nothing is left, HandleReward may advance the tutorial and
 * starts a short delay, after which Update closes the popup through Popup_Manager and stops the
 * ray animation.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Reward : MonoBehaviour, IPopup
{
    /// <summary>
    /// Singleton: a second instance destroys its own GameObject in Awake.
    /// </summary>
    public static Popup_Reward instance = null;

    private readonly string TAG = "[Reward_PopUp] ";

    [Header("Localization")]
    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_title_2;

    public GameObject elementParent;
    public GameObject prefab_Element;
    public GameObject p_spawnPoint;
    public Sprite p_goldIcon;
    public GameObject rayAnim;
    public Transform elementTarget;

    private GameObject p_cloneElement;
    private SpaceProgramReward p_reward;
    private bool showReward;
    private Set_ItemElemM setItemData;

    /// <summary>
    /// Indexed by element id; HandleReward reads only ids from 0 to NO_ELEM-1.
    /// </summary>
    public Sprite[] p_elemIcons = new Sprite[DataConsts.NO_ELEM];
    private List<Color> colorList = new List<Color>();

    [Header("Reward Screen Time")]
    public double REWARD_TIME = 1.25f;

    /// <summary>
    /// Seconds between the last card and the popup closing.
    /// </summary>
    private double DELAY_DESTROY = .5f;

    private Color[] p_ElemColors = new Color[8]
    {
        new Color(.06f, .85f, .87f),
        new Color(.57f, .57f, .57f),
        new Color(.89f, .89f, .82f),
        new Color(.2f, .6f, .91f),
        new Color(.86f, .42f, .94f),
        new Color(.85f, .25f, .08f),
        new Color(.85f, .85f, .15f),
        new Color(.11f, .88f, .65f)
    };

    private Color p_goldColor = new Color(.918f, .835f, .169f);

    private bool hasVideoBonus;
    private double f_timerReward;
    /// <summary>
    /// Set while a card is displayed; Update advances f_timerReward only then.
    /// </summary>
    private bool onScreen;

    /// <summary>
    /// Set by HandleReward once no reward part is left, which starts the close delay.
    /// </summary>
    private bool b_setDestroyPopUp;
    private double f_timerDestroy;

    private StringBuilder p_sb;

    private PopupController popupController = new PopupController();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        p_sb = new StringBuilder();
        Init();
    }

    private void Init()
    {
        hasVideoBonus = false;
        colorList.Add(new Color());
        showReward = false;

        p_reward = new SpaceProgramReward();
    }

    private void Start()
    {
        txt_title.text = LocalizationManager.instance.GetText(TextKeys.txt_rewardpopup_title);
        txt_title_2.text = LocalizationManager.instance.GetText(TextKeys.txt_gold_you_get);
    }

    private void Update()
    {
        if (onScreen)
        {
            // Example: with REWARD_TIME 1.25, the card moves on the first frame the timer reaches
            // 1.25 seconds, and then HandleReward shows the next part or starts the close delay.
            if (f_timerReward >= REWARD_TIME)
            {
                onScreen = false;
                f_timerReward = 0;

                if (p_cloneElement)
                {
                    // The card animates toward elementTarget and is given the configured asteroid
                    // element count.
                    p_cloneElement.gameObject.GetComponent<Element_Controller>().StartElement(elementTarget
                        , DataManager.Instance.GetConfigData().n_sp_asteroid_elements);
                }

                HandleReward();
            }

            f_timerReward += Time.deltaTime;
        }

        if (b_setDestroyPopUp)
        {
            if (f_timerDestroy >= DELAY_DESTROY)
            {
                b_setDestroyPopUp = false;

                Popup_Manager.instance.ClosePopup();
                rayAnim.gameObject.GetComponent<SimpleAnim>().StopAnim();
            }

            f_timerDestroy += Time.deltaTime;
        }
    }

    /// <summary>
    /// Grants the reward first, then starts the display loop. A null reward leaves the popup
    /// unchanged, and video doubles element amounts.
    /// </summary>
    public void SetRewardData(SpaceProgramReward reward, bool video = false)
    {
        if (reward == null)
        {
            return;
        }

        hasVideoBonus = video;

        // HandleReward later zeroes gold and sets shown element slots to -1 on this stored reward.
        p_reward = reward;

        DoActionClaim();

        HandleReward();
    }

    /// <summary>
    /// Each call shows at most one part and consumes it, so repeated calls step through gold, then
    /// elements, then closing.
    /// </summary>
    private void HandleReward()
    {
        int videoMultiplier = 1;
        if (hasVideoBonus)
        {
            videoMultiplier = 2;
        }

        // Video and a purchased rocket offer each double element quantities, so with both the
        // amount is 4 times n_sp_elem_qty.
        int offerMultiplier = 1;
        if (DataManager.Instance.GetGameData().b_offerRocketPurchased)
        {
            offerMultiplier = 2;
        }

        // Gold is shown as its raw amount, with no multipliers.
        if (p_reward.gold > 0)
        {
            p_cloneElement = Instantiate(prefab_Element, p_spawnPoint.transform.position, Quaternion.identity, elementParent.transform);
            setItemData = p_cloneElement.GetComponent<Set_ItemElemM>();
            setItemData.txt_qty.text = p_reward.gold.ToString();
            setItemData.icon.sprite = p_goldIcon;

            onScreen = true;
            p_reward.gold = 0;
            return;
        }

        // Slots already set to -1 or out of range are skipped, and the first valid slot is shown.
        for (int i = 0; i < p_reward.no_elements; i++)
        {
            if (p_reward.elements[i] > -1 && p_reward.elements[i] < DataConsts.NO_ELEM)
            {
                // When one element is counted but the first two slots hold the same id, a single
                // card shows double quantity and both slots are cleared. Example: n_sp_elem_qty 5
                // with video and offer both active gives 2*2*2*5 = 40.
                if (p_reward.no_elements == 1 && p_reward.elements[0] == p_reward.elements[1])
                {
                    p_cloneElement = Instantiate(prefab_Element, p_spawnPoint.transform.position, Quaternion.identity, elementParent.transform);
                    setItemData = p_cloneElement.GetComponent<Set_ItemElemM>();
                    p_sb.Length = 0;
                    p_sb.AppendFormat(TextsConsts.txt_sp_qty, 2 * offerMultiplier * videoMultiplier * DataManager.Instance.GetConfigData().n_sp_elem_qty);
                    setItemData.txt_qty.text = p_sb.ToString();
                    setItemData.icon.sprite = p_elemIcons[p_reward.elements[0]];

                    onScreen = true;
                    p_reward.elements[0] = -1;
                    p_reward.elements[1] = -1;
                    return;
                }
                else
                {
                    p_cloneElement = Instantiate(prefab_Element, p_spawnPoint.transform.position, Quaternion.identity, elementParent.transform);
                    setItemData = p_cloneElement.GetComponent<Set_ItemElemM>();
                    p_sb.Length = 0;
                    p_sb.AppendFormat(TextsConsts.txt_sp_qty, offerMultiplier * videoMultiplier * DataManager.Instance.GetConfigData().n_sp_elem_qty);
                    setItemData.txt_qty.text = p_sb.ToString();
                    setItemData.icon.sprite = p_elemIcons[p_reward.elements[i]];

                    onScreen = true;
                    p_reward.elements[i] = -1;
                    return;
                }
            }
        }

        // Reached only when no reward part was left to show.
        if (Tutorial_Manager.instance.GetCurrentStep() == TutorialStep.E_OPEN_STEP_8)
        {
            Tutorial_Manager.instance.TriggerNextStep(TutorialStep.E_OPEN_STEP_8);
        }

        // Update closes the popup once DELAY_DESTROY seconds have passed.
        b_setDestroyPopUp = true;
        f_timerDestroy = 0;
    }

    public void OnClaimBtn()
    {
    }

    /// <summary>
    /// Credits every valid element in the first four slots, whatever no_elements says, using the
    /// same multipliers as the display. A duplicate pair is credited twice here, which matches the
    /// doubled card in HandleReward. Gold is added with no multiplier.
    /// </summary>
    private void DoActionClaim()
    {
        int videoMultiplier = 1;
        if (hasVideoBonus)
        {
            videoMultiplier = 2;
        }

        int offerMultiplier = 1;
        if (DataManager.Instance.GetGameData().b_offerRocketPurchased)
        {
            offerMultiplier = 2;
        }

        GameManager.instance.RefreshSpaceRacePointsDisp(DataConsts.n_srp_missions);

        // Four slots are read, so elements must hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (p_reward.elements[i] >= 0 && p_reward.elements[i] < DataConsts.NO_ELEM)
            {
                Elements_Handler.instance.AddElements(p_reward.elements[i]
                    , offerMultiplier * videoMultiplier * DataManager.Instance.GetConfigData().n_sp_elem_qty);

                p_sb.Length = 0;
                p_sb.AppendFormat(TextsConsts.txt_elemt_toast
                    , offerMultiplier * videoMultiplier * DataManager.Instance.GetConfigData().n_sp_elem_qty
                    , p_reward.elements[i]);

                GameManager.instance.ShowToast(p_sb.ToString());
            }
        }

        // Only the gold branch calls DataManager.Save here, then refreshes the HUD and upgrade
        // gold display.
        if (p_reward.gold > 0)
        {
            DataManager.Instance.GetGameData().n_totalGold += p_reward.gold;
            DataManager.Instance.Save();
            GameManager.instance.RefreshHUD();
            Upgrade_Handler.instance.RefreshGold();
        }

        Elements_Handler.instance.RefreshElementValues();
        // The asteroid counter resets on every claim.
        DataManager.Instance.GetGameData().n_asteroid_count = 0;
    }

    public void OnShow()
    {
        rayAnim.gameObject.GetComponent<SimpleAnim>().PlayAnim("FX_claim_rays");
        showReward = true;
    }

    /// <summary>
    /// The reward was granted in SetRewardData, so closing, with back too, grants nothing more.
    /// </summary>
    public void OnHide(bool backEvent)
    {
        showReward = false;
    }

    public PopupController GetPopupController()
    {
        // Rebinds the controller on each call so it points at this popup's AnimPopup and
        // callbacks.
        popupController.SetAnimPopup(GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }


    private void OnApplicationQuit()
    {
        if (showReward)
        {
            OnClaimBtn();
        }
    }
}
