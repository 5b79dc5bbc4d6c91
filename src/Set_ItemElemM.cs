using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds references for one reward item: its quantity and icon.
/// </summary>
public class Set_ItemElemM : MonoBehaviour
{
    public TextMeshProUGUI txt_qty;
    public Image icon;
}
