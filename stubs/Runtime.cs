// Stand-in for the Unity engine's runtime services (UnityEngine): Application, Debug (to the
// console), Input (keys that the host releases), Time, Resources (files under the output's
// Resources folder and the prefabs that the host registers), JsonUtility (handing on to
// Newtonsoft.Json), WWW (HTTP and file:// through .NET) and the attributes that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Application
    {
        public static string version { get; set; } = "1.0";
        static string dataPath;
        /// <summary>
        /// Settable here, unlike Unity, where persistentDataPath is read-only. The getter falls
        /// back to a game-data folder under the temp path, and each set creates the folder.
        /// </summary>
        public static string persistentDataPath
        {
            get => dataPath ?? (persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data"));
            set => Directory.CreateDirectory(dataPath = value);
        }
        public static string openedURL;
        public static int loadedLevel;

        /// <summary>
        /// Only logs, unlike Unity, where Quit closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only records and logs the address, unlike Unity, which hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL " + url); }
        public static void LoadLevel(int index) { loadedLevel = index; Debug.Log("LoadLevel " + index); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class Time
    {
        public static float time, deltaTime;
        public static int frameCount;
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load<Object>(path);

        public static T Load<T>(string path) where T : Object
        {
            if (EngineHost.prefabs.TryGetValue(path, out GameObject prefab)) return prefab as T;
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            byte[] bytes = File.ReadAllBytes(file);
            if (file.EndsWith(".png") || file.EndsWith(".jpg"))
            {
                var texture = new Texture2D(2, 2) { name = path };
                texture.LoadImage(bytes);
                return typeof(T) == typeof(Sprite) ? new Sprite { texture = texture, name = path } as T : texture as T;
            }
            return new TextAsset { name = path, bytes = bytes, text = File.ReadAllText(file) } as T;
        }
    }

    public static class JsonUtility
    {
        class Resolver : DefaultContractResolver
        {
            // Like the engine, objects without a parameterless constructor are made without one.
            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                JsonObjectContract contract = base.CreateObjectContract(type);
                if (contract.DefaultCreator == null && !type.IsAbstract) contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(type);
                return contract;
            }
        }

        internal static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new Resolver() };
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task task;
        public string error;
        public byte[] bytes;
        public Dictionary<string, string> responseHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(url.Substring(7)); return; }
                    var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null) request.Content = new ByteArrayContent(postData);
                    foreach (var header in headers ?? new Dictionary<string, string>()) request.Headers.Add(header.Key, header.Value);
                    HttpResponseMessage response = await client.SendAsync(request);
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    foreach (var header in response.Headers.Concat(response.Content.Headers)) responseHeaders[header.Key] = string.Join(",", header.Value);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            });
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so this is a plain new download each time,
        /// unlike Unity, which keeps downloads in a cache keyed by URL and version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public bool isDone => task.IsCompleted;
        public string text => bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
