/// <summary>
/// Defines two static classes of string constants. TextKeys holds identifiers whose values repeat
/// their own field names letter for letter, gathered under headings for buildings, space programs,
/// managers, settings, gold, popups, boosts, notifications, ads and prestige. TextsConsts holds the
/// display text itself: fixed name tables read by position, composite format strings with {0} and
/// {1} placeholders, and labels that embed rich-text sprite tags. Nothing here is computed, and
/// each member is assigned once during type initialization; being readonly, no field can be
/// reassigned, though the elements of the arrays can still be written.
/// </summary>
public static class TextKeys
{
    // BUILDINGS
    public static readonly string txt_building_no_elements = "txt_building_no_elements";
    /// <summary>
    /// The value keeps this exact spelling, as every value in this class matches its field name, so
    /// the key text and the field name never differ.
    /// </summary>
    public static readonly string txt_pretige_nogain = "txt_pretige_nogain";
    public static readonly string txt_building_bonus = "txt_building_bonus";
    public static readonly string txt_bonus = "txt_bonus";
    public static readonly string txt_building_level = "txt_building_level";
    public static readonly string txt_building_btn_upgrade = "txt_building_btn_upgrade";
    public static readonly string txt_building_btn_buy = "txt_building_btn_buy";

    // SPACE PROGRAMS
    public static readonly string txt_sp_no_money = "txt_sp_no_money";
    /// <summary>
    /// Space program keys; like every key here, each value is its own field name, so adding a key
    /// only needs one new line with a matching value.
    /// </summary>
    public static readonly string txt_sp_mission_title = "txt_sp_mission_title";
    public static readonly string txt_sp_count_title = "txt_sp_count_title";
    public static readonly string txt_sp_duration_title = "txt_sp_duration_title";
    public static readonly string txt_gift = "txt_gift";

    // MANAGER
    public static readonly string txt_mng_building_locked = "txt_mng_building_locked";
    /// <summary>
    /// Manager keys, laid out with the same name-equals-value rule as the groups above.
    /// </summary>
    public static readonly string txt_mng_maxed = "txt_mng_maxed";
    public static readonly string txt_mng_hire = "txt_mng_hire";
    public static readonly string txt_mng_train = "txt_mng_train";
    public static readonly string txt_mng_to_hire = "txt_mng_to_hire";
    public static readonly string txt_mng_level = "txt_mng_level";
    public static readonly string txt_mng_discount = "txt_mng_discount";

    // GENERAL
    public static readonly string txt_gen_no_darkmatter = "txt_gen_no_darkmatter";
    /// <summary>
    /// General keys shared across screens; the extra spaces in the txt_gen_b_locked declaration do
    /// not reach its value.
    /// </summary>
    public static readonly string txt_gen_no_money = "txt_gen_no_money";
    public static readonly string txt_gen_free = "txt_gen_free";
    public static readonly string txt_gen_b_locked    = "txt_gen_b_locked";
    public static readonly string txt_gen_skip = "txt_gen_skip";
    public static readonly string txt_gen_yes = "txt_gen_yes";
    public static readonly string txt_gen_no = "txt_gen_no";
    public static readonly string txt_gen_convert = "txt_gen_convert";
    public static readonly string txt_gen_dm_icon_value = "txt_gen_dm_icon_value";


    // SETTINGS
    public static readonly string txt_settings_play_in = "txt_settings_play_in";
    /// <summary>
    /// Settings keys, from the play counters through the rating entries, each valued by its own
    /// name.
    /// </summary>
    public static readonly string txt_settings_play_out = "txt_settings_play_out";
    public static readonly string txt_settings_time_played = "txt_settings_time_played";
    public static readonly string txt_settings_no_missions = "txt_settings_no_missions";
    public static readonly string txt_settings_no_ads = "txt_settings_no_ads";
    public static readonly string txt_settings_no_prestiges = "txt_settings_no_prestiges";
    public static readonly string txt_settings_money_spent = "txt_settings_money_spent";
    public static readonly string txt_settings_no_clicks = "txt_settings_no_clicks";
    public static readonly string txt_settings_music = "txt_settings_music";
    public static readonly string txt_settings_sound = "txt_settings_sound";
    public static readonly string txt_settings_help = "txt_settings_help";
    public static readonly string txt_settings_notif = "txt_settings_notif";
    public static readonly string txt_settings_writeus = "txt_settings_writeus";
    public static readonly string txt_settings_rateus_gold = "txt_settings_rateus_gold";
    public static readonly string txt_settings_rateus = "txt_settings_rateus";
    


    // GOLD POPUP
    public static readonly string txt_gold_desc = "txt_gold_desc";
    /// <summary>
    /// Gold popup keys; txt_gold_names is a single key even though its name is plural.
    /// </summary>
    public static readonly string txt_gold_multiplier_text = "txt_gold_multiplier_text";
    public static readonly string txt_gold_cost = "txt_gold_cost";
    public static readonly string txt_gold_names = "txt_gold_names";
    public static readonly string txt_gold_not_enough = "txt_gold_not_enough";
    public static readonly string txt_gold_you_get = "txt_gold_you_get";


    // SMALLPOPS
    public static readonly string txt_smallpop_nogold = "txt_smallpop_nogold";
    /// <summary>
    /// Small popup keys pair a title key with a content key for prestige and gold, while exit and
    /// rate have only content keys.
    /// </summary>
    public static readonly string txt_smallpop_prestige_title = "txt_smallpop_prestige_title";
    public static readonly string txt_smallpop_prestige_content = "txt_smallpop_prestige_content";
    public static readonly string txt_smallpop_gold_title = "txt_smallpop_gold_title";
    public static readonly string txt_smallpop_gold_content = "txt_smallpop_gold_content";
    public static readonly string txt_smallpop_exit_content = "txt_smallpop_exit_content";
    public static readonly string txt_smallpop_rate_content = "txt_smallpop_rate_content";


    // BOOST
    public static readonly string txt_booster_toast_x4 = "txt_booster_toast_x4";
    /// <summary>
    /// Boost keys; the x4 and x3 toasts are separate keys rather than one key formatted with a
    /// number.
    /// </summary>
    public static readonly string txt_booster_toast_x3 = "txt_booster_toast_x3";
    public static readonly string txt_booster_toast_video = "txt_booster_toast_video";
    public static readonly string txt_booster_unlock = "txt_booster_unlock";

    // POPUPS
    public static readonly string txt_idlepopup_title = "txt_idlepopup_title";
    /// <summary>
    /// Idle popup keys, with a distinct key for the bonus version of the title.
    /// </summary>
    public static readonly string txt_idlepopup_title_bonus = "txt_idlepopup_title_bonus";
    public static readonly string txt_idlepopup_profit = "txt_idlepopup_profit";
    public static readonly string txt_idlepopup_video = "txt_idlepopup_video";
    public static readonly string txt_idlepopup_time = "txt_idlepopup_time";
    public static readonly string txt_idlepopup_desc = "txt_idlepopup_desc";

    // NOTIFICATIONS
    public static readonly string txt_notif_title = "txt_notif_title";
    /// <summary>
    /// Notification keys; the 22h and 72h suffixes are only part of the key names, nothing here
    /// holds a time value.
    /// </summary>
    public static readonly string txt_notif_22h = "txt_notif_22h";
    public static readonly string txt_notif_reward = "txt_notif_reward";
    public static readonly string txt_notif_72h = "txt_notif_72h";

    // ADS
    public static readonly string txt_btn_noAd = "txt_btn_noAd";
    /// <summary>
    /// Ad button keys; txt_btn_claim and txt_btn_claim2 are two independent keys.
    /// </summary>
    public static readonly string txt_btn_loading = "txt_btn_loading";
    public static readonly string txt_btn_claim = "txt_btn_claim";
    public static readonly string txt_btn_claim2 = "txt_btn_claim2";

    /// <summary>
    /// Video popup keys; the three bonusleft keys differ only by their numeric suffix 0, 1 and 2.
    /// </summary>
    public static readonly string txt_video_pop_activefor = "txt_video_pop_activefor";
    public static readonly string txt_video_pop_boost = "txt_video_pop_boost";
    public static readonly string txt_video_pop_bonusleft_0 = "txt_video_pop_bonusleft_0";
    public static readonly string txt_video_pop_bonusleft_1 = "txt_video_pop_bonusleft_1";
    public static readonly string txt_video_pop_bonusleft_2 = "txt_video_pop_bonusleft_2";
    public static readonly string txt_video_btn_watch = "txt_video_btn_watch";
    public static readonly string txt_video_btn_watch_more = "txt_video_btn_watch_more";
    public static readonly string txt_video_pop_bonus_time = "txt_video_pop_bonus_time";
    public static readonly string txt_video_btn_bonus_time_more = "txt_video_btn_bonus_time_more";
    
    /// <summary>
    /// Asteroid video keys, placed in the ads group.
    /// </summary>
    public static readonly string txt_asteroid_video_desc = "txt_asteroid_video_desc";
    public static readonly string txt_asteroid_video_elem = "txt_asteroid_video_elem";

    // REWARD POPUP
    public static readonly string txt_rewardpopup_title = "txt_rewardpopup_title";
    public static readonly string txt_rewardpopup_info = "txt_rewardpopup_info";
    public static readonly string txt_rewardpopup_points = "txt_rewardpopup_points";
    public static readonly string txt_rewardpopup_asteroid = "txt_rewardpopup_asteroid";
    public static readonly string txt_rewardpopup_claim = "txt_rewardpopup_claim";


    /// <summary>
    /// Tutorial, feedback, prestige and help keys follow without headings but obey the same
    /// name-equals-value rule.
    /// </summary>
    public static readonly string txt_tutorial = "txt_tutorial";

    public static readonly string txt_feedback_email = "txt_feedback_email";
    public static readonly string txt_feedback_subject = "txt_feedback_subject";

    public static readonly string txt_prestige_money_req = "txt_prestige_money_req";
    public static readonly string txt_prestige_desc = "txt_prestige_desc";
    public static readonly string txt_prestige_reward = "txt_prestige_reward";
    public static readonly string txt_prestige_particles = "txt_prestige_particles";
    public static readonly string txt_prestige_boost = "txt_prestige_boost";
    public static readonly string txt_prestige_now = "txt_prestige_now";
    public static readonly string txt_prestige_after = "txt_prestige_after";
    public static readonly string txt_help_content = "txt_help_content";
    public static readonly string txt_download_content = "txt_download_content";
}
/// <summary>
/// Unlike TextKeys, these values are the shown text itself, so changing one changes what is
/// displayed rather than which entry is looked up.
/// </summary>
public static class TextsConsts
{
    /// <summary>
    /// Eight names; a name is tied to anything only through its position, so reordering entries
    /// changes which slot gets which name.
    /// </summary>
    public static readonly string[] arr_managerNames = new string[]
    { "PAL 9000", "Neil Airstream", "Yuri Gallifrey", "Anakin Starwalker", "James T. Quirk", "Doctor Hoo", "Aileron Musk", "Marty McGlide" };

    /// <summary>
    /// Six pack names, numbered 1 to 6 in order, so position i holds Gold Pack i+1.
    /// </summary>
    public static readonly string[] txt_iap_names = new string[]
    {"Gold Pack 1", "Gold Pack 2", "Gold Pack 3", "Gold Pack 4", "Gold Pack 5", "Gold Pack 6" };

    /// <summary>
    /// Eight element names in the same order as arr_elemNameShort, so one index reads both: index 0
    /// gives Centrium and CE, index 6 gives Stealtium and STH.
    /// </summary>
    public static readonly string[] arr_elements = new string[]{
        "Centrium","Mettalium","Modafium","Artefium","Rateium","Ideaium","Stealtium","Adrenalium"
    };

    /// <summary>
    /// Abbreviation lengths vary: every entry has two letters except STH at index 6.
    /// </summary>
    public static readonly string[] arr_elemNameShort = new string[]{
        "CE", "MT", "MD", "AR", "RA", "ID", "STH", "AD"
    };

    /// <summary>
    /// The sprite tag comes first, then a space and the value; formatting with 25 gives the dm
    /// sprite tag followed by 25.
    /// </summary>
    public static readonly string txt_prestige_dm = "<sprite name=\"dm\"> {0}";
    /// <summary>
    /// Formatting with 2.5 gives x2.5.
    /// </summary>
    public static readonly string txt_prestige_val = "x{0}";

    /// <summary>
    /// Same layout as the dark matter string, with the gold sprite in front of the value.
    /// </summary>
    public static readonly string txt_gold = "<sprite name=\"gold\"> {0}";
    public static readonly string txt_money_icon = "<sprite name=\"note_green\"> {0}";
    /// <summary>
    /// Carries no placeholder and ends with a space, so text can be appended straight after the
    /// icon.
    /// </summary>
    public static readonly string txt_money_icon_simple = "<sprite name=\"note_green\"> ";

    /// <summary>
    /// Twenty-two names, read by position like the other tables in this class.
    /// </summary>
    public static readonly string[] txt_sp_god_names = new string[]{
        "Gaia", "Uranus", "Oceanus","Tethys", "Iapetus", "Coeus", "Phoebe", "Cronus", "Rhea",
        "Themis", "Mnemosyne", "Hyperion", "Theia", "Crius",  "Pleione",  "Atlas",  "Zeus", "Hera",
        "Poseidon", "Hestia", "Hades", "Demeter"
    };

    public static readonly string[] txt_sp_numerals = new string[]  {
        "X", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX"
    };

    /// <summary>
    /// Formatting with 5 and Hera gives #5 Hera.
    /// </summary>
    public static readonly string txt_sp_mission_name_no = "#{0} {1}";
    public static readonly string txt_sp_qty = "{0}x";
    /// <summary>
    /// Formatting with 40 gives +40 Pts.
    /// </summary>
    public static readonly string txt_srp_xp = "+{0} Pts.";
    public static readonly string txt_gold_24h = "Warp 24h";
    public static readonly string txt_gold_72h = "Warp 72h";
    /// <summary>
    /// Each \n splits the label over two lines; the 4x, 10x and 50x labels also embed the
    /// note_green sprite tag.
    /// </summary>
    public static readonly string txt_gold_cooldown = "Reset All Boosts\nCooldown";
    public static readonly string txt_gold_3x = "3x Income\nAll buildings";
    public static readonly string txt_gold_12x = "12x Income\nAll buildings";
    public static readonly string txt_gold_31x = "31x Income\nAll buildings";
    public static readonly string txt_gold_4x = "4x Idle <sprite name=\"note_green\">\nIdle BONUS";
    public static readonly string txt_gold_10x = "10x <sprite name=\"note_green\">\nAll buildings";
    public static readonly string txt_gold_50x = "50x <sprite name=\"note_green\">\nAll buildings";

    /// <summary>
    /// The three cash upgrade formats each take two arguments; the profit one with Rocket and 3
    /// gives Rocket profit x3.
    /// </summary>
    public static readonly string txt_cash_upgrade_duration = "{0} duration increase to {1}";
    public static readonly string txt_cash_upgrade_cooldown = "{0} cooldown decrease to {1}";
    public static readonly string txt_cash_upgrade_profit = "{0} profit x{1}";
    /// <summary>
    /// Formatting with 3 and 8 gives 3/8.
    /// </summary>
    public static readonly string txt_cash_upgrade_hud_no = "{0}/{1}";

    /// <summary>
    /// Five templates, each with one {0}; index 2 formatted with 4 gives Prestige 4 times.
    /// </summary>
    public static readonly string[] txt_goal_desc = new string[]{
        "Upgrade VAH building to level {0}", "Complete {0} Space Programs",
        "Prestige {0} times", "Convert {0} Elements", "Buy {0} Building Upgrades"
    };

    /// <summary>
    /// Has no placeholder, so it is used as it stands.
    /// </summary>
    public static readonly string txt_goal_complete = "Completed all Missions";
    public static readonly string txt_goal_reward = "Reward: <sprite name=\"gold\"> {0}";

    /// <summary>
    /// Takes two arguments, and {1} ends up inside the sprite name: 3 and 2 give You get: 3x
    /// followed by the sprite tag named elem_2 and the word Elements.
    /// </summary>
    public static readonly string txt_elemt_toast = "You get: {0}x <sprite name=\"elem_{1}\"> Elements";

}
