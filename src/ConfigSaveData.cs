/*
 * Serializable configuration values: a version, a boost ad limit, starter-pack and limited-pack
 * settings, and settings for regular and gold asteroids. The parameterless constructor leaves
 * every field at zero or false. Init fills in the defaults, such as enabling asteroids with an
 * interval of 30, so it has to be called before the values are used.
 */
using System;

[Serializable]
public class ConfigSaveData
{
	public int CONFIG_VERSION;
	public int n_maxBoostAds;
	public int n_starterPack_version;
	public int n_starterPack_offer;
	public int n_starterPack_gold;

	// Limited pack
	public int n_sp_version;
	public int n_sp_elem_total;
	public int n_sp_elem_qty;
	public int n_sp_gold_qty;
	public int n_sp_elem_chance;
	public int n_sp_elem_max;
	public int n_sp_gold_chance;
	public int n_sp_gold_max;

	// Asteroids
	public int n_sp_asteroid_version;
	public bool b_sp_enableAsteroid;
	public int n_sp_asteroid_interval;
	public int n_sp_asteroid_elements;
	public int n_sp_asteroid_count;

	// Gold Asteroids
	public int n_sp_asteroid_gold_interval;
	public int n_sp_asteroid_gold_qty;


	public ConfigSaveData ()
	{

	}

	public void Init ()
	{
		CONFIG_VERSION = 1;
		n_maxBoostAds = 4;
		n_starterPack_version = 1;
		n_starterPack_offer = 1;
		n_starterPack_gold = 210;

		// Limited Pack initialization
		n_sp_version = 1;
		// Every limited-pack quantity and chance defaults to zero.
		n_sp_elem_total = 0;
		n_sp_elem_qty = 0;
		n_sp_gold_qty = 0;
		n_sp_elem_chance = 0;
		n_sp_elem_max = 0;
		n_sp_gold_chance = 0;
		n_sp_gold_max = 0;

		// Asteroid initialization
		n_sp_asteroid_version = 0;
		b_sp_enableAsteroid = true;
		n_sp_asteroid_interval = 30;
		n_sp_asteroid_elements = 2;
		n_sp_asteroid_count = 1;

		// Gold Asteroid initialiation
		n_sp_asteroid_gold_interval = 7;
		n_sp_asteroid_gold_qty = 5;
	}
}
