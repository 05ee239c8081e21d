/*
 * Plays sound effects and music by clip name. Awake stores the component in
 * GlobalAudioPlayer.audioPlayer. Each effect gets a new GameObject with its own AudioSource, muted
 * when GameSettings.isSounds is false at that moment. Music reuses the single MusicSource and
 * swaps its clip.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BeatEmUpTemplate
{
    public class AudioPlayer : MonoBehaviour
    {
        public AudioClip[] AudioClips;
        public AudioSource MusicSource;

        // Sources of the effects that follow the sound setting.
        public List<AudioSource> _list = new List<AudioSource>();

        void Awake()
        {
            GlobalAudioPlayer.audioPlayer = this;
        }

        public void playSFX(string sfxName)
        {
            playSFXAtPosition(sfxName, transform.position, transform);
        }

        public void playSFXAtPosition(string sfxName, Vector3 position)
        {
            playSFXAtPosition(sfxName, position, transform);
        }

        public void playSFXAtPosition(string sfxName, Vector3 position, Transform parent)
        {
            GameObject sfx = new GameObject(sfxName);
            // The effect object is placed under the given parent, and the two shorter overloads
            // pass this object's own transform.
            sfx.transform.SetParent(parent);
            sfx.transform.position = position;
            AudioSource source = sfx.AddComponent<AudioSource>();
            source.clip = GetClip(sfxName);
            source.mute = !GameSettings.isSounds;
            source.Play();
        }

        public void playMusic(string musicName)
        {
            MusicSource.clip = GetClip(musicName);
            MusicSource.Play();
        }

        AudioClip GetClip(string clipName)
        {
            // Looks the clip up by name among AudioClips. A name that is not there gives a null
            // clip.
            return AudioClips.FirstOrDefault(c => c.name == clipName);
        }
    }
}
