/*
 * Data of one online match: what the server sent about the level and the opponent, plus both
 * fighters' transforms and options. Network_Manager keeps one and clears IsReceivedFightAgain on
 * each Matched line.
 */
using UnityEngine;

public class OnlineDatas
{
    public int level;
    public SpawnArea opponentSpawn_area;
    public int opponentCharacterID;
    public string opponentDeviceID;
    public string opponentNick;
    public float TimeScale = 1;
    public bool IsReceivedFightAgain = false;

    public Transform MyPlayer;
    public NetworkPlayerOptions MyPlayerOptions;
    public Transform OpponentPlayer;
    public NetworkPlayerOptions OpponentPlayerOptions;
}
