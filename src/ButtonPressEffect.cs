/*
 * Enlarges a UI element while it is pressed and restores its size on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonPressEffect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler

{
    public Vector3 Scale = new Vector3(1.1f, 1.1f, 1.1f);

    Vector3 Normal = Vector3.one;

    void Start()
    {
        // The scale comes from the scene, so a release restores the designed size.
        Normal = transform.localScale;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A non-interactable Button keeps its normal size and gives no press feedback.
        if (GetComponent<Button>() && GetComponent<Button>().interactable == false)
        {
            transform.localScale = Normal;
            return;
        }

        transform.localScale = Scale;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = Normal;
    }

}
