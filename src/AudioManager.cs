/*
 * Keeps one audio manager that lasts across scene loads and offers static helpers that create a
 * temporary GameObject for each sound effect. A request goes through CreatePlayAudioObject, which
 * checks the global sfx switch and, if asked, a list of clip names already played. It then reaches
 * CreateAndPlayAudioObject, which adds an AudioObject, sets its pitch, plays it and schedules its
 * removal. The sfx switch is read from settings in Start and can be changed through
 * OnChangeSoundVolume. FadeAudioObject is a coroutine that runs an object's Animation forwards to
 * fade it in, or backwards to fade it out and destroy it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AudioManager : MonoBehaviour
{		
    /// <summary>
    /// Singleton set by the first Awake; any later copy destroys its own GameObject, so the first
    /// instance stays for the whole session.
    /// </summary>
    public static AudioManager ins;
    public AudioClip sfxButtonClick;
    public AudioClip sfxMoney;

    public AudioClip sfxHydraulicUp;
    public AudioClip sfxHydraulicBack;

    public AudioClip sfxCardFlip;

    public AudioClip sfxLevelUp;

    public AudioClip sfxJumpMetalNoise;


    public static bool isPlayButtonSound = true;
    public static bool isPlayingBackgroundMusic;

    public static bool isEnabledSfx = true;
    /// <summary>
    /// Clip names recorded by blocking requests; a blocking call plays a clip only while its name
    /// is absent from this list.
    /// </summary>
    public static List<string> playedSound = new List<string>();

    public void Awake()
    {


        if (ins == null)
        {
            ins = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void Start()
    {
        // Start rather than Awake so the settings manager is registered before it is read.
        isEnabledSfx = ManagerLocator.Get<ISettingsManager>().sfx;
    }
    public static void CreatePlayAudioObject(AudioClip aClip, bool blockMultiplePlaying = false, float pitch = 1, float soundVolume = 1)
    {

        if (!isEnabledSfx)
        {
            return;
        }

        if (blockMultiplePlaying)
        {
            // The match is by name, so two different clips with the same name block each other;
            // FirstOrDefault gives null when there is no match.
            string sound = playedSound.FirstOrDefault(f => f == aClip.name);

            if (string.IsNullOrEmpty(sound))
            {
                CreatePlayAudioObject(aClip, soundVolume, pitch);
                playedSound.Add(aClip.name);
            }
        }
        else
        {
            CreatePlayAudioObject(aClip, soundVolume, pitch);
        }

    }
    /// <summary>
    /// The first overload passes soundVolume and then pitch, which line up with this overload's vol
    /// and pitch.
    /// </summary>
    public static void CreatePlayAudioObject(AudioClip aClip, float vol, float pitch = 1)
    {

        CreateAndPlayAudioObject(aClip, vol, pitch);
    }
    public static void OnChangeSoundVolume(bool val)
    {
        isEnabledSfx = val;
    }




    public static void CreateAndPlayAudioObject(AudioClip aClip, float vol, float pitch)
    {
        GameObject audioObject = new GameObject("AudioPlayObject");
        AudioObject audioComponent = audioObject.AddComponent<AudioObject>();
        audioComponent.Init(aClip, vol);
        audioComponent.source.pitch = pitch;
        audioComponent.source.Play();
        // The object removes itself once the clip has played through at its pitch.
        audioComponent.InvokeDestroy(aClip.length / pitch);
    }

    /// <summary>
    /// With no Animation on the object, a fadeSpeed of zero or less destroys the object at once,
    /// and a positive one only starts its AudioSource.
    /// </summary>
    public static IEnumerator FadeAudioObject(GameObject aObject, float fadeSpeed)
    {
        Animation apAnim = aObject.GetComponent<Animation>();
        AudioSource aSource = aObject.GetComponent<AudioSource>();

        if (apAnim == null)
        {
            if (fadeSpeed <= 0)
            {
                Destroy(aObject);
            }

            if (fadeSpeed > 0 && aSource != null)
            {
                aSource.Play();
            }

            yield return null;
            yield break;
        }

        if (fadeSpeed < 0)
        {
            // A negative speed starts the clip at its end so that it plays in reverse, which fades
            // the sound out.
            apAnim[apAnim.clip.name].time = apAnim[apAnim.clip.name].length;
        }
        else
        {
            apAnim[apAnim.clip.name].time = 0;
        }

        // The size of the speed scales the playback rate; for example, -2 runs the fade backwards
        // at twice the normal rate.
        apAnim[apAnim.clip.name].speed = fadeSpeed;

        if (!aSource.isPlaying)
        {
            aSource.Play();
        }

        apAnim.Play();

        if (fadeSpeed < 0)
        {
            // The object is destroyed only after the reverse fade has finished, so the sound is
            // not cut off part way through.
            while (apAnim.isPlaying)
            {
                yield return new WaitForEndOfFrame();
            }

            Destroy(aObject);
        }
    }
}
