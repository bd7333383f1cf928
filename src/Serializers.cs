/*
 * One serializer interface with three interchangeable implementations, each handing the work to a
 * different JSON library: TinyJSON, Unity's JsonUtility and Newtonsoft Json.NET.
 */
using UnityEngine;

public interface ISerializer
{
    T Deserialize<T>(string obj);
    string Serialize(object obj);
}


public class TinyJsonSerializer : ISerializer
{
    public T Deserialize<T>(string obj)
    {
        // Decodes into an intermediate variant tree first, then builds a T from it.
        return TinyJSON.Decoder.Decode(obj).Make<T>();
    }

    public string Serialize(object obj)
    {
        return TinyJSON.Encoder.Encode(obj);
    }
}

public class JsonSerializer : ISerializer
{
    public T Deserialize<T>(string obj)
    {
        // JsonUtility maps only the fields Unity can serialize and expects an object at the top
        // level.
        return JsonUtility.FromJson<T>(obj);
    }

    public string Serialize(object obj)
    {
        return JsonUtility.ToJson(obj);
    }
}

public class NewtonSoftSerializer : ISerializer
{
    public T Deserialize<T>(string obj)
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(obj);
    }

    public string Serialize(object obj)
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
    }
}
