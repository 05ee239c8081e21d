/*
 * Static entry point that forwards sound effect and music requests to the shared audioPlayer. Each
 * call does nothing while no player is assigned.
 */
using UnityEngine;

public static class GlobalAudioPlayer
{
    public static BeatEmUpTemplate.AudioPlayer audioPlayer;

    public static void PlaySFX(string sfxName)
    {
        // An empty effect name is skipped, but null is not equal to string.Empty and is passed
        // through.
        if (audioPlayer != null && sfxName != string.Empty)
        {
            audioPlayer.playSFX(sfxName);
        }
    }

    public static void PlaySFXAtPosition(string sfxName, Vector3 position)
    {
        if (audioPlayer != null && sfxName != string.Empty)
        {
            audioPlayer.playSFXAtPosition(sfxName, position);
        }
    }

    public static void PlaySFXAtPosition(string sfxName, Vector3 position, Transform parent)
    {
        if (audioPlayer != null && sfxName != string.Empty)
        {
            audioPlayer.playSFXAtPosition(sfxName, position, parent);
        }
    }

    public static void PlayMusic(string musicName)
    {
        // The music name is forwarded without the empty-name check that the effect methods use.
        if (audioPlayer != null)
        {
            audioPlayer.playMusic(musicName);
        }
    }
}
