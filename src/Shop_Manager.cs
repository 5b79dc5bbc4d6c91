/*
 * Builds and drives a purchase screen. On the first show it creates gold-pack cards, plus optional
 * rocket and starter offer cards, at spawn points chosen from two purchase flags in the saved game
 * data. It wires each card's button to OnBtnClick with a fixed slot number, which OnBtnClick maps
 * to an IAP_Manager product before reporting analytics. Awake registers the object in the static
 * instance field. The cards are rebuilt only when refreshLayout is set or ForceRefreshLayout is
 * called, while the gold and cash labels refresh on every show.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class Shop_Manager : MonoBehaviour, IPopup {

	public static Shop_Manager instance = null;

	[Header ("Prefabs")]
	public GameObject prefabItem;
	public GameObject prefabStarter;
	public GameObject prefabRocket;
	public GameObject parent;

	[Header ("Gold Packs")]
	public Sprite[] arr_goldPacks;

	[Header ("Gold Packs")]
	public TextMeshProUGUI txt_gold_value;
	public TextMeshProUGUI txt_cash_value;

	[Header ("Spaen Points Starter")]
	public GameObject[] spawnPoints;
	public GameObject[] spawnRows;

	/// <summary>
	/// Slots 0–5 hold the gold-pack cards, slot 6 holds the rocket card and slot 7 holds the
	/// starter card; the slot number is also the value passed to OnBtnClick.
	/// </summary>
	private GameObject[] cloneItems = new GameObject[8];

	readonly private int NO_ITEMS = 6;

	private PopupController popupController = new PopupController ();

	/// <summary>
	/// Init sets this so that the first OnShow builds the cards, and OnShow clears it after that
	/// build.
	/// </summary>
	private bool refreshLayout;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		Init ();
	}

	private void Init () {

		for (int i = 0; i < cloneItems.Length; i++) {
			cloneItems[i] = null;
		}

		refreshLayout = true;
	}

	void Start () {

	}

	/// <summary>
	/// Destroys any earlier cards, then picks a layout from the two purchase flags. An offer card
	/// goes at spawn point 1, with the starter at 4 when both offers show. The gold packs fill six
	/// consecutive points starting at items_begin, and unused rows are hidden. Example: rocket
	/// bought and starter not gives starterIndex 1, gold packs at points 3–8, and three rows.
	/// </summary>
	private void RefreshLayout () {

		for (int i = 0; i < cloneItems.Length; i++) {
			if (cloneItems[i] != null) {
				Destroy (cloneItems[i]);
			}
		}

		//Reset Layout First
		for (int i = 0; i < 4; i++) {
			spawnRows[i].gameObject.SetActive (true);
		}

		int rocketIndex = -1;
		int starterIndex = -1;
		int items_begin = 0;
		int rows = 4;

		if (!DataManager.Instance.GetGameData().b_starterPurchased && !DataManager.Instance.GetGameData().b_offerRocketPurchased) {
			//Rocket visible - Starter visible
			rocketIndex = 1;
			starterIndex = 4;
			items_begin = 6;
			rows = 4;
		} else if (!DataManager.Instance.GetGameData().b_starterPurchased && DataManager.Instance.GetGameData().b_offerRocketPurchased) {
			//Rocket not visible - Starter visible
			rocketIndex = -1;
			starterIndex = 1;
			items_begin = 3;
			rows = 3;
		} else if (DataManager.Instance.GetGameData().b_starterPurchased && !DataManager.Instance.GetGameData().b_offerRocketPurchased) {
			//Rocket visible - Starter not visible
			rocketIndex = 1;
			starterIndex = -1;
			items_begin = 3;
			rows = 3;
		} else {
			//Rocket not visible - Starter not visible
			rocketIndex = -1;
			starterIndex = -1;
			items_begin = 0;
			rows = 2;
		}

		if (rows == 3) {
			spawnRows[3].SetActive (false);
		} else if (rows == 2) {
			spawnRows[2].SetActive (false);
			spawnRows[3].SetActive (false);
		}

		int index = 6;
		// A value of -1 means that offer was already purchased, so no card is made.
		if (rocketIndex > 0) {
			cloneItems[index] = Instantiate (prefabRocket, spawnPoints[rocketIndex].transform.position, Quaternion.identity, spawnPoints[rocketIndex].transform);
			Set_ItemShop item = cloneItems[index].GetComponent<Set_ItemShop>();
			item.txt_goldQty.text = "1600";
			item.txt_price.text = IAP_Manager.instance.GetPriceExtensionForItem (6);

			Button button = cloneItems[index].GetComponentInChildren<Button> ();
			int indexBTN = index;
			button.onClick.AddListener (() => OnBtnClick (indexBTN));
		}

		index++;
		//STARTER PACK
		if (starterIndex > 0) {
			cloneItems[index] = Instantiate (prefabStarter, spawnPoints[starterIndex].transform.position, Quaternion.identity, spawnPoints[starterIndex].transform);
			Set_ItemShop item = cloneItems[index].GetComponent<Set_ItemShop>();
			item.txt_goldQty.text = DataManager.Instance.GetConfigData().n_starterPack_gold.ToString();
			item.txt_price.text = IAP_Manager.instance.GetPriceExtensionForItem (8);

			Button button = cloneItems[index].GetComponentInChildren<Button> ();
			int indexBTN = index;
			button.onClick.AddListener (() => OnBtnClick (indexBTN));
		}

		for (int i = 0; i < NO_ITEMS; i++) {
			cloneItems[i] = Instantiate (prefabItem, spawnPoints[i + items_begin].transform.position, Quaternion.identity, spawnPoints[i + items_begin].transform);
			Set_ItemShop item = cloneItems[i].GetComponent<Set_ItemShop>();
			item.txt_goldQty.text = IAP_Manager.instance.arr_goldPacks[i].ToString ();
			item.txt_price.text = IAP_Manager.instance.GetPriceExtensionForItem (i);
			item.icon_gold.sprite = arr_goldPacks[i];

			Button button = cloneItems[i].GetComponentInChildren<Button> ();
			// A copy made on each pass, so each listener passes its own slot rather than the loop
			// variable's final value.
			int indexBTN = i;
			button.onClick.AddListener (() => OnBtnClick (indexBTN));
		}
	}

	/// <summary>
	/// Builds the cards only on the first show after Init, then updates the currency labels.
	/// </summary>
	public void OnShow () {
		if (refreshLayout) {
			RefreshLayout ();
			refreshLayout = false;
		}

		RefreshShopHUD();

		AnalyticsManager.instance.ReportDesignEvent ("Shop:Open");
	}

	public void RefreshShopHUD () {
		txt_gold_value.text = DataManager.Instance.GetGameData().n_totalGold.ToString();
		txt_cash_value.text = Utils.FormatMoney (DataManager.Instance.GetGameData().f_totalMoney, false);
	}

	public void OnHide (bool backEvent) {
		AnalyticsManager.instance.ReportDesignEvent ("Shop:Close");
	}

	public void OnBtnClick (int index) {

		SoundManager.instance.PlaySFX (SFX.CLICK);
		DataManager.Instance.GetGameData().n_noBtnClicks++;

		// Slots 6 and 7 are the rocket and starter cards created in RefreshLayout. Any other index
		// buys nothing, but the method still plays the click, counts it and logs the analytics
		// event.
		switch (index) {
			case 0:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_1);
			break;

			case 1:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_2);
			break;

			case 2:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_3);
			break;

			case 3:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_4);
			break;

			case 4:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_5);
			break;

			case 5:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_ITEM_6);
			break;

			case 6:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_STARTER_1);
			break;

			case 7:
				IAP_Manager.instance.BuyConsumable (IAP_Manager.GOLD_STARTER_3);
			break;
		}

		AnalyticsManager.instance.ReportDesignEvent ("Shop:Click_" + index);
	}

	/// <summary>
	/// Rebuilds the cards immediately, whatever the value of refreshLayout, and leaves that flag
	/// unchanged.
	/// </summary>
	public void ForceRefreshLayout () {
		RefreshLayout();
	}

}
