// Stand-in for the Unity engine's assets and plain components (UnityEngine): TextAsset, Texture2D
// (PNG through StbImageSharp and StbImageWriteSharp), Sprite, Material, RenderSettings, AudioClip,
// AudioSource (plays by the engine's clock; output and spectrum from the clip's samples),
// Animation, Rigidbody, colliders, LensFlare and Camera. Nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
        public byte[] bytes;
    }

    public enum TextureFormat { RGB24, RGBA32 }

    public class Texture2D : Object
    {
        public int width, height;
        byte[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored in this stub, and every pixel is stored as
        /// four bytes.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// Always returns true in this stub, whereas Unity returns false when the data can't be
        /// loaded.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            (width, height, pixels) = (image.Width, image.Height, image.Data);
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Material : Object
    {
        public Material(string name = "Material") { this.name = name; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioClip : Object
    {
        internal float[] data;
        public int samples, channels, frequency;
        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        public bool SetData(float[] values, int offsetSamples)
        {
            Array.Copy(values, 0, data, offsetSamples * channels, Math.Min(values.Length, data.Length - offsetSamples * channels));
            return true;
        }
    }

    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        bool playing;
        float startTime, pausedTime;

        public float time => playing ? (Time.time - startTime) * pitch : pausedTime;
        public bool isPlaying => playing && clip != null && time < clip.length;

        public void Play() { playing = true; startTime = Time.time; }
        public void Pause() { pausedTime = time; playing = false; }
        public void UnPause() { if (!playing) { playing = true; startTime = Time.time - pausedTime / pitch; } }

        /// <summary>The last samples played of the channel, zero where the clip has none.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            int end = clip == null ? 0 : (int)(time * clip.frequency);
            for (int i = 0; i < samples.Length; i++)
            {
                int s = end - samples.Length + i;
                samples[i] = clip != null && s >= 0 && s < clip.samples ? clip.data[s * clip.channels + channel] * volume : 0;
            }
        }

        /// <summary>Magnitudes of a discrete Fourier transform of the last 2N samples played.</summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            int n = samples.Length * 2;
            var output = new float[n];
            GetOutputData(output, channel);
            for (int i = 0; i < n; i++)
                if (window != FFTWindow.Rectangular) output[i] *= 1 - Math.Abs(2f * i / (n - 1) - 1);
            for (int k = 0; k < samples.Length; k++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < n; i++)
                {
                    re += output[i] * Math.Cos(2 * Math.PI * k * i / n);
                    im -= output[i] * Math.Sin(2 * Math.PI * k * i / n);
                }
                samples[k] = (float)(Math.Sqrt(re * re + im * im) / samples.Length);
            }
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float time, length, speed = 1;
    }

    public class Animation : MonoBehaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying;

        /// <summary>
        /// An unknown name gets a new state with the default clip's length in this stub, where
        /// Unity gives null.
        /// </summary>
        public AnimationState this[string clipName] =>
            states.TryGetValue(clipName, out AnimationState s) ? s : states[clipName] = new AnimationState { length = clip.length };

        public void Play() { isPlaying = true; }

        void Update()
        {
            if (!isPlaying) return;
            AnimationState state = this[clip.name];
            state.time += state.speed * Time.deltaTime;
            isPlaying = state.time >= 0 && state.time <= state.length;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float mass = 1;
        public bool isKinematic;

        /// <summary>
        /// Velocity changes at once and isKinematic is not checked in this stub, while Unity
        /// applies forces in its physics step and not to kinematic bodies.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            float k = mode == ForceMode.Impulse || mode == ForceMode.Force ? 1 / mass : 1;
            velocity = velocity + force * (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? k : k * Time.deltaTime);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first camera on an active object whatever its tag, unlike Unity, which looks
        /// for the MainCamera tag.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }
}
