/// <summary>
/// Fixed game numbers: list sizes, save versions, base economy and boost values.
/// </summary>
public static class DataConsts
{
    public static readonly int NO_MODULES = 8;
    public static readonly int NO_BOOST = 6;
    public static readonly int NO_ELEM = 8;
    public static readonly int NO_GOALS_CAT = 5;

    public static readonly int CURRENT_SAVE_VERSION = 11;
    public static readonly int CURRENT_CONFIG_VERSION = 4;
    public static readonly int CURRENT_BOOST_SAVE_VERSION = 5;

    // BUILDINGS
    public static readonly string[] arr_buildingUpgradeNames = new string[]
    { "Capstone", "VAH", "Lab", "Mining", "Energy", "Media", "Army", "Tourism", "All buildings" };

    /// <summary>
    /// The first building's first upgrade and the unlock price of the others.
    /// </summary>
    public static readonly double[] arr_baseBuildingCost = new double[]
    { 4, 60, 720, 8640, 103680, 1244160, 14929920, 179159040 };
    public static readonly double[] arr_baseBuildingProfit = new double[]
    { 1, 60, 540, 4320, 51840, 622080, 7464960, 89579520 };
    /// <summary>
    /// Seconds of one production cycle.
    /// </summary>
    public static readonly double[] arr_baseBuildingTime = new double[]
    { 0.6, 3, 6, 12, 24, 96, 384, 1536 };
    /// <summary>
    /// Each level costs this much more than the one before.
    /// </summary>
    public static readonly double[] arr_buildingCostCoef = new double[]
    { 1.07, 1.15, 1.14, 1.13, 1.12, 1.11, 1.10, 1.09 };
    /// <summary>
    /// Levels at which a building shows one more floor (0 to 7).
    /// </summary>
    public static readonly int[] arr_buildingAnimLevels = new int[] { 0, 1, 25, 50, 100, 200, 300, 400 };

    /// <summary>
    /// Levels bought at once for the x1, x10 and x100 selectors; the fourth selector is Max.
    /// </summary>
    public static readonly int[] arr_buildingUpgradeMulti = new int[] { 1, 10, 100 };

    // BOOSTS
    public static readonly string[] arr_boostNames = new string[] { "x4 Boost", "x3 Boost", "Video Boost", "Warp 2h", "x10 Boost", "x50 Boost" };

    public static readonly double f_b1_duration = 300;
    public static readonly double f_b1_cool = 1800;
    public static readonly double f_b2_duration = 600;
    public static readonly double f_b2_cool = 3600;
    public static readonly double f_bv_duration = 14400;
    public static readonly double f_bgold_duration = 3600;

    public static readonly int BOOST_X4_VAL = 4;
    public static readonly int BOOST_X3_VAL = 3;
    public static readonly int BOOST_VIDEO_VAL = 2;
    /// <summary>
    /// Hours of profit the 2h gold warp pays.
    /// </summary>
    public static readonly int BOOST_4_VAL = 2;
    public static readonly double BOOST_IDLE_2X = 2;

    // GOLD
    public static readonly int[] arr_gold_multipliers = new int[] { 1, 3, 12, 31 };
    public static readonly int gold_multiplier_x4 = 4;
    public static readonly int gold_multiplier_x10 = 10;
    public static readonly int gold_multiplier_x50 = 50;
    public static readonly double f_gold_4x_idle_duration = 14400;
    public static readonly double f_gold_4x_idle_val = 4;
    public static readonly int[] arr_gold_costs = new int[] { 50, 120, 80, 300, 900, 2400, 40, 60, 150, 100, 400 };

    // PRESTIGE
    public static readonly int f_prestigeCost = 300;
    /// <summary>
    /// Lifetime money for the first dark matter; the n-th needs n * n times as much.
    /// </summary>
    public static readonly double f_darkMatterBase = 1000000;
    public static readonly double f_darkMatterBonus = 0.02;

    // SPACE RACE POINTS
    public static readonly int n_srp_ufo = 10;
    public static readonly int n_srp_prestige = 500;
    public static readonly int n_srp_missions = 100;
}
