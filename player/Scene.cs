// The host's part: builds the main scene in code as the scene file would, then the engine
// stand-in wakes it. Used by the player and by the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Root objects, one per manager, handler and popup, in the order their Awake runs:
    /// localization and the game manager first, since GameManager.Awake reads the save.
    /// </summary>
    static readonly Type[] arr_roots = new Type[]
    {
        typeof(LocalizationManager), typeof(SoundManager), typeof(Popup_Manager), typeof(GameManager),
        typeof(Buildings_Handler), typeof(Tab_Handler), typeof(Managers_Handler), typeof(Boost_Handler),
        typeof(BonusTimer_Manager), typeof(Ad_Manager), typeof(Popup_AdBoost), typeof(Upgrade_Handler),
        typeof(Elements_Handler), typeof(SpaceProgram_Handler), typeof(SpaceProgram_Controller),
        typeof(Rocket_Controller), typeof(BGScroller), typeof(Gift_Handler), typeof(UFO_Manager),
        typeof(Tutorial_Manager), typeof(ShopScreenSelector), typeof(Shop_Manager), typeof(IAP_Manager),
        typeof(AnalyticsManager), typeof(Notification_Handler), typeof(CashUpgrade_Handler),
        typeof(Goals_Handler), typeof(BuildingUpgradeMultiplier),
        typeof(Popup_IdleProfits), typeof(Popup_News), typeof(Popup_Help), typeof(Popup_Goals),
        typeof(Popup_Asteroid), typeof(Popup_Download), typeof(Settings_Handler), typeof(Popup_Small),
        typeof(Popup_Reward), typeof(Popup_Lang), typeof(Popup_Prestige)
    };

    /// <summary>
    /// The inactive holder for prefabs, made anew by each BuildMain; Prefab parents its objects
    /// under it.
    /// </summary>
    static GameObject p_prefabs;

    /// <summary>
    /// Builds the scene by name ("demo" or the main scene) and wakes it.
    /// </summary>
    public static void Load(string name)
    {
        // The old scene is cleared first, and all objects and references are set up between
        // BeginScene and EndScene, before the scene is woken.
        EngineHost.Clear();
        EngineHost.BeginScene();
        if (name == "demo")
        {
            Root("SecurePlayerPrefsDemo", typeof(SecurePlayerPrefsDemo));
        }
        else
        {
            BuildMain();
        }
        EngineHost.EndScene();
    }

    static void BuildMain()
    {
        // It is deactivated before any prefab is added under it, so no prefab component wakes.
        p_prefabs = new GameObject("Prefabs");
        p_prefabs.SetActive(false);

        // The canvas carries the layout components; the player's snapshot reports MainPanel and
        // the panels below as layout.
        GameObject canvas = Root("Canvas", typeof(AspectRatioFitter), typeof(CanvasScaler), typeof(SetAspectRatio));
        Child(canvas, "MainPanel", typeof(CanvasSetStartPosition));
        // The tab panels the layout names, each with the display it moves; the space program's
        // panel is no tab
        SetAspectRatio layout = canvas.GetComponent<SetAspectRatio>();
        // Each panel is a plain child, named after the SetAspectRatio field it fills.
        RectTransform Panel(GameObject parent, string name)
        {
            return Child(parent, name).GetComponent<RectTransform>();
        }
        // Tab panels are children of the canvas and each display is a child of its tab, so moving
        // a tab moves its display.
        layout.tabB = Panel(canvas, "tabB");
        layout.dispB = Panel(layout.tabB.gameObject, "dispB");
        layout.tabM = Panel(canvas, "tabM");
        layout.dispM = Panel(layout.tabM.gameObject, "dispM");
        layout.tabBoosts = Panel(canvas, "tabBoosts");
        layout.scrollView = Panel(layout.tabBoosts.gameObject, "scrollView");
        layout.tabE = Panel(canvas, "tabE");
        layout.hudE = Panel(layout.tabE.gameObject, "hudE");
        layout.tabShop = Panel(canvas, "tabShop");
        // Each root is named after its type, and that name is how EngineHost.Find(type.Name) here
        // and Make below locate it later.
        foreach (Type type in arr_roots)
        {
            Root(type.Name, type);
        }
        GameObject game = EngineHost.Find("GameManager");
        // ToastManager is not in arr_roots, so a field of that type elsewhere gets a new child
        // from Make rather than this component.
        game.AddComponent<ToastManager>();
        GameManager manager = game.GetComponent<GameManager>();
        // One module per building index under the buildings tab, its type the enum value of that
        // index; for example, Module0 gets (BuildingType)0.
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            GameObject module = Child(layout.tabB.gameObject, "Module" + i, typeof(GameplayModule));
            module.GetComponent<GameplayModule>().e_moduleType = (BuildingType)i;
            manager.modules[i] = module;
        }
        // A Button listed in Child also gets an Image and a "Text" child.
        manager.btn_videoAd = Child(game, "btn_videoAd", typeof(Button), typeof(AnimButton)).GetComponent<Button>();
        manager.p_upgradeMultiplierObj = EngineHost.Find("BuildingUpgradeMultiplier");

        // Rows and prefabs the code reaches through GetComponent
        Goals_Handler goals = EngineHost.Find("Goals_Handler").GetComponent<Goals_Handler>();
        // NO_GOALS_CAT goal rows named arr_moduleList_0 upward; they are made under the handler
        // and later moved into the goals popup.
        goals.arr_moduleList = Children(goals.gameObject, "arr_moduleList", DataConsts.NO_GOALS_CAT, typeof(SetItemData_GoldAchivement));

        Popup_Small small = EngineHost.Find("Popup_Small").GetComponent<Popup_Small>();
        // Prefabs are filled at depth 1 when made, so their references become children inside the
        // prefab.
        small.prefabTItleIcon = Prefab("prefabTItleIcon", typeof(SetItemData_Confirm));
        small.prefabTitleText = Prefab("prefabTitleText", typeof(SetItemData_Confirm));
        small.prefabText = Prefab("prefabText", typeof(SetItemData_Confirm));

        Popup_Reward reward = EngineHost.Find("Popup_Reward").GetComponent<Popup_Reward>();
        reward.prefab_Element = Prefab("prefab_Element", typeof(Set_ItemElemM), typeof(Element_Controller));
        reward.rayAnim = Child(reward.gameObject, "rayAnim", typeof(SimpleAnim));

        CashUpgrade_Handler cash = EngineHost.Find("CashUpgrade_Handler").GetComponent<CashUpgrade_Handler>();
        cash.prefabListItem = Prefab("prefabListItem", typeof(SetItemData_CashUpgrade));

        Shop_Manager shop = EngineHost.Find("Shop_Manager").GetComponent<Shop_Manager>();
        shop.prefabItem = Prefab("prefabItem", typeof(Set_ItemShop));
        shop.prefabStarter = Prefab("prefabStarter", typeof(Set_ItemShop), typeof(Shop_Special_Offer));
        shop.prefabRocket = Prefab("prefabRocket", typeof(Set_ItemShop), typeof(Shop_Special_Offer));
        // Four rows hold twelve points, three per row: i / 3 puts points 0-2 in row 0 and points
        // 9-11 in row 3.
        shop.spawnRows = Children(shop.gameObject, "spawnRows", 4);
        shop.spawnPoints = new GameObject[12];
        for (int i = 0; i < shop.spawnPoints.Length; i++)
        {
            shop.spawnPoints[i] = Child(shop.spawnRows[i / 3], "spawnPoints_" + i);
        }

        // The HUD's settings and shop buttons; the tabs' panels in TabEnum's order, the shop in its
        // own; each shop row's buy button
        Child(game, "btn_settings", typeof(Button)).GetComponent<Button>().onClick.AddListener(() => Popup_Manager.instance.ShowPopup(PopupType.SETTINGS));
        Child(game, "btn_shop", typeof(Button)).GetComponent<Button>().onClick.AddListener(() => ShopScreenSelector.instance.ShowShop());
        Tab_Handler tabs = EngineHost.Find("Tab_Handler").GetComponent<Tab_Handler>();
        // The panels go in TabEnum's order, matching how tab values index this array.
        tabs.arr_tabPanels = new GameObject[] { layout.tabB.gameObject, layout.tabM.gameObject, layout.tabBoosts.gameObject, layout.tabE.gameObject, layout.tabShop.gameObject };
        // With worldPositionStays false, the shop keeps its local layout as it moves into the shop
        // tab.
        shop.transform.SetParent(layout.tabShop, false);
        // The shop tab button is named as Fill would name that slot; Fill fills only empty slots,
        // so it keeps this one and makes the other tab buttons.
        tabs.arr_tabButtons[(int)TabEnum.TAB_SHOP] = Child(tabs.gameObject, "arr_tabButtons_4", typeof(Button)).GetComponent<Button>();
        tabs.arr_tabButtons[(int)TabEnum.TAB_SHOP].onClick.AddListener(() => ShopScreenSelector.instance.ShowShop());
        foreach (GameObject item in new GameObject[] { shop.prefabItem, shop.prefabStarter, shop.prefabRocket })
        {
            // Each shop prefab gets a buy button, with the Image and label that Child adds.
            Child(item, "btn_buy", typeof(Button));
        }

        // The tutorial panel holds its text, characters, hand and OK button
        Tutorial_Manager tutorial = EngineHost.Find("Tutorial_Manager").GetComponent<Tutorial_Manager>();
        // The text, characters, hand and OK button are all under p_panel, so switching the panel
        // shows or hides all of them.
        tutorial.p_panel = Child(tutorial.gameObject, "p_panel");
        tutorial.txt_tutorial = Child(tutorial.p_panel, "txt_tutorial", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        tutorial.p_characterL = Child(tutorial.p_panel, "p_characterL", typeof(Image));
        tutorial.p_characterR = Child(tutorial.p_panel, "p_characterR", typeof(Image));
        tutorial.p_hand = Child(tutorial.p_panel, "p_hand", typeof(Image));
        tutorial.btn_ok = Child(tutorial.p_panel, "btn_ok", typeof(Button)).GetComponent<Button>();

        // The boost elements with their progress bars, the HUD timers holding their texts,
        // the video button showing the video boost popup
        Boost_Handler boosts = EngineHost.Find("Boost_Handler").GetComponent<Boost_Handler>();
        // Each boost element also carries a ProgressBar; its timer object and the text inside it
        // are set right after.
        boosts.boost_script_1 = Child(boosts.gameObject, "boost_script_1", typeof(SetBoostElement), typeof(ProgressBar)).GetComponent<SetBoostElement>();
        boosts.boost_script_2 = Child(boosts.gameObject, "boost_script_2", typeof(SetBoostElement), typeof(ProgressBar)).GetComponent<SetBoostElement>();
        foreach (SetBoostElement element in new SetBoostElement[] { boosts.boost_script_1, boosts.boost_script_2 })
        {
            element.timer = Child(element.gameObject, "timer");
            element.txt_Timer = Child(element.timer, "txt_Timer", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        }
        boosts.hudTimer_Video = Child(boosts.gameObject, "hudTimer_Video");
        boosts.hud_Video = Child(boosts.hudTimer_Video, "hud_Video", typeof(SetBoostHudElement)).GetComponent<SetBoostHudElement>();
        BonusTimer_Manager timers = EngineHost.Find("BonusTimer_Manager").GetComponent<BonusTimer_Manager>();
        // Makes timer slot i on the bonus timer manager and returns the text inside it, so a
        // boost's HUD text shows and hides with that slot: 0 is x4, 1 is x3, 2 is x10 and 3 is
        // x50.
        TextMeshProUGUI HudTimer(int i, string name)
        {
            timers.arr_timers[i] = Child(timers.gameObject, "arr_timers_" + i);
            return Child(timers.arr_timers[i], name, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        }
        boosts.txt_timer_x4 = HudTimer(0, "txt_timer_x4");
        boosts.txt_timer_x3 = HudTimer(1, "txt_timer_x3");
        boosts.txt_timer_x10 = HudTimer(2, "txt_timer_x10");
        boosts.txt_timer_x50 = HudTimer(3, "txt_timer_x50");
        // The video button opens the video boost popup directly through its Show method.
        manager.btn_videoAd.onClick.AddListener(EngineHost.Find("Popup_AdBoost").GetComponent<Popup_AdBoost>().Show);

        // The goal rows live in the goals popup, which the HUD's goals button shows
        foreach (GameObject row in goals.arr_moduleList)
        {
            // The rows move into the popup with worldPositionStays false, so they are seen only
            // with it.
            row.transform.SetParent(EngineHost.Find("Popup_Goals").transform, false);
        }
        Child(game, "btn_goals", typeof(Button)).GetComponent<Button>().onClick.AddListener(() => Popup_Manager.instance.ShowPopup(PopupType.GOALS));


        // The launch button and its listener, the asteroid prefab, the bound box at the
        // bottom of the flight, the rocket below the screen, the background's scroll, and a row
        // with its convert button for each building's elements
        SpaceProgram_Handler sp = EngineHost.Find("SpaceProgram_Handler").GetComponent<SpaceProgram_Handler>();
        sp.btn_launch = Child(sp.gameObject, "btn_launch", typeof(Button), typeof(Animator)).GetComponent<Button>();
        // Pressing launch calls the handler's own OnBtnLaunch.
        sp.btn_launch.onClick.AddListener(sp.OnBtnLaunch);
        GameObject flight = EngineHost.Find("SpaceProgram_Controller");
        flight.GetComponent<SpaceProgram_Controller>().p_asteroid = Prefab("p_asteroid", typeof(Asteroid_Controller), typeof(BoxCollider2D));
        // The bound box sits 1000 units below the flight's origin and is 2000 wide by 100 high.
        GameObject bound = Child(flight, "BoundBox", typeof(BoundBox), typeof(BoxCollider2D));
        bound.transform.localPosition = new Vector3(0, -1000, 0);
        bound.GetComponent<BoxCollider2D>().size = new Vector2(2000, 100);
        // The rocket starts at -1230, which is 230 units below the bound box.
        EngineHost.Find("Rocket_Controller").transform.localPosition = new Vector3(0, -1230, 0);
        BGScroller bg = EngineHost.Find("BGScroller").GetComponent<BGScroller>();
        // The tile size set here is what the player's snapshot reports as "BGScroller [tile]".
        bg.scrollSpeed = 100;
        bg.tileSizeZ = 1920;
        Elements_Handler elements = EngineHost.Find("Elements_Handler").GetComponent<Elements_Handler>();
        for (int i = 0; i < DataConsts.NO_MODULES; i++)
        {
            // One element row and one convert button per building index, stored at the same index
            // in both arrays.
            GameObject row = Child(elements.gameObject, "arr_elemRows_" + i, typeof(Set_ElementUpgrade));
            elements.arr_elemRows[i] = row.GetComponent<Set_ElementUpgrade>();
            elements.arr_btnConvert[i] = Child(row, "btn_convert", typeof(Button)).GetComponent<Button>();
        }

        // The UFO is tapped through its collider and tag; its tap effect has an Animator
        UFO_Manager ufoManager = EngineHost.Find("UFO_Manager").GetComponent<UFO_Manager>();
        // UFO_Handler sits on the collider's own object, and its effect is a child of it.
        ufoManager.ufo = Child(ufoManager.gameObject, "ufo", typeof(BoxCollider2D), typeof(UFO_Handler)).GetComponent<UFO_Handler>();
        ufoManager.ufo.gameObject.tag = "UFO";
        ufoManager.ufo.ufoFX = Child(ufoManager.ufo.gameObject, "ufoFX", typeof(Animator));

        // Every other empty reference, as the scene file would hold it
        foreach (GameObject go in new List<GameObject>(EngineHost.Objects))
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                // Components that are not MonoBehaviours keep their fields as they are.
                if (c is MonoBehaviour)
                {
                    Fill(c, 0);
                }
            }
        }
        // Each tab's rows in its panel
        void Move(RectTransform panel, IEnumerable<Component> rows)
        {
            foreach (Component row in rows)
            {
                row.transform.SetParent(panel, false);
            }
        }
        // Several of these rows and texts are made only by Fill above, so the moves must come
        // after it.
        Upgrade_Handler gold = EngineHost.Find("Upgrade_Handler").GetComponent<Upgrade_Handler>();
        Move(layout.tabM, EngineHost.Find("Managers_Handler").GetComponent<Managers_Handler>().arr_managers);
        Move(layout.tabBoosts, new Component[] { boosts.boost_script_1, boosts.btn_boost_1, boosts.boost_script_2, boosts.btn_boost_2, gold.txt_gold });
        Move(layout.tabBoosts, gold.arr_goldUpgrades);
        Move(layout.tabBoosts, new Component[] { cash.txt_upgradeNo, cash.moreUpgrades.transform });
        // The cash upgrade list's parent goes into the scroll view rather than into the tab
        // itself.
        Move(layout.scrollView, new Component[] { cash.listParent.transform });
        Move(layout.tabE, elements.arr_elemRows);
        Move(layout.hudE, elements.arr_txtElements);
        // The canvas moves to the front of the sibling order after all other roots have been
        // created.
        canvas.transform.SetAsFirstSibling();
    }

    static GameObject Root(string name, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        // Every object gets a RectTransform at creation, and a Button gets its Image added before
        // it.
        if (Array.IndexOf(components, typeof(Button)) >= 0)
        {
            go.AddComponent<Image>();
        }
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = Root(name, components);
        // With worldPositionStays false, the new object's local values are kept relative to its
        // parent.
        go.transform.SetParent(parent.transform, false);
        if (Array.IndexOf(components, typeof(Button)) >= 0)
        {
            // Each button gets a "Text" child with a TextMeshProUGUI, so its label has a path such
            // as ".../btn_ok/Text" in the snapshot.
            Child(go, "Text", typeof(TextMeshProUGUI));
        }
        return go;
    }

    static GameObject[] Children(GameObject parent, string name, int count, params Type[] components)
    {
        GameObject[] arr = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Names get an index suffix, e.g. spawnRows_0 to spawnRows_3, matching the names Fill
            // gives array elements.
            arr[i] = Child(parent, name + "_" + i, components);
        }
        return arr;
    }

    /// <summary>
    /// A prefab is kept under an inactive root, so it never wakes; its copies do.
    /// </summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        // Starting the fill at depth 1 gives a prefab one level less of nesting than a scene
        // component.
        GameObject go = Child(p_prefabs, name, components);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is MonoBehaviour)
            {
                Fill(c, 1);
            }
        }
        return go;
    }

    /// <summary>
    /// Fills each empty serialized reference field: a manager that exists already is referenced,
    /// anything else becomes a child named after the field (a blank Sprite or AudioClip for art).
    /// </summary>
    static void Fill(Component c, int depth)
    {
        // Depth bounds the recursion through Make: a scene component is filled at 0, what it makes
        // at 1, and so on; a component reached at depth 5 stays empty, which also ends chains of
        // types that reference each other.
        if (depth > 4)
        {
            return;
        }
        // Walking each type up to MonoBehaviour with DeclaredOnly reaches the private fields of
        // base classes, each exactly once.
        for (Type type = c.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Readonly fields, and private fields without SerializeField, are skipped, as the
                // scene file would not hold them.
                if (field.IsInitOnly || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
                {
                    continue;
                }
                Type ft = field.FieldType;
                // Only arrays of references are filled; arrays of numbers or strings are left
                // alone.
                if (ft.IsArray && IsReference(ft.GetElementType()))
                {
                    Array arr = (Array)field.GetValue(c);
                    if (arr == null)
                    {
                        // A missing array gets 12 slots, so a field arr_icons gets children
                        // arr_icons_0 to arr_icons_11; an existing array keeps its length, and
                        // only its empty slots are filled.
                        arr = Array.CreateInstance(ft.GetElementType(), 12);
                        field.SetValue(c, arr);
                    }
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // Slots already set are kept, so slots assigned in BuildMain before the
                        // fill stay as they were.
                        if (IsNull(arr.GetValue(i)))
                        {
                            arr.SetValue(Make(c.gameObject, field.Name + "_" + i, ft.GetElementType(), depth), i);
                        }
                    }
                }
                else if (IsReference(ft) && IsNull(field.GetValue(c)))
                {
                    // A single field is filled only when empty, so references set in BuildMain are
                    // kept.
                    field.SetValue(c, Make(c.gameObject, field.Name, ft, depth));
                }
            }
        }
    }

    static bool IsReference(Type type)
    {
        // Sprite and AudioClip count as references though they are not components; any other type,
        // lists included, is never filled.
        return typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)
            || type == typeof(Sprite) || type == typeof(AudioClip);
    }

    static bool IsNull(object value)
    {
        // Besides a real null, a Unity object that tests false also counts as empty.
        return value == null || (value is UnityEngine.Object o && !o);
    }

    static object Make(GameObject parent, string name, Type type, int depth)
    {
        if (type == typeof(Sprite))
        {
            // Art becomes a blank asset named after the field, not an object in the scene.
            return new Sprite() { name = name };
        }
        if (type == typeof(AudioClip))
        {
            return new AudioClip() { name = name };
        }
        if (type == typeof(GameObject))
        {
            // A GameObject field gets an empty child and is not filled further.
            return Child(parent, name);
        }
        foreach (Type root in arr_roots)
        {
            if (type == root)
            {
                // A type in arr_roots resolves to the existing root of that name, so every
                // reference to a manager shares the one instance.
                return EngineHost.Find(root.Name).GetComponent(type);
            }
        }
        if (typeof(Transform).IsAssignableFrom(type))
        {
            // A plain Transform field gets a new child's own transform, while other Transform
            // types are added as a component; neither is filled further.
            GameObject child = type == typeof(Transform) ? Child(parent, name) : Child(parent, name, type);
            return child.GetComponent(type);
        }
        GameObject go = Child(parent, name, type);
        Component made = go.GetComponent(type);
        // Any other component gets its own child and is filled one level deeper.
        Fill(made, depth + 1);
        return made;
    }
}
