/*
 * Holds references for one achievement row: its GoalType, text labels, progress bar, claim button,
 * star images and alert icon, with no behavior of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class SetItemData_GoldAchivement : MonoBehaviour
{
    public GoalType e_type;
    public TextMeshProUGUI txt_name;
    public TextMeshProUGUI txt_desc;
    public TextMeshProUGUI txt_cost;
    public TextMeshProUGUI txt_prog;
    public ProgressBar p_progressBar;
    public Button btn_claim;
    public Image[] img_stars;
    public Image icon_alert;
}
