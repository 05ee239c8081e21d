using UnityEngine;

public class PlaySFXOnStart : MonoBehaviour
{
    public string sfx;

    void Start()
    {
        // Without an audio player or an effect name no child effect is spawned, so there is nothing to register.
        if (GlobalAudioPlayer.audioPlayer == null || sfx == string.Empty)
        {
            return;
        }
        GlobalAudioPlayer.PlaySFXAtPosition(sfx, transform.position, transform);
        // Assumes the played effect ends up as this object's first child, carrying an AudioSource.
        GlobalAudioPlayer.audioPlayer._list.Add(transform.GetChild(0).GetComponent<AudioSource>());
        // Registered before muting, so the shared list holds muted sources too.
        if (!GameSettings.isSounds)
        {
            transform.GetChild(0).GetComponent<AudioSource>().mute = true;
        }
    }
}
