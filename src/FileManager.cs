/*
 * Reads and writes text files and JSON objects, using SerializeFactory<JsonSerializer> for
 * conversion. The generic overloads wrap the plain-text Load and Save.
 */
using UnityEngine;
using System.IO;

public class FileManager : MonoBehaviour {
    public FileManager() {

    }

    public string Load(string filepath) {
        // A missing file raises FileNotFoundException, with no path in its message.
        if (!File.Exists(filepath)) {
            throw new FileNotFoundException();
        }

        return File.ReadAllText(filepath);
    }

    public T Load<T>(string filepath) {
        string fileContent = Load(filepath);
        return SerializeFactory<JsonSerializer>.Deserialize<T>(fileContent);
    }


    public void Save(string fileContent, string filepath) {
        string path = Path.GetDirectoryName(filepath);

        // Creates any missing parent directories so the write does not fail on a new path.
        if (!Directory.Exists(path)) {
            Directory.CreateDirectory(path);
        }

        File.WriteAllText(filepath, fileContent);
    }

    /// <summary>
    /// The path comes first here, the reverse of the text overload's argument order.
    /// </summary>
    public void Save<T>(string filepath, T fileContent) {
        string content = SerializeFactory<JsonSerializer>.Serialize<T>(fileContent);
        Save(content, filepath);
    }

    public T LoadFromResource<T>(string filepath) {
        TextAsset file = Resources.Load(filepath) as TextAsset;

        return SerializeFactory<JsonSerializer>.Deserialize<T>(file.text);

    }
}
