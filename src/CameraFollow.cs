/*
 * Keeps a camera over its target. Positioner copies the target's x and y and keeps the camera's
 * own z. Awake publishes instance.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow instance;

    public Transform target;

    void Awake()
    {
        instance = this;
    }

    public void Positioner()
    {
        Vector3 pos = target.position;
        pos.z = transform.position.z;
        transform.position = pos;
    }
}
