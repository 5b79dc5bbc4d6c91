/*
 * Schedules popups by priority and keeps a stack of open ones whose top is the visible popup.
 * Start registers each popup's controller by type. ShowPopup puts LOW and MEDIUM requests on
 * queues and pushes HIGH requests straight onto the stack. Each frame, Update does three things in
 * order: it handles Escape by closing the top popup or asking for exit confirmation; it shows the
 * stack top if it differs from currentOnTop; and it moves at most one queued request onto the
 * stack. ClosePopup pops and hides the top, then clears currentOnTop's controller so the next
 * Update treats the entry underneath as new.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One entry on a queue or on the stack. Entries count as the same popup when their controllers
/// match, and isShown stops Update from calling Show twice for one entry.
/// </summary>
public class ActivePopup
{
    public PopupController controller;
    public PopupPriority priority;
    public bool isShown;

    public ActivePopup()
    {
        controller = null;
        priority = PopupPriority.LOW;
        isShown = false;
    }
}

public class Popup_Manager : MonoBehaviour
{
    /// <summary>
    /// Used only as the starting capacity of both dictionaries; Start registers ten popups.
    /// </summary>
    private static readonly int NO_POPUPS = 12; // number of popups
    public static Popup_Manager instance;
    /// <summary>
    /// NewActivePopup reads this map, so showing a type that was never registered throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<PopupType, PopupController> p_popupList;
    private Dictionary<PopupController, PopupType> p_popupListReverse;
    private Queue<ActivePopup> p_queueLow, p_queueMed;
    private Stack<ActivePopup> p_activePopups;
    /// <summary>
    /// The entry Update last treated as the top. Nulling its controller or replacing it makes the
    /// current stack top count as new on the next frame.
    /// </summary>
    private ActivePopup currentOnTop;

    #region INIT METHODS
    void Awake()
    {
        // singleton logic
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        Init();
    }

    /// <summary>
    /// Dictionary, queue and stack initialization
    /// </summary>
    void Init()
    {
        p_popupList = new Dictionary<PopupType, PopupController>(NO_POPUPS);
        p_popupListReverse = new Dictionary<PopupController, PopupType>(NO_POPUPS);
        p_queueLow = new Queue<ActivePopup>();
        p_queueMed = new Queue<ActivePopup>();
        p_activePopups = new Stack<ActivePopup>();
        currentOnTop = new ActivePopup();
    }

    /// <summary>
    /// Register all popups
    /// </summary>
    void Start()
    {
        // Dictionary.Add throws if the same type or controller is registered twice. Each popup's
        // static instance must already be set when this runs.
        RegisterPopup(Popup_News.instance.GetPopupController(), PopupType.NEWS);
        RegisterPopup(Popup_Help.instance.GetPopupController(), PopupType.HELP);
        RegisterPopup(Settings_Handler.instance.GetPopupController(), PopupType.SETTINGS);
        RegisterPopup(Popup_Small.instance.GetPopupController(), PopupType.CONFIRMATION);
        RegisterPopup(Popup_Goals.instance.GetPopupController(), PopupType.GOALS);
        RegisterPopup(Popup_Reward.instance.GetPopupController(), PopupType.REWARD);
        RegisterPopup(Popup_Lang.instance.GetPopupController(), PopupType.LANG);
        RegisterPopup(Popup_Prestige.instance.GetPopupController(), PopupType.PRESTIGE);
        RegisterPopup(Popup_Asteroid.instance.GetPopupController(), PopupType.MEGA_ASTEROID);
        RegisterPopup(Popup_Download.instance.GetPopupController(), PopupType.DOWNLOAD);
    }
    #endregion

    /// <summary>
    ///  Activate, deactivate, manage history
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) // android back button listener
        {
            bool popupClosed = ClosePopup(true);

            // if no popup closed, return to exit
            if (!popupClosed)
            {
                // Example: Escape with an empty stack queues the exit confirmation at MEDIUM.
                // Further down in this same Update it is moved onto the empty stack, and the next
                // frame shows it.
                Popup_Small.instance.SetContent(SmallPopUpType.POPUP_EXIT);
                ShowPopup(PopupType.CONFIRMATION, PopupPriority.MEDIUM);
            }
        }

        // if not empty, check first if the popup to be pushed on stack is on top when it's shown
        if (p_activePopups.Count > 0 && p_activePopups.Peek().controller != currentOnTop.controller)
        {
            // Popping and pushing back the same entry only reads the top. Example: after
            // ClosePopup removes A from above B, currentOnTop's controller is null, so B becomes
            // currentOnTop; because B.isShown is already true, Show is not called again.
            currentOnTop = p_activePopups.Pop();


            if (!currentOnTop.isShown)
            {
                currentOnTop.controller.Show();
                currentOnTop.isShown = true;
            }

            p_activePopups.Push(currentOnTop);
        }

        // Medium requests are served before low ones. A dequeued request whose controller is
        // already in the stack is dropped rather than requeued.
        if (p_activePopups.Count <= 0)
        {
            if (p_queueMed.Count > 0)
            {
                ActivePopup popup_med = p_queueMed.Dequeue();

                if (!IsInStack(popup_med))
                {
                    p_activePopups.Push(popup_med);
                }
            }
            else if (p_queueLow.Count > 0)
            {
                ActivePopup popup_low = p_queueLow.Dequeue();

                if (!IsInStack(popup_low))
                {
                    p_activePopups.Push(popup_low);
                }
            }
        }
        else
        {
            // Only a LOW popup on top lets a waiting MEDIUM request cover it. With MEDIUM or HIGH
            // on top, both queues wait until that popup closes.
            if (p_activePopups.Peek().priority == PopupPriority.LOW)
            {
                if (p_queueMed.Count > 0)
                {
                    ActivePopup popup_med = p_queueMed.Dequeue();

                    if (!IsInStack(popup_med))
                    {
                        p_activePopups.Push(popup_med);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Registers a new popup
    /// </summary>
    public void RegisterPopup(PopupController popupInstance, PopupType type)
    {
        p_popupList.Add(type, popupInstance);
        p_popupListReverse.Add(popupInstance, type);
    }

    /// <summary>
    /// Shows popup
    /// </summary>
    public void ShowPopup(PopupType type, PopupPriority priority = PopupPriority.LOW)
    {
        ActivePopup popup = NewActivePopup(type, priority);

        if (priority == PopupPriority.LOW)
            p_queueLow.Enqueue(popup);
        else if (priority == PopupPriority.MEDIUM)
            p_queueMed.Enqueue(popup);
        else if (priority == PopupPriority.HIGH)
        {
            if (!IsInStack(popup))
                p_activePopups.Push(popup);
            else // if in the stack, put on top
            {
                // Takes the matching entry out, keeping the others in their order, then pushes the
                // new one and clears currentOnTop so Update shows it.
                p_activePopups = new Stack<ActivePopup>(p_activePopups.Where(p => p.controller != popup.controller).Reverse());
                p_activePopups.Push(popup);
                currentOnTop = new ActivePopup();
            }
        }
    }

    /// <summary>
    /// Closes popup
    /// </summary>
    public bool ClosePopup(bool backEvent = false)
    {
        // The return value tells Update whether Escape closed something; false triggers the exit
        // confirmation.
        if (p_activePopups != null && p_activePopups.Count > 0)
        {
            ActivePopup popup = p_activePopups.Pop();

            if (popup != null && popup.controller != null)
            {
                popup.controller.Hide(backEvent);
            }

            if (currentOnTop != null)
                currentOnTop.controller = null;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares controllers rather than entries, so a fresh request for an open popup counts as
    /// already in the stack.
    /// </summary>
    private bool IsInStack(ActivePopup popup)
    {
        if (p_activePopups.Count <= 0)
            return false;

        foreach (ActivePopup p in p_activePopups)
        {
            if (p.controller == popup.controller)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sets all the necessary parameters to a popup
    /// </summary>
    private ActivePopup NewActivePopup(PopupType type, PopupPriority priority)
    {
        ActivePopup popup = new ActivePopup();

        popup.controller = p_popupList[type];
        popup.priority = priority;

        return popup;
    }
}
