/*
 * Holds the setup of a duel against the computer in static fields. StartMatch draws a level from 1
 * to DuelLevels (with 3 levels: 1, 2 or 3, since Unity's integer Random.Range excludes its
 * maximum), a random side, and an index into AIPlayers.
 */
using UnityEngine;

public class AIOnlineData
{
    public static int Level;
    public static SpawnArea OpponentSpawnArea;
    public static int OpponentCharacterID;
    public static string OpponentName;

    public GameObject Player;
    public GameObject Opponent;

    public static void StartMatch()
    {
        Level = Random.Range(1, GameSettings.instance.DuelLevels + 1);
        OpponentSpawnArea = (Random.Range(0, 2) == 0) ? SpawnArea.Left : SpawnArea.Right;
        OpponentCharacterID = Random.Range(0, GameSettings.instance.AIPlayers.Length);
    }
}
