/// <summary>
/// Builds a new TSerializer on each call and hands it the serializing or deserializing work.
/// </summary>
public static class SerializeFactory<TSerializer> where TSerializer : ISerializer, new() {

    public static string Serialize<T>(T obj) {
        return new TSerializer().Serialize(obj);
    }

    public static T Deserialize<T>(string obj) {
        return new TSerializer().Deserialize<T>(obj);
    }
}
