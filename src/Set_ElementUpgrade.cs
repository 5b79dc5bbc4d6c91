/*
 * Holds references for an upgrade element's name, description, multiplier, next bonus and progress
 * labels, plus its ProgressBar, with no behavior of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class Set_ElementUpgrade : MonoBehaviour {

    public TextMeshProUGUI txt_name;
    public TextMeshProUGUI txt_description;
    public TextMeshProUGUI txt_multiplier;
    public TextMeshProUGUI txt_nextBonus;
    public TextMeshProUGUI txt_progress;
    public ProgressBar progressBar;
}
