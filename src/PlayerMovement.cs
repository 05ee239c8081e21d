using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public DIRECTION currentDirection;
    public bool isLocalPlayer;
    public float walk;
    public float jump;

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
