/*
 * Holds references to a cash upgrade row's icon, title, description, cost label and buy button,
 * with no behavior of its own.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SetItemData_CashUpgrade : MonoBehaviour
{
    public Image icon;
    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_description;
    public TextMeshProUGUI txt_cost;
    public Button btn_Buy;
}
