/*
 * Holds the isLocalPlayer flag on each player fighter prefab.
 */
using UnityEngine;

public class NetworkPlayerOptions : MonoBehaviour
{
    public bool isLocalPlayer;
}
