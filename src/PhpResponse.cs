/*
 * Generic result of a server request: parsed content of type T, an integer status, a message,
 * optional response headers and the raw response text.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhpResponse<T>
{
    public T Content { get; set; }
    public int Status { get; set; }
    public string Message { get; set; }
    public Dictionary<string, string> Headers { get; set; }
    public string RawData { get; set; }

    /// <summary>
    /// Headers and raw data stay null when the caller omits them.
    /// </summary>
    public PhpResponse(T content, int status, string errorMessage, Dictionary<string, string> responseHeaders = null,
        string rawData = null)
    {
        Content = content;
        Status = status;
        Message = errorMessage;
        Headers = responseHeaders;
        RawData = rawData;
    }
}
