/*
 * Keeps one TCP connection to the game server and turns the lines it receives into GameManager
 * calls. The instance property creates the component on first access, keeps it across scene loads
 * and subscribes it to sceneLoaded. Client_Connect connects, starts a background thread that
 * queues every received line, and logs in. Update drains that queue on the main thread and
 * dispatches on the first '|' field. Dispose unsubscribes, closes the socket and destroys the
 * object, so the next access to instance builds a fresh one.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Network_Manager : MonoBehaviour
{
    private static Network_Manager _instance;

    public static Network_Manager instance
    {
        get
        {
            // Unity's null check also treats a destroyed component as null, so a manager destroyed
            // elsewhere is rebuilt here too.
            if (_instance == null)
            {
                GameObject go = new GameObject("Network_Manager");
                _instance = go.AddComponent<Network_Manager>();
                DontDestroyOnLoad(go);
                // Each new instance subscribes once, and Dispose removes the handler before
                // destroying the object.
                SceneManager.sceneLoaded += _instance.OnSceneLoaded;
            }
            return _instance;
        }
    }

    // True whenever there is no live connection to the game server.
    public static bool PlayerIsDisconnectedFromServer = true;

    public OnlineDatas OnlineData = new OnlineDatas();
    public bool OpponentIsLeavedFromMatch = false;

    private TcpClient client;
    private StreamWriter writer;
    // Lines read on the background thread; null marks a lost connection.
    private ConcurrentQueue<string> received = new ConcurrentQueue<string>();

    public static bool IsInstance()
    {
        return _instance != null;
    }

    public static void Dispose(bool disposing)
    {
        // The flag is reset even when no manager was ever created.
        PlayerIsDisconnectedFromServer = true;
        if (_instance == null)
        {
            return;
        }
        SceneManager.sceneLoaded -= _instance.OnSceneLoaded;
        if (_instance.client != null)
        {
            // Closing the socket makes the reader thread's ReadLine end or throw, so that thread
            // queues its final null.
            _instance.client.Close();
        }
        Destroy(_instance.gameObject);
        _instance = null;
    }

    /// <summary>
    /// A failed connect leaves the player disconnected, so a search falls back to the computer
    /// opponent when its wait runs out.
    /// </summary>
    public void Client_Connect(bool searchNewMatch)
    {
        try
        {
            // The TcpClient constructor connects at once and throws SocketException when no server
            // answers on that host and port.
            client = new TcpClient(GameSettings.instance.ServerHost, GameSettings.instance.ServerPort);
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
            StreamReader reader = new StreamReader(client.GetStream());
            // The thread captures this queue, not the field, so it writes only into the queue of
            // this manager.
            ConcurrentQueue<string> queue = received;
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        queue.Enqueue(line);
                    }
                }
                catch (IOException)
                {
                }
                catch (System.ObjectDisposedException)
                {
                }
                // Whether the stream ended or failed, exactly one null is queued after the last
                // line.
                queue.Enqueue(null);
            }) { IsBackground = true }.Start();
            // The flag is cleared only after the reader thread is running.
            PlayerIsDisconnectedFromServer = false;
        }
        catch (SocketException err)
        {
            Debug.Log("Server connection failed: " + err.Message);
            PlayerIsDisconnectedFromServer = true;
            return;
        }

        // The login line carries the device ID, the nick stored in PlayerPrefs and the selected
        // character, as in Login|ID|NICK|2. It is sent before SearchNewMatch, so the server knows
        // the player before pairing.
        SendStringMessage("Login|" + GameSettings.instance.GetDeviceID() + "|" + PlayerPrefs.GetString("Nick") + "|" + GameManager.SelectedCharacterID);
        if (searchNewMatch)
        {
            SendStringMessage("SearchNewMatch");
        }
    }

    public void SendStringMessage(string message)
    {
        try
        {
            // Before any successful connect, writer is null. The exception this causes is caught
            // and logged like any other failed send.
            writer.WriteLine(message);
        }
        catch (System.Exception err)
        {
            Debug.Log("Send failed: " + err.Message);
        }
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Ready is sent only in online play, while connected, and only for scenes whose names
        // start with Level.
        if (GameManager.isOnline && !PlayerIsDisconnectedFromServer && scene.name.StartsWith("Level"))
        {
            SendStringMessage("Ready|" + GameSettings.instance.GetDeviceID());
        }
    }

    void Update()
    {
        string line;
        // Each frame drains every queued line. The _instance check stops a manager that was
        // disposed from dispatching anything.
        while (_instance == this && received.TryDequeue(out line))
        {
            GameManager gm = GameManager.instance;
            if (line == null)
            {
                PlayerIsDisconnectedFromServer = true;
                // After the null, the reader thread queues nothing more, so returning here ends
                // the handling of this connection.
                if (gm != null)
                {
                    gm.OnPlayerDisconectedFromServer();
                }
                return;
            }
            string[] parts = line.Split('|');
            // Lines that arrive while no GameManager exists are dropped, not kept for later.
            if (gm == null)
            {
                continue;
            }
            switch (parts[0])
            {
                case "Matched":
                    // A new match clears both leave and fight-again flags before GameManager sets
                    // it up.
                    OpponentIsLeavedFromMatch = false;
                    OnlineData.IsReceivedFightAgain = false;
                    // The fields are passed in order: level, SpawnArea name, character ID, device
                    // ID, nick and time scale. Matched|2|Left|1|ID|NICK|1.5 gives level 2, Left
                    // and 1.5; the invariant culture keeps the '.' decimal point in every locale.
                    gm.OnMatched(int.Parse(parts[1]), System.Enum.Parse<SpawnArea>(parts[2]), int.Parse(parts[3]),
                        parts[4], parts[5], float.Parse(parts[6], CultureInfo.InvariantCulture));
                    break;
                case "Ready":
                    gm.Ready(parts[1]);
                    break;
                case "OpponentLeaved":
                    OpponentIsLeavedFromMatch = true;
                    gm.OpponentLeaved.SetActive(true);
                    break;
                case "FightAgain":
                    OnlineData.IsReceivedFightAgain = true;
                    gm.FightAgainDialog.SetActive(true);
                    // Any running countdown is stopped first, so only one MP_CounterIE runs after
                    // repeated FightAgain lines.
                    if (gm.MP_CounterRoutine != null)
                    {
                        gm.StopCoroutine(gm.MP_CounterRoutine);
                    }
                    gm.MP_CounterRoutine = gm.MP_CounterIE();
                    gm.StartCoroutine(gm.MP_CounterRoutine);
                    break;
                case "FightAgain_No":
                    // A refusal only hides the Loading panel; nothing else changes here.
                    gm.Loading.SetActive(false);
                    break;
            }
        }
    }
}
