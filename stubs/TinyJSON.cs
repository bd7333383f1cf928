// Stand-in for the TinyJSON library: Decode to a variant and Make<T>, Encode; the JSON work
// hands on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TinyJSON
{
    public class Variant
    {
        readonly JToken token;
        internal Variant(JToken token) { this.token = token; }
        public T Make<T>() => token.ToObject<T>(JsonSerializer.Create(UnityEngine.JsonUtility.settings));
    }

    public static class Decoder
    {
        public static Variant Decode(string json) => new Variant(JToken.Parse(json));
    }

    public static class Encoder
    {
        public static string Encode(object obj) => JsonConvert.SerializeObject(obj, UnityEngine.JsonUtility.settings);
    }
}
