/*
 * SetFull sets the Slider on the same GameObject to value 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public bool isPlayer;

    public void SetFull()
    {
        GetComponent<Slider>().value = 1;
    }
}
