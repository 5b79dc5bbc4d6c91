/// <summary>
/// The value doubles as the index of the building in every per-building list.
/// </summary>
public enum BuildingType
{
    MODULE_CAPSTONE = 0,
    MODULE_VAH,
    MODULE_LAB,
    MODULE_MINING,
    MODULE_ENERGY,
    MODULE_MEDIA,
    MODULE_ARMY,
    MODULE_TOURISM
}
