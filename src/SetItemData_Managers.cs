/*
 * One manager upgrade row. Start wires the buy button to OnBtnBuy. OnBtnBuy asks Managers_Handler
 * to buy for the building index given through SetManagerBuilding, then passes the result to
 * SetPurchased. A successful buy shows the maxed text, clears the next-level and next-bonus
 * labels, and hides the button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class SetItemData_Managers : MonoBehaviour
{
    public TextMeshProUGUI txt_managerName;
    public TextMeshProUGUI txt_buildingName;

    public TextMeshProUGUI txt_Level;
    public TextMeshProUGUI txt_LevelNew;
    public TextMeshProUGUI txt_Bonus;
    public TextMeshProUGUI txt_BonusNew;
    public TextMeshProUGUI txt_Cost;
    public TextMeshProUGUI txt_Button;

    public Button btn_Buy;
    public Image icon_Alert;

    /// <summary>
    /// Stays -1 until SetManagerBuilding is called; OnBtnBuy passes it on as is.
    /// </summary>
    private int type = -1;

    private void Start()
    {
        btn_Buy.GetComponent<Button>().onClick.AddListener(OnBtnBuy);
    }

    public void SetManagerBuilding(int building)
    {
        type = building;
    }

	public void OnBtnBuy()
	{
        var purchased = Managers_Handler.instance.OnBtnBuyManager(type); // return true if purchase is a success.
        SetPurchased(purchased);
    }

    public void SetPurchased(bool purchased)
    {
        if(purchased)
        {
            txt_Cost.text = LocalizationManager.instance.GetText(TextKeys.txt_mng_maxed);
            txt_LevelNew.text = string.Empty;
            txt_BonusNew.text = string.Empty;
            btn_Buy.gameObject.SetActive(false);
        }
        else
        {
            // A failed buy leaves the button shown so the player can try again.
            btn_Buy.gameObject.SetActive(true);
        }
    }

    public void ShowAlert(bool show = false)
    {
        icon_Alert.gameObject.SetActive(show);
    }
}
