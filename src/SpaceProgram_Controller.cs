using UnityEngine;

public class SpaceProgram_Controller : MonoBehaviour
{
    public static SpaceProgram_Controller instance = null;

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

    public void OnAsteroidTap(AsteroidType type)
    {
    }
}
