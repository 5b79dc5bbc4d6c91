/*
 * Fits a portrait UI canvas to the device screen once, in Awake, by comparing the screen's
 * width-to-height ratio with 0.5625 (9/16). At or below that ratio, the AspectRatioFitter lets
 * width drive height and the CanvasScaler matches width. Above it, height drives width and the
 * scaler matches height. Screens in the 0.46 to 0.5 band also get fixed offsets for the bottom
 * panel, tabs and HUD, and they raise the static tallDisplayFlag for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;



public class SetAspectRatio : MonoBehaviour
{
    [Header("HUD")]
    public RectTransform hudPanel;

    [Header("Bottom Panel")]
    public RectTransform canvasBottomPanel;

    [Header("Buildings")]
    public RectTransform tabB;
    public RectTransform dispB;

    [Header("Managers")]
    public RectTransform tabM;
    public RectTransform dispM;

    [Header("Elements")]
    public RectTransform tabE;
    public RectTransform hudE;

    [Header("Boosts")]
    public RectTransform tabBoosts;
    public RectTransform scrollView;

    [Header("Shop/SP")]
    public RectTransform tabShop;
    public RectTransform tabSP;

    private AspectRatioFitter fitter;
    private CanvasScaler scaler;

    /// <summary>
    /// Static, so it is shared across instances; Awake only ever sets it to true, never back to
    /// false.
    /// </summary>
    public static bool tallDisplayFlag = false;


    void Awake()
    {
        //Get script components
        fitter = gameObject.GetComponent<AspectRatioFitter>();
        scaler = gameObject.GetComponent<CanvasScaler>();
        // The cast to float avoids integer division; for example, 1080x2160 gives 0.5, 1080x1920
        // gives exactly 0.5625 and 1536x2048 gives 0.75.
        float screenRatio = (float)Screen.width / Screen.height;
        if (screenRatio <= 0.5625)
        {
            // Only this band gets the layout changes: a 1080x2160 screen (0.5) qualifies, while a
            // 1080x1920 screen (0.5625) does not but still takes the width-driven settings below.
            if (screenRatio >= 0.46 && screenRatio <= 0.5)
            {
                tallDisplayFlag = true;
                //Change layout
                if (canvasBottomPanel)  //Main panel and CP
                {
                    // offsetMin sets the lower-left edge and offsetMax the upper-right edge
                    // relative to the anchors; only the Y values change and X is kept.
                    canvasBottomPanel.offsetMax = new Vector2(canvasBottomPanel.offsetMax.x, -1865f);
                    canvasBottomPanel.offsetMin = new Vector2(canvasBottomPanel.offsetMin.x, -120f);
                }
                if (tabB)   //Tab Buildings
                {
                    tabB.offsetMin = new Vector2(tabB.offsetMin.x, 50f);
                    dispB.offsetMin = new Vector2(dispB.offsetMin.x, 994f);
                }
                if (tabM)   //Tab Managers
                {
                    tabM.offsetMin = new Vector2(tabM.offsetMin.x, 50f);
                    dispM.offsetMin = new Vector2(dispM.offsetMin.x, 994f);
                }
                if (tabE)   //Tab Elements
                {
                    tabE.offsetMin = new Vector2(tabE.offsetMin.x, 50f);
                    hudE.offsetMin = new Vector2(hudE.offsetMin.x, 905f);
                }
                if (tabBoosts)  //Tab Boosts
                {
                    tabBoosts.offsetMin = new Vector2(tabBoosts.offsetMin.x, 50f);
                    scrollView.offsetMin = new Vector2(scrollView.offsetMin.x, 5f);
                }

                if (hudPanel)   //HUD
                {
                    hudPanel.offsetMax = new Vector2(hudPanel.offsetMax.x, 120f);
                    hudPanel.offsetMin = new Vector2(hudPanel.offsetMin.x, 1920f);
                }
            }

            // Applied whether or not the tall layout ran; the return skips the height-driven
            // settings further down.
            fitter.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
            fitter.aspectRatio = 0.5625f;
            scaler.matchWidthOrHeight = 0f;
            return;
        }

        // Reached only when the screen is wider than 9/16, such as a 3:4 tablet at 0.75; the
        // canvas height then sets its width, and scaling follows screen height.
        fitter.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
        fitter.aspectRatio = 0.5625f;
        scaler.matchWidthOrHeight = 1f;
    }
}
