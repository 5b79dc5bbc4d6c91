using UnityEngine;

public class Tutorial_Manager : MonoBehaviour
{
    public static Tutorial_Manager instance = null;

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

    public void Resume()
    {
    }

    public void TriggerNextStep(TutorialStep step)
    {
    }

    public void CompleteAciton(TutorialAction action)
    {
    }

    public bool IsPaused()
    {
        return true;
    }

    public TutorialStep GetCurrentStep()
    {
        return TutorialStep.FINISHED_STEP_10;
    }
}
