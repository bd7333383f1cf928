// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service that is not rebuilt: nobody
// is logged in until the host says so, and every Graph API call answers with an error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public enum HttpMethod { GET, POST, DELETE }

    public interface IGraphResult
    {
        string Error { get; }
        Texture2D Texture { get; }
    }

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        public static bool IsLoggedIn { get; set; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            callback(new GraphResult());
        }

        class GraphResult : IGraphResult
        {
            public string Error => "The sign-in stand-in has no Graph API.";
            public Texture2D Texture => null;
        }
    }
}
