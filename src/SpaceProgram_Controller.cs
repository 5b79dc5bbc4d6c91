/*
 * While a flight runs and the config allows asteroids, Update spawns one at a random spot and type
 * whenever its countdown runs out. On every press it also raycasts at the pointer and hands a hit
 * Asteroid_Controller its OnTap. StartFlight and StopFlight switch the flying flag and start or
 * stop the rocket and the scrolling background. OnAsteroidTap moves the saved mission start time,
 * which SpaceProgram_Handler reads to work out the time left, then counts the tap and saves.
 */
using UnityEngine;

/// <summary>
/// The flight: rocket, scrolling background and falling asteroids, whose taps change the mission's
/// time left and, every n_sp_asteroid_count taps, bring the mega asteroid.
/// </summary>
public class SpaceProgram_Controller : MonoBehaviour
{
    public static SpaceProgram_Controller instance = null;

    public Rocket_Controller rocket;
    public BGScroller bgScroller;
    public GameObject p_asteroid;
    public float f_asteroidSpeed = 30f;

    /// <summary>
    /// Seconds an asteroid takes off the time left, as its label (Asteroid_Controller.arr_times)
    /// shows; the bad one adds 30.
    /// </summary>
    private readonly int[] arr_asteroidTimes = new int[4] { 15, 7, 2, -30 };

    private bool b_flying;
    /// <summary>
    /// Counts down by frame time and can drop below zero by up to one frame before the next spawn
    /// resets it.
    /// </summary>
    private float f_asteroidTimer;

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

    void Update()
    {
        if (b_flying && DataManager.Instance.GetConfigData().b_sp_enableAsteroid)
        {
            // The first asteroid comes at once, then one every n_sp_asteroid_interval seconds.
            if (f_asteroidTimer <= 0)
            {
                f_asteroidTimer = DataManager.Instance.GetConfigData().n_sp_asteroid_interval;
                GameObject asteroid = Instantiate(p_asteroid, transform);
                asteroid.transform.localPosition = new Vector3(Random.Range(-400f, 400f), 1100, 0);
                Asteroid_Controller controller = asteroid.GetComponent<Asteroid_Controller>();
                // The int overload of Random.Range leaves out its upper bound, so this gives 0 to
                // 3 and all four types, the bad one too, come equally often.
                controller.type = (AsteroidType)Random.Range(0, 4);
                controller.StartMovement(f_asteroidSpeed);
            }
            f_asteroidTimer -= Time.deltaTime;
        }

        // This check runs whether or not a flight is going on; a ray cast with a zero direction
        // hits whatever collider lies under the point.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hitInformation = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y), Vector2.zero);
            if (hitInformation.collider != null && hitInformation.collider.GetComponent<Asteroid_Controller>())
            {
                hitInformation.collider.GetComponent<Asteroid_Controller>().OnTap();
            }
        }
    }

    public void StartFlight()
    {
        b_flying = true;
        f_asteroidTimer = 0;
        rocket.StartRocket();
        bgScroller.StartScroll();
    }

    public void StopFlight()
    {
        b_flying = false;
        rocket.StopRocket();
        bgScroller.StopScroll();
    }

    public void OnAsteroidTap(AsteroidType type)
    {
        GameData game = DataManager.Instance.GetGameData();
        // Time left is the mission time less the time since this stamp, so a medium tap (7) moves
        // the start 7 seconds earlier and takes 7 seconds off. The bad one's -30 moves it later
        // and adds 30.
        game.f_progStartTimestamp -= arr_asteroidTimes[(int)type];
        game.n_asteroid_count++;
        game.n_asteroid_lifecount++;
        DataManager.Instance.Save();

        // Because the check is >= and the count is not cleared here, every later tap asks for the
        // popup again while the count stays at or past the threshold.
        if (game.n_asteroid_count >= DataManager.Instance.GetConfigData().n_sp_asteroid_count)
        {
            Popup_Manager.instance.ShowPopup(PopupType.MEGA_ASTEROID, PopupPriority.MEDIUM);
        }
    }
}
