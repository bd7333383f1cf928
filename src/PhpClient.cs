using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's server. Its address is a setting that the start gives: no address is fixed here.
/// </summary>
public class PhpClient {

    public static string ServerUrl = string.Empty;

    public WWW Send(string method, string param, byte[] body, Dictionary<string, string> headers) {
        string url = string.Format("{0}/{1}?param={2}", ServerUrl.TrimEnd('/'), method, Uri.EscapeDataString(param));
        return new WWW(url, body, headers);
    }
}
