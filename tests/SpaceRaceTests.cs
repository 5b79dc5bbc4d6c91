/*
 * Checks that tapping a UFO adds DataConsts.n_srp_ufo space race points, shows the total and a
 * toast, and that the leaderboard button then reports that score.
 */
using Xunit;

public class SpaceRaceTests
{
    [Fact]
    public void UfoTapRaisesThePointsShowsTheGainAndTheLeaderboardGetsThem()
    {
        TestGame.NewGame();
        Assert.Equal("0", TestGame.Text("GameManager/txt_spaceRacePoints"));
        // A one-second interval gets the UFO flying within the 40 frames run next.
        UFO_Manager.instance.f_interval = 1;
        Program.Run(40);
        Program.Command("tap UFO_Manager/ufo");
        Assert.Equal(DataConsts.n_srp_ufo.ToString(), TestGame.Text("GameManager/txt_spaceRacePoints"));
        Assert.Equal("+" + DataConsts.n_srp_ufo + " Pts.", TestGame.Text("GameManager/txt_toast"));

        TestGame.Click("GameManager/btn_settings");
        string log = TestGame.Output(() => TestGame.Click("Settings_Handler/leaderboardBtn"));
        Assert.Contains("ReportScore " + DataConsts.n_srp_ufo + " ", log);
    }
}
