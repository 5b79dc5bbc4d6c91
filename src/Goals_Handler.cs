/*
 * Drives a goals popup with one module per goal category. Start caches each module's component,
 * wires its claim button, loads the target for the saved goal index and seeds current progress
 * from saved game data. Other code calls CheckGoal with new progress; once a value reaches the
 * target, the goal is flagged claimable in DataManager and both the module and the shared alert
 * icon light up. Claiming pays gold, advances the goal index, clamps it at the last step with the
 * category marked complete, then redraws and re-checks. The per-category arrays are allocated in
 * Start, so CheckGoal needs Start to have run.
 */
#region

using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using TMPro;
using System.Text;


#endregion

public class Goals_Handler : MonoBehaviour, IPopup
{

	#region Editor Properties

    /// <summary>
    /// Indexed by category, so it needs at least NO_GOALS_CAT entries in category order, each
    /// carrying a SetItemData_GoldAchivement component.
    /// </summary>
    public GameObject[] arr_moduleList;
	public Image icon_alert;

	#endregion

	#region Private Properties

    private SetItemData_GoldAchivement[] script_goal;

    /// <summary>
    /// Gold reward of each category's current step, filled by RefreshModuleData and paid out by
    /// OnBtnClaim.
    /// </summary>
    private int[] arr_curReward;

    /// <summary>
    /// Last progress value accepted per category; it stops updating while a goal is claimable or
    /// complete.
    /// </summary>
    private int[] arr_curGoal;

    private int[] arr_targetGoal;

    private StringBuilder p_stringBuilder;

	#endregion

    /// <summary>
    /// The first instance becomes the shared one and any later copy destroys its GameObject.
    /// </summary>
    public static Goals_Handler instance = null;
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

        p_stringBuilder = new StringBuilder();
	}

	// Use this for initialization
	void Start () {
        script_goal = new SetItemData_GoldAchivement[DataConsts.NO_GOALS_CAT];
        arr_curReward = new int[DataConsts.NO_GOALS_CAT];
        arr_curGoal = new int[DataConsts.NO_GOALS_CAT];
        arr_targetGoal = new int[DataConsts.NO_GOALS_CAT];

		icon_alert.gameObject.SetActive(false);

        for (int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
		{
            script_goal[i] = arr_moduleList[i].GetComponent<SetItemData_GoldAchivement>();
            // A for-loop variable is shared across iterations, so without this copy every listener
            // would receive NO_GOALS_CAT instead of its own category.
            int category = i;
            script_goal[i].btn_claim.onClick.AddListener(() => { OnBtnClaim(category); });

            arr_targetGoal[i] = FileManager.Instance.GetGoalTarget(i, DataManager.Instance.GetGoalData(i).n_goalIndex);

            CheckGoalStart(i);
		}
	}

    void CheckGoalStart(int index)
	{
        // Casting the index means category order must match GoalType order; an unmatched value
        // leaves the stored progress unchanged.
        switch ((GoalType)index)
        {
            case GoalType.Building:
                arr_curGoal[index] = DataManager.Instance.GetBuildingData(BuildingType.MODULE_VAH).n_level;
                break;
            case GoalType.Element:
                arr_curGoal[index] = DataManager.Instance.GetGameData().n_elem_convert_total;
                break;
            case GoalType.Prestige:
                arr_curGoal[index] = DataManager.Instance.GetGameData().n_noPrestige;
                break;
            case GoalType.SpaceProgram:
                arr_curGoal[index] = DataManager.Instance.GetGameData().n_progIndex;
                break;
            case GoalType.Upgrades:
                arr_curGoal[index] = DataManager.Instance.GetGameData().n_cashupgrade_purchasedNo;
				break;
            default:
                break;
        }

		CheckGoal((GoalType)index, arr_curGoal[index]);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Returns early while a reward waits or the category is finished, so progress is frozen until
	/// OnBtnClaim clears the flag. With a target of 10, a value of 12 passes the &gt;= test and
	/// makes the goal claimable.
	/// </summary>
	public void CheckGoal(GoalType type, int value)
	{
        if(DataManager.Instance.GetGoalData((int)type).b_canClaimGoal)
		{
            return;
		}

		if (DataManager.Instance.GetGoalData((int)type).b_goalComplete)
		{
            return;
		}

        arr_curGoal[(int)type] = value;

        if (arr_curGoal[(int)type] >= arr_targetGoal[(int)type])
		{
            SetCanClaimReward(type);
		}
	}

    #region IPopup

    public void OnShow()
    {
        RefreshModuleData();

		icon_alert.gameObject.SetActive(false);

		GameAnalytics.NewDesignEvent("Goals:open");
	}

	public void OnHide(bool backEvent)
	{
	}

	#endregion

	/// <summary>
	/// Rebuilds each module's description, reward, progress text, bar, button and alert from the
	/// saved goal data and the cached arrays.
	/// </summary>
	private void RefreshModuleData()
	{
		for (int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
		{
            GoalData data = DataManager.Instance.GetGoalData(i);
            bool complete = data.b_goalComplete;

            // stars
            SetModuleStars(script_goal[i], data.n_goalIndex, data.b_goalComplete);

            // new goal
			p_stringBuilder.Length = 0;
            if(!complete)
            {
                p_stringBuilder.AppendFormat(TextsConsts.txt_goal_desc[i], arr_targetGoal[i]);
            }
            else
            {
                p_stringBuilder.Append(TextsConsts.txt_goal_complete);
            }
            script_goal[i].txt_desc.text = p_stringBuilder.ToString();

            // reward
            arr_curReward[i] = FileManager.Instance.GetGoalReward(i, data.n_goalIndex);

			// The builder is shared, so its length is reset before each text.
			p_stringBuilder.Length = 0;
            if(!complete)
            {
                p_stringBuilder.AppendFormat(TextsConsts.txt_goal_reward, arr_curReward[i]);
            }
            else
            {
                p_stringBuilder.Append(string.Empty);
            }
			script_goal[i].txt_cost.text = p_stringBuilder.ToString();

            // progress
			p_stringBuilder.Length = 0;
            // Caps the shown count at the target, so progress 12 against 10 reads 10 and 10.
            if(arr_curGoal[i] >= arr_targetGoal[i])
			{
                p_stringBuilder.AppendFormat(TextsConsts.txt_cash_upgrade_hud_no, arr_targetGoal[i], arr_targetGoal[i]);
			}
			else
			{
                p_stringBuilder.AppendFormat(TextsConsts.txt_cash_upgrade_hud_no, arr_curGoal[i], arr_targetGoal[i]);
			}

            script_goal[i].txt_prog.text = p_stringBuilder.ToString();

            // The ratio here is not capped; 12 against 10 passes 1.2.
            script_goal[i].p_progressBar.SetFixedValue(arr_curGoal[i] / (float)arr_targetGoal[i]);

            script_goal[i].btn_claim.interactable = DataManager.Instance.GetGoalData(i).b_canClaimGoal;

            script_goal[i].icon_alert.gameObject.SetActive(DataManager.Instance.GetGoalData(i).b_canClaimGoal);
		}
	}

    /// <summary>
    /// Star i is shown when i is below the goal index or the category is complete; index 2 lights
    /// stars 0 and 1. It loops NO_GOALS_CAT times, so img_stars needs that many entries.
    /// </summary>
    private void SetModuleStars(SetItemData_GoldAchivement item, int index, bool complete)
	{
        for(int i = 0; i < DataConsts.NO_GOALS_CAT; i++)
		{
            if(complete)
			{
                item.img_stars[i].gameObject.SetActive(true);
            }
            else if(i < index)
			{
                item.img_stars[i].gameObject.SetActive(true);
            }
			else
			{
                item.img_stars[i].gameObject.SetActive(false);
			}
		}
    }

	private void SetCanClaimReward(GoalType type)
	{
		DataManager.Instance.GetGoalData((int)type).b_canClaimGoal = true;

		script_goal[(int)type].btn_claim.interactable = true;
		script_goal[(int)type].icon_alert.gameObject.SetActive(true);

        icon_alert.gameObject.SetActive(true);
    }

	#region On Click

	public void OnBtnClaim(int index)
	{
        DataManager.Instance.GetGameData().n_totalGold += arr_curReward[index];
        GameManager.instance.RefreshHUD();

        // add new goal 
        DataManager.Instance.GetGoalData(index).b_canClaimGoal = false;
        DataManager.Instance.GetGoalData(index).n_goalIndex++;
		// Past the last step the index is held at NO_GOALS_CAT - 1 and the category is marked
		// complete.
		if (DataManager.Instance.GetGoalData(index).n_goalIndex >= DataConsts.NO_GOALS_CAT)
		{
            DataManager.Instance.GetGoalData(index).n_goalIndex = DataConsts.NO_GOALS_CAT - 1;
            DataManager.Instance.GetGoalData(index).b_goalComplete = true;
		}
        arr_targetGoal[index] = FileManager.Instance.GetGoalTarget(index, DataManager.Instance.GetGoalData(index).n_goalIndex);

        icon_alert.gameObject.SetActive(false);

        RefreshModuleData();

        // check goal
		if (!DataManager.Instance.GetGoalData(index).b_goalComplete)
        {
            // Re-reads saved progress against the new target, so a value already past it makes the
            // next goal claimable at once.
            CheckGoalStart(index);
        }

        // ga
        GameAnalytics.NewDesignEvent("Goals:claim" + index);
	}

	#endregion
}
