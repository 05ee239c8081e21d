/*
 * Slows game time for a span of real seconds. Afterward it restores the time scale from the
 * GameSettings resource, or to 1 when that asset fails to load.
 */
using UnityEngine;
using System.Collections;

public class CamSlowMotionDelay : MonoBehaviour
{
    public float slowMotionTimeScale = 0.2f;

    public void StartSlowMotionDelay(float duration)
    {
        // A new request cancels any running one, so the slow-down starts over with the new
        // duration.
        StopAllCoroutines();
        StartCoroutine(SlowMotionRoutine(duration));
    }

    IEnumerator SlowMotionRoutine(float duration)
    {
        Time.timeScale = slowMotionTimeScale;

        // This clock ignores the time scale: 2 seconds at a scale of 0.2 lasts 2 real seconds, not
        // 10.
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + duration)
        {
            yield return null;
        }

        GameSettings settings = Resources.Load("GameSettings", typeof(GameSettings)) as GameSettings;
        if (settings != null)
        {
            Time.timeScale = settings.timeScale;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
