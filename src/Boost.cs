/*
 * Tracks one boost's life as timestamps: a running phase of t_duration seconds, followed for most
 * types by a cooldown of t_cooldown. Update compares elapsed time from TimeManager against those
 * lengths and pushes progress, timers and button state to Boost_Handler and the HUD. Start opens
 * the running phase. When a duration ends, VIDEO, GOLD_10X and GOLD_50X pop one entry from the
 * activeNo stack and restart while any remain, and the other types enter cooldown. Save writes the
 * state into a BoostData, and Resume rebuilds it from the saved timestamps, working out which
 * phase the boost should now be in.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class Boost
{
  private BoostType eType;
  /// <summary>
  /// Start time of the current running phase; 0 means not running, which Resume and GetVideoAdTimer
  /// test for.
  /// </summary>
  private double timestamp;
  /// <summary>
  /// Start time of the cooldown phase; 0 when no cooldown is pending.
  /// </summary>
  private double timestamp_cool;
  private bool running;
  private bool cooldown;
  private double t_duration;
  private double t_cooldown;
  /// <summary>
  /// Count of stacked durations for VIDEO, GOLD_10X and GOLD_50X; each expiry handled in Update
  /// consumes one through RemoveBoostFromStack.
  /// </summary>
  private int activeNo;
  /// <summary>
  /// Set by Resume to the stack count it restored; while positive, the next RemoveBoostFromStack
  /// clears it instead of decrementing activeNo.
  /// </summary>
  private int activeNoDiff;
  
  public Boost(double duration, double cool, BoostType type)
  {
    eType = type;
    timestamp = 0;
    timestamp_cool = 0;
    running = false;
    cooldown = false;
    t_duration = duration;
    t_cooldown = cool;
    activeNo = 0;
    activeNoDiff = 0;
  }


  /// <summary>
  /// Replaces the lengths without touching the timestamps, so a boost already in progress is
  /// measured against the new values on the next Update.
  /// </summary>
  public void RefreshBoostValues(double duration, double cool)
  {
    t_duration = duration;
    t_cooldown = cool;
  }

  /// <summary>
  /// Clears timing state, stack count and flags but keeps eType, both lengths and activeNoDiff.
  /// </summary>
  public void Reset()
  {
    timestamp = 0;
    timestamp_cool = 0;
    activeNo = 0;
    running = false;
    cooldown = false;
  }

  private void UpdateTimer(TextMeshProUGUI timer, double value)
  {
    // Values above one hour use the hours format; exactly 3600 still uses the minutes format.
    if(value > 3600) // 1h
    {
      timer.text = Utils.FormatTimeHoursSpecial(value);
    }
    else
    {
      timer.text = Utils.FormatTimeMinSpecial(value);
    }
  }

  /// <summary>
  /// At most one phase is handled per call, running before cooldown.
  /// </summary>
  public void Update()
  {
    if(running)
    {
      // Strict comparison: the boost keeps running on a call where elapsed time equals t_duration
      // exactly.
      if(t_duration < TimeManager.GetTimeDiff(timestamp))
      {
        // Clearing running first is what lets Start, which refuses while running or cooldown is
        // set, restart the next stacked duration below.
        running = false;
        if(eType == BoostType.BOOST_VIDEO || eType == BoostType.BOOST_GOLD_10X || eType == BoostType.BOOST_GOLD_50X)
        {
          RemoveBoostFromStack();
          // Stacked types never enter cooldown; once the stack is empty they go straight back to
          // idle.
          if(activeNo > 0)
          {
            Start(eType);
          }
          else
          {
            running = false;
            timestamp = 0;
            AdV_Manager.Instance.StopBoost(eType);
            GameManager.instance.RefreshAllBuildings();
            StopBoostRunning(eType);
            if(eType == BoostType.BOOST_VIDEO)
              Boost_Handler.instance.hudTimer_Video.SetActive(false);
            GameManager.instance.SetShowVideoAdBtn();
          }
        }
        else
        {
          timestamp = 0;
          AdV_Manager.Instance.StopBoost(eType);
          GameManager.instance.RefreshAllBuildings();

          // Cooldown is timed from the moment expiry is noticed here, not from timestamp +
          // t_duration.
          timestamp_cool = TimeManager.GetNowTime();
          cooldown = true;

          if(Boost_Handler.instance.progressBarTab != null && eType != BoostType.BOOST_GOLD_2H)
            Boost_Handler.instance.progressBarTab.gameObject.SetActive(true);
          StopBoostRunning(eType);
        }
      }
      else
      {
        // Seconds left in this duration; the bars below show it as a draining fraction, e.g. 150
        // left of 600 gives 0.25.
        double timer = t_duration - TimeManager.GetTimeDiff(timestamp);
        if(eType == BoostType.BOOST_X4)
        {
          Boost_Handler.instance.boost_script_1.SetTimerValue(timer);
          Boost_Handler.instance.boost_script_1.SetProgressBarValue((float)timer/(float)t_duration);
          Boost_Handler.instance.boost_script_1.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
          UpdateTimer(Boost_Handler.instance.txt_timer_x4, timer);
        }
        else if(eType == BoostType.BOOST_X3)
        {
          Boost_Handler.instance.boost_script_2.SetTimerValue(timer);
          Boost_Handler.instance.boost_script_2.SetProgressBarValue((float)timer/(float)t_duration);
          Boost_Handler.instance.boost_script_2.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
          UpdateTimer(Boost_Handler.instance.txt_timer_x3, timer);
        }
        else if(eType == BoostType.BOOST_VIDEO)
        {
          // Adds the untouched stacked durations to the current one: with t_duration 600, activeNo
          // 3 and 100 s elapsed, the HUD shows 500 + 2*600 = 1700.
          Boost_Handler.instance.hud_Video.UpdateTimer(t_duration - TimeManager.GetTimeDiff(timestamp) + (activeNo - 1) * t_duration, false);
        }
        else if(eType == BoostType.BOOST_GOLD_2H)
        {
          // no visual timer - not updated continously
        }
        else if(eType == BoostType.BOOST_GOLD_10X)
        {
          // Counts every stacked duration from timestamp: with t_duration 600, activeNo 2 and 100
          // s elapsed, the text shows 1100.
          timer = t_duration * activeNo - TimeManager.GetTimeDiff(timestamp);
          UpdateTimer(Boost_Handler.instance.txt_timer_x10, timer);
        }
        else if(eType == BoostType.BOOST_GOLD_50X)
        {
          timer = t_duration * activeNo - TimeManager.GetTimeDiff(timestamp);
          UpdateTimer(Boost_Handler.instance.txt_timer_x50, timer);
        }
      }
    }
    else if(cooldown)
    {
      // Same strict comparison as the running phase.
      if(t_cooldown < TimeManager.GetTimeDiff(timestamp_cool))
      {
        cooldown = false;
        timestamp_cool = 0;
        StopBoostCooldwon(eType);
        // GOLD_2H has no cooldown tab, so only other types hide the tab and release the upgrade
        // cooldown button.
        if(Boost_Handler.instance.progressBarTab != null && eType != BoostType.BOOST_GOLD_2H){
          Boost_Handler.instance.progressBarTab.gameObject.SetActive(false);
          Upgrade_Handler.instance.SetCooldownButon(false);
        }
      }
      else
      {
        double timer = t_cooldown - TimeManager.GetTimeDiff(timestamp_cool);
        if(eType == BoostType.BOOST_X4)
        {
          Boost_Handler.instance.boost_script_1.SetTimerValue(timer);
          // Unlike the running bar, the cooldown bar fills with elapsed time: 120 s into a 300 s
          // cooldown gives 0.4.
          Boost_Handler.instance.boost_script_1.SetProgressBarValue((float)(t_cooldown-timer)/(float)t_cooldown);
        }
        else if(eType == BoostType.BOOST_X3)
        {
          Boost_Handler.instance.boost_script_2.SetTimerValue(timer);
          Boost_Handler.instance.boost_script_2.SetProgressBarValue((float)(t_cooldown-timer)/(float)t_cooldown);
        }
      }
    }
  }

  /// <summary>
  /// Returns the slot to its idle look: empty, unmirrored bar, timer text set to the configured
  /// cooldown constant, colour index 1, and the HUD timer hidden. GOLD_2H returns at once and VIDEO
  /// has no branch, so both leave visuals untouched.
  /// </summary>
  public void StopBoostRunning(BoostType type)
  {
    if(type == BoostType.BOOST_GOLD_2H)
    {
      return;
    }
    else if(type == BoostType.BOOST_X4)
    {
      Boost_Handler.instance.boost_script_1.SetProgressBarValue(0);
      Boost_Handler.instance.boost_script_1.SetProgressBarMirror(false);
      Boost_Handler.instance.boost_script_1.SetTimerValue(DataConsts.f_b1_cool);
      Boost_Handler.instance.boost_script_1.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[1]);
      BonusTimer_Manager.instance.HideTimer(HUDTimerType.x4);
    }
    else if(type == BoostType.BOOST_X3)
    {
      Boost_Handler.instance.boost_script_2.SetProgressBarValue(0);
      Boost_Handler.instance.boost_script_2.SetProgressBarMirror(false);
      Boost_Handler.instance.boost_script_2.SetTimerValue(DataConsts.f_b2_cool);
      Boost_Handler.instance.boost_script_2.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[1]);
      BonusTimer_Manager.instance.HideTimer(HUDTimerType.x3);
    }
    else if(type == BoostType.BOOST_GOLD_10X)
    {
      BonusTimer_Manager.instance.HideTimer(HUDTimerType.x10);
    }
    else if(type == BoostType.BOOST_GOLD_50X)
    {
      BonusTimer_Manager.instance.HideTimer(HUDTimerType.x50);
    }
  }

  /// <summary>
  /// Only X4 and X3 have a button locked during cooldown; other types pass through with no effect.
  /// </summary>
  public void StopBoostCooldwon(BoostType type)
  {
    if(type == BoostType.BOOST_X4)
    {
      Boost_Handler.instance.btn_boost_1.interactable = true;
      Boost_Handler.instance.boost_script_1.ShowTimer(false);
      Boost_Handler.instance.boost_script_1.SetProgressBarValue(0);
    }
    else if(type == BoostType.BOOST_X3)
    {
      Boost_Handler.instance.btn_boost_2.interactable = true;
      Boost_Handler.instance.boost_script_2.ShowTimer(false);
      Boost_Handler.instance.boost_script_2.SetProgressBarValue(0);
    }
  }

  public bool IsRunning()
  {
    return running;
  }

  public bool IsCooldown()
  {
    return cooldown;
  }

  /// <summary>
  /// Fraction of cooldown still left, from 1 at its start down to 0; e.g. 180 s left of 300 gives
  /// 0.6. Returns 0 when no cooldown is active.
  /// </summary>
  public float GetCooldownValue()
  {
    if(timestamp_cool <= 0)
      return 0;
    if(!cooldown)
      return 0;
    return (float)(t_cooldown - TimeManager.GetTimeDiff(timestamp_cool)) / (float)t_cooldown;
  }

  /// <summary>
  /// Total seconds left across the video stack, the same formula Update sends to the video HUD; 0
  /// when not running.
  /// </summary>
  public double GetVideoAdTimer()
  {
    if(timestamp <= 0)
      return 0;
    if(!running)
      return 0;
    return t_duration - TimeManager.GetTimeDiff(timestamp) + (activeNo - 1) * t_duration;
  }

  /// <summary>
  /// Capped at the configured n_maxBoostAds, so calls beyond the cap change nothing.
  /// </summary>
  public void AddMoreVideoAds()
  {
    activeNo ++;
    if(activeNo > DataManager.Instance.GetConfigData().n_maxBoostAds)
    {
      activeNo = DataManager.Instance.GetConfigData().n_maxBoostAds;
    }
  }

  public void RemoveBoostFromStack()
  {
    // After Resume, the first expiry only clears activeNoDiff and leaves activeNo as restored;
    // later expiries decrement it, never below 0.
    if(activeNoDiff > 0)
    {
      // we remove correction no
      activeNoDiff = 0;
      return;
    }
    activeNo --;
    if(activeNo < 0)
    {
      activeNo = 0;
    }
  }

  /// <summary>
  /// Unlike AddMoreVideoAds this does not clamp to n_maxBoostAds, so GetBoostsLeft can return a
  /// negative number.
  /// </summary>
  public void AddBoostToStack()
  {
    activeNo ++;
  }

  public int GetCurrentBoostsNo()
  {
    return activeNo;
  }

  /// <summary>
  /// Example: n_maxBoostAds 4 with activeNo 1 leaves 3.
  /// </summary>
  public int GetBoostsLeft()
  {
    int maxBoosts = DataManager.Instance.GetConfigData().n_maxBoostAds;
    return maxBoosts - activeNo;
  }

  /// <summary>
  /// A positive saved f_timestamp means the boost was saved running; otherwise the saved cooldown
  /// timestamp decides whether a cooldown is still pending. The local flags is_running and
  /// is_cooldown collect that verdict, and the block at the end applies it. With null data, every
  /// boost is reset through Boost_Handler instead.
  /// </summary>
  public void Resume(BoostData data, bool init = false)
  {
    if (data != null)
      eType = data.e_type;

    bool is_running = false;
    bool is_cooldown = false;
    bool saved_running = false;
    bool saved_stopped = false;
    activeNoDiff = 0;
    if (data != null)
    {
      timestamp = data.f_timestamp;

      if(timestamp <= 0)
      {
        saved_stopped = true;
        AdV_Manager.Instance.StopBoost(eType);
        Reset();
        StopBoostRunning(eType);
        GameManager.instance.RefreshAllBuildingsBoost();
      }
      else
      {
        saved_running = true;
      }

      if(saved_running) // timestamp running
      {
        // now should we go to cooldown?
        int activeLoc = 1;
        if(eType == BoostType.BOOST_VIDEO)
        {
          activeLoc = data.n_activeNo;
          if(activeLoc <= 0)
            activeLoc = 1;
          if(activeLoc > DataManager.Instance.GetConfigData().n_maxBoostAds)
            data.n_activeNo = activeLoc = DataManager.Instance.GetConfigData().n_maxBoostAds;
           // count time
           double boostTime = TimeManager.GetTimeDiff(timestamp);
           // Production time credited to game data is capped at the whole stack: with t_duration
           // 600 and activeLoc 2, 1500 s elapsed credits 1200.
           if(boostTime > t_duration * activeLoc)// calc correct boost amount
           {
             boostTime = t_duration * activeLoc;
           }
           DataManager.Instance.GetGameData().f_boostProductionTime = boostTime;
           DataManager.Instance.GetGameData().f_boostTimestamp = timestamp;
        }
        else if(eType == BoostType.BOOST_GOLD_10X)
        {
          activeLoc = data.n_activeNo;
          if(activeLoc <= 0)
            activeLoc = 1;
          // count time
          double boostTime = TimeManager.GetTimeDiff(timestamp);
          if(boostTime > t_duration * activeLoc)
          {
            boostTime = t_duration * activeLoc;
          }
          DataManager.Instance.GetGameData().f_boostProductionTime = boostTime;
          DataManager.Instance.GetGameData().f_boostTimestamp = timestamp;
        }
        else if(eType == BoostType.BOOST_GOLD_50X)
        {
          activeLoc = data.n_activeNo;
          if(activeLoc <= 0)
            activeLoc = 1;
          double boostTime = TimeManager.GetTimeDiff(timestamp);
          if(boostTime > t_duration * activeLoc)
          {
            boostTime = t_duration * activeLoc;
          }
          DataManager.Instance.GetGameData().f_boostProductionTime = boostTime;
          DataManager.Instance.GetGameData().f_boostTimestamp = timestamp;
        }

        // The whole stack ran out while no Update was polling it.
        if(TimeManager.GetTimeDiff(timestamp) >= t_duration * activeLoc) // to cooldown fallthrough
        {
          // check if cooldown should be off
          if(TimeManager.GetTimeDiff(timestamp) >= t_cooldown + t_duration)
          {
            Reset();
            AdV_Manager.Instance.StopBoost(eType);
            StopBoostRunning(eType);
            StopBoostCooldwon(eType);
            GameManager.instance.RefreshAllBuildingsBoost();
            if(eType == BoostType.BOOST_VIDEO)
            {
              Boost_Handler.instance.hudTimer_Video.SetActive(false);
            }
          }
          else
          {
            // Cooldown is taken to start when one duration ended: with t_duration 600, t_cooldown
            // 300 and 700 s elapsed (below 900), timestamp_cool becomes timestamp + 600, leaving
            // 200 s.
            is_cooldown = true;
            data.b_cooldown = true;
            data.f_timestamp_cool = timestamp + t_duration;
            AdV_Manager.Instance.StopBoost(eType);
            // Reset runs after data is written because it clears only this object's fields; the
            // is_cooldown block below copies the cooldown values back from data.
            Reset();
            StopBoostRunning(eType);
            GameManager.instance.RefreshAllBuildingsBoost();
          }
        }
        else
        {
        is_running = true;
        if(eType == BoostType.BOOST_VIDEO)
        {
          Boost_Handler.instance.hudTimer_Video.SetActive(true);
        }
        }
      }
      else if(saved_stopped) // cooldown
      {
        // Nothing was running, so the saved cooldown timestamp decides the phase.
        timestamp_cool = data.f_timestamp_cool;

        if(timestamp_cool <= 0)
        {
          AdV_Manager.Instance.StopBoost(eType);
          Reset();
          StopBoostCooldwon(eType);
          if(Boost_Handler.instance.progressBarTab != null)
          {
            if(eType == BoostType.BOOST_X4 || eType == BoostType.BOOST_X3){
              Upgrade_Handler.instance.SetCooldownButon(false);
              Boost_Handler.instance.progressBarTab.gameObject.SetActive(false);
            }
          }
          if(eType == BoostType.BOOST_VIDEO)
          {
            Boost_Handler.instance.hudTimer_Video.SetActive(false);
          }
        }
        else if(TimeManager.GetTimeDiff(timestamp_cool) >= t_cooldown)
        {
          // The cooldown finished while no Update was polling it.
          Reset();
          StopBoostCooldwon(eType);
          if(Boost_Handler.instance.progressBarTab != null)
          {
            if(eType == BoostType.BOOST_X4 || eType == BoostType.BOOST_X3){
              Boost_Handler.instance.progressBarTab.gameObject.SetActive(false);
              Upgrade_Handler.instance.SetCooldownButon(false);
            }
          }
        }
        else
        {
          // Cooldown still pending; the block at the end restores its flag and timestamp from
          // data.
          is_cooldown = true;
          if(Boost_Handler.instance.progressBarTab != null)
          {
            if(eType == BoostType.BOOST_X4 || eType == BoostType.BOOST_X3)
            {
              Boost_Handler.instance.progressBarTab.gameObject.SetActive(true);
              Upgrade_Handler.instance.SetCooldownButon(true);
            }
          }
        }
      }

      // update
      if(is_running)
      {
        // running comes from the saved flag rather than being forced on.
        running = data.b_running;
        timestamp = data.f_timestamp;
        if(eType == BoostType.BOOST_X4)
        {
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x4);
          Boost_Handler.instance.btn_boost_1.interactable = false;
          Boost_Handler.instance.boost_script_1.SetProgressBarMirror(true);
          Boost_Handler.instance.boost_script_1.ShowTimer(true);
          Boost_Handler.instance.boost_script_1.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
        }
        else if(eType == BoostType.BOOST_X3)
        {
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x3);
          Boost_Handler.instance.btn_boost_2.interactable = false;
          Boost_Handler.instance.boost_script_2.SetProgressBarMirror(true);
          Boost_Handler.instance.boost_script_2.ShowTimer(true);
          Boost_Handler.instance.boost_script_2.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
        }
        else if(eType == BoostType.BOOST_VIDEO)
        {
          // Subtracts whole durations already elapsed from the saved count using integer division:
          // n_activeNo 3, t_duration 600 and 700 s elapsed give 3 - 1 = 2.
          activeNoDiff = data.n_activeNo - (int)TimeManager.GetTimeDiff(timestamp) / (int) t_duration;
          activeNo = activeNoDiff;
          Boost_Handler.instance.hudTimer_Video.SetActive(true);
          // Start acts only when neither running nor cooldown is set; when it does, it stamps
          // timestamp with the current time.
          Start(BoostType.BOOST_VIDEO);
          Boost_Handler.instance.Save();

        }
        else if(eType == BoostType.BOOST_GOLD_2H)
        {
          // do nothing
        }
        else if(eType == BoostType.BOOST_GOLD_10X)
        {
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x10);
          activeNoDiff = data.n_activeNo - (int)TimeManager.GetTimeDiff(timestamp) / (int) t_duration;
          activeNo = activeNoDiff;
          Start(BoostType.BOOST_GOLD_10X);
        }
        else if(eType == BoostType.BOOST_GOLD_50X)
        {
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x50);
          activeNoDiff = data.n_activeNo - (int)TimeManager.GetTimeDiff(timestamp) / (int) t_duration;
          activeNo = activeNoDiff;
          Start(BoostType.BOOST_GOLD_50X);
        }

        // Every restored running type is re-registered with AdV_Manager and the buildings are
        // refreshed.
        AdV_Manager.Instance.StartBoost(eType, true);
        GameManager.instance.RefreshAllBuildings();
      }
      else if(is_cooldown)
      {
        cooldown = data.b_cooldown;
        timestamp_cool = data.f_timestamp_cool;
        if(eType == BoostType.BOOST_X4)
        {
          Boost_Handler.instance.btn_boost_1.interactable = false;
          Boost_Handler.instance.boost_script_1.ShowTimer(true);
          Boost_Handler.instance.boost_script_1.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[1]);
        }
        else if(eType == BoostType.BOOST_X3)
        {
          Boost_Handler.instance.btn_boost_2.interactable = false;
          Boost_Handler.instance.boost_script_2.ShowTimer(true);
          Boost_Handler.instance.boost_script_2.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[1]);
        }
      }
    }
    else
    {
      Boost_Handler.instance.ResetAll(false);

      AdV_Manager.Instance.StopBoost(eType);
      StopBoostRunning(eType);
      StopBoostCooldwon(eType);
    }
  }

  /// <summary>
  /// eType is set even when the guard rejects the call; otherwise the type's start effects run,
  /// running is set and the start time is stamped.
  /// </summary>
  public void Start(BoostType type)
  {
    eType = type;
    if(!cooldown && !running)
    {
      GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Boost:Start:" + type.ToString());
      switch(type)
      {
        // GOLD_2H pays its reward at once, then still goes through a running phase and cooldown
        // like the timed types.
        case BoostType.BOOST_GOLD_2H:
          StringBuilder sb = new StringBuilder();
          double GoldReward = AdV_Manager.Instance.GetProfitHours(DataConsts.BOOST_4_VAL);

          GameManager.instance.AddMoneyToTotal(GoldReward);
          sb.Length = 0;
          sb.Append(LocalizationManager.instance.GetText(TextKeys.txt_gold_you_get));
          sb.Append(Utils.FormatMoney(GoldReward, true));
          GameManager.instance.ShowToast(sb.ToString());

          if(Boost_Handler.instance.script_moneyAnim)
            Boost_Handler.instance.script_moneyAnim.PlayAnim();
          break;

        case BoostType.BOOST_VIDEO:
          // Only the first entry of a stack shows the toast; restarts from Update happen with
          // activeNo above 0.
          if(activeNo == 0) {
            GameManager.instance.ShowToast("x" + AdV_Manager.Instance.GetAdBoost() + LocalizationManager.instance.GetText(TextKeys.txt_booster_toast_video));
          }
          break;

        case BoostType.BOOST_X4:
          GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_booster_toast_x4));
          Boost_Handler.instance.btn_boost_1.interactable = false;
          Boost_Handler.instance.boost_script_1.ShowTimer(true);
          Boost_Handler.instance.boost_script_1.SetProgressBarValue(1);
          Boost_Handler.instance.boost_script_1.SetProgressBarMirror(true);
          // Colour index 0 marks running and index 1 cooldown, matching StopBoostRunning.
          Boost_Handler.instance.boost_script_1.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
          break;
          
        case BoostType.BOOST_X3:
          GameManager.instance.ShowToast(LocalizationManager.instance.GetText(TextKeys.txt_booster_toast_x3));
          Boost_Handler.instance.btn_boost_2.interactable = false;
          Boost_Handler.instance.boost_script_2.ShowTimer(true);
          Boost_Handler.instance.boost_script_2.SetProgressBarValue(1);
          Boost_Handler.instance.boost_script_2.SetProgressBarMirror(true);
          Boost_Handler.instance.boost_script_2.SetProgressBarColor(Boost_Handler.instance.colorProgressBarList[0]);
          break;

        case BoostType.BOOST_GOLD_10X:
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x10);
          break;

        case BoostType.BOOST_GOLD_50X:
          BonusTimer_Manager.instance.ShowTimer(HUDTimerType.x50);
          break;
      }
      running = true;
      timestamp = TimeManager.GetNowTime();
      AdV_Manager.Instance.StartBoost(eType, true);
      GameManager.instance.RefreshAllBuildings();
    }
  }

  /// <summary>
  /// activeNoDiff is not written; Resume recomputes it from n_activeNo and elapsed time.
  /// </summary>
  public void Save(ref BoostData data)
  {
    data.e_type = eType;
    data.f_timestamp = timestamp;
    data.f_timestamp_cool = timestamp_cool;
    data.b_running = running;
    data.b_cooldown = cooldown;
    data.n_activeNo = activeNo; 

  }
}
