/*
 * Covers the single-player level: what a fresh Level1 shows, the pause menu and its settings page,
 * the revive offer after a death, a failed rewarded video and the level-completed buttons. Each
 * test starts with the base class's clean prefs. The nick is "Ali", character 0 is selected, and
 * the music, sound and vibration keys are absent.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoloTests : GameTest
{
    [Fact]
    public void LevelStartSpawnsThePlayerAndFillsTheHud()
    {
        Scenes.Start("Level1");
        Do("wait 2");

        Assert.False(Gm.PauseMenu.activeSelf || Gm.GameOver.activeSelf || Gm.ErrorDialog.activeSelf || Gm.Loading.activeSelf);
        Assert.True(Gm.PauseButton.activeSelf);
        Assert.False(Gm.MPExitButton.activeSelf);
        Assert.Equal("Ali", Gm.PlayerNickText.text);
        Assert.Same(GameSettings.instance.PlayerSprites[0], Gm.PlayerImage.sprite);
        // A full health slider reads 1. The player stands at the spawn point with the camera on it
        // and walks at the speed of PlayerFeatures entry 0, the selected character.
        Assert.Equal(1, Gm.PlayerImage.transform.parent.GetComponent<Slider>().value);
        Assert.Equal(PlayerSpawnPoint.instance.transform.position.x, Gm.MainPlayer.transform.position.x);
        Assert.Same(Gm.MainPlayer.transform, CameraFollow.instance.target);
        Assert.Equal(GameSettings.instance.PlayerFeatures[0].walk, Gm.MainPlayer.GetComponent<PlayerMovement>().walk);
        // Two seconds into a level started directly, the music volume is 0.7.
        Assert.Equal(0.7f, BackgroundMusic.instance.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void PauseFreezesTimeAndMainMenuLeavesTheLevel()
    {
        Scenes.Start("Level1");
        Do("click Pause");
        // Pausing sets timeScale to 0, and unpausing restores it to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Gm.PauseArea.activeSelf);

        Do("click Pause_Settings");
        // The settings page replaces the pause area, and Back brings the pause area back.
        Assert.True(Gm.Pause_SettingsArea.activeSelf && !Gm.PauseArea.activeSelf);
        Do("click Pause_Settings_Back");
        Assert.True(!Gm.Pause_SettingsArea.activeSelf && Gm.PauseArea.activeSelf);

        Do("click Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Gm.PauseMenu.activeSelf);

        Do("click Pause_MainMenu", "wait 2");
        Assert.Equal("Menu", Scene);
        // Leaving for the menu disables the music source.
        Assert.False(BackgroundMusic.instance.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void SettingsTogglesFlipThePrefsAndMute()
    {
        Scenes.Start("Level1");
        AudioSource torch = GameObject.Find("Torch").transform.GetChild(0).GetComponent<AudioSource>();
        // An object left without an effect name has nothing to register with the sound setting.
        GameObject silent = new GameObject("Silent");
        new GameObject("Model").transform.SetParent(silent.transform);
        silent.AddComponent<PlaySFXOnStart>().sfx = "";
        // One frame lets the new component start before the settings are read.
        Host.Run(1);
        // A missing key reads as off.
        Assert.Equal("Off", Gm.Settings_MusicText.text);
        Assert.True(BackgroundMusic.instance.GetComponent<AudioSource>().mute && torch.mute);

        // Each toggle flips its key: music turns on and unmutes, sound unmutes the registered
        // effects such as the torch, and vibration tints its image.
        Do("click Pause_Settings_Music", "click Pause_Settings_Sound", "click Pause_Settings_Vibration");
        Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));
        Assert.Equal("On", Gm.Settings_SoundText.text);
        Assert.Equal((Color)new Color32(255, 63, 36, 255), Gm.Settings_VibrationImage.color);
        Assert.False(BackgroundMusic.instance.GetComponent<AudioSource>().mute || torch.mute);
        Assert.True(GameSettings.isSounds && GameSettings.isVibration);

        // Turning sound off again mutes the torch and shows Off.
        Do("click Pause_Settings_Sound");
        Assert.True(torch.mute && !GameSettings.isSounds);
        Assert.Equal("Off", Gm.Settings_SoundText.text);
    }

    [Fact]
    public void ReviveIsOfferedTwiceAndRespawnsAtTheDeathSpot()
    {
        Scenes.Start("Level1");
        Gm.MainPlayer.transform.position = new Vector3(1, 0, 0);
        Do("gameover me");
        // The first death offers a revive (the heart) instead of the final game-over.
        Assert.True(Gm.GameOver_Heart.activeSelf && !Gm.GameOver_Overed.activeSelf);

        Do("video");
        HealthSystem health = Gm.MainPlayer.GetComponent<HealthSystem>();
        // The revive puts the player back at the death spot with a third of MaxHp.
        Assert.Equal(1, Gm.MainPlayer.transform.position.x);
        Assert.Equal(health.MaxHp / 3, health.CurrentHp);
        Assert.False(Gm.GameOver.activeSelf);
        EnemyAI enemy = Object.FindObjectsOfType<EnemyAI>()[0];
        // Enemies stay disabled for about two seconds after the revive: off at 1.9 s, on at 2.1 s.
        Do("wait 1.9");
        Assert.False(enemy.enabled);
        Do("wait 0.2");
        Assert.True(enemy.enabled);

        // The countdown closes the offer.
        Do("gameover me", "wait 9");
        // The second offer is still open after 9 s and is closed by 10.2 s, when the final panel
        // shows.
        Assert.True(Gm.GameOver_Heart.activeSelf);
        Do("wait 1.2");
        Assert.True(Gm.GameOver_Overed.activeSelf && !Gm.GameOver_Heart.activeSelf);

        // A third death goes straight to the final panel.
        Do("gameover me");
        Assert.True(Gm.GameOver_Overed.activeSelf && !Gm.GameOver_Heart.activeSelf);
    }

    [Fact]
    public void FailedVideoShowsTheOkButton()
    {
        Scenes.Start("Level1");
        GameObject player = Gm.MainPlayer;
        AdsManager.instance.VideoWatched = false;
        Do("gameover me", "video");
        // When the video is not watched, the final panel shows and the player object is not
        // replaced.
        Assert.True(Gm.GameOver_Overed.activeSelf && !Gm.GameOver_Heart.activeSelf);
        Assert.Same(player, Gm.MainPlayer);
    }

    [Fact]
    public void LevelCompletedLoadsTheNextLevelOrTheSameAgain()
    {
        Scenes.Start("Level1");
        Do("click LevelCompleted_NextLevel");
        Assert.Equal("Level2", Scene);
        GameManager first = Gm;
        // Restart reloads the current level, Level2 after Next, and a new GameManager comes with
        // it.
        Do("click LevelCompleted_Restart");
        Assert.Equal("Level2", Scene);
        Assert.NotSame(first, Gm);
    }
}
