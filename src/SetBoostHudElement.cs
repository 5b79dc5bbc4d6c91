/*
 * Shows the HUD boost countdown and its multiplier.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SetBoostHudElement : MonoBehaviour
{
    public TextMeshProUGUI timer;
    public TextMeshProUGUI bonus;

    public void UpdateTimer(double value, bool shortFormat = true)
    {
        // Negative values leave the previous text unchanged.
        if(value>=0)
        {
            // Only values above one hour use the hours format; exactly 3600 still uses the minutes
            // format.
            if(value > 3600)
            {
                timer.text = Utils.FormatTimeHoursSpecial(value);
            }
            else
            {
                timer.text = Utils.FormatTimeMinSpecial(value);
            }
        }
    }

    public void SetBonusValue(int value)
    {
        // A value of 3 shows as "3x".
        bonus.text = value + "x";
    }
}
