/*
 * Switches between five tabs. Start wires each button to the tab with the same index and focuses
 * buildings. SetFocus records the focused tab, hides the shop when it is left, and has the
 * upgrades list filled when that tab opens.
 */
using UnityEngine.UI;
using UnityEngine;

public class Tab_Handler : MonoBehaviour
{
    public static Tab_Handler instance = null;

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
    /// Button i and panel i belong to (TabEnum)i.
    /// </summary>
    public Button[] arr_tabButtons = new Button[5];
    public GameObject[] arr_tabPanels = new GameObject[5];

    private TabEnum e_focus = TabEnum.TAB_BUILDINGS;

    void Start()
    {
        for (int i = 0; i < arr_tabButtons.Length; i++)
        {
            // A fresh local on each pass gives each lambda its own tab; capturing the shared loop
            // variable i would give every lambda its final value.
            TabEnum tab = (TabEnum)i;
            arr_tabButtons[i].onClick.AddListener(() => OnTabBtn(tab));
        }
        SetFocus(TabEnum.TAB_BUILDINGS);
    }

    void OnTabBtn(TabEnum tab)
    {
        SoundManager.instance.PlaySFX(SFX.CLICK);
        SetFocus(tab);
    }

    /// <summary>
    /// Shows the tab's panel only; the upgrades tab fills its list as it opens, and leaving the
    /// shop hides it as a popup would be.
    /// </summary>
    public void SetFocus(TabEnum tab)
    {
        // Fires only when leaving the shop; refocusing the shop leaves it shown.
        if (e_focus == TabEnum.TAB_SHOP && tab != TabEnum.TAB_SHOP)
        {
            Shop_Manager.instance.OnHide(false);
        }
        e_focus = tab;
        for (int i = 0; i < arr_tabPanels.Length; i++)
        {
            // Only the focused tab's panel stays active.
            arr_tabPanels[i].SetActive(i == (int)tab);
        }
        if (tab == TabEnum.TAB_UPGRADES)
        {
            CashUpgrade_Handler.instance.OnShow();
        }
    }

    public TabEnum GetFocus()
    {
        return e_focus;
    }
}
