/*
 * Stands in for the engine and the scene files for the example program. The static constructor
 * hooks SceneManager.sceneLoaded to Build, which makes the objects of Battle, MainMenu or, for any
 * other name, a room, and stores handles to them in static fields that Program reads. Builders
 * give each component its own GameObject and wire private serialized fields by reflection through
 * Set, as a scene file would. NewGame resets the world, seeds randomness and builds the persistent
 * game manager before loading the first room. Frames, FramesUntilScene and PressKey then drive
 * Engine.RunFrame with a fixed step, while Collide and Rows take the place of physics and UI
 * lookups.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds each scene's objects as the scene file would, runs frames, and
/// delivers key presses, collisions and button clicks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each frame advances Time.deltaTime, coroutine waits and Animator times by 0.1 s, so a
    /// one-second wait or animation state takes about ten frames.
    /// </summary>
    public const float FrameTime = 0.1f;

    public class GameManagerScene
    {
        public GameObject gameObject;
        public RoomManager roomManager;
    }

    public class RoomScene
    {
        public UIManager ui;
        public BackpackManager backpack;
        public RectTransform backpackContent;
        public Text detailsTitle, detailsText;
        public ClaimInfoManager claim;
        public Text claimTitle, claimDetails;
        public Image claimIcon;
        public EquipmentChooseManager choose;
        public PlayerSelectionManager selection;
        public RectTransform selectionContent;
        public Text choosableTitle, choosableDetails;
        public GameObject hudUp, hudDown;
        public NoEntranceSignManager gates;
        public ChestManager chest;
        public Animator chestAnimator;
        public GameObject player;
        public SceneLoadScript loader;
    }

    public class BattleScene
    {
        public BattleMainControl main;
        public BattleUIControl ui;
        public Text broadcast, playerHP, enemyHP, playerStatusText, enemyStatusText;
        public GameObject failUI;
        public ToMainMenu toMainMenu;
        public Actor.ActorStatus playerStatus, enemyStatus;
        public AudioSource winMusic, loseMusic;
    }

    public class MainMenuScene
    {
        public SceneLoadScript loader;
        public Exit exit;
        public ToMainMenu toMainMenu;
    }

    /// <summary>
    /// Each is replaced whenever its scene is built, so a handle held from before a load still
    /// points at the old objects.
    /// </summary>
    public static GameManagerScene GameManager;
    public static RoomScene Room;
    public static BattleScene Battle;
    public static MainMenuScene MainMenu;

    static Scenes()
    {
        // Every sceneLoaded event builds the objects of the scene it names.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
    }

    /// <summary>
    /// Starts a game from nothing: the persistent game object, then the first room, which loads
    /// at the end of the next frame.
    /// </summary>
    public static GameManagerScene NewGame(int seed, int room, bool goingBack)
    {
        // This destroys kept objects too and resets SceneManager and the quit flag, so a second
        // NewGame starts from an empty world.
        Engine.ClearWorld();
        Random.InitState(seed);
        // Handles from a previous game are dropped; each is set again when its scene loads.
        Room = null;
        Battle = null;
        MainMenu = null;
        // Built before the room loads, so the room's scripts can reach RoomManager, PlayerData and
        // the other components on the persistent object.
        GameManager = BuildGameManager();
        GameManager.roomManager.CurrentRoom = room;
        GameManager.roomManager.GoingBack = goingBack;
        SceneManager.LoadScene("Room" + room);
        // The first frame wakes the game manager's components and ends with the room loaded. The
        // second gives the room's new objects Awake, Start and their first Update.
        Frames(2);
        return GameManager;
    }

    public static GameManagerScene BuildGameManager()
    {
        GameObject gameObject = new GameObject("GameManager");
        gameObject.AddComponent<RoomMusic>();
        // Only RoomManager is kept on the handle; Program reaches PlayerData and EnemyData through
        // their Instance properties.
        GameManagerScene scene = new GameManagerScene { gameObject = gameObject, roomManager = gameObject.AddComponent<RoomManager>() };
        gameObject.AddComponent<PlayerData>();
        gameObject.AddComponent<EnemyData>();
        gameObject.AddComponent<ItemSpritesManager>();
        return scene;
    }

    private static void Build(string sceneName)
    {
        // Any name other than Battle and MainMenu builds a room, so every RoomN scene gets the
        // same layout.
        if (sceneName == "Battle")
        {
            Battle = BuildBattle();
        }
        else if (sceneName == "MainMenu")
        {
            MainMenu = BuildMainMenu();
        }
        else
        {
            Room = BuildRoom();
        }
    }

    public static RoomScene BuildRoom()
    {
        RoomScene room = new RoomScene();

        // Each Add makes its own GameObject, so showing or hiding one panel leaves the others as
        // they are.
        room.backpack = Add<BackpackManager>("Backpack");
        room.backpackContent = Add<RectTransform>("BackpackContent");
        BackpackDetailsManager details = Add<BackpackDetailsManager>("BackpackDetails");
        room.detailsTitle = Add<Text>("DetailsTitle");
        room.detailsText = Add<Text>("DetailsText");
        Set(details, "title", room.detailsTitle);
        Set(details, "details", room.detailsText);
        // The prefab is a live row object. It carries the Image that SetInfo fills with the icon,
        // and since it has no parent, Rows never counts it.
        Set(room.backpack, "itemPrefab", Row<BackpackItem>("BackpackItem"));
        Set(room.backpack, "contentPanel", room.backpackContent);
        Set(room.backpack, "backpackDetailsManager", details);

        room.claim = Add<ClaimInfoManager>("ClaimInfo");
        room.claimTitle = Add<Text>("ClaimTitle");
        room.claimDetails = Add<Text>("ClaimDetails");
        room.claimIcon = Add<Image>("ClaimIcon");
        Set(room.claim, "title", room.claimTitle);
        Set(room.claim, "details", room.claimDetails);
        Set(room.claim, "icon", room.claimIcon);

        room.choose = Add<EquipmentChooseManager>("EquipmentChoose");
        room.selection = Add<PlayerSelectionManager>("PlayerSelection");
        room.selectionContent = Add<RectTransform>("SelectionContent");
        BackpackChoosableDetailManager choosableDetails = Add<BackpackChoosableDetailManager>("ChoosableDetails");
        room.choosableTitle = Add<Text>("ChoosableTitle");
        room.choosableDetails = Add<Text>("ChoosableText");
        Set(choosableDetails, "title", room.choosableTitle);
        Set(choosableDetails, "details", room.choosableDetails);
        Set(room.selection, "itemPrefab", Row<BackpackItemChoosable>("BackpackItemChoosable"));
        Set(room.selection, "contentPanel", room.selectionContent);
        Set(room.selection, "backpackChoosableDetailManager", choosableDetails);
        Set(room.choose, "playerSelectionManager", room.selection);

        HUDManager hud = Add<HUDManager>("HUD");
        // The up arrow starts shown and the down arrow hidden; HUDManager.ChangeDirection swaps
        // them.
        room.hudUp = new GameObject("UpArrow");
        room.hudDown = new GameObject("DownArrow");
        room.hudDown.SetActive(false);
        Set(hud, "upArrow", room.hudUp);
        Set(hud, "downArrow", room.hudDown);

        room.ui = Add<UIManager>("UI");
        Set(room.ui, "backpackManager", room.backpack);
        Set(room.ui, "claimInfoManager", room.claim);
        Set(room.ui, "equipmentChooseManager", room.choose);
        Set(room.ui, "mHUDManager", hud);

        room.gates = Add<NoEntranceSignManager>("NoEntranceSigns");
        // Both sign tilemaps start with active GameObjects, which PrintGates reports as blocked.
        room.gates.noEntranceUp = Add<Tilemap>("NoEntranceUp");
        room.gates.noEntranceDown = Add<Tilemap>("NoEntranceDown");

        room.chest = Add<ChestManager>("Chest");
        // This Animator holds the dead flag that Program reads after a won battle.
        room.chestAnimator = room.chest.gameObject.AddComponent<Animator>();
        // mUIManager is public, so it is assigned directly rather than through Set.
        room.chest.mUIManager = room.ui;
        room.player = new GameObject("Player");
        // Each scene gets its own loader, with a crossfade Animator already playing CrossfadeIn
        // from time zero.
        room.loader = Loader();
        return room;
    }

    public static BattleScene BuildBattle()
    {
        BattleScene battle = new BattleScene();
        // All four audio sources sit on one object, so GetComponent<AudioSource> there would
        // return the hit sound, which is added first.
        GameObject mainControl = new GameObject("MainControl");
        battle.ui = mainControl.AddComponent<BattleUIControl>();
        battle.main = mainControl.AddComponent<BattleMainControl>();
        battle.main.hitMusic = mainControl.AddComponent<AudioSource>();
        battle.main.dodgeMusic = mainControl.AddComponent<AudioSource>();
        // The win and lose sources are also kept on the handle, so the host can check isPlaying.
        battle.winMusic = battle.main.winMusic = mainControl.AddComponent<AudioSource>();
        battle.loseMusic = battle.main.loseMusic = mainControl.AddComponent<AudioSource>();
        battle.main.SceneLoadScript = Loader();
        battle.main.uiControl = battle.ui;

        battle.main.playerInstance = Fighter("Player");
        battle.main.enemyInstance = Fighter("Enemy");
        // GetComponent finds the ActorStatus that Fighter added, so the main control and the
        // handle share one status per fighter.
        battle.playerStatus = battle.main.playerStatus = battle.main.playerInstance.GetComponent<Actor.ActorStatus>();
        battle.enemyStatus = battle.main.enemyStatus = battle.main.enemyInstance.GetComponent<Actor.ActorStatus>();

        battle.ui.playerHPSlider = Add<Slider>("PlayerHPSlider");
        battle.ui.enemyHPSlider = Add<Slider>("EnemyHPSlider");
        battle.playerHP = battle.ui.playerHPText = Add<Text>("PlayerHPText");
        battle.enemyHP = battle.ui.enemyHPText = Add<Text>("EnemyHPText");
        battle.broadcast = battle.ui.broadcast = Add<Text>("Broadcast");
        battle.playerStatusText = battle.ui.playerStatusText = Add<Text>("PlayerStatusText");
        battle.enemyStatusText = battle.ui.enemyStatusText = Add<Text>("EnemyStatusText");
        // Starts hidden; Program's battle loop stops once it becomes active.
        battle.failUI = battle.ui.failUI = new GameObject("FailUI");
        battle.failUI.SetActive(false);
        battle.toMainMenu = Add<ToMainMenu>("MainMenuButton");
        // The main-menu button shares the battle's loader rather than getting its own.
        battle.toMainMenu.SceneLoadScript = battle.main.SceneLoadScript;
        return battle;
    }

    public static MainMenuScene BuildMainMenu()
    {
        MainMenuScene menu = new MainMenuScene { loader = Loader() };
        menu.exit = Add<Exit>("ExitButton");
        menu.toMainMenu = Add<ToMainMenu>("MainMenuButton");
        menu.toMainMenu.SceneLoadScript = menu.loader;
        return menu;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(FrameTime);
        }
    }

    /// <summary>
    /// Runs frames until the named scene is loaded and started, or the frames run out.
    /// </summary>
    public static bool FramesUntilScene(string sceneName, int most)
    {
        // Stops as soon as the active scene has the name, then runs one more frame so its objects
        // have had Awake and Start. With most = 20 that is at most 21 frames, and false means the
        // scene never became active.
        for (int i = 0; i < most && SceneManager.GetActiveScene().name != sceneName; i++)
        {
            Engine.RunFrame(FrameTime);
        }
        Engine.RunFrame(FrameTime);
        return SceneManager.GetActiveScene().name == sceneName;
    }

    public static void PressKey(KeyCode key)
    {
        // The key sits in keysDown during this one frame and is cleared at its end.
        Engine.PressKey(key);
        Engine.RunFrame(FrameTime);
    }

    /// <summary>
    /// As the physics engine does, tells the touched object what touched it.
    /// </summary>
    public static void Collide(GameObject touched, GameObject other)
    {
        // Bypasses physics: the message goes straight to the MonoBehaviours on the touched object.
        // If none has an OnCollisionEnter2D taking one argument, Engine logs an error instead of
        // throwing.
        touched.SendMessage("OnCollisionEnter2D", new Collision2D(other), SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// The rows under a list's content panel.
    /// </summary>
    public static List<T> Rows<T>(RectTransform contentPanel) where T : BackpackItem
    {
        List<T> rows = new List<T>();
        // Scans every live component of type T and keeps only direct children of the panel, in the
        // order the objects were created.
        foreach (T row in Object.FindObjectsOfType<T>())
        {
            if (row.transform.parent == contentPanel)
            {
                rows.Add(row);
            }
        }
        return rows;
    }

    public static T Add<T>(string objectName) where T : Component
    {
        return new GameObject(objectName).AddComponent<T>();
    }

    /// <summary>
    /// Sets a field, private [SerializeField] ones too, as the engine's deserializer does.
    /// </summary>
    public static void Set(object component, string field, object value)
    {
        // GetField with these flags does not see private fields declared on a base class. Such a
        // field, or a wrong name, gives null and the call throws NullReferenceException. A value
        // of the wrong type makes SetValue throw ArgumentException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    private static T Row<T>(string objectName) where T : BackpackItem
    {
        T row = Add<T>(objectName);
        row.gameObject.AddComponent<Image>();
        return row;
    }

    private static GameObject Fighter(string objectName)
    {
        GameObject fighter = new GameObject(objectName);
        // BuildBattle reads this ActorStatus back as the fighter's status.
        fighter.AddComponent<Actor.ActorStatus>();
        fighter.AddComponent<ActorAttack>();
        fighter.AddComponent<Animator>();
        return fighter;
    }

    private static SceneLoadScript Loader()
    {
        SceneLoadScript loader = Add<SceneLoadScript>("SceneLoader");
        loader.crossfade = Add<Animator>("Crossfade");
        loader.crossfade.Play("CrossfadeIn");
        return loader;
    }
}
