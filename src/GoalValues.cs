using System.Collections.Generic;

/// <summary>
/// The five tiers of one goal category: reward in gold and target.
/// </summary>
public class GoalValues
{
    public List<int> arr_goal_rewards = new List<int>();
    public List<int> arr_goal_target = new List<int>();
}
