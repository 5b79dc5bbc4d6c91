/*
 * Walks the tutorial by clicking its OK button and the game buttons each step asks for.
 * AssertShows checks three things: the manager is not paused, it is at the given step, and it
 * shows the localized text keyed "txt_tutorial_" plus the step number.
 */
using Xunit;

public class TutorialTests
{
    const string TEXT = "Tutorial_Manager/p_panel/txt_tutorial";
    const string OK = "Tutorial_Manager/p_panel/btn_ok";

    static void AssertShows(TutorialStep step)
    {
        Assert.False(Tutorial_Manager.instance.IsPaused());
        Assert.Equal(step, Tutorial_Manager.instance.GetCurrentStep());
        Assert.Equal(LocalizationManager.instance.GetText("txt_tutorial_" + (int)step), TestGame.Text(TEXT));
    }

    [Fact]
    public void NewGameShowsTheFirstStepsAndGoesOnAfterARestart()
    {
        TestGame.NewGame();
        AssertShows(TutorialStep.WELCOME_STEP_0);
        TestGame.Click(OK);
        AssertShows(TutorialStep.PRODUCE_STEP_1);
        TestGame.Click("Canvas/tabB/Module0/btn_Produce");
        AssertShows(TutorialStep.WAIT_MONEY_STEP_2);
        TestGame.Restart();
        AssertShows(TutorialStep.WAIT_MONEY_STEP_2);
        // The string has one character per step, t for finished, so the first two steps are done.
        Assert.Equal("ttffffffff", TestGame.Data.s_tutorialStepFinished);
    }

    [Fact]
    public void AStepTriggeredBeforeItsTurnWaitsAndAPauseAfterWaitsForTheTrigger()
    {
        TestGame.NewGame();
        // Money added before the upgrade step has its turn triggers that step early; the step
        // waits and shows when reached.
        GameManager.instance.AddMoneyToTotal(4);
        AssertShows(TutorialStep.WELCOME_STEP_0);
        TestGame.Click(OK);
        TestGame.Click("Canvas/tabB/Module0/btn_Produce");
        TestGame.Click(OK);
        AssertShows(TutorialStep.B_UPGRADE_STEP_3);
        TestGame.Click("Canvas/tabB/Module0/btn_Upgrade");
        // After the upgrade the tutorial pauses until more money arrives, then shows the buy step.
        Assert.True(Tutorial_Manager.instance.IsPaused());
        GameManager.instance.AddMoneyToTotal(60);
        AssertShows(TutorialStep.B_BUY_STEP_4);

        // Jumping the saved step to WAIT_LAUNCH_STEP_7 and restarting resumes there; after OK the
        // tutorial pauses until step 8 is triggered.
        TestGame.Data.n_tutorialStep = (int)TutorialStep.WAIT_LAUNCH_STEP_7;
        TestGame.Restart();
        TestGame.Click(OK);
        Assert.True(Tutorial_Manager.instance.IsPaused());
        Tutorial_Manager.instance.TriggerNextStep(TutorialStep.E_OPEN_STEP_8);
        AssertShows(TutorialStep.E_OPEN_STEP_8);
        TestGame.Click(OK);
        TestGame.Click(OK);
        // Two more OKs finish the tutorial, which then stays paused.
        Assert.True(TestGame.Data.b_tutorialFinished);
        Assert.True(Tutorial_Manager.instance.IsPaused());
    }
}
