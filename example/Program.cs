// The example: plays Unity's part for the game's scripts. It builds the assets and scenes
// (Scenes), runs the frames and turns typed commands into the clicks and events of a player.
// Options: --nick NAME, --character ID, --port PORT (of the game server), --editor.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    // Interactive runs pace the frames in real time; tests run them at once.
    public static bool RealTime = false;

    public static void Main(string[] args)
    {
        RealTime = true;
        string port = null;
        // Each option reads the word after it through ++i, so values are skipped as options.
        // Unknown words are ignored.
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--nick":
                    // Client_Connect later sends this stored Nick in its Login line.
                    PlayerPrefs.SetString("Nick", args[++i]);
                    break;
                case "--character":
                    // This ID indexes GameSettings.Players and PlayerFeatures when the solo player
                    // spawns, and goes into the Login line.
                    GameManager.SelectedCharacterID = int.Parse(args[++i]);
                    break;
                case "--port":
                    port = args[++i];
                    break;
                case "--editor":
                    Host.Editor = true;
                    break;
            }
        }
        Scenes.Start("Menu");
        if (port != null)
        {
            // The port is applied only after Scenes.Start, which registers the asset that
            // GameSettings.instance looks up by name.
            GameSettings.instance.ServerPort = int.Parse(port);
        }
        Console.WriteLine("Commands: scene NAME, click EVENT, video, press NAME, release NAME, wait SECONDS, gameover me|opponent, " +
            "slowmo SECONDS, sfx NAME, music NAME, deletecolliders, show, quit");
        string line;
        // The loop ends at end of input or when Command returns false for quit.
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
        // Dispose(false) marks the player disconnected and, if a Network_Manager exists, closes
        // its socket and destroys it.
        Network_Manager.Dispose(false);
    }

    public static bool Command(string line)
    {
        // Splitting into at most two parts keeps everything after the first space as one argument,
        // so "press Left Button" looks up "Left Button". An empty line gives an empty command,
        // which is reported as unknown.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        GameManager gm = GameManager.instance;
        switch (words[0])
        {
            case "scene":
                // As the menu's level buttons do: a scene chosen by name is played solo.
                GameManager.isOnline = GameManager.isOnlineWithAI = false;
                SceneManager.LoadScene(arg);
                break;
            case "click":
                gm.OnClickButon(arg);
                break;
            case "video":
                gm.OnClickWatchVideo();
                break;
            case "press":
                // Every pointer-down handler on the named object and its children gets a fresh,
                // empty PointerEventData.
                foreach (IPointerDownHandler handler in GameObject.Find(arg).GetComponentsInChildren<IPointerDownHandler>())
                {
                    handler.OnPointerDown(new PointerEventData());
                }
                break;
            case "release":
                foreach (IPointerUpHandler handler in GameObject.Find(arg).GetComponentsInChildren<IPointerUpHandler>())
                {
                    handler.OnPointerUp(new PointerEventData());
                }
                break;
            case "wait":
                // The seconds are turned into whole frames and the fraction is dropped: with a
                // step of 0.25, "wait 1.1" runs 4 frames. The early return skips the two extra
                // frames the other commands run.
                for (int frames = (int)(float.Parse(arg) / Host.Step); frames > 0; frames--)
                {
                    Host.Run(1);
                    if (RealTime)
                    {
                        Thread.Sleep((int)(Host.Step * 1000));
                    }
                }
                return true;
            case "gameover":
                // The fight stops, and the game learns who died.
                gm.OnlineAI_IsDeadMyPlayer = arg == "me";
                // Every EnemyAI is disabled before OnGameOvered.
                foreach (EnemyAI enemy in Object.FindObjectsOfType<EnemyAI>())
                {
                    enemy.enabled = false;
                }
                gm.OnGameOvered();
                break;
            case "slowmo":
                // Acts on the first CamSlowMotionDelay found, with the delay given in seconds.
                Object.FindObjectsOfType<CamSlowMotionDelay>()[0].StartSlowMotionDelay(float.Parse(arg));
                break;
            case "sfx":
                GlobalAudioPlayer.PlaySFX(arg);
                break;
            case "music":
                GlobalAudioPlayer.PlayMusic(arg);
                break;
            case "deletecolliders":
                // Sets the flag on the first DeleteElements found, then calls Host.DrawGizmos
                // before the usual two frames.
                Object.FindObjectsOfType<DeleteElements>()[0].DeleteAllColliders = true;
                Host.DrawGizmos();
                break;
            case "show":
                // Show returns without running frames, so it reports the state as the last command
                // left it.
                Show();
                return true;
            case "quit":
                // False ends the input loop in Main.
                return false;
            default:
                Console.WriteLine("Unknown command: " + line);
                return true;
        }
        // A scene that the command loads is built at the end of the first frame and started in the next.
        Host.Run(2);
        return true;
    }

    /// <summary>
    /// Prints a text snapshot of the running game: scene, time scale and tickets; the music source;
    /// GameManager's active panels and visible texts, found by reflection; the fighters; sliders;
    /// collider count; playing sounds; and buttons whose scale is not 1.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale + ", tickets " +
            SecurityPlayerPrefs.GetInt("Ticket", null));
        // Without a BackgroundMusic instance, music is null and the music line is left out.
        AudioSource music = BackgroundMusic.instance ? BackgroundMusic.instance.GetComponent<AudioSource>() : null;
        if (music)
        {
            Console.WriteLine("music volume " + music.volume + (music.mute ? ", muted" : "") + (music.enabled ? "" : ", off"));
        }
        GameManager gm = GameManager.instance;
        if (gm)
        {
            // GetFields() returns the public fields. A field counts as open when it holds a
            // GameObject that is active in the hierarchy and has a parent, so root objects are
            // never listed.
            FieldInfo[] fields = typeof(GameManager).GetFields();
            Console.WriteLine("open: " + string.Join(", ", fields.Where(f => f.GetValue(gm) is GameObject go && go.activeInHierarchy && go.transform.parent != null).Select(f => f.Name)));
            // Each public Text field whose object is active in the hierarchy is printed with its
            // current text.
            foreach (FieldInfo field in fields.Where(f => f.GetValue(gm) is Text text && text.gameObject.activeInHierarchy))
            {
                Console.WriteLine("  " + field.Name + ": " + ((Text)field.GetValue(gm)).text);
            }
            Console.WriteLine("  PlayerImage: " + gm.PlayerImage.sprite?.name + ", OpponentImage: " + gm.OpponentImage.sprite?.name);
        }
        foreach (HealthSystem fighter in Object.FindObjectsOfType<HealthSystem>())
        {
            PlayerMovement movement = fighter.GetComponent<PlayerMovement>();
            EnemyAI ai = fighter.GetComponent<EnemyAI>();
            // A fighter with EnemyAI is shown by its enemyName, facing and enabled state. Any
            // other fighter uses its object name and its PlayerMovement. ", local" appears only
            // when a PlayerMovement with isLocalPlayer set is present.
            Console.WriteLine("fighter " + (ai ? ai.enemyName : fighter.name) + " at x " + fighter.transform.position.x + ", facing " +
                (ai ? ai.currentDirection : movement.currentDirection) + (movement && movement.isLocalPlayer ? ", local" : "") +
                ((ai ? ai.enabled : movement.enabled) ? "" : ", idle") + ", hp " + fighter.CurrentHp + "/" + fighter.MaxHp);
        }
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
        {
            // Values print with two decimals; 0.5 shows as 0.50.
            Console.WriteLine("slider " + slider.name + " " + slider.value.ToString("0.00"));
        }
        Console.WriteLine("colliders " + Object.FindObjectsOfType<Collider>().Length);
        Console.WriteLine("sounds playing: " + string.Join(", ", Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying)
            .Select(a => a.clip.name + (a.mute ? " (muted)" : ""))));
        // Lists only the ButtonPressEffect buttons whose x scale differs from 1.
        foreach (ButtonPressEffect button in Object.FindObjectsOfType<ButtonPressEffect>().Where(b => b.transform.localScale.x != 1))
        {
            Console.WriteLine("pressed " + button.name + ", scale " + button.transform.localScale.x);
        }
    }
}
