/*
 * Movement state of a player fighter. SetLocalControl enables this component and SetNetworkControl
 * disables it.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public DIRECTION currentDirection;
    public bool isLocalPlayer;
    public float walk;
    public float jump;

    public void SetLocalControl()
    {
        enabled = true;
    }

    public void SetNetworkControl()
    {
        enabled = false;
    }
}
