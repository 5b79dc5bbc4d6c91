/// <summary>
/// The two elements (0 based) and quantities one conversion of a building takes.
/// </summary>
public class BuildingElementUpgrade
{
    public int indexE1 = -1;
    public int indexE2 = -1;
    public int qtyE1;
    public int qtyE2;
}
