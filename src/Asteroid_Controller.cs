/*
 * Moves a UI asteroid down and spins it with DOTween once StartMovement is called. The asteroid is
 * removed when the fall ends, when it enters a 2D trigger, or when tapped. A tap spawns an
 * explosion and a floating time label beside it, reports the asteroid's type to
 * SpaceProgram_Controller and plays a sound.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class Asteroid_Controller : MonoBehaviour
{
    public TextMeshProUGUI text;
    public ParticleSystem explosion;
    public float tumble;
    /// <summary>
    /// Indexed by the int value of type, so AsteroidType values must stay within 0 to 3.
    /// </summary>
    private string[] arr_times = new string[4] { "15s", "7s", "2s", "-30s" };
    [Header("Asteroid Type Required")]
    public AsteroidType type;

    private void Start()
    {
    }

    public void StartMovement(float speed)
    {
        // Duration scales with speed: speed 50 gives a 5 second linear fall to local Y -1100, and
        // OnFinish runs at the end.
        transform.DOLocalMoveY(-1100, speed / 10f).SetEase(Ease.Linear).OnComplete(OnFinish);
        transform.DOLocalRotate(new Vector3(0, 0, 500), speed / 3, RotateMode.LocalAxisAdd);
    }

    private void OnFinish()
    {
        Destroy(gameObject);
    }

    public void OnTap()
    {
        if (explosion)
        {
            Instantiate(explosion, transform.position, Quaternion.identity, transform.parent);
        }

        if (text)
        {
            // The template's text is set before cloning so the clone shows this value; the
            // template keeps it as well.
            text.text = arr_times[(int)type];
            TextMeshProUGUI txt = Instantiate(text, transform.position, Quaternion.identity, transform.parent);
            Destroy(txt.gameObject, 1.1f);
        }

        // Destroy takes effect at frame end, so the calls after it still run.
        Destroy(gameObject);

        SpaceProgram_Controller.instance.OnAsteroidTap(type);

        SoundManager.instance.PlaySFX(SFX.ASTEROID);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(gameObject);
    }
}
