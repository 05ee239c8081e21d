/*
 * Enables every EnemyAI in the scene again, for example after the gameover command disabled them.
 */
using UnityEngine;

public static class EnemyManager
{
    public static void EnableAllEnemyAIs()
    {
        foreach (EnemyAI enemy in Object.FindObjectsOfType<EnemyAI>())
        {
            enemy.enabled = true;
        }
    }
}
