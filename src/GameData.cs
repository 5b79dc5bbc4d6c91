/*
 * Serializable save state of the game: money, gold and dark matter totals, progression, settings
 * flags, timestamps, tutorial, ad, offer and statistics data, boost settings and the cash-upgrade
 * window. The parameterless constructor leaves everything at zero, false or null. The other
 * constructor sets only the core fields it receives, so all others, including the strings, keep
 * their defaults until set elsewhere.
 */
using System;

[Serializable]
public class GameData
{
	// Save version
	public int SAVE_VERSION;
	public int BOOST_SAVE_VERSION;

	// Game data
	public double f_totalMoney;
	public int n_totalGold;
	public double f_spentDarkMatter;
	public double f_claimedDarkMatter;
	public double f_lifetimeMoney;
	public int n_spentGold;
	public int n_rewardGold;

	public int n_rocketLevel;
	public int n_launchCount;
	/// <summary>
	/// CashUpgrade_Handler adds the truncated value of each all-buildings upgrade here.
	/// </summary>
	public int n_globalProfitBonus;
	public int n_goldProfitBonusIndex;
	public int n_buildingUpgradeModifier;
	public double f_idleTimestamp;

	public bool b_soundOn;
	public bool b_musicOn;
	public bool b_notifOn;

	public double f_progStartTimestamp;
	public int n_progIndex;

	public int n_progReached;
	public bool b_progStarted;
	public bool b_video_launch;

	// Element data
	public int n_totalElements;

	// Idle data
	public double f_b1_timestamp;
	public double f_b3_timestamp;
	public double f_b4_timestamp;

	// Ad data
	public bool b_adBonus;

	// Gold boosts
	public bool b_gold_x3;
	public bool b_gold_x7;
	public bool b_gold_x15;
	public bool b_gold_time;
	public bool b_gold_launch;

	// Statistics
	public double f_stat_timePlayed;
	public int n_stat_noAds;
	public int n_noPrestige;
	public int n_noBtnClicks;

	// Retention
	public double f_first_timeStamp;
	public bool b_firstLaunch;

	// Offer
	public int n_currentDay;
	public int n_offerTimesShown;
	public int n_offerTimesPurchased;
	public bool b_buyer;

	// News timestamp
	public double f_newsTimestamp;

	// Gift timestamp
	public double f_giftTimestamp;
	public int n_giftCooldownIndex;
	public bool b_hasGift;

	// Other stuff
	public bool b_legacyElementUpdate;

	// Boost time spent producing
	public double f_boostProductionTime;
	public double f_boostTimestamp;

	// Idle production
	public double f_idleProductionQty;
	public double f_idleProductionTime;

	// Tutorial one time
	public bool b_tutorialStarted;
	public bool b_tutorialFinished;
	public bool b_tutorialPaused;
	public int n_tutorialStep;
	public string s_tutorialStepFinished;
	public string s_tutorialStepTriggered;

	// Boost idle only
	public bool b_boostIdleActive;

	// Starter pack
	public bool b_starterPurchased;

	// Rated game
	public bool b_gameRated;

	// User custom language
	public bool b_userCustomLang;
	public int n_userLangIndex;

	// Ads Gold Data
	public int n_sp_countGold;

	// Ads Video Data
	public int n_sp_countVideo;

	// Ads UFO statistics
	public int n_ufo_total;

	// Elements statistics
	public int n_elem_convert_total;

	// Asteroid product
	public int n_asteroid_count;
	public int n_asteroid_lifecount;
	public int n_asteroid_video_count;

	// Bools to manage the video ad boosts
	public bool b_boost_x4_locked;
	public bool b_boost_x3_locked;

	// Statistics
	public int n_stat_manager_total;
	public bool b_stat_bonus_x100;

	// Gold adjustment
	public bool b_gold_adjust;

	// Progression Center reward
	public int n_sp_reward_1;
	public int n_sp_reward_2;
	public bool b_sp_rewardSet;

	public bool b_progToClaim;

	public int n_gold_idleBonusStack;
	public double f_timestamp_gold_idleBonus;

	/// <summary>
	/// Raised by one on each cash-upgrade purchase and written by CashUpgrade_Handler.Save.
	/// </summary>
	public int n_cashupgrade_startIndex;
	/// <summary>
	/// Total cash upgrades bought; it is shown in the HUD, checked against goals, and sends an
	/// achievement when it reaches 100.
	/// </summary>
	public int n_cashupgrade_purchasedNo;

	/// <summary>
	/// The boost duration and cooldown fields are replaced by the value of a bought boost upgrade,
	/// not added to.
	/// </summary>
	public double f_boost_duration_x4;
	public double f_boost_cooldown_x4;

	public double f_boost_duration_x3;
	public double f_boost_cooldown_x3;

	public int n_asteroid_gold_cycle;

	/// <summary>
	/// Eight catalog indices, each followed by ';', such as "3;4;5;6;7;8;9;10;".
	/// CashUpgrade_Handler parses it on start, so it must already hold at least eight numeric
	/// entries and must not be null.
	/// </summary>
	public string s_cashupgrade_listIndex;

	public int n_gift_cycle;

	public int n_down_showCount;

	public bool b_downComplete;

	public bool b_offerRocketPurchased;

	public GameData ()
	{

	}

	/// <summary>
	/// progStartTimestamp is taken as float and widened to double when stored.
	/// </summary>
	public GameData (
		double totalMoney,
		int totalGold,
		double spentDarkMatter,
		double lifetimeMoney,
		int rocketLevel,
		int launchCount,
		int globalProfitBonus,
		int bUpgradeModifier,
		bool soundOn,
		bool musicOn,
		bool notifOn,
		float progStartTimestamp,
		int progIndex,
		bool progStarted,
		int totalElements)
	{
		f_totalMoney = totalMoney;
		n_totalGold = totalGold;
		f_spentDarkMatter = spentDarkMatter;
		f_lifetimeMoney = lifetimeMoney;

		n_rocketLevel = rocketLevel;
		n_launchCount = launchCount;
		n_globalProfitBonus = globalProfitBonus;
		n_buildingUpgradeModifier = bUpgradeModifier;

		b_soundOn = soundOn;
		b_musicOn = musicOn;
		b_notifOn = notifOn;

		f_progStartTimestamp = progStartTimestamp;
		n_progIndex = progIndex;
		b_progStarted = progStarted;

		n_totalElements = totalElements;
	}
}
