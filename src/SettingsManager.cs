/*
 * Settings are held in memory as a map from each key to that value's own serialized string, read
 * from the file once at construction when the file exists. Get deserializes the stored string on
 * every read and returns the given default for a missing key. Set updates the map and at once
 * rewrites the whole file. The typed properties are Get calls with fixed keys and defaults.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps every setting as JSON in one file under the data folder.
/// </summary>
public class SettingsManager : ISettingsManager {

    private FileManager fileManager = new FileManager();
    private Dictionary<string, string> values = new Dictionary<string, string>();

    public string FilePath {
        get { return Path.Combine(Application.persistentDataPath, "settings.json"); }
    }

    public SettingsManager() {
        if (File.Exists(FilePath)) {
            values = SerializeFactory<NewtonSoftSerializer>.Deserialize<Dictionary<string, string>>(fileManager.Load(FilePath));
        }
    }

    public T Get<T>(string key, T defaultValue) {
        string value;
        return values.TryGetValue(key, out value) ? SerializeFactory<NewtonSoftSerializer>.Deserialize<T>(value) : defaultValue;
    }

    public void Set<T>(string key, T value) {
        // Each value is serialized on its own first, so the file holds a map of strings.
        values[key] = SerializeFactory<NewtonSoftSerializer>.Serialize(value);
        fileManager.Save(SerializeFactory<NewtonSoftSerializer>.Serialize(values), FilePath);
    }

    public bool sfx { get { return Get("sfx", true); } }
    public bool PlayMusicInGarage { get { return Get("PlayMusicInGarage", true); } }
    public List<CarData> GarageCars { get { return Get<List<CarData>>("GarageCars", null); } }
    public LastHoppingData LastHopping { get { return Get<LastHoppingData>("LastHopping", null); } }
}
