/*
 * Covers the space program: launching a rocket, asteroid taps that shift the mission start time,
 * and mission rewards with their popup and toasts. Launch starts a new game with 5000 money and
 * presses launch, which the first test shows spends all of it. Tests shift f_progStartTimestamp
 * back to make time pass without waiting. ElementsOwned sums n_availElements over the
 * DataConsts.NO_ELEM element slots to count what was granted.
 */
using UnityEngine;
using Xunit;

public class SpaceProgramTests
{
    const string ASTEROID = "SpaceProgram_Controller/p_asteroid(Clone)";

    static void Launch()
    {
        TestGame.NewGame();
        GameManager.instance.AddMoneyToTotal(5000);
        TestGame.Click("SpaceProgram_Handler/btn_launch");
    }

    static int ElementsOwned()
    {
        int total = 0;
        for (int i = 0; i < DataConsts.NO_ELEM; i++)
        {
            total += DataManager.Instance.GetElementData(i).n_availElements;
        }
        return total;
    }

    [Fact]
    public void LaunchPaysAndFliesAlsoAfterARestartAndWithoutTheCostToasts()
    {
        TestGame.NewGame();
        TestGame.Click("SpaceProgram_Handler/btn_launch");
        // Without money the launch is refused with a toast and no mission starts.
        Assert.Equal("Not enough money to launch", TestGame.Text("GameManager/txt_toast"));
        Assert.False(TestGame.Data.b_progStarted);

        GameManager.instance.AddMoneyToTotal(5000);
        TestGame.Click("SpaceProgram_Handler/btn_launch");
        // The launch takes all 5000, leaving 0.
        Assert.Equal(0, TestGame.Data.f_totalMoney);
        Program.Run(60);
        Assert.True(Program.Find("Rocket_Controller").transform.localPosition.y > -1230);
        Assert.True(Program.Find("BGScroller").transform.localPosition.y < 0);
        // Moving the start 10.5 s back shortens the remaining time, which after one frame reads 19
        // s.
        TestGame.Data.f_progStartTimestamp -= 10.5;
        Program.Run(1);
        Assert.Equal("00h 00m 19s", TestGame.Text("SpaceProgram_Handler/txt_time"));

        // After a restart the running mission resumes: the rocket still rises and launch stays
        // off.
        TestGame.Restart();
        Program.Run(60);
        Assert.True(Program.Find("Rocket_Controller").transform.localPosition.y > -1230);
        Assert.False(TestGame.Get<UnityEngine.UI.Button>("SpaceProgram_Handler/btn_launch").interactable);
    }

    [Fact]
    public void TappedAsteroidShowsItsLabelAndChangesTheTimeAndTheBoundBoxDestroysAFallingOne()
    {
        Launch();
        // Forcing the spawned asteroid to SMALL fixes the tap effect: 15 s off the mission and a
        // "15s" label.
        TestGame.Get<Asteroid_Controller>(ASTEROID).type = AsteroidType.SMALL;
        double start = TestGame.Data.f_progStartTimestamp;
        Assert.True(Program.Command("tap " + ASTEROID));
        Assert.Equal("15s", TestGame.Text("SpaceProgram_Controller/text(Clone)"));
        Assert.Equal(start - 15, TestGame.Data.f_progStartTimestamp);
        Assert.Equal(1, TestGame.Data.n_asteroid_lifecount);

        // The next one comes after n_sp_asteroid_interval seconds and meets the box before its fall ends.
        Program.Run(30 * 30);
        Assert.NotNull(Program.Find(ASTEROID));
        // Run 86 more frames, and the falling asteroid reaches the bound box and is destroyed.
        Program.Run(86);
        Assert.Null(Program.Find(ASTEROID));
    }

    [Fact]
    public void MissionTimeChangesByAsteroidType()
    {
        Launch();
        // The time changes follow the enum order of the asteroid types; the last, -30, moves the
        // start later and so lengthens the mission.
        int[] changes = { 15, 7, 2, -30 };
        for (int i = 0; i < changes.Length; i++)
        {
            double start = TestGame.Data.f_progStartTimestamp;
            SpaceProgram_Controller.instance.OnAsteroidTap((AsteroidType)i);
            Assert.Equal(start - changes[i], TestGame.Data.f_progStartTimestamp);
        }
    }

    [Fact]
    public void TimeUpGrantsTheRewardShowsItAndAdvancesTheMission()
    {
        Launch();
        // Config gives gold one time in four; none here, so the elements show first.
        DataManager.Instance.GetConfigData().n_sp_gold_chance = 0;
        // Reward chances are read again so the zero gold chance takes effect.
        AdV_Manager.Instance.InitRewardChances();
        // Shifting the start 31 s back ends the mission within the next two frames.
        TestGame.Data.f_progStartTimestamp -= 31;
        Program.Run(2);
        Assert.Equal(1, TestGame.Data.n_progIndex);
        Assert.False(TestGame.Data.b_progStarted);
        Assert.Equal(2, ElementsOwned());
        Assert.True(DataManager.Instance.GetGoalData((int)GoalType.SpaceProgram).b_canClaimGoal);
        Assert.Equal("1x", TestGame.Text("Popup_Reward/elementParent/prefab_Element(Clone)/txt_qty"));
        // The mission index moves to 1, so the handler shows the next mission's name.
        Assert.Equal("#2 Uranus", TestGame.Text("SpaceProgram_Handler/txt_missionName"));
        // After enough frames the reward popup closes by itself.
        Program.Run(30 * 5);
        Assert.False(Program.Find("Popup_Reward").activeSelf);
    }

    [Fact]
    public void MegaAsteroidGivesOneElementShownOnceWithTwiceTheQuantityAndGoldEveryIntervalCycles()
    {
        Launch();
        // With n_asteroid_gold_cycle at 6, this tap pays gold (50 becomes 55) and n_asteroid_count
        // reads 0 afterwards.
        TestGame.Data.n_asteroid_gold_cycle = 6;
        Assert.True(Program.Command("tap " + ASTEROID));
        Program.Run(2);
        TestGame.Click("Popup_Asteroid/btn_claim");
        Assert.Equal(55, TestGame.Data.n_totalGold);
        Assert.Equal(2, ElementsOwned());
        Assert.Equal(0, TestGame.Data.n_asteroid_count);
        Program.Run(1);
        // The popup shows the gold first, then its second element clone with quantity 2x.
        Assert.Equal("5", TestGame.Text("Popup_Reward/elementParent/prefab_Element(Clone)/txt_qty"));
        Program.Run(40);
        Assert.Equal("2x", TestGame.Text("Popup_Reward/elementParent/prefab_Element(Clone)#2/txt_qty"));
        Program.Run(60);
        Assert.False(Program.Find("Popup_Reward").activeSelf);
    }

    [Fact]
    public void RewardToastsShowOneAfterAnother()
    {
        TestGame.NewGame();
        SpaceProgramReward reward = new SpaceProgramReward();
        reward.elements[0] = 3;
        reward.elements[1] = 5;
        // no_elements says how many entries of the elements array are used, here the first two.
        reward.no_elements = 2;
        GameManager.instance.ShowRewardPopup(reward, false);
        int qty = DataManager.Instance.GetConfigData().n_sp_elem_qty;
        // The toasts come in order: the mission points, then one per element. Each is replaced
        // after 76 frames, and the toast is hidden after the last one.
        foreach (string toast in new[] { "+" + DataConsts.n_srp_missions + " Pts.", string.Format(TextsConsts.txt_elemt_toast, qty, 3), string.Format(TextsConsts.txt_elemt_toast, qty, 5) })
        {
            Assert.Equal(toast, TestGame.Text("GameManager/txt_toast"));
            Program.Run(76);
        }
        Assert.False(Program.Find("GameManager/txt_toast").activeSelf);
    }

    [Fact]
    public void BackWhileTheRewardShowsGrantsNothingMore()
    {
        TestGame.NewGame();
        SpaceProgramReward reward = new SpaceProgramReward();
        reward.elements[0] = 3;
        reward.elements[1] = 5;
        reward.no_elements = 2;
        GameManager.instance.ShowRewardPopup(reward, false);
        Program.Run(2);
        // Back closes the reward popup, and each element stays at 1, so nothing is granted twice.
        Assert.True(Program.Command("key escape"));
        Assert.False(Program.Find("Popup_Reward").activeSelf);
        Assert.Equal(1, DataManager.Instance.GetElementData(3).n_availElements);
        Assert.Equal(1, DataManager.Instance.GetElementData(5).n_availElements);
    }
}
