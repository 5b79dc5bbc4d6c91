/*
 * Drives one boost entry's UI: a timer label, a progress bar image that can be flipped, a price
 * label and a padlock overlay. Most setters skip their write when the matching serialized
 * reference is unassigned. Awake hides the padlock. The ProgressBar is fetched in Start, so bar
 * values set before Start are ignored.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SetBoostElement : MonoBehaviour
{
    public GameObject timer;
    public TextMeshProUGUI txt_Timer;
    public Image progressBarImg;
    public Image padlock;
    public TextMeshProUGUI txt_Price;

    /// <summary>
    /// Last requested y angle for the bar image: 180 when mirrored, 0 otherwise.
    /// </summary>
    private float target;
    private ProgressBar progressBar;

    private void Awake()
    {
        SetPadlock(false);
    }

    private void Start()
    {
        // The ProgressBar is looked up on this same GameObject; until this runs, progressBar is
        // null.
        progressBar = gameObject.GetComponent<ProgressBar>();
    }

    public void ShowTimer(bool show)
    {
        if (timer)
        {
            timer.SetActive(show);
        }
    }

    public void SetTimerValue(double seconds)
    {
        if(txt_Timer)
        {
            txt_Timer.text = Utils.FormatTimeMin(seconds);
        }
    }

    void SetTimerColor(Color color)
    {
        txt_Timer.color = color;
    }

    public void SetProgressBarMirror(bool mirror)
    {
        if(progressBarImg == null)
            return;

        if (mirror)
        {
            target = 180;
        }
        else
        {
            target = 0;
        }

        // The image is rotated by the difference instead of having its angle set, so repeated
        // calls do not stack. From 0 with mirror true, delta is 180; a second call reads 180 and
        // rotates by 0.
        var from = progressBarImg.GetComponent<RectTransform>().eulerAngles.y;
        var delta = target - from;
        progressBarImg.GetComponent<RectTransform>().Rotate(new Vector3(0, delta, 0));
    }

    public void SetProgressBarValue(float val)
    {
        if(progressBar)
        {
            progressBar.SetFixedValue(val);
        }
    }

    public void SetProgressBarColor(Color color)
    {
        if(progressBarImg)
        {
            progressBarImg.color = color;
        }
    }

    public void SetPrice(string text)
    {
        if(txt_Price)
        {
            txt_Price.text = text;
        }
    }

    public void SetPadlock(bool isLocked = false)
    {
        if(padlock)
        {
            padlock.gameObject.SetActive(isLocked);
        }

        if(isLocked)
        {
            // A locked entry shows no remaining time.
            txt_Timer.text = string.Empty;
        }
    }

}
