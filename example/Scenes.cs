// The example's share of Unity's part: the assets, the kept objects and the scenes, built by
// name with the project's own components. Sprites, clips and the font are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using BeatEmUpTemplate;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order of this array fixes the character IDs. PlayerFeatures, PlayerSprites, Players and
    /// AIPlayers are all built in this order, so ID 1 means the second entry of each.
    /// </summary>
    static readonly string[] Characters = { "Kenji", "Aylin", "Bora" };

    public static void Start(string firstScene)
    {
        // The builder is installed before any scene loads, so every later LoadScene builds its
        // content through Build.
        Host.SceneBuilder = Build;
        Host.Build(() =>
        {
            RegisterAssets();
            CreateKeptObjects();
        });
        // The first scene is loaded and two frames are run, so it is already running when Start
        // returns.
        SceneManager.LoadScene(firstScene);
        Host.Run(2);
    }

    static void RegisterAssets()
    {
        GameSettings settings = new GameSettings { name = "GameSettings" };
        // Entry i is the stats of character i; ID 1 gets power 14, walk 2 and jump 4.
        settings.PlayerFeatures = new List<PlayerFeature>
        {
            new PlayerFeature { power = 10, walk = 3, jump = 5 },
            new PlayerFeature { power = 14, walk = 2, jump = 4 },
            new PlayerFeature { power = 8, walk = 4, jump = 6 }
        };
        settings.PlayerSprites = Characters.Select(c => new Sprite { name = c }).ToArray();
        // Player prefabs carry no sprite. The AI prefab for each character is named with the
        // prefix AI_ and carries that character's sprite, so AIPlayers[i] matches
        // PlayerSprites[i].
        settings.Players = Characters.Select(c => Fighter(c, null)).ToArray();
        settings.AIPlayers = settings.PlayerSprites.Select(s => Fighter("AI_" + s.name, s)).ToArray();
        Host.RegisterAsset("GameSettings", settings);
        Host.RegisterAsset("Antonio-Regular", new Font { name = "Antonio-Regular" });
    }

    /// <summary>
    /// Every fighter gets a Rigidbody and a HealthSystem. A sprite makes it an AI with EnemyAI;
    /// null makes it a player with PlayerMovement, PlayerCombat and NetworkPlayerOptions. Each
    /// fighter is registered as an asset under Prefabs/ plus its name.
    /// </summary>
    static GameObject Fighter(string name, Sprite aiSprite)
    {
        GameObject fighter = new GameObject(name);
        fighter.AddComponent<Rigidbody>();
        fighter.AddComponent<HealthSystem>();
        if (aiSprite != null)
        {
            fighter.AddComponent<EnemyAI>()._sprite = aiSprite;
        }
        else
        {
            fighter.AddComponent<PlayerMovement>();
            fighter.AddComponent<PlayerCombat>();
            fighter.AddComponent<NetworkPlayerOptions>();
        }
        Host.RegisterAsset("Prefabs/" + name, fighter);
        return fighter;
    }

    static void CreateKeptObjects()
    {
        MusicObject();
        // Passing a component to DontDestroyOnLoad keeps its whole GameObject across scene loads,
        // here for AdsManager and AudioPlayer.
        Object.DontDestroyOnLoad(Child("AdsManager", null).AddComponent<AdsManager>());
        AudioPlayer player = Child("AudioPlayer", null).AddComponent<AudioPlayer>();
        // Effects and music are found by these four clip names. Any other name gives a null clip.
        player.AudioClips = new[] { "punch", "fire", "theme", "battle" }.Select(c => new AudioClip { name = c }).ToArray();
        // playMusic uses this second AudioSource on the same object, apart from the per-effect
        // sources.
        player.MusicSource = player.gameObject.AddComponent<AudioSource>();
        Object.DontDestroyOnLoad(player);
    }

    /// <summary>
    /// The music object is not kept across loads. It is made once at startup and again each time
    /// the Menu is built.
    /// </summary>
    static void MusicObject()
    {
        GameObject music = Child("BackgroundMusic", null);
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "theme" };
        music.AddComponent<BackgroundMusic>();
    }

    /// <summary>
    /// Menu and scene names starting with Level get content. Any other name is loaded with nothing
    /// built.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Menu")
        {
            BuildMenu();
        }
        else if (scene.StartsWith("Level"))
        {
            BuildLevel();
        }
    }

    static void BuildMenu()
    {
        GameObject canvas = Child("Canvas", null);
        GameObject cards = Child("Cards", canvas);
        foreach (string character in Characters)
        {
            // Each character card nests Stats, then Bars, then one Slider for each stat, named
            // after the character and the stat, such as KenjiPower.
            GameObject stats = Child("Stats", Child(character, cards));
            stats.AddComponent<CharacterStats>();
            GameObject bars = Child("Bars", stats);
            foreach (string bar in new[] { "Power", "Walk", "Jump" })
            {
                UI<Slider>(character + bar, bars);
            }
        }
        // The shop panel starts hidden. PurchaseSystem.Start shows it when ShowOnStart is set.
        PurchaseSystem shop = Child("Shop", canvas).AddComponent<PurchaseSystem>();
        shop.ShopPanel = Child("ShopPanel", shop.gameObject);
        shop.ShopPanel.SetActive(false);
        MusicObject();
    }

    static void BuildLevel()
    {
        GameObject canvas = Child("Canvas", null);
        // The GameManager gets direct references to everything built below, so its fields are
        // filled before the scene starts.
        GameManager gm = Child("GameManager", null).AddComponent<GameManager>();

        gm.PauseMenu = Child("PauseMenu", canvas);
        gm.PauseArea = Child("PauseArea", gm.PauseMenu);
        gm.Pause_SettingsArea = Child("Pause_SettingsArea", gm.PauseMenu);
        gm.Settings_MusicImage = UI<Image>("Music", gm.Pause_SettingsArea);
        gm.Settings_MusicText = UI<Text>("MusicLabel", gm.Settings_MusicImage.gameObject);
        gm.Settings_SoundImage = UI<Image>("Sound", gm.Pause_SettingsArea);
        gm.Settings_SoundText = UI<Text>("SoundLabel", gm.Settings_SoundImage.gameObject);
        gm.Settings_VibrationImage = UI<Image>("Vibration", gm.Pause_SettingsArea);
        gm.Settings_VibrationText = UI<Text>("VibrationLabel", gm.Settings_VibrationImage.gameObject);

        gm.Loading = Child("Loading", canvas);
        gm.PauseButton = ButtonObject("PauseButton", canvas).gameObject;
        gm.NextLevelDialog = Child("NextLevelDialog", canvas);
        // Only these two dialogs are built inactive; the other panels under Canvas start active.
        gm.NextLevelDialog.SetActive(false);
        gm.LevelCompletedDialog = Child("LevelCompletedDialog", canvas);
        gm.LevelCompletedDialog.SetActive(false);
        gm.TouchScreenControl = Child("TouchScreenControl", canvas);

        gm.HUD = Child("HUD", canvas);
        GameObject playerBar = Child("PlayerHealthBar", gm.HUD);
        // Slider and HealthBar share an object because HealthBar.SetFull reads the Slider from its
        // own GameObject.
        playerBar.AddComponent<Slider>();
        playerBar.AddComponent<HealthBar>();
        gm.PlayerImage = UI<Image>("PlayerImage", playerBar);
        gm.PlayerNickText = UI<Text>("PlayerNick", playerBar);
        GameObject opponentBar = Child("OpponentHealthBar", gm.HUD);
        opponentBar.AddComponent<Slider>();
        opponentBar.AddComponent<HealthBar>();
        gm.OpponentImage = UI<Image>("OpponentImage", opponentBar);
        // The opponent's portrait starts both disabled and inactive.
        gm.OpponentImage.enabled = false;
        gm.OpponentImage.gameObject.SetActive(false);
        gm.OpponentNickText = UI<Text>("OpponentNick", opponentBar);

        gm.GameOver = Child("GameOver", canvas);
        gm.GameOver_Overed = ButtonObject("GameOver_Overed", gm.GameOver).gameObject;
        gm.GameOver_Heart = Child("GameOver_Heart", gm.GameOver);
        gm.HeartCountDownText = UI<Text>("HeartCountDown", gm.GameOver_Heart);

        // Duel spawn points sit at x -5 and x 5, on either side of the origin.
        gm.SpawnPositionLeft = Child("SpawnPositionLeft", null).transform;
        gm.SpawnPositionLeft.position = new Vector3(-5, 0, 0);
        gm.SpawnPositionRight = Child("SpawnPositionRight", null).transform;
        gm.SpawnPositionRight.position = new Vector3(5, 0, 0);

        gm.OpponentLeaved = Child("OpponentLeaved", canvas);
        gm.ServerDisconnected = Child("ServerDisconnected", canvas);
        gm.MPGameOver = Child("MPGameOver", canvas);
        gm.MPGameOver_Title = UI<Text>("Title", gm.MPGameOver);
        gm.MPGameOver_Body = UI<Text>("Body", gm.MPGameOver);
        gm.FightAgainButton = ButtonObject("FightAgainButton", gm.MPGameOver);
        gm.WaitingDialog = Child("WaitingDialog", canvas);
        gm.WaitingDialogTitle = UI<Text>("Title", gm.WaitingDialog);
        gm.WaitingDialogSecondsText = UI<Text>("Seconds", gm.WaitingDialog);
        gm.ErrorDialog = Child("ErrorDialog", canvas);
        gm.DialogTitle = UI<Text>("Title", gm.ErrorDialog);
        gm.ErrorDialog_Body = UI<Text>("Body", gm.ErrorDialog);
        gm.FightAgainDialog = Child("FightAgainDialog", canvas);
        GameObject panel = Child("Panel", gm.FightAgainDialog);
        // The title and the Yes and No buttons of this dialog are not stored in any GameManager
        // field.
        UI<Text>("Title", panel).text = "Your opponent wants to fight again";
        ButtonObject("Yes", panel);
        ButtonObject("No", panel);
        gm.MPExitButton = ButtonObject("MPExitButton", canvas).gameObject;
        gm.MPExitDialog = Child("MPExitDialog", canvas);

        // The camera sits at z -10, and CameraFollow.Positioner keeps that z while following.
        GameObject cam = Child("Main Camera", null);
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<CameraFollow>();
        cam.AddComponent<CamSlowMotionDelay>();

        // The solo player spawns at x -3 through PlayerSpawnPoint.Start.
        Child("PlayerSpawnPoint", null).AddComponent<PlayerSpawnPoint>().transform.position = new Vector3(-3, 0, 0);
        // One enemy is copied from the first AI prefab, placed at x 4 under EnemyWaveSystem, and
        // given a random name.
        GameObject enemy = Object.Instantiate(GameSettings.instance.AIPlayers[0]);
        enemy.name = "Enemy";
        enemy.transform.SetParent(Child("EnemyWaveSystem", null).transform);
        enemy.transform.position = new Vector3(4, 0, 0);
        enemy.GetComponent<EnemyAI>().PickRandomName();

        // Plays the fire clip when the torch starts.
        Child("Torch", null).AddComponent<PlaySFXOnStart>().sfx = "fire";

        // Four colliders of different kinds sit under Environment, beside the DeleteElements that
        // the deletecolliders command switches on.
        GameObject environment = Child("Environment", null);
        environment.AddComponent<DeleteElements>();
        Child("Ground", environment).AddComponent<BoxCollider>();
        Child("Pillar", environment).AddComponent<CapsuleCollider>();
        Child("Rock", environment).AddComponent<MeshCollider>();
        Child("Ball", environment).AddComponent<SphereCollider>();
    }

    /// <summary>
    /// A null parent leaves the new object at the root of the scene.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static T UI<T>(string name, GameObject parent) where T : Component, new()
    {
        return Child(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Each button gets a ButtonPressEffect and a child Text named Label that shows the button's
    /// name.
    /// </summary>
    static Button ButtonObject(string name, GameObject parent)
    {
        Button button = UI<Button>(name, parent);
        button.gameObject.AddComponent<ButtonPressEffect>();
        UI<Text>("Label", button.gameObject).text = name;
        return button;
    }
}
