/*
 * Hit points of a fighter; both values start at 100.
 */
using UnityEngine;

public class HealthSystem : MonoBehaviour
{
    public int MaxHp = 100;
    public int CurrentHp = 100;
}
