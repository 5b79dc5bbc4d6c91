/// <summary>
/// The value indexes Asteroid_Controller.arr_times.
/// </summary>
public enum AsteroidType
{
    SMALL = 0,
    MEDIUM,
    LARGE,
    BAD
}
