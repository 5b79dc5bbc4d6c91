using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows one short message at a time for TOAST_TIME seconds; a new one replaces it.
/// </summary>
public class ToastManager : MonoBehaviour
{
    public TextMeshProUGUI txt_toast;

    private static readonly float TOAST_TIME = 2.5f;

    private IEnumerator p_hide;

    void Start()
    {
        txt_toast.gameObject.SetActive(false);
    }

    public void ShowToast(string text)
    {
        txt_toast.text = text;
        txt_toast.gameObject.SetActive(true);

        if (p_hide != null)
        {
            StopCoroutine(p_hide);
        }
        p_hide = WaitAndHide();
        StartCoroutine(p_hide);
    }

    IEnumerator WaitAndHide()
    {
        yield return new WaitForSeconds(TOAST_TIME);
        txt_toast.gameObject.SetActive(false);
    }
}
