using UnityEngine;

public class PlayerCombat : MonoBehaviour
{
    public DIRECTION currentDirection;
    public bool isLocalPlayer;
    public float power;

    // Local control on.
    public void OnEnable0()
    {
        enabled = true;
    }

    // Left to the network.
    public void OnEnable1()
    {
        enabled = false;
    }
}
