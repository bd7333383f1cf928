/*
 * Loads profile images as Texture2D in one of three ways: from disk, by downloading and caching
 * them under Application.persistentDataPath, or through the Facebook Graph API. Create spawns a
 * dedicated GameObject. The download coroutine destroys that object when it finishes, so each
 * instance serves a single LoadFacebookAvatar call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Networking;

public class WWWTextureLoader : MonoBehaviour
{
    public enum FacebookProfileImageSize
    {
        large,
        normal,
        small,
        square
    }

    public Texture2D texture2d;
    private bool _saveImage = true;

    public static WWWTextureLoader Create()
    {
        return new GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();
    }

    public Texture2D LoadPNG(string path)
    {
        Texture2D tex = null;

        byte[] fileData = File.ReadAllBytes(path);
        tex = new Texture2D(64, 64, TextureFormat.RGB24, false);
        tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
        texture2d = tex;
        return tex;
    }

    IEnumerator LoadImageToLocalStorage(string pathForSave, string url, Action<Texture2D> onSucces = null)
    {
        WWW www = new WWW(url);
        yield return www;

        // On success the texture is written to disk before the callback runs; on error neither
        // happens, and the callback is never invoked.
        if (www.error == null)
        {
            SaveImageToPath(pathForSave, www.texture);
            if (onSucces != null)
                onSucces(www.texture);
        }

        // Runs after success and failure alike, ending this loader along with any coroutines it is
        // still running.
        Destroy(gameObject);
    }

    public void SaveImageToPath(string path, Texture2D image)
    {
        if (_saveImage)
        {
            // The saved bytes are always PNG-encoded, whatever extension the path carries, such as
            // the .jpg used by the Facebook ID paths.
            byte[] bytes = image.EncodeToPNG();

            try
            {
                File.WriteAllBytes(path, bytes);
            }
            catch
            {
                Debug.Log("Image not saved");
            }
        }
    }

    public Texture2D LoadLocalTextureByFBID(string facebookID)
    {
        return LoadTextureFromPath(string.Format("{0}/{1}.jpg", Application.persistentDataPath, facebookID));
    }

    public Texture2D LoadTextureFromPath(string path)
    {
        // A missing file yields null rather than an exception.
        if (File.Exists(path))
        {
            var tex = LoadPNG(path);

            if (tex)
                return tex;
        }

        return null;
    }

    public string GetFacebookAvatarUrl(string userid)
    {
        return string.Format("https://graph.facebook.com/{0}/picture?type=large", userid);
    }

    public void LoadFacebookAvatar(string facebookID, Action<Texture2D> onSucces)
    {
        var pathForSave = string.Format("{0}/{1}.jpg", Application.persistentDataPath, facebookID);

        var photoUrl = GetFacebookAvatarUrl(facebookID);
        StartCoroutine(LoadImageToLocalStorage(pathForSave, photoUrl, onSucces));
    }

    public void LoadFBAvatar(string FacebookID, Action<Texture2D> succesCallback)
    {
        FB.API(GetPictureURL(FacebookID, 128, 128), HttpMethod.GET
            , delegate (IGraphResult pictureResult) {
                // The callback gets the result's Texture for every response; no error check
                // happens here.
                if (succesCallback != null)
                    succesCallback(pictureResult.Texture);
            });
    }

    private string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
    {
        string url = string.Format("/{0}/picture", facebookID);
        string query = width != null ? "&width=" + width.ToString() : string.Empty;
        query += height != null ? "&height=" + height.ToString() : string.Empty;
        query += type != null ? "&type=" + type : string.Empty;
        // Every call appends redirect=false, so the query is never empty; for ID 42 at 128 by 128
        // the result is /42/picture?g&width=128&height=128&redirect=false.
        query += "&redirect=false";
        if (query != string.Empty)
            url += ("?g" + query);
        return url;
    }
}
