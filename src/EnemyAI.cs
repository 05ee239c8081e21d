/*
 * Holds a computer fighter's name, sprite, facing and stats. PickRandomName draws one of six fixed
 * names uniformly.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public string enemyName;
    public Sprite _sprite;
    public DIRECTION currentDirection;
    public float power;
    public float walk;
    public float jump;

    static readonly string[] names = { "Kaan", "Deniz", "Mert", "Ece", "Arda", "Selin" };

    public void PickRandomName()
    {
        enemyName = names[Random.Range(0, names.Length)];
    }
}
