/*
 * Base class for every test. xUnit builds a fresh instance per test, so the constructor resets the
 * static game state and points UNITY_PLAYERPREFS at a new temp file. Dispose shuts the network
 * down and deletes that file. The helpers read tickets, the active scene and the GameManager, run
 * text commands and wait for conditions.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        Network_Manager.Dispose(false);
        Host.Reset();
        GameManager.isOnline = GameManager.isOnlineWithAI = GameManager.MP_AI_FightAgain = false;
        GameManager.SelectedCharacterID = 0;
        PurchaseSystem.ShowOnStart = false;
        // Every test starts with the nick "Ali", which the HUD checks expect.
        PlayerPrefs.SetString("Nick", "Ali");
    }

    public void Dispose()
    {
        Network_Manager.Dispose(false);
        File.Delete(prefs);
    }

    protected static GameManager Gm
    {
        get { return GameManager.instance; }
    }

    protected static int Tickets
    {
        get { return SecurityPlayerPrefs.GetInt("Ticket", null); }
        set { SecurityPlayerPrefs.SetInt("Ticket", value); }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    // Runs frames until the condition holds, giving the network time to answer.
    protected static void Until(Func<bool> condition)
    {
        // Runs at most 500 frames with a 5 ms sleep each, about 2.5 s of sleeping. If the
        // condition still fails, the final assert fails the test.
        for (int i = 0; i < 500 && !condition(); i++)
        {
            Host.Run(1);
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }
}
