using DG.Tweening;
using UnityEngine;

/// <summary>
/// A shown reward item that flies to its target and is gone.
/// </summary>
public class Element_Controller : MonoBehaviour
{
    private static readonly float FLY_TIME = 0.5f;

    public void StartElement(Transform target, int qty)
    {
        transform.DOMove(target.position, FLY_TIME).OnComplete(() => Destroy(gameObject));
        transform.DOScale(0.5f, FLY_TIME);
    }
}
