/// <summary>
/// What a space program or asteroid pays: gold, and up to four elements (-1 is an empty slot).
/// </summary>
public class SpaceProgramReward
{
    public int gold;
    public int no_elements;
    public int[] elements = new int[4] { -1, -1, -1, -1 };
}
