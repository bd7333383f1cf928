/*
 * Holds one language's key-to-text table, built from lines of key_value text or filled in one key
 * at a time.
 */
using System.Collections.Generic;

[System.Serializable]
public class LocalizatonModel
{
    public Languages language;
    public Dictionary<string, string> dictionary = new Dictionary<string, string>();

    public LocalizatonModel(List<string> fileLines, Languages languageName)
    {
        if (dictionary != null)
        {
            dictionary.Clear();
        }
        foreach (var line in fileLines)
        {
            if (line.Contains("_"))
            {
                // Splits at every underscore and keeps only the first two parts, so "a_b_c" maps a
                // to b; a key that repeats makes Add throw.
                string[] textLine = line.Split('_');

                dictionary.Add(textLine[0], textLine[1]);
            }
        }
        language = languageName;
    }

    public LocalizatonModel()
    {

    }

    public void AddNewKey(string key, string defaultValue = "")
    {
        if (!dictionary.ContainsKey(key))
        {
            dictionary.Add(key, defaultValue);
        }
    }
    /// <summary>
    /// Overwrites the value if the key exists, otherwise adds the key with this value.
    /// </summary>
    public void UpdateValue(string key, string value)
    {
        if (dictionary.ContainsKey(key))
        {
            dictionary[key] = value;
        }
        else
        {
            AddNewKey(key, value);
        }
    }

}
