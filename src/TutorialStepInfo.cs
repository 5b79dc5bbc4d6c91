/*
 * Holds per-step tutorial settings as plain public fields, defaulting to the finished step with a
 * hand and a pause.
 */
using UnityEngine;
using Object = System.Object;

public class TutorialStepInfo
{
    public TutorialStep step = TutorialStep.FINISHED_STEP_10;
    public TutorialAction action = TutorialAction.TUTORIAL_ACTION_NONE;
    public bool characterL = true;
    public bool hasHand = true;
    public bool hasBtnOk = false;
    public bool pauseAfter = true;
};
