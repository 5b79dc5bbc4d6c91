using UnityEngine;

public class Buildings_Handler : MonoBehaviour
{
    public static Buildings_Handler instance = null;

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

    public BuildingScript[] arr_buildings = new BuildingScript[DataConsts.NO_MODULES];
    public ParticleSystem fx_levelUp_1;
    public ParticleSystem fx_levelUp_2;

    private int[] arr_levels = new int[DataConsts.NO_MODULES];

    /// <summary>
    /// Shows the floors a building has at start, with no effect.
    /// </summary>
    public void SetInitialBuldingLevel(int index, int level)
    {
        arr_levels[index] = level;
        arr_buildings[index].ShowBuilding(level, null, null);
    }

    /// <summary>
    /// Shows the floors after an upgrade; a new floor plays the level up effects.
    /// </summary>
    public void SetBuildingLevel(int index, int level)
    {
        if (arr_levels[index] != level)
        {
            arr_levels[index] = level;
            arr_buildings[index].ShowBuilding(level, fx_levelUp_1, fx_levelUp_2);
        }
    }

    /// <summary>
    /// Back to the start after a reset: the first building with its ground floor, the others none.
    /// </summary>
    public void ResetAll()
    {
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            SetInitialBuldingLevel(i, i == 0 ? AdV_Manager.Instance.GetBuildingLevelForAnim(1) : -1);
        }
    }
}
