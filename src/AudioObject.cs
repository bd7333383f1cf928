using UnityEngine;

/// <summary>
/// A short-lived object that plays one sound effect.
/// </summary>
public class AudioObject : MonoBehaviour {

    public AudioSource source;

    public void Init(AudioClip clip, float volume) {
        source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
    }

    public void InvokeDestroy(float seconds) {
        Destroy(gameObject, seconds);
    }
}
