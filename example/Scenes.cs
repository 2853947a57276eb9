/*
 * Both builders load their scene first, which drops every object and pending call of the scene
 * before, then add the shared objects and that scene's tree. Every object joins the scene as soon
 * as it is made. AddComponent runs a script's Awake and OnEnable before the fields are set here,
 * so a script first sees those fields in Start, on the next Host.Step. Fill runs after a script's
 * fields are set by hand and creates only those still null.
 */
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that each scene holds, with the game's scripts attached and their
/// fields set, as the engine would load them from the scene files (which are not written). Each
/// builder first loads its scene, so the scene before it is unloaded.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The menu scene's scripts, all on the one MenuManager object.
    /// </summary>
    public class Menu
    {
        public SceneManagetScriptLB Manager;
        public MainMenuScriptNew Main;
        public MainMenuSetting Setting;
        public MainMenuAnimationScript Pictures;
        public LevelSelectionScript Levels;
    }

    /// <summary>
    /// The level scene's scripts: the first five on GameManager, Player on the player object and
    /// Target on its own object.
    /// </summary>
    public class Level
    {
        public SceneManagetScript Manager;
        public ObjectiveDialogScript Objective;
        public GameplayScript Gameplay;
        public GameControls Controls;
        public PauseMenuScript Pause;
        public SpecialTaskScript Player;
        public TargetScript Target;
    }

    /// <summary>
    /// An inactive object also hides its children, since activeInHierarchy checks each parent.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    public static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true)
    {
        // Names count from 1: Many("lock", 10) gives "lock 1" to "lock 10", so index i holds
        // number i + 1.
        return Enumerable.Range(1, count).Select(i => Make(name + " " + i, parent, active)).ToArray();
    }

    /// <summary>Sets each GameObject field of the script that the scene left empty to a new object of its name under parent.</summary>
    public static void Fill(MonoBehaviour script, GameObject parent)
    {
        // GetFields() returns public fields, static ones included, and the filter keeps only
        // fields typed exactly GameObject, so GameObject[] fields are left alone and a field
        // already set is kept.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
            if (field.GetValue(script) == null)
                field.SetValue(script, Make(field.Name, parent));
    }

    /// <summary>What both scenes hold: the click sound, the loading image (off) and the ad caller.</summary>
    public static void Common()
    {
        Make("buttonclick").AddComponent<AudioSource>();
        Make("Loading").AddComponent<Image>().enabled = false;
        Make("Ads").AddComponent<AdsCalling>();
    }

    /// <summary>A trigger collider tagged tag.</summary>
    public static Collider Trigger(string tag)
    {
        GameObject trigger = Make(tag);
        trigger.tag = tag;
        return trigger.AddComponent<Collider>();
    }

    /// <summary>Delivers OnTriggerEnter to obj from a trigger tagged tag, as the engine's physics would when obj enters it.</summary>
    public static void Enter(GameObject obj, string tag)
    {
        // Every script on obj that has an OnTriggerEnter method gets the new collider; scripts
        // without one are skipped.
        obj.SendMessage("OnTriggerEnter", Trigger(tag));
    }

    /// <summary>The menu scene, "Selection MLB".</summary>
    public static Menu BuildMenu()
    {
        // Must come first: LoadLevel clears the host's objects and pending calls, so anything made
        // before it would be gone.
        Application.LoadLevel("Selection MLB");
        Common();
        GameObject canvas = Make("Canvas");
        GameObject manager = Make("MenuManager");
        Menu menu = new Menu();

        menu.Main = manager.AddComponent<MainMenuScriptNew>();
        menu.Main.MainMenu = Make("MainMenu", canvas);
        menu.Main.levelSelection = Make("levelSelection", canvas);
        menu.Main.sound = Make("sound");
        menu.Main.FadeImage = Make("FadeImage", canvas).AddComponent<Image>();
        // Runs after the hand-set fields, so only the rest, such as MainMenuButtons and the two
        // dialogs, are made under canvas.
        Fill(menu.Main, canvas);
        // Moved under MainMenu so that hiding MainMenu hides the buttons too.
        menu.Main.MainMenuButtons.transform.parent = menu.Main.MainMenu.transform;
        menu.Main.MainButtons = menu.Main.MainMenuButtons.AddComponent<Animator>();
        menu.Main.rate = menu.Main.RateUsDialog.AddComponent<Animator>();
        menu.Main.exit = menu.Main.ExitDialog.AddComponent<Animator>();

        menu.Manager = manager.AddComponent<SceneManagetScriptLB>();
        // The same objects as Main's, so when either script shows or hides a panel, both see the
        // change.
        menu.Manager.MainMenu = menu.Main.MainMenu;
        menu.Manager.levelSelection = menu.Main.levelSelection;

        menu.Setting = manager.AddComponent<MainMenuSetting>();
        menu.Setting.mainmenu = menu.Main.MainMenu;
        menu.Setting.sound = menu.Main.sound;
        // Starts hidden; Fill then puts the script's other empty objects under it, hidden with it,
        // while mainmenu and sound keep the shared ones.
        menu.Setting.setting = Make("setting", canvas, false);
        Fill(menu.Setting, menu.Setting.setting);

        menu.Pictures = manager.AddComponent<MainMenuAnimationScript>();
        Fill(menu.Pictures, menu.Main.MainMenu);

        menu.Levels = manager.AddComponent<LevelSelectionScript>();
        menu.Levels.MainMenu = menu.Main.MainMenu;
        menu.Levels.levelSelection = menu.Main.levelSelection;
        // Ten of each under levelSelection, with index i for level i + 1, all hidden whenever
        // levelSelection is.
        menu.Levels.locks = Many("lock", 10, menu.Levels.levelSelection);
        menu.Levels.LVL = Many("LVL", 10, menu.Levels.levelSelection);
        menu.Levels.BackLvls = Many("BackLvl", 10, menu.Levels.levelSelection);
        menu.Levels.playbtn = Make("playbtn", menu.Levels.levelSelection);
        return menu;
    }

    /// <summary>The level scene, "Virtual Levels", with the player (tagged ThirdPerson) and its story objects.</summary>
    public static Level BuildLevel()
    {
        Application.LoadLevel("Virtual Levels");
        Common();
        GameObject canvas = Make("Canvas");
        GameObject manager = Make("GameManager");
        Level level = new Level();

        level.Manager = manager.AddComponent<SceneManagetScript>();
        level.Manager.levels = Many("Level", 10);
        level.Manager.LevelNoText = Make("LevelNoText", canvas).AddComponent<Text>();
        level.Manager.ObjectiveText = Make("ObjectiveText", canvas).AddComponent<Text>();

        level.Gameplay = manager.AddComponent<GameplayScript>();
        level.Gameplay.GameButtons = Make("GameButtons", canvas);
        level.Gameplay.LevelCompletePanel = Make("LevelCompletePanel", canvas, false);

        level.Controls = manager.AddComponent<GameControls>();
        // Five stages, all hidden; GameControls.SwitchF shows Conditions[ConditionNo - 1], so
        // ConditionNo must be 1 to 5.
        level.Controls.Conditions = Many("Condition", 5, null, false);

        level.Objective = manager.AddComponent<ObjectiveDialogScript>();
        level.Objective.ObjectiveDialog = Make("ObjectiveDialog", canvas);
        level.Objective.obj = level.Objective.ObjectiveDialog.AddComponent<Animator>();

        level.Pause = manager.AddComponent<PauseMenuScript>();
        level.Pause.PauseDialog = Make("PauseDialog", canvas, false);
        level.Pause.pause = level.Pause.PauseDialog.AddComponent<Animator>();

        GameObject player = Make("Player");
        player.tag = "ThirdPerson";
        player.AddComponent<Rigidbody>();
        // Made in this order, so GetChild(0) is Body and GetChild(1) is Controls.
        Make("Body", player);
        Make("Controls", player);
        level.Player = player.AddComponent<SpecialTaskScript>();
        level.Player.Questions = Make("Questions", canvas);
        // Three hidden questions kept in no field; they are reached only as children of Questions.
        Many("Question", 3, level.Player.Questions, false);
        level.Player.ListOfAssets = Many("Asset", 15);
        foreach (GameObject asset in level.Player.ListOfAssets)
        {
            asset.AddComponent<Animator>();
            asset.AddComponent<Rigidbody>();
            asset.AddComponent<Image>().enabled = false;
            // Disabled, so the host runs neither its Start nor its Update until a script enables
            // it.
            asset.AddComponent<splineMove>().enabled = false;
            Make(asset.name + " body", asset);
        }

        level.Target = Make("Target").AddComponent<TargetScript>();
        // Placed under GameButtons, so hiding the game buttons also hides it.
        level.Target.PickButton = Make("PickButton", level.Gameplay.GameButtons);
        return level;
    }
}
