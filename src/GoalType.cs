/// <summary>
/// In the order of TextsConsts.txt_goal_desc and of the goal rows in goals.csv.
/// </summary>
public enum GoalType
{
    Building = 0,
    SpaceProgram,
    Prestige,
    Element,
    Upgrades
}
