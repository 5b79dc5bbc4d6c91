/*
 * Runs the cash-upgrade shop, a rolling window of up to eight slots that each show one upgrade
 * from the FileManager catalog. arr_listIndex holds the catalog index for each slot and is loaded
 * from, and saved back to, a semicolon-terminated string in GameData; arr_UpgradeList holds the
 * matching list item objects. A purchase runs OnBtnBuy, CompletePurchase, DeleteCurrentElement
 * (which shifts objects left through RefreshObjectList), IncrementIndexList, SetNextitem and Save,
 * in that order, because each step reads state the one before left. Buying applies the upgrade's
 * effect to GameData or a building, then updates the counter, achievements, analytics and goals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CashUpgrade_Handler : MonoBehaviour
{
	// Singleton instance
	public static CashUpgrade_Handler instance = null;

	public GameObject listParent = null;
	public RectTransform listLayout;
	public GameObject prefabListItem = null;

	public Sprite[] buildingIcons;
	public Sprite[] boostIcons;
	public GameObject moreUpgrades;

	// UI Elements
	public TextMeshProUGUI txt_upgradeNo;

	/// <summary>
	/// Loaded from n_cashupgrade_startIndex, raised by one on each purchase and written back by
	/// Save.
	/// </summary>
	private int currentStartIndex;
	/// <summary>
	/// Set by InitUpgradeList to the last filled slot and by RefreshObjectList to the slot after
	/// the last moved object, which is the slot SetNextitem tries to fill.
	/// </summary>
	private int lastListIndex;
	private readonly int MAX_ONSCREEN = 8;
	/// <summary>
	/// Number of slots holding an object; when it reaches zero the moreUpgrades message is shown.
	/// </summary>
	private int noListItems;
	private List<GameObject> arr_UpgradeList;
	/// <summary>
	/// Catalog index shown in each slot, kept ascending; after a purchase the tail slot gets the
	/// next unseen index.
	/// </summary>
	private int[] arr_listIndex;
	/// <summary>
	/// Building type index meaning every building; CompletePurchase sends such upgrades to the
	/// global profit bonus.
	/// </summary>
	private readonly int ALL_BUILDINGS = 8;
	private SetItemData_CashUpgrade scriptItem;
	/// <summary>
	/// Shared buffer, cleared by setting Length to zero before each formatted string.
	/// </summary>
	private StringBuilder p_sb;

	/// <summary>
	/// Keeps the first instance as the singleton and destroys the game object of any later one; the
	/// lists are sized for the eight slots.
	/// </summary>
	private void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		arr_UpgradeList = new List<GameObject> (MAX_ONSCREEN);
		arr_listIndex = new int[MAX_ONSCREEN];
		p_sb = new StringBuilder ();
	}

	private void Start ()
	{
		currentStartIndex = DataManager.Instance.GetGameData ().n_cashupgrade_startIndex;
		// The index list must be parsed before InitUpgradeList, which reads it to decide which
		// slots get an item.
		InitIndexList ();

		moreUpgrades.SetActive (false);
		InitUpgradeList ();

		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("CashUpgrade:No:" + DataManager.Instance.GetGameData ().n_cashupgrade_purchasedNo);
	}

	/// <summary>
	/// Parses only the first eight parts; the trailing ';' written by SaveIndexList makes a ninth,
	/// empty part that is never read, so "3;4;5;6;7;8;9;10;" gives slots 3 to 10. Fewer than eight
	/// parts or a non-numeric part makes the indexing or int.Parse throw.
	/// </summary>
	private void InitIndexList ()
	{
		string[] arr_strIndex = DataManager.Instance.GetGameData ().s_cashupgrade_listIndex.Split (';');

		for (int i = 0; i < MAX_ONSCREEN; i++) {
			arr_listIndex [i] = int.Parse (arr_strIndex [i]);
		}
	}

	/// <summary>
	/// Writes each slot index followed by ';', the format InitIndexList reads.
	/// </summary>
	private void SaveIndexList ()
	{
		p_sb.Length = 0;
		string s_format = "{0};";

		for (int i = 0; i < MAX_ONSCREEN; i++) {
			p_sb.AppendFormat (s_format, arr_listIndex [i]);
		}

		DataManager.Instance.GetGameData ().s_cashupgrade_listIndex = p_sb.ToString ();
	}

	public void OnShow ()
	{
		// Refreshes the purchase counter text, then rebuilds the list layout immediately.
		RefreshHudNo ();
		RefreshListLayout ();
	}

	private void RefreshListLayout ()
	{
		LayoutRebuilder.ForceRebuildLayoutImmediate (listLayout);
	}

	private void RefreshHudNo ()
	{
		p_sb.Length = 0;
		// Fills the HUD format with the purchases made and the catalog's total upgrade count.
		p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_hud_no, DataManager.Instance.GetGameData ().n_cashupgrade_purchasedNo, FileManager.Instance.GetCashUpgradeNo ());
		txt_upgradeNo.text = p_sb.ToString ();
	}

	private void InitUpgradeList ()
	{
		// Slots whose catalog index is at or past the catalog size get no item, so arr_UpgradeList
		// can hold fewer than eight entries.
		for (int i = 0; i < MAX_ONSCREEN; i++) {
			// If the last available upgrade hasn't been reached
			if (arr_listIndex [i] < FileManager.Instance.GetCashUpgradeNo ()) {
				// Set list parent
				var item = Instantiate (prefabListItem, listParent.transform);

				// Set the upgrade data
				scriptItem = item.GetComponent<SetItemData_CashUpgrade> ();
				// Set buy button listener
				Button btn = scriptItem.btn_Buy.GetComponent<Button> ();
				// Copies the loop variable so each listener keeps its own slot number; all
				// closures share the for-loop variable, which would read 8 by the time a button is
				// clicked.
				var aux_index = i;
				btn.onClick.AddListener (delegate { OnBtnBuy (aux_index); });


				SetElementsData (arr_listIndex [i], scriptItem);

				// Register the current element to the list
				arr_UpgradeList.Insert (i, item);
				noListItems++;
				// Ends as the last filled slot; RefreshObjectList moves it when items shift.
				lastListIndex = i;
			}
		}

		// If no upgrades are available
		if (noListItems == 0) {
			// Shown when every saved slot points past the end of the catalog.
			moreUpgrades.SetActive (true);
		}
	}

	/// <summary>
	/// Fills one list item from a catalog entry. Building upgrades show the value as a plain
	/// number, boost upgrades format it as a time, and type_index picks both the name and the icon,
	/// so the name and icon arrays must share one order.
	/// </summary>
	private void SetElementsData (int index, SetItemData_CashUpgrade script)
	{
		CashUpgradeType cu_type = FileManager.Instance.GetCashUpgradeType (index);
		int type_index = FileManager.Instance.GetCashUpgradeTypeIndex (index);
		double cost = FileManager.Instance.GetCashUpgradeCost (index);
		float value = FileManager.Instance.GetCashUpgradeValue (index);

		switch (cu_type) {
		case CashUpgradeType.BUILDING:
			script.txt_title.text = DataConsts.arr_buildingUpgradeNames [type_index];

			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_profit, DataConsts.arr_buildingUpgradeNames [type_index], value);
			script.txt_description.text = p_sb.ToString ();

			script.icon.sprite = buildingIcons [type_index];
			break;
		case CashUpgradeType.BOOST_COOLDOWN:
			script.txt_title.text = DataConsts.arr_boostNames [type_index];

			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_cooldown, DataConsts.arr_boostNames [type_index], Utils.FormatTimeMinSpecial (value));
			script.txt_description.text = p_sb.ToString ();

			script.icon.sprite = boostIcons [type_index];
			break;
		case CashUpgradeType.BOOST_DURATION:
			script.txt_title.text = DataConsts.arr_boostNames [type_index];

			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_duration, DataConsts.arr_boostNames [type_index], Utils.FormatTimeMinSpecial (value));
			script.txt_description.text = p_sb.ToString ();

			script.icon.sprite = boostIcons [type_index];
			break;
		}

		script.txt_cost.text = Utils.FormatMoney (cost, true);

		RefreshListLayout ();
	}

	/// <summary>
	/// index is the slot, not the catalog index. The method returns at once if the slot points past
	/// the catalog, and the purchase runs only when SubstractMoney succeeds; otherwise a no-money
	/// toast is shown.
	/// </summary>
	private void OnBtnBuy (int index)
	{
		if (arr_listIndex [index] >= FileManager.Instance.GetCashUpgradeNo ()) {
			return;
		}

		double cost = FileManager.Instance.GetCashUpgradeCost (arr_listIndex [index]);

		// CompletePurchase must read the slot's catalog index before IncrementIndexList shifts it,
		// and SetNextitem needs both the shifted objects and the shifted indices. With slots 3 to
		// 10, buying slot 2 (index 5) leaves 3,4,6,7,8,9,10,11, and a new item for 11 goes into
		// slot 7.
		if (GameManager.instance.SubstractMoney (cost)) {
			// Complete the purchase
			CompletePurchase (arr_listIndex [index]);

			// Delete active list element
			DeleteCurrentElement (index);

			// Increment the list data
			IncrementIndexList (index);

			// Increment start pos
			currentStartIndex++;

			// Set the next element in the list
			SetNextitem ();

			// Save the progress
			Save ();
		} else {
			// Show "Not enough resources" message
			GameManager.instance.ShowToast (LocalizationManager.instance.GetText (TextKeys.txt_gen_no_money));
		}
	}

	/// <summary>
	/// Applies the catalog entry's effect and reports it with a toast.
	/// </summary>
	private void CompletePurchase (int index)
	{
		CashUpgradeType cu_type = FileManager.Instance.GetCashUpgradeType (index);
		int type_index = FileManager.Instance.GetCashUpgradeTypeIndex (index);
		float value = FileManager.Instance.GetCashUpgradeValue (index);

		switch (cu_type) {
		case CashUpgradeType.BUILDING:
			// Add profit bonus
			if (type_index == ALL_BUILDINGS) {
				// An all-buildings upgrade adds the value truncated to int, so 2.9 adds 2, then
				// every building is refreshed.
				DataManager.Instance.GetGameData ().n_globalProfitBonus += (int)value;
				GameManager.instance.RefreshAllBuildings ();
			} else {
				// A single-building upgrade adds the full float to that building's bonus;
				// type_index is cast directly to BuildingType.
				DataManager.Instance.GetBuildingData ((BuildingType)type_index).f_cashupgradeBonus += value;
				GameManager.instance.RefreshBuilding (type_index);
			}

			// Show message
			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_profit, DataConsts.arr_buildingUpgradeNames [type_index], value);
			GameManager.instance.ShowToast (p_sb.ToString ());
			break;
		case CashUpgradeType.BOOST_COOLDOWN:
			// Boost upgrades replace the stored cooldown instead of adding to it; a type index
			// other than x4 or x3 stores nothing but still refreshes and shows the toast.
			if (type_index == (int)BoostType.BOOST_X4) {
				DataManager.Instance.GetGameData ().f_boost_cooldown_x4 = value;
			} else if (type_index == (int)BoostType.BOOST_X3) {
				DataManager.Instance.GetGameData ().f_boost_cooldown_x3 = value;
			}

			Boost_Handler.instance.RefreshBoostValues ();

			// Show message
			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_cooldown, DataConsts.arr_boostNames [type_index], Utils.FormatTimeMinSpecial (value));
			GameManager.instance.ShowToast (p_sb.ToString ());
			break;
		case CashUpgradeType.BOOST_DURATION:
			if (type_index == (int)BoostType.BOOST_X4) {
				// The same rule holds for duration: the value replaces the stored one.
				DataManager.Instance.GetGameData ().f_boost_duration_x4 = value;
			} else if (type_index == (int)BoostType.BOOST_X3) {
				DataManager.Instance.GetGameData ().f_boost_duration_x3 = value;
			}

			Boost_Handler.instance.RefreshBoostValues ();

			// Show message
			p_sb.Length = 0;
			p_sb.AppendFormat (TextsConsts.txt_cash_upgrade_duration, DataConsts.arr_boostNames [type_index], Utils.FormatTimeMinSpecial (value));
			GameManager.instance.ShowToast (p_sb.ToString ());
			break;
		}

		DataManager.Instance.GetGameData ().n_cashupgrade_purchasedNo++;

		// Compared with ==, so the achievement is sent only on the purchase that brings the count
		// to exactly 100.
		if (DataManager.Instance.GetGameData ().n_cashupgrade_purchasedNo == 100) {
			AnalyticsManager.instance.SendAchievement ("ACHIEVEMENT_ID_PLACEHOLDER");
		}

		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("CashUpgrade:Buy");
		RefreshHudNo ();

		// Send goals data
		Goals_Handler.instance.CheckGoal (GoalType.Upgrades, DataManager.Instance.GetGameData ().n_cashupgrade_purchasedNo);
	}

	/// <summary>
	/// Destroys the slot's object, lowers the count, then closes the gap so later items move up one
	/// slot.
	/// </summary>
	private void DeleteCurrentElement (int index)
	{
		// Delete current element
		if (arr_UpgradeList [index] != null) {
			Destroy (arr_UpgradeList [index]);
		}

		arr_UpgradeList [index] = null;
		noListItems--;

		// Turn on "End reached" message
		if (noListItems == 0) {
			moreUpgrades.SetActive (true);
		}

		// Recreate the list container with updated positions
		RefreshObjectList (index);
	}

	/// <summary>
	/// Fills the slot named by lastListIndex with its catalog entry when the index is in range and
	/// the slot is empty; once the catalog runs out the slot stays null and only the layout is
	/// rebuilt. Instantiate adds the object as the parent's last child, so it appears after the
	/// items that moved up.
	/// </summary>
	private void SetNextitem ()
	{
		int upgradeIndex = arr_listIndex [lastListIndex];

		if (upgradeIndex < FileManager.Instance.GetCashUpgradeNo () && arr_UpgradeList [lastListIndex] == null) {
			// Set list parent
			var item = Instantiate (prefabListItem, listParent.transform);

			// Set the upgrade data
			scriptItem = item.GetComponent<SetItemData_CashUpgrade> ();
			// Set buy button listener
			Button btn = scriptItem.btn_Buy.GetComponent<Button> ();
			var aux_index = lastListIndex;
			btn.onClick.AddListener (delegate { OnBtnBuy (aux_index); });


			SetElementsData (upgradeIndex, scriptItem);

			// Register the current element to the list
			arr_UpgradeList [lastListIndex] = item;
			noListItems++;
		}

		RefreshListLayout ();
	}

	// Updates the rolling upgrades list index
	private void IncrementIndexList (int pos)
	{
		// Shifts the indices after pos left by one and gives the last slot the next index. For pos
		// below 7 that is the new second-to-last plus one; for pos 7 the last index is simply
		// incremented, so 10 becomes 11.
		for (int i = pos; i < MAX_ONSCREEN - 1; i++) {
			arr_listIndex [i] = arr_listIndex [i + 1];
		}

		if (pos == MAX_ONSCREEN - 1) {
			arr_listIndex [MAX_ONSCREEN - 1]++;
		} else {
			arr_listIndex [MAX_ONSCREEN - 1] = arr_listIndex [MAX_ONSCREEN - 2] + 1;
		}
	}

	// Updates the UI elements positions in the upgrades list
	private void RefreshObjectList (int index)
	{
		// Moves each object one slot left and nulls the slot it came from. Listeners are removed
		// and added again because the old closure holds the old slot number. Deleting slot 2 of
		// eight leaves lastListIndex at 7, the emptied tail.
		for (int i = index; i < arr_UpgradeList.Count - 1; i++) {
			arr_UpgradeList [i] = arr_UpgradeList [i + 1];
			arr_UpgradeList [i + 1] = null;

			if (arr_UpgradeList [i] != null) {
				scriptItem = arr_UpgradeList [i].GetComponent<SetItemData_CashUpgrade> ();
				// Set buy button listener
				var aux = i;
				Button btn = scriptItem.btn_Buy.GetComponent<Button> ();
				btn.onClick.RemoveAllListeners ();
				btn.onClick.AddListener (delegate { OnBtnBuy (aux); });

				// Update track of the last element
				lastListIndex = i + 1;
			}
		}
	}

	private void SetButtonClickListener (Button btn, int index)
	{

	}

	// Saves the game state
	private void Save ()
	{
		// Stores only the start index and the slot list, because CompletePurchase has already
		// written the purchase count and effects into GameData.
		DataManager.Instance.GetGameData ().n_cashupgrade_startIndex = currentStartIndex;
		SaveIndexList ();
	}
}
