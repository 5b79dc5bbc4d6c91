/*
 * Holds references for one gold upgrade row: its GoldUpgradeType, description, cost, icon, icon
 * text and buy button, with no behavior of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SetItemData_GoldUpgrade : MonoBehaviour
{
    public GoldUpgradeType e_type;
    public TextMeshProUGUI txt_desc;
    public TextMeshProUGUI txt_cost;
    public Image icon;
    public TextMeshProUGUI txt_icon;
    public Button btn_Buy;
}
