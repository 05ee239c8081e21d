/*
 * Keeps one music player alive across scene loads and fades its AudioSource in or out on request.
 * Awake makes the first instance the shared one, starting it disabled and silent, and destroys any
 * later copy. PlayOrStop cancels the running fade and starts the opposite one, so a reversal
 * mid-fade continues from the current volume.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackgroundMusic : MonoBehaviour
{
    public static BackgroundMusic instance;

    private AudioSource _audio;

    /// <summary>
    /// Handle of the running fade coroutine, kept so PlayOrStop can stop it; each fade sets it back
    /// to null when it finishes.
    /// </summary>
    IEnumerator IE;

    private float MaxVolume = 0.7f;

    /// <summary>
    /// Volume change per second: a full fade from 0 to 0.7 takes 0.7 / 0.4 = 1.75 seconds.
    /// </summary>
    private float Speed = 0.4f;

    public void MuteAudio(bool isTrue)
    {
        _audio.mute = isTrue;
    }

    private void Awake()
    {
        if (instance == null)
        {
            _audio = GetComponent<AudioSource>();
            instance = this;
            _audio.enabled = false;
            _audio.volume = 0;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // Only the kept instance gets here, because a duplicate returns right after Destroy.
        DontDestroyOnLoad(gameObject);
    }

    public void PlayOrStop(bool isPlay)
    {
        if (instance == null)
        {
            return;
        }

        if (IE != null)
        {
            StopCoroutine(IE);
        }

        if (isPlay)
        {
            IE = FadeIn();
            StartCoroutine(IE);
        }
        else
        {
            IE = FadeOut();
            StartCoroutine(IE);
        }
    }

    IEnumerator FadeIn()
    {
        if (_audio.volume == MaxVolume)
        {
            _audio.enabled = true;
            _audio.Play();
            IE = null;
            yield break;
        }
        else
        {
            _audio.enabled = true;
            _audio.Play();
            while (_audio.volume != MaxVolume)
            {
                // MoveTowards never overshoots, so the volume lands exactly on MaxVolume and the
                // loop ends.
                _audio.volume = Mathf.MoveTowards(_audio.volume, MaxVolume, Time.deltaTime * Speed);
                yield return null;
            }

            if (_audio.volume == MaxVolume)
            {
                IE = null;
                yield break;
            }
        }
    }
    /// <summary>
    /// When the volume reaches 0, the source is stopped and disabled, which is the same state Awake
    /// sets up.
    /// </summary>
    IEnumerator FadeOut()
    {
        if (_audio.volume == 0)
        {
            _audio.Stop();
            _audio.enabled = false;
            IE = null;
            yield break;
        }
        else
        {
            float targetVolume = 0;

            while (_audio.volume != targetVolume)
            {
                _audio.volume = Mathf.MoveTowards(_audio.volume, targetVolume, Time.deltaTime * Speed);
                yield return null;
            }

            if (_audio.volume == targetVolume)
            {
                _audio.Stop();
                _audio.enabled = false;
                IE = null;
                yield break;
            }
        }
    }
}
