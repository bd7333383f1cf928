using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the scene's list of tracks on its source; AnyChanged is raised on each change.
/// </summary>
public class MusicManager : MonoBehaviour {

    public static MusicManager ins;
    public List<AudioClip> tracks = new List<AudioClip>();
    public AudioSource source;
    public bool isPaused;
    public int currentTrack = -1;
    public event Action AnyChanged;

    void Awake() {
        ins = this;
    }

    public string CurrentTrackName() {
        return source.clip != null ? source.clip.name : string.Empty;
    }

    public bool IsPlaying() {
        return source.isPlaying;
    }

    public void PlayRandomTrack() {
        PlayTrack(UnityEngine.Random.Range(0, tracks.Count));
    }

    public void PlayNext() {
        PlayTrack((currentTrack + 1) % tracks.Count);
    }

    public void PlayPrevious() {
        PlayTrack((currentTrack - 1 + tracks.Count) % tracks.Count);
    }

    public void Pause() {
        isPaused = true;
        source.Pause();
        Changed();
    }

    /// <summary>
    /// Goes on with the paused track, or starts one when there is none.
    /// </summary>
    public void PlayUnpause() {
        if (source.clip == null) {
            PlayRandomTrack();
            return;
        }
        isPaused = false;
        source.UnPause();
        Changed();
    }

    private void PlayTrack(int index) {
        currentTrack = index;
        isPaused = false;
        source.clip = tracks[index];
        source.Play();
        Changed();
    }

    private void Changed() {
        if (AnyChanged != null) {
            AnyChanged();
        }
    }
}
