using System;
using System.IO;
using Xunit;

public class SpaceRaceTests
{
    [Fact]
    public void UfoTapRaisesThePointsShowsTheGainAndTheLeaderboardGetsThem()
    {
        TestGame.NewGame();
        Assert.Equal("0", TestGame.Text("GameManager/txt_spaceRacePoints"));
        UFO_Manager.instance.f_interval = 1;
        Program.Run(40);
        Program.Command("tap UFO_Manager/ufo");
        Assert.Equal(DataConsts.n_srp_ufo.ToString(), TestGame.Text("GameManager/txt_spaceRacePoints"));
        Assert.Equal("+" + DataConsts.n_srp_ufo + " Pts.", TestGame.Text("GameManager/txt_toast"));

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            TestGame.Get<UnityEngine.UI.Button>("Settings_Handler/leaderboardBtn").onClick.Invoke();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("ReportScore " + DataConsts.n_srp_ufo + " ", log.ToString());
    }
}
