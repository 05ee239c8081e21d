using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public bool isPlayer;

    public void OnEnable0()
    {
        GetComponent<Slider>().value = 1;
    }
}
