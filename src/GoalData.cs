/*
 * Serializable state of one goal: type, index, and claimable and completed flags.
 */
using System;

[Serializable]
public class GoalData
{
	public GoalType e_type;

	public int n_goalIndex;

	public bool b_canClaimGoal;
	public bool b_goalComplete;

	public GoalData ()
	{

	}
}
