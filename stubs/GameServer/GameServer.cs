// Stand-in for the game's server: pairs searching players and relays their match messages,
// one text line a message, fields split by '|'. Run: GameServer [port] [levels] [timeScale]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    class Player
    {
        public StreamWriter writer;
        public string id = "", nick = "", character = "0";
        public Player opponent;
        public bool ready;

        public void Send(string line)
        {
            try
            {
                writer.WriteLine(line);
            }
            catch (Exception)
            {
            }
        }
    }

    readonly TcpListener listener;
    readonly List<Player> searching = new List<Player>();
    readonly List<TcpClient> clients = new List<TcpClient>();
    readonly object gate = new object();
    readonly Random random = new Random();
    readonly int levels;
    readonly float timeScale;

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    public GameServer(int port, int levels, float timeScale)
    {
        this.levels = levels;
        this.timeScale = timeScale;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 7777, args.Length > 1 ? int.Parse(args[1]) : 3,
            args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 1f);
        Console.WriteLine("Game server listening on port " + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    // Closes the port and every connection, as a server that goes down.
    public void Stop()
    {
        listener.Stop();
        lock (gate)
        {
            clients.ForEach(c => c.Close());
        }
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (gate)
                {
                    clients.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
    }

    void Serve(TcpClient client)
    {
        Player player = new Player { writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" } };
        StreamReader reader = new StreamReader(client.GetStream());
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                lock (gate)
                {
                    Handle(player, line.Split('|'));
                }
            }
        }
        catch (Exception)
        {
        }
        lock (gate)
        {
            searching.Remove(player);
            Leave(player);
        }
        client.Close();
    }

    void Handle(Player player, string[] message)
    {
        Console.WriteLine(player.id + ": " + string.Join("|", message));
        switch (message[0])
        {
            case "Login":
                player.id = message[1];
                player.nick = message[2];
                player.character = message[3];
                break;
            case "SearchNewMatch":
                Leave(player);
                if (!searching.Contains(player))
                {
                    searching.Add(player);
                }
                if (searching.Count >= 2)
                {
                    Pair(searching[0], searching[1]);
                }
                break;
            case "CancelNewMatch":
            case "ai_mp_started":
                searching.Remove(player);
                break;
            case "Ready":
                player.ready = true;
                if (player.opponent != null && player.opponent.ready)
                {
                    player.Send("Ready|" + player.opponent.id);
                    player.opponent.Send("Ready|" + player.id);
                }
                break;
            case "LeaveMatch":
                Leave(player);
                break;
            case "SendFightAgain":
                player.opponent?.Send("FightAgain");
                break;
            case "FightAgain_Yes":
                if (player.opponent != null)
                {
                    Pair(player.opponent, player);
                }
                break;
            case "FightAgain_No":
                player.opponent?.Send("FightAgain_No");
                break;
        }
    }

    // The first player stands on the left, the second on the right.
    void Pair(Player left, Player right)
    {
        searching.Remove(left);
        searching.Remove(right);
        left.opponent = right;
        right.opponent = left;
        left.ready = right.ready = false;
        string level = random.Next(1, levels + 1).ToString();
        string scale = timeScale.ToString(CultureInfo.InvariantCulture);
        left.Send(string.Join("|", "Matched", level, "Left", right.character, right.id, right.nick, scale));
        right.Send(string.Join("|", "Matched", level, "Right", left.character, left.id, left.nick, scale));
    }

    void Leave(Player player)
    {
        if (player.opponent != null)
        {
            player.opponent.Send("OpponentLeaved");
            player.opponent.opponent = null;
            player.opponent = null;
        }
    }
}
