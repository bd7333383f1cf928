using System.IO;
using UnityEngine;

/// <summary>
/// The copy of server data kept on the device, ciphered with StringUtil when asked.
/// </summary>
public class DataFilesLoader<T> where T : class {

    private string name;
    private bool encrypted;
    private FileManager fileManager = new FileManager();

    public DataFilesLoader(string name, bool encrypted) {
        this.name = name;
        this.encrypted = encrypted;
    }

    public string FilePath {
        get { return Path.Combine(Application.persistentDataPath, name); }
    }

    public T Data {
        get {
            if (!File.Exists(FilePath)) {
                return null;
            }
            string content = fileManager.Load(FilePath);
            return SerializeFactory<NewtonSoftSerializer>.Deserialize<T>(encrypted ? content.Decrypt() : content);
        }
    }

    public void Save(T data) {
        string content = SerializeFactory<NewtonSoftSerializer>.Serialize(data);
        fileManager.Save(encrypted ? content.Crypt() : content, FilePath);
    }
}
