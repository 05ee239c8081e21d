/*
 * Editor helper: ticking DeleteAllColliders removes every Box, Capsule, Mesh and Sphere collider
 * on this object and its children the next time gizmos are drawn.
 */
using UnityEngine;

public class DeleteElements : MonoBehaviour
{
    public bool DeleteAllColliders;
    private void OnDrawGizmos()
    {
        if (DeleteAllColliders)
        {
            BoxCollider[] BoxColliders = gameObject.GetComponentsInChildren<BoxCollider>();
            CapsuleCollider[] CapsuleColliders = gameObject.GetComponentsInChildren<CapsuleCollider>();
            MeshCollider[] MeshColliders = gameObject.GetComponentsInChildren<MeshCollider>();
            SphereCollider[] SphereColliders = gameObject.GetComponentsInChildren<SphereCollider>();
            // This runs in edit mode, where Destroy cannot be used, so DestroyImmediate is
            // required.
            foreach (Collider col in BoxColliders) { DestroyImmediate(col); }
            foreach (Collider col in CapsuleColliders) { DestroyImmediate(col); }
            foreach (Collider col in MeshColliders) { DestroyImmediate(col); }
            foreach (Collider col in SphereColliders) { DestroyImmediate(col); }
            // Clearing the flag makes the checkbox act as a one-shot button.
            DeleteAllColliders = false;
        }
    }
}
