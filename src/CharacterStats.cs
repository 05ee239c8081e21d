/*
 * Fills three sliders with one character's power, walk and jump. Each value is rescaled between
 * the smallest and the largest value of that stat across GameSettings.instance.PlayerFeatures.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class CharacterStats : MonoBehaviour
{
    private void Start()
    {
        // The parent's sibling position picks the character, so the order of these UI entries must
        // match the order of PlayerFeatures.
        int i = transform.parent.GetSiblingIndex();
        List<PlayerFeature> PlayerFeatures =  GameSettings.instance.PlayerFeatures;

        // The first element after sorting is the minimum, and the descending sort below gives the
        // maximum; an empty list makes the indexing throw.
        float MinPower = PlayerFeatures.OrderBy(x => x.power).ToList()[0].power;
        float MaxPower = PlayerFeatures.OrderByDescending(x => x.power).ToList()[0].power;
        float CurPower = PlayerFeatures[i].power;

        float MinWalk = PlayerFeatures.OrderBy(x => x.walk).ToList()[0].walk;
        float MaxWalk = PlayerFeatures.OrderByDescending(x => x.walk).ToList()[0].walk;
        float CurWalk = PlayerFeatures[i].walk;

        float MinJump = PlayerFeatures.OrderBy(x => x.jump).ToList()[0].jump;
        float MaxJump = PlayerFeatures.OrderByDescending(x => x.jump).ToList()[0].jump;
        float CurJump = PlayerFeatures[i].jump;

        float TargetMin = 0; // предел от  
        float TargetMax = 3;  // до

        // Power maps to 0.7–2.25, while walk and jump map to 0–3. The sliders are found by their
        // child order.
        transform.GetChild(0).GetChild(0).GetComponent<Slider>().value = CurPower.Remap(MinPower, MaxPower, 0.7f, 2.25f);
        transform.GetChild(0).GetChild(1).GetComponent<Slider>().value = CurWalk.Remap(MinWalk, MaxWalk, TargetMin, TargetMax);
        transform.GetChild(0).GetChild(2).GetComponent<Slider>().value = CurJump.Remap(MinJump, MaxJump, TargetMin, TargetMax);
    }
}
