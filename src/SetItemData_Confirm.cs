/*
 * Holds references to a confirmation panel's title, content, cost, multiplier, yes button and
 * icon, with no behavior of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class SetItemData_Confirm : MonoBehaviour
{
    public TextMeshProUGUI txt_title;
    public TextMeshProUGUI txt_content;
    public TextMeshProUGUI txt_cost;
    public TextMeshProUGUI txt_multiplier;
    public Button btn_Yes;
    public Image icon;
}
