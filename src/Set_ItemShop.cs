/*
 * Holds references to one shop card's price label, gold amount label and gold icon.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Set_ItemShop : MonoBehaviour {

	public TextMeshProUGUI txt_price;
	public TextMeshProUGUI txt_goldQty;
	public Image icon_gold;
}
