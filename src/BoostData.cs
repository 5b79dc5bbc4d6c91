/*
 * Serializable state of one boost: its type, two timestamps and running and cooldown flags; the
 * constructor leaves n_activeNo at zero.
 */
using System;

[Serializable]
public class BoostData
{
	public BoostType e_type;
	public double f_timestamp;
	public double f_timestamp_cool;
	public bool b_running;
	public bool b_cooldown;
	public int n_activeNo;


	public BoostData ()
	{

	}

	public BoostData (
		BoostType type,
		double timestamp,
		double timestamp_cool,
		bool run,
		bool cool)
	{
		e_type = type;
		f_timestamp = timestamp;
		f_timestamp_cool = timestamp_cool;
		b_running = run;
		b_cooldown = cool;
	}
}
