/*
 * These xUnit tests drive the engine frame by frame through EngineHost.RunFrames and check audio
 * and animation. They cover sound effects gated by the "sfx" setting, the mini player's pause,
 * skip and automatic track advance, the spectrum visualizer's bars, and text and tween progress
 * over time. Each test prepares its own scene or data folder first, so the tests do not depend on
 * each other's state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundEffectsFollowTheSettingAndBlocking()
    {
        Play.NewDataFolder();
        GameScene.Build(GameTypes.FREE_RIDE, false, "1");
        ManagerLocator.Get<ISettingsManager>().Set("sfx", false);
        EngineHost.RunFrames();
        AudioManager.CreatePlayAudioObject(AudioManager.ins.sfxButtonClick);
        // With "sfx" off, the call is expected to create no AudioObject at all, rather than one
        // that stays silent.
        Assert.Null(Object.FindObjectOfType<AudioObject>());

        AudioManager.OnChangeSoundVolume(true);
        // playedSound is emptied before the calls that pass true. The last call in this test
        // repeats the same clip with true and expects no object, so that flag blocks a clip
        // already recorded in playedSound.
        AudioManager.playedSound.Clear();
        AudioManager.CreatePlayAudioObject(AudioManager.ins.sfxButtonClick, true);
        EngineHost.RunFrames();
        Assert.True(Object.FindObjectOfType<AudioObject>().source.isPlaying);
        // The click's AudioObject is expected to remove itself within these five frames.
        EngineHost.RunFrames(5);
        Assert.Null(Object.FindObjectOfType<AudioObject>());
        AudioManager.CreatePlayAudioObject(AudioManager.ins.sfxButtonClick, true);
        Assert.Null(Object.FindObjectOfType<AudioObject>());
    }

    [Fact]
    public void MiniPlayerPlaysPausesSkipsAndGoesOn()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        MiniPlayer player = Object.FindObjectOfType<MiniPlayer>();
        Assert.Equal("Track 1", player.trackNameText.text);
        player.Pause();
        EngineHost.RunFrames(10);
        Assert.False(MusicManager.ins.IsPlaying());
        Assert.True(player.playButton.gameObject.activeSelf);
        player.Play();
        player.Next();
        Assert.Equal("Track 2", player.trackNameText.text);
        // After 101 frames the player is expected to have moved on by itself from Track 2 to Track
        // 3, with the pause button still showing.
        EngineHost.RunFrames(101);
        Assert.Equal("Track 3", player.trackNameText.text);
        Assert.True(player.pauseButton.gameObject.activeSelf);

        ManagerLocator.Get<ISettingsManager>().Set("PlayMusicInGarage", false);
        // A copy of the player marked as a garage player, with "PlayMusicInGarage" off, is
        // expected to stop the music.
        Object.Instantiate(player).isGarage = true;
        EngineHost.RunFrames(10);
        Assert.False(MusicManager.ins.IsPlaying());
    }

    [Fact]
    public void VisualizerFollowsTheSpectrum()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        EngineHost.RunFrames(5);
        float[] values = Object.FindObjectOfType<MusicVisualizer>().sliders.Select(s => s.value).ToArray();
        Assert.Equal(8, values.Length);
        // Of the eight bars, the highest is expected at index 3 or 4, the middle of the spectrum.
        Assert.InRange(System.Array.IndexOf(values, values.Max()), 3, 4);
    }

    [Fact]
    public void CounterAndTweensRunOverTheFrames()
    {
        EngineHost.Reset();
        Text text = new GameObject("Counter").AddComponent<Text>().StartLerpValue(0, 100, 1);
        var mover = new GameObject("Mover").AddComponent<DotweenAnimationStartEnd>();
        mover.target = new GameObject("Target").transform;
        mover.target.localPosition = new Vector3(10, 0, 0);
        var spinner = new GameObject("Spinner").AddComponent<DotweenAnimationRotation>();
        spinner.angles = new Vector3(0, 0, 90);
        // The counter lerps from 0 to 100 over 1, and after 26 frames it reads about 50, so 26
        // frames cover about half of that duration.
        EngineHost.RunFrames(26);
        Assert.InRange(int.Parse(text.text), 45, 55);
        Assert.InRange(mover.transform.localPosition.x, 4.5f, 5.5f);
        Assert.InRange(spinner.transform.localEulerAngles.z, 40, 50);
        EngineHost.RunFrames(50);
        Assert.Equal("100", text.text);
        // The mover is expected near x 5 at both checks, not at the target's 10.
        Assert.InRange(mover.transform.localPosition.x, 4.5f, 5.5f);
    }
}
