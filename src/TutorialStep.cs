/// <summary>
/// Ten steps, each named with its own number; a character of GameData.s_tutorialStepFinished and
/// s_tutorialStepTriggered belongs to each.
/// </summary>
public enum TutorialStep
{
    WELCOME_STEP_0 = 0,
    PRODUCE_STEP_1,
    WAIT_MONEY_STEP_2,
    B_UPGRADE_STEP_3,
    B_BUY_STEP_4,
    MANAGER_STEP_5,
    LAUNCH_STEP_6,
    WAIT_LAUNCH_STEP_7,
    E_OPEN_STEP_8,
    E_CONVERT_STEP_9,
    FINISHED_STEP_10
}
