/*
 * GameData holds the started flag, the mission index and the start timestamp, and every method
 * works from them. OnBtnLaunch charges the current mission's cost, and only if that succeeds does
 * it set the flag and timestamp, save and start the flight. UpdateS does nothing until a mission
 * has started. It then redraws the time left, and at zero or below it clears the flag, moves to
 * the next mission, saves, stops the flight and hands a random reward from AdV_Manager to the
 * reward popup. RefreshMission redraws the labels and the launch button from the current index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The space program: the launch button pays the mission's cost and starts it; when its time is
/// up the flight ends, the mission number advances and the reward popup shows.
/// </summary>
public class SpaceProgram_Handler : MonoBehaviour
{
    public static SpaceProgram_Handler instance = null;

    public Button btn_launch;
    public TextMeshProUGUI txt_missionName;
    public TextMeshProUGUI txt_time;
    public TextMeshProUGUI txt_cost;

    /// <summary>
    /// A single generator kept for the object's lifetime, passed to GetSpaceProgramReward each time
    /// a mission ends.
    /// </summary>
    private System.Random p_random = new System.Random();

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
    /// A mission saved as started goes on flying; one whose time ran out while away ends on the
    /// next UpdateS.
    /// </summary>
    public void StartP()
    {
        if (IsMissionStarted())
        {
            SpaceProgram_Controller.instance.StartFlight();
        }
        RefreshMission();
    }

    public void UpdateS()
    {
        if (!IsMissionStarted())
        {
            return;
        }

        // For example, a 600-second mission with 650 seconds passed since its start gives -50,
        // which ends it on this call.
        double timeLeft = GetMissionTime();
        txt_time.text = Utils.FormatTimeRocket(timeLeft);

        if (timeLeft <= 0)
        {
            GameData game = DataManager.Instance.GetGameData();
            // The flag and index are changed and saved before RefreshMission, so the labels
            // already show the next mission and the launch button is enabled again.
            game.b_progStarted = false;
            game.n_progIndex++;
            DataManager.Instance.Save();

            SpaceProgram_Controller.instance.StopFlight();
            RefreshMission();
            GameManager.instance.ShowRewardPopup(AdV_Manager.Instance.GetSpaceProgramReward(p_random), false);
            // The raised index is the number of missions finished.
            Goals_Handler.instance.CheckGoal(GoalType.SpaceProgram, game.n_progIndex);
        }
    }

    public void OnBtnLaunch()
    {
        GameData game = DataManager.Instance.GetGameData();
        // When SubstractMoney returns false, nothing is saved and the mission stays unstarted.
        if (!GameManager.instance.SubstractMoney(FileManager.Instance.GetSP_Costs(game.n_progIndex)))
        {
            GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_sp_no_money));
            return;
        }

        game.b_progStarted = true;
        game.f_progStartTimestamp = TimeManager.GetNowTime();
        DataManager.Instance.Save();

        SpaceProgram_Controller.instance.StartFlight();
        RefreshMission();
    }

    void RefreshMission()
    {
        int index = DataManager.Instance.GetGameData().n_progIndex;
        txt_missionName.text = string.Format(TextsConsts.txt_sp_mission_name_no, index + 1, FileManager.Instance.GetSP_Name(index));
        txt_time.text = Utils.FormatTimeRocket(IsMissionStarted() ? GetMissionTime() : FileManager.Instance.GetSP_Times(index));
        txt_cost.text = Utils.FormatMoney(FileManager.Instance.GetSP_Costs(index), true);
        // Disabling the button while a mission runs stops a second launch from charging again.
        btn_launch.interactable = !IsMissionStarted();
    }

    public bool IsMissionStarted()
    {
        return DataManager.Instance.GetGameData().b_progStarted;
    }

    /// <summary>
    /// Seconds left of the running mission.
    /// </summary>
    public double GetMissionTime()
    {
        GameData game = DataManager.Instance.GetGameData();
        return FileManager.Instance.GetSP_Times(game.n_progIndex) - TimeManager.GetTimeDiff(game.f_progStartTimestamp);
    }

    public void ShowButtonAnim(string anim)
    {
        btn_launch.GetComponent<Animator>().Play(anim);
    }
}
