/*
 * Settings asset shared by the game. It holds static vibration and sound flags, fighter data
 * indexed by character ID, and the server host, port and number of duel levels. Every read of
 * instance calls Resources.Load with the name GameSettings.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSettings : ScriptableObject
{
    public static bool isVibration = false;
    public static bool isSounds = false;

    public static GameSettings instance
    {
        get { return Resources.Load<GameSettings>("GameSettings"); }
    }

    public float timeScale = 1;

    public List<PlayerFeature> PlayerFeatures = new List<PlayerFeature>();
    public Sprite[] PlayerSprites;
    public GameObject[] Players;
    public GameObject[] AIPlayers;

    [Header("Online")]
    public string ServerHost = "localhost";
    public int ServerPort = 7777;
    public int DuelLevels = 3;

    public string GetDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
}
