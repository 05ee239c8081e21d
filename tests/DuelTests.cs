/*
 * Drives the two-player duel flows from start to finish: searching with and without tickets, the
 * fallback to a computer opponent, and online matches against a scripted Peer that talks to a real
 * GameServer over TCP. Each test sets tickets, ports and other shared static state, starts a
 * scene, and then sends UI commands through Do. It waits for results with Until or with timed
 * "wait" commands. Ticket counts are checked around every step that spends or pays them.
 * StartComputerDuel fills the static AIOnlineData before the level loads, because the scene reads
 * it on start.
 */
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DuelTests : GameTest
{
    [Fact]
    public void SearchWithoutTicketsShowsTheDialogAndOpensTheShop()
    {
        Scenes.Start("Level1");
        Do("click MP_SearchNewMatch");
        // With no tickets the search never opens the waiting dialog, and the error dialog appears
        // instead.
        Assert.True(Gm.ErrorDialog.activeSelf && !Gm.WaitingDialog.activeSelf);
        Assert.Equal("No Ticket", Gm.DialogTitle.text);
        Do("click ErrorDialog_Ok");
        Assert.False(Gm.ErrorDialog.activeSelf);

        // After the no-ticket dialog, going to the menu opens the shop panel by itself, and
        // ShowOnStart is already cleared again.
        Do("scene Menu", "wait 0.1");
        Assert.True(GameObject.Find("ShopPanel"));
        Assert.False(PurchaseSystem.ShowOnStart);
    }

    [Fact]
    public void SearchFallsBackToTheComputerAndCancelStopsIt()
    {
        Scenes.Start("Level1");
        Host.Editor = true;
        // Nothing listens on this port, so the search can only end in the computer fallback.
        GameSettings.instance.ServerPort = ClosedPort();
        Tickets = 3;
        // The 3.5 s wait outlasts the 3.1 s that the later search needs to fall back, so a
        // fallback that survived the cancel would have changed the scene.
        Do("click MP_SearchNewMatch", "click MP_WaitingForOpponentCancel", "wait 3.5");
        Assert.Equal("Level1", Scene);
        Assert.True(Gm.OpponentLeaved.activeSelf && !Gm.WaitingDialog.activeSelf);

        Do("click MP_SearchNewMatch");
        Assert.True(Gm.WaitingDialog.activeSelf);
        Do("wait 3.1");
        Assert.Equal("Level" + AIOnlineData.Level, Scene);
        Assert.True(GameManager.isOnlineWithAI);
        // Only the completed fallback spends a ticket: the count goes from 3 to 2, and the
        // cancelled search cost nothing.
        Assert.Equal(2, Tickets);
    }

    [Theory]
    [InlineData(SpawnArea.Left)]
    [InlineData(SpawnArea.Right)]
    public void ComputerDuelPutsEachFighterOnItsSide(SpawnArea area)
    {
        StartComputerDuel(area);
        GameObject player = GameObject.Find(GameSettings.instance.GetDeviceID());
        EnemyAI opponent = Object.FindObjectsOfType<EnemyAI>()[0];
        // With Left the player stands at x = -5 facing right and the computer at x = 5. With Right
        // the positions, the facing and the HUD sides all swap, and the computer's sprite and name
        // follow it to its side.
        bool left = area == SpawnArea.Left;
        Assert.Equal(left ? -5 : 5, player.transform.position.x);
        Assert.Equal(left ? 5 : -5, opponent.transform.position.x);
        Assert.Equal(left ? "Ali" : opponent.enemyName, Gm.PlayerNickText.text);
        Assert.Equal(left ? opponent.enemyName : "Ali", Gm.OpponentNickText.text);
        Assert.Same(opponent._sprite, left ? Gm.OpponentImage.sprite : Gm.PlayerImage.sprite);
        // isPlayer on the health bar above the player image is true only when the player holds the
        // left HUD slot.
        Assert.Equal(left, Gm.PlayerImage.transform.parent.GetComponent<HealthBar>().isPlayer);
        Assert.Equal(left ? DIRECTION.Right : DIRECTION.Left, player.GetComponent<PlayerMovement>().currentDirection);
        Assert.False(Gm.Loading.activeSelf);
        // A duel has no wave spawner, and the computer fights with the power of PlayerFeatures
        // entry 1, which is the character ID that StartComputerDuel sets.
        Assert.False(GameObject.Find("EnemyWaveSystem"));
        Assert.Equal(GameSettings.instance.PlayerFeatures[1].power, opponent.power);
    }

    [Fact]
    public void ComputerDuelVictoryPaysAndTheRematchKeepsTheOpponent()
    {
        StartComputerDuel(SpawnArea.Left);
        string name = AIOnlineData.OpponentName;
        // The game-over panel appears between 1.9 s and 2.1 s after the fight ends.
        Do("gameover opponent", "wait 1.9");
        Assert.False(Gm.MPGameOver.activeSelf);
        Do("wait 0.2");
        Assert.Equal("Victory", Gm.MPGameOver_Title.text);
        // A win pays two tickets: StartComputerDuel left 1, and the panel shows 3.
        Assert.Equal(3, Tickets);
        Assert.Equal("Fight Again (15)", Gm.MP_Counter_1.text);

        // The rematch counter starts at 15, reaches 0 within 16.5 s and clears its coroutine
        // field.
        Do("wait 16.5");
        Assert.Equal("Fight Again (0)", Gm.MP_Counter_1.text);
        Assert.Null(Gm.MP_CounterRoutine);

        // The rematch spends one ticket (3 to 2), reloads Level2 and keeps the opponent name read
        // before the fight.
        Do("click Gameover_FightAgain", "wait 0.1");
        Assert.Equal(2, Tickets);
        Assert.Equal("Level2", Scene);
        Assert.Equal(name, Object.FindObjectsOfType<EnemyAI>()[0].enemyName);
    }

    [Fact]
    public void ComputerDuelDefeatPaysNothingAndARematchNeedsATicket()
    {
        StartComputerDuel(SpawnArea.Left);
        Tickets = 0;
        // A defeat pays nothing, so the count stays at 0.
        Do("gameover me", "wait 2.1");
        Assert.Equal("Defeated", Gm.MPGameOver_Title.text);
        Assert.Equal(0, Tickets);
        GameManager before = Gm;
        Do("click Gameover_FightAgain", "wait 0.1");
        // With no ticket the rematch reloads nothing: the same GameManager stays and shows the No
        // Ticket dialog.
        Assert.Same(before, Gm);
        Assert.Equal("No Ticket", Gm.DialogTitle.text);
    }

    [Fact]
    public void OnlineDuelMatchesReadiesAndRematches()
    {
        // The third argument comes back as the last field of the Matched line and as
        // Time.timeScale.
        GameServer server = new GameServer(0, 1, 0.5f);
        Scenes.Start("Level1");
        GameSettings.instance.ServerPort = server.Port;
        Tickets = 3;
        Do("click MP_SearchNewMatch");
        // The pause lets the game's search reach the server before the Peer logs in. The game is
        // matched first, and the Peer is sent Right along with the game's device ID and nick.
        Thread.Sleep(300);
        Peer peer = new Peer(server.Port);
        Assert.Equal("Matched|1|Right|0|" + GameSettings.instance.GetDeviceID() + "|Ali|0.5", peer.Expect("Matched"));

        // Matching spends one ticket, and the game stays behind the loading screen until the Peer
        // sends Ready.
        Until(() => Scene == "Level1" && Gm.IsReadyMy);
        Assert.Equal(2, Tickets);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Gm.Loading.activeSelf);
        peer.Send("Ready|peer");
        Until(() => !Gm.Loading.activeSelf);

        OnlineDatas data = Network_Manager.instance.OnlineData;
        Assert.Equal(-5, data.MyPlayer.position.x);
        Assert.Equal(5, data.OpponentPlayer.position.x);
        Assert.Equal("Ali", Gm.PlayerNickText.text);
        Assert.Equal("Bora", Gm.OpponentNickText.text);
        // Only the local fighter has an enabled PlayerMovement; the opponent's stays disabled.
        Assert.True(data.MyPlayerOptions.isLocalPlayer && data.MyPlayer.GetComponent<PlayerMovement>().enabled);
        Assert.False(data.OpponentPlayerOptions.isLocalPlayer || data.OpponentPlayer.GetComponent<PlayerMovement>().enabled);

        peer.Send("SendFightAgain");
        Until(() => Gm.FightAgainDialog.activeSelf);
        Assert.True(data.IsReceivedFightAgain);
        // The counter runs in the server's time scale.
        Do("wait 2.1");
        Assert.Equal("15", Gm.MP_Counter_2.text);
        Do("click FightAgainDialog_Yes");
        // Accepting the rematch swaps the sides: the Peer, on the right before, is now sent Left,
        // and a second ticket is spent.
        Assert.StartsWith("Matched|1|Left|0", peer.Expect("Matched"));
        Until(() => Tickets == 1 && Gm.IsReadyMy);

        // When the Peer leaves, the OpponentLeaved panel appears. Stopping the server afterwards
        // sets timeScale to 0 and shows the disconnect panel.
        peer.Send("LeaveMatch");
        Until(() => Gm.OpponentLeaved.activeSelf);
        Assert.True(Network_Manager.instance.OpponentIsLeavedFromMatch);

        server.Stop();
        Until(() => Gm.ServerDisconnected.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Network_Manager.PlayerIsDisconnectedFromServer);
    }

    [Fact]
    public void OnlineDuelExitReachesTheOtherSide()
    {
        GameServer server = new GameServer(0, 1, 1f);
        // Here the Peer logs in and searches first, so it is matched on the left and the game's
        // player on the right.
        Peer peer = new Peer(server.Port);
        Thread.Sleep(300);
        Scenes.Start("Level1");
        GameSettings.instance.ServerPort = server.Port;
        Tickets = 2;
        Do("click MP_SearchNewMatch");
        Assert.StartsWith("Matched|1|Left", peer.Expect("Matched"));
        Until(() => Scene == "Level1" && Gm.IsReadyMy);
        peer.Send("Ready|peer");
        Until(() => !Gm.Loading.activeSelf);
        // The player stands on the right, so the HUD sides swap.
        Assert.Equal(5, Network_Manager.instance.OnlineData.MyPlayer.position.x);
        Assert.Equal("Bora", Gm.PlayerNickText.text);
        Assert.True(Gm.OpponentImage.transform.parent.GetComponent<HealthBar>().isPlayer);

        // Asking for a rematch sends FightAgain and disables the button, and a FightAgain_No
        // answer hides the loading screen.
        Do("click Gameover_FightAgain");
        Assert.Equal("FightAgain", peer.Expect("FightAgain"));
        Assert.False(Gm.FightAgainButton.interactable);
        peer.Send("FightAgain_No");
        Until(() => !Gm.Loading.activeSelf);

        // Without tickets a rematch is declined for both sides.
        peer.Send("SendFightAgain");
        Until(() => Gm.FightAgainDialog.activeSelf);
        Tickets = 0;
        Do("click FightAgainDialog_Yes");
        peer.Expect("FightAgain_No");
        Assert.Equal("No Ticket", Gm.DialogTitle.text);

        // No on the exit dialog only closes it. Yes sends OpponentLeaved to the other side and
        // moves to Menu between 0.9 s and 1.1 s.
        Do("click MP_Exit");
        Assert.True(Gm.MPExitDialog.activeSelf);
        Do("click MPExitDialog_No");
        Assert.False(Gm.MPExitDialog.activeSelf);
        Do("click MPExitDialog_Yes", "wait 0.9");
        peer.Expect("OpponentLeaved");
        Assert.Equal("Level1", Scene);
        Do("wait 0.2");
        Assert.Equal("Menu", Scene);
        server.Stop();
    }

    /// <summary>
    /// Tickets = 1 is the base the victory test counts from (1 to 3).
    /// </summary>
    void StartComputerDuel(SpawnArea area)
    {
        GameManager.isOnlineWithAI = true;
        AIOnlineData.Level = 2;
        AIOnlineData.OpponentSpawnArea = area;
        AIOnlineData.OpponentCharacterID = 1;
        Tickets = 1;
        Scenes.Start("Level2");
    }

    /// <summary>
    /// Binding to port 0 lets the OS pick a free loopback port, and stopping the listener at once
    /// leaves nothing listening there.
    /// </summary>
    static int ClosedPort()
    {
        TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // The other player, speaking the game server's protocol.
    class Peer
    {
        readonly StreamReader reader;
        readonly StreamWriter writer;

        /// <summary>
        /// Logs in as "peer" with nick "Bora" and searches at once, so building a Peer is enough to
        /// enter the queue.
        /// </summary>
        public Peer(int port)
        {
            TcpClient client = new TcpClient("localhost", port);
            // A read that waits longer than 5 s throws instead of blocking the test forever.
            client.ReceiveTimeout = 5000;
            reader = new StreamReader(client.GetStream());
            // AutoFlush sends each line at once, and "\n" ends it with a bare line feed.
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
            Send("Login|peer|Bora|2");
            Send("SearchNewMatch");
        }

        public void Send(string line)
        {
            writer.WriteLine(line);
        }

        // Skips the lines before the one expected.
        public string Expect(string start)
        {
            string line;
            // Each ReadLine blocks until a line arrives or the 5 s timeout throws.
            while (!(line = reader.ReadLine()).StartsWith(start))
            {
            }
            return line;
        }
    }
}
