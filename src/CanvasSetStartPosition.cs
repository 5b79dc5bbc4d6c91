/*
 * Sets this UI element's RectTransform offsets once at start, picking one of two layouts by
 * whether SetAspectRatio.tallDisplayFlag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasSetStartPosition : MonoBehaviour
{
    void Start()
    {
        // offsetMin moves the lower-left corner and offsetMax the upper-right corner from their
        // anchors.
        if (SetAspectRatio.tallDisplayFlag){
            gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, 50);
            gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, 120);
        } else {
            gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, 170);
            gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        }
    }
}
