using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar filled from 0 to 1 through its fill image.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public Image img_fill;

    private float f_value;

    public void SetFixedValue(float value)
    {
        f_value = Mathf.Clamp01(value);
        if (img_fill)
        {
            img_fill.fillAmount = f_value;
        }
    }

    public void StartProgressBar()
    {
        SetFixedValue(0);
    }

    public void StopProgressBar()
    {
        SetFixedValue(0);
    }
}
