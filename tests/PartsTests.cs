/*
 * Checks smaller components one at a time: the persistent background music, button press scaling,
 * slow motion, the character stat sliders, collider removal, and the sound and music player that
 * plays clips by name. Each test starts a scene and drives it with text commands or by editing
 * components directly.
 */
using System.Linq;
using BeatEmUpTemplate;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void BackgroundMusicKeepsOneInstanceAcrossScenes()
    {
        Scenes.Start("Menu");
        BackgroundMusic first = BackgroundMusic.instance;
        Assert.Single(Object.FindObjectsOfType<BackgroundMusic>());
        Do("scene Level1", "wait 1");
        Assert.Same(first, BackgroundMusic.instance);
        // One second into Level1, the carried-over music volume sits between 0.35 and 0.45.
        Assert.InRange(first.GetComponent<AudioSource>().volume, 0.35f, 0.45f);
    }

    [Fact]
    public void ButtonPressScalesOnlyAnInteractableButton()
    {
        Scenes.Start("Level1");
        Do("press PauseButton");
        Assert.Equal(1.1f, Gm.PauseButton.transform.localScale.x);
        Do("release PauseButton");
        // Pressing scales the button to 1.1 and releasing restores 1. A button that is not
        // interactable does not scale.
        Assert.Equal(1, Gm.PauseButton.transform.localScale.x);

        Gm.PauseButton.GetComponent<Button>().interactable = false;
        Do("press PauseButton");
        Assert.Equal(1, Gm.PauseButton.transform.localScale.x);
    }

    [Fact]
    public void SlowMotionRestoresTheSettingsTimeScaleOrOne()
    {
        Scenes.Start("Level1");
        GameSettings.instance.timeScale = 0.8f;
        // slowmo 1 holds 0.2 for one second: it is still 0.2 at 0.9 s and back to the settings'
        // 0.8 at 1.1 s.
        Do("slowmo 1");
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 0.9");
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal(0.8f, Time.timeScale);

        // With the GameSettings asset registered as null, the restore falls back to 1.
        Host.RegisterAsset("GameSettings", null);
        Do("slowmo 0.1", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CharacterCardsShowStatsAgainstTheRoster()
    {
        Scenes.Start("Menu");
        float[] values = Object.FindObjectsOfType<Slider>().Select(s => s.value).ToArray();
        // Kenji: power 10 of 8..14, walk 3 of 2..4, jump 5 of 4..6; Aylin has the most power.
        Assert.Equal(new[] { 1.2167f, 1.5f, 1.5f, 2.25f, 0, 0 }, values.Take(6).Select(v => (float)System.Math.Round(v, 4)));
    }

    [Fact]
    public void DeleteCollidersRemovesTheFourKindsOnce()
    {
        Scenes.Start("Level1");
        Do("deletecolliders");
        Assert.Empty(Object.FindObjectsOfType<Collider>());
        // After every collider is removed the flag is cleared, so the removal runs once.
        Assert.False(Object.FindObjectsOfType<DeleteElements>()[0].DeleteAllColliders);
    }

    [Fact]
    public void SoundEffectsAndMusicPlayByName()
    {
        Scenes.Start("Level1");
        AudioPlayer player = GlobalAudioPlayer.audioPlayer;
        AudioSource torch = GameObject.Find("Torch").transform.GetChild(0).GetComponent<AudioSource>();
        Assert.Equal("fire", torch.clip.name);
        // The torch's fire source is registered with the player and starts muted while the sound
        // setting is off.
        Assert.Contains(torch, player._list);
        Assert.True(torch.mute);

        Do("sfx punch", "music battle");
        // sfx plays on the player's first child source, and music plays on MusicSource.
        Assert.Equal("punch", player.transform.GetChild(0).GetComponent<AudioSource>().clip.name);
        Assert.True(player.MusicSource.isPlaying);
        Assert.Equal("battle", player.MusicSource.clip.name);
    }
}
