using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One call of a server method. WhenSuccess is raised in a later frame than Execute returns; a
/// failure is logged and raises nothing.
/// </summary>
public class PhpRequest<T> {

    private PhpClient client;
    private string method;
    private string param;
    private byte[] body;
    private Dictionary<string, string> headers = new Dictionary<string, string>();

    public PhpResponse<T> SucessResponseData;
    public event Action<PhpResponse<T>> WhenSuccess;

    public PhpRequest(PhpClient client, string method, string param) {
        this.client = client;
        this.method = method;
        this.param = param;
    }

    public PhpRequest<T> WithTokenAndNickname() {
        ISettingsManager settings = ManagerLocator.Get<ISettingsManager>();
        headers["Token"] = settings.Get("Token", string.Empty);
        headers["Nickname"] = settings.Get("Nickname", string.Empty);
        return this;
    }

    public void AddBytesData(string data) {
        body = Encoding.UTF8.GetBytes(data);
    }

    public void Execute() {
        PhpRequestRunner runner = new GameObject("PhpRequest " + method).AddComponent<PhpRequestRunner>();
        runner.StartCoroutine(Send(runner));
    }

    private IEnumerator Send(PhpRequestRunner runner) {
        WWW www = client.Send(method, param, body, headers);
        yield return www;
        UnityEngine.Object.Destroy(runner.gameObject);
        if (www.error != null) {
            Debug.LogError(string.Format("{0} failed: {1}", method, www.error));
            yield break;
        }
        SucessResponseData = new PhpResponse<T>(Parse(www.text), 200, string.Empty, www.responseHeaders, www.text);
        if (WhenSuccess != null) {
            WhenSuccess(SucessResponseData);
        }
    }

    private T Parse(string text) {
        if (typeof(T) == typeof(string)) {
            return (T)(object)text;
        }
        try {
            return new TinyJsonSerializer().Deserialize<T>(text);
        }
        catch (Exception e) {
            // The server's answer need not be a T (it echoes what was sent): the raw data stays.
            Debug.LogWarning(string.Format("{0}: content is not {1}: {2}", method, typeof(T).Name, e.Message));
            return default(T);
        }
    }
}
