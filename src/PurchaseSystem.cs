using UnityEngine;

public class PurchaseSystem : MonoBehaviour
{
    // Set when the tickets run out, so the shop opens on the next Menu.
    public static bool ShowOnStart = false;

    public GameObject ShopPanel;

    void Start()
    {
        if (ShowOnStart)
        {
            ShopPanel.SetActive(true);
            ShowOnStart = false;
        }
    }
}
