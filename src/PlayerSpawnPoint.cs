/*
 * Spawns the solo player at this point when a level starts, copies a character's PlayerFeature
 * stats onto a fighter, and aims the camera at the player. Awake publishes instance before Start
 * runs. Duels return early, so only solo play spawns here.
 */
using UnityEngine;

public class PlayerSpawnPoint : MonoBehaviour
{
    public static PlayerSpawnPoint instance;

    [HideInInspector]
    public GameObject PlayerCache;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Duels spawn both fighters in GameManager.Online_ReadyEvents.
        if (GameManager.isOnline || GameManager.isOnlineWithAI)
        {
            return;
        }
        // SelectedCharacterID indexes both Players and PlayerFeatures, so it must lie inside both
        // lists. In the example, ID 2 gets walk 4, jump 6 and power 8.
        PlayerCache = GameSettings.instance.Players[GameManager.SelectedCharacterID];
        GameObject player = Instantiate(PlayerCache);
        player.transform.position = transform.position;
        SetPlayerSettings(player, GameManager.SelectedCharacterID, false);

        GameManager.instance.MainPlayer = player;
        CameraFollow.instance.target = player.transform;
        // Positioning right away starts the camera over the new player.
        CameraFollow.instance.Positioner();
    }

    public void SetPlayerSettings(GameObject player, int characterID, bool isAI)
    {
        // An AI fighter gets all three stats on its EnemyAI. A player fighter gets walk and jump
        // on PlayerMovement and power on PlayerCombat, so it needs both components.
        PlayerFeature feature = GameSettings.instance.PlayerFeatures[characterID];
        if (isAI)
        {
            EnemyAI ai = player.GetComponent<EnemyAI>();
            ai.power = feature.power;
            ai.walk = feature.walk;
            ai.jump = feature.jump;
            return;
        }
        player.GetComponent<PlayerMovement>().walk = feature.walk;
        player.GetComponent<PlayerMovement>().jump = feature.jump;
        player.GetComponent<PlayerCombat>().power = feature.power;
    }
}
