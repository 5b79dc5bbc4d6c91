using UnityEngine;

public class UFO_Manager : MonoBehaviour
{
    public static UFO_Manager instance = null;

    public UFO_Handler ufo;
    private UFO_Waypoints[] arr_paths;

    [Header("UFO")]
    public float f_interval = 90f;
    public float f_duration = 10f;
    /// <summary>
    /// The prize is this many seconds of the current production.
    /// </summary>
    public float f_prizeSeconds = 60f;

    public static int n_ufoShoot = 0;

    private float f_timer;
    private bool b_flying;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Two passes across the top of the screen, left to right and back, starting off screen.
    /// </summary>
    void Start()
    {
        float w = Screen.width, h = Screen.height;
        arr_paths = new UFO_Waypoints[2];
        for (int i = 0; i < arr_paths.Length; i++)
        {
            float from = i == 0 ? -100 : w + 100;
            arr_paths[i] = new UFO_Waypoints();
            arr_paths[i].SetWaypoints(f_duration, new Vector3[] { new Vector3(from, h * 0.7f, 0), new Vector3(w / 2, h * 0.8f, 0), new Vector3(w - from, h * 0.7f, 0) });
        }
        ufo.transform.position = arr_paths[0].GetPath()[0];
        ResetUFO();
    }

    void Update()
    {
        if (b_flying)
        {
            return;
        }
        f_timer += Time.deltaTime;
        if (f_timer >= f_interval)
        {
            b_flying = true;
            ufo.GetComponent<Collider2D>().enabled = true;
            UFO_Waypoints path = arr_paths[Random.Range(0, arr_paths.Length)];
            ufo.StartUFOPath(path.GetPath(), path.GetDuration(), AdV_Manager.Instance.GetProfitHours(1) / 3600d * f_prizeSeconds);
        }
    }

    /// <summary>
    /// After a tap or the end of a pass: the UFO can no longer be tapped and the next one waits a
    /// full interval.
    /// </summary>
    public void ResetUFO()
    {
        b_flying = false;
        f_timer = 0;
        ufo.GetComponent<Collider2D>().enabled = false;
    }

    public void ForceResetOnPrestige()
    {
        ufo.ForceResetOnPrestige();
        ResetUFO();
    }
}
