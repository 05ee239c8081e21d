/*
 * Combat state of a player fighter: local control enables this component and network control
 * disables it.
 */
using UnityEngine;

public class PlayerCombat : MonoBehaviour
{
    public DIRECTION currentDirection;
    public bool isLocalPlayer;
    public float power;

    public void SetLocalControl()
    {
        enabled = true;
    }

    public void SetNetworkControl()
    {
        enabled = false;
    }
}
