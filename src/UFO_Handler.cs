/*
 * Flies a tappable UFO along a Catmull-Rom path and pays out a prize when it is tapped.
 * StartUFOPath sets the prize text and starts the flight. Update turns mouse clicks into a raycast
 * that calls OnTap, and OnComplete handles a flight that ends untapped. Both endings call
 * UFO_Manager's ResetUFO and rewind the transform tweens. Start must run first, since it caches
 * the Animator and builds the reusable prize sequence.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class UFO_Handler : MonoBehaviour
{
    public GameObject ufoFX;
    public TextMeshProUGUI txt_Gift;
    public GameObject target_Gift;

    /// <summary>
    /// Prize paid on tap; zero or less pays nothing.
    /// </summary>
    private double amount = 0;
    private Animator animUFO;
    private Sequence prizeAnimation;

	// Use this for initialization
	void Start ()
    {
        amount = 0;
        animUFO = ufoFX.GetComponent<Animator>();

        // create and pause animation - prize UFO - Animation, first time initializtion
        prizeAnimation = DOTween.Sequence();
        prizeAnimation.Pause();
        // size up the text after a short delay
        prizeAnimation.Append(txt_Gift.transform.DOScale(1.5f, 0.25f)).SetDelay(0.35f).SetAutoKill(false);
        prizeAnimation.Append(txt_Gift.transform.DOPunchRotation(new Vector3(0, 0, 9), 0.25f, 7, 1.0f)).SetAutoKill(false);
        prizeAnimation.Append(txt_Gift.transform.DOScale(0, 0.25f)).SetAutoKill(false);
    }

    public void ForceResetOnPrestige()
    {
        // Rewinding before killing puts the UFO back at its path start before its tweens are
        // removed.
        gameObject.transform.DORewind();
        gameObject.transform.DOKill();
        ufoFX.SetActive(false);
        animUFO.Play("Idle");
    }

    public void StartUFOPath(List<Vector3> path, float duration, double prizeAmount)
    {
        amount = prizeAmount;
        txt_Gift.text = Utils.FormatMoney(amount, true);

        ufoFX.SetActive(false);
        animUFO.Play("Idle");
        prizeAnimation.Rewind();

        var waypoints = new Vector3[path.Count];

        for (int i = 0; i < path.Count; i++)
        {
            waypoints[i] = path[i];
        }

        // Stops any earlier flight so its tween cannot move the UFO after it is placed; the path
        // needs at least one point for this placement.
        gameObject.transform.DOKill();
        gameObject.transform.position = waypoints[0];

        gameObject.transform.DOPath(waypoints, duration, PathType.CatmullRom, PathMode.Sidescroller2D, 10, null)
            .SetOptions(false, AxisConstraint.None, AxisConstraint.None)
            .OnComplete(OnComplete)
            .SetEase(Ease.Linear);
    }

    void OnTap()
    {
        // Pausing the flight keeps the tap effect and gift text at the spot where the UFO was hit.
        gameObject.transform.DOPause();
        ufoFX.SetActive(true);
        ufoFX.transform.position = gameObject.transform.position;
        animUFO.Play("FX_ufo_tap");
        prizeAnimation.Play();
        txt_Gift.transform.position = gameObject.transform.position;
        txt_Gift.transform.DOMove(target_Gift.transform.position, 0.25f).SetDelay(0.85f);

        if(amount > 0)
        {
            GameManager.instance.AddMoneyToTotal(amount);
        }

        UFO_Manager.instance.ResetUFO();
        gameObject.transform.DORewind();
        UFO_Manager.n_ufoShoot++;
        DataManager.Instance.GetGameData().n_ufo_total++;

        GameManager.instance.RefreshSpaceRacePointsDisp(DataConsts.n_srp_ufo);
    }

    public void OnComplete()
    {
        UFO_Manager.instance.ResetUFO();
        gameObject.transform.DORewind();
    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 mousePosition2D = new Vector2(mousePosition.x, mousePosition.y);
            // A zero-length ray returns the collider under the clicked point; only the tag is
            // checked.
            RaycastHit2D hitInformation = Physics2D.Raycast(mousePosition2D, Vector2.zero);
            if (hitInformation.collider != null)
            {
                //We should have hit something with a 2D Physics collider!
                if (hitInformation.collider.tag == "UFO")
                {
                    OnTap();
                }
            }
        }
    }
}
