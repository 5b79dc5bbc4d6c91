/*
 * Runs the tutorial from GameData: n_tutorialStep is the current step, and two strings mark with
 * 't' the steps triggered and the steps finished. A shown panel means a step is on screen, and a
 * hidden panel means the tutorial is paused. TriggerNextStep records a trigger and shows the step
 * if the tutorial waits on it. CompleteAciton finishes the current step on a matching action and
 * advances; it shows the next step at once when the finished step's pauseAfter is false and the
 * next step is already triggered. Reaching FINISHED_STEP_10 sets b_tutorialFinished.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Manager : MonoBehaviour
{
    public static Tutorial_Manager instance = null;

    [Header("Tutorial panel")]
    public GameObject p_panel;
    public TextMeshProUGUI txt_tutorial;
    public GameObject p_characterL;
    public GameObject p_characterR;
    public GameObject p_hand;
    public Button btn_ok;

    /// <summary>
    /// One per TutorialStep, at its number; a step with no action waits for the OK button.
    /// </summary>
    private readonly TutorialStepInfo[] arr_steps = new TutorialStepInfo[]
    {
        new TutorialStepInfo() { step = TutorialStep.WELCOME_STEP_0, hasHand = false, hasBtnOk = true, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.PRODUCE_STEP_1, action = TutorialAction.TUTORIAL_ACTION_PRODUCE, characterL = false, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.WAIT_MONEY_STEP_2, hasHand = false, hasBtnOk = true, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.B_UPGRADE_STEP_3, action = TutorialAction.TUTORIAL_ACTION_UPGRADE, characterL = false, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.B_BUY_STEP_4, action = TutorialAction.TUTORIAL_ACTION_UNLOCK, characterL = false, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.MANAGER_STEP_5, hasBtnOk = true, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.LAUNCH_STEP_6, characterL = false, hasBtnOk = true, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.WAIT_LAUNCH_STEP_7, hasHand = false, hasBtnOk = true },
        new TutorialStepInfo() { step = TutorialStep.E_OPEN_STEP_8, hasBtnOk = true, pauseAfter = false },
        new TutorialStepInfo() { step = TutorialStep.E_CONVERT_STEP_9, characterL = false, hasBtnOk = true }
    };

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

        // The OK button reports TUTORIAL_ACTION_NONE, so it completes only a step whose action
        // equals that.
        btn_ok.onClick.AddListener(() => CompleteAciton(TutorialAction.TUTORIAL_ACTION_NONE));
        // Starting hidden makes IsPaused true until a step is shown.
        p_panel.SetActive(false);
    }

    /// <summary>
    /// Starts the tutorial or goes on at the saved step; a step waiting for its trigger stays hidden.
    /// </summary>
    public void Resume()
    {
        DataManager.Instance.GetGameData().b_tutorialStarted = true;
        // A saved pause keeps the panel hidden until TriggerNextStep hits the current step.
        if (!DataManager.Instance.GetGameData().b_tutorialPaused)
        {
            ShowStep();
        }
    }

    /// <summary>
    /// Marks the step triggered; when the tutorial waits at that very step it shows it.
    /// </summary>
    public void TriggerNextStep(TutorialStep step)
    {
        GameData data = DataManager.Instance.GetGameData();
        // Recorded even for a step that is not current, so CompleteAciton can show it right after
        // the step before.
        data.s_tutorialStepTriggered = SetStepChar(data.s_tutorialStepTriggered, step);
        if (IsPaused() && step == GetCurrentStep())
        {
            ShowStep();
        }
        DataManager.Instance.Save();
    }

    public void CompleteAciton(TutorialAction action)
    {
        // Ignored while paused or on a different action; e.g. a produce action at step 3 does
        // nothing.
        if (IsPaused() || arr_steps[(int)GetCurrentStep()].action != action)
        {
            return;
        }
        GameData data = DataManager.Instance.GetGameData();
        TutorialStepInfo info = arr_steps[data.n_tutorialStep];
        data.s_tutorialStepFinished = SetStepChar(data.s_tutorialStepFinished, info.step);
        if (info.step == TutorialStep.PRODUCE_STEP_1)
        {
            // Nothing else triggers the wait for money: producing leads to it.
            data.s_tutorialStepTriggered = SetStepChar(data.s_tutorialStepTriggered, TutorialStep.WAIT_MONEY_STEP_2);
        }
        // The step advances and the tutorial pauses first; the check below then decides whether
        // the next step shows.
        data.n_tutorialStep++;
        p_panel.SetActive(false);
        data.b_tutorialPaused = true;
        // After step 9 the index is 10, which has no arr_steps entry, so nothing is shown.
        if (GetCurrentStep() == TutorialStep.FINISHED_STEP_10)
        {
            data.b_tutorialFinished = true;
        }
        else if (!info.pauseAfter && data.s_tutorialStepTriggered[data.n_tutorialStep] == 't')
        {
            ShowStep();
        }
        DataManager.Instance.Save();
    }

    /// <summary>
    /// True while no step is shown.
    /// </summary>
    public bool IsPaused()
    {
        // Reads the panel's state, not the saved b_tutorialPaused flag.
        return !p_panel.activeSelf;
    }

    public TutorialStep GetCurrentStep()
    {
        return (TutorialStep)DataManager.Instance.GetGameData().n_tutorialStep;
    }

    void ShowStep()
    {
        TutorialStepInfo info = arr_steps[(int)GetCurrentStep()];
        // Clears the saved pause so that Resume, after a reload, shows the step again.
        DataManager.Instance.GetGameData().b_tutorialPaused = false;
        // The text key is txt_tutorial plus "_" and the step number, e.g. step 3 uses key + "_3".
        txt_tutorial.text = LocalizationManager.instance.GetText(TextKeys.txt_tutorial + "_" + (int)info.step);
        p_characterL.SetActive(info.characterL);
        // Exactly one of the two characters is visible.
        p_characterR.SetActive(!info.characterL);
        p_hand.SetActive(info.hasHand);
        btn_ok.gameObject.SetActive(info.hasBtnOk);
        p_panel.SetActive(true);
    }

    string SetStepChar(string s, TutorialStep step)
    {
        char[] arr = s.ToCharArray();
        // Sets only the character at the step's index; the index must lie within the string.
        arr[(int)step] = 't';
        return new string(arr);
    }
}
