/*
 * Makes sure the Android expansion (OBB) file is present before loading scene index 1. Off Android
 * it loads the scene at once. On Android it looks up the main OBB path and asks
 * GooglePlayDownloader to fetch the file when it is absent. In both cases it starts a coroutine
 * that checks every half second until the path exists. The coroutine then loads that file through
 * WWW and switches scene only if no error is reported.
 */
using UnityEngine;
using System.Collections;

public class DownloadObbExample : MonoBehaviour
{
    private string expPath;
    private string logtxt;
    private bool alreadyLogged;
    private bool downloadStarted;

    public void Start()
    {
        LoadOBB();
    }

    public void StartGame() {
        Application.LoadLevel(1);
    }

    void LoadOBB()
    {
        if (!GooglePlayDownloader.RunningOnAndroid())
        {
            Debug.Log("Use GooglePlayDownloader only on Android device!");
            StartGame();
            return;
        }

        expPath = GooglePlayDownloader.GetExpansionFilePath();
        // When the expansion path is null, nothing else happens: no coroutine starts and the scene
        // is never loaded.
        if (expPath == null)
        {
            Debug.Log("External storage is not available!");
        }
        else
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);

       
            Debug.Log("expPath = " + expPath);
        
            Debug.Log("Main = " + mainPath);
            if (mainPath != null)
                Debug.Log("Main = " + mainPath.Substring(expPath.Length));

            if (mainPath != null)
            {
                StartCoroutine(loadLevel());
                
            }
            else
            {
                Debug.Log("The game needs to download xxx of game content. It's recommanded to use WIFI connexion.");
                GooglePlayDownloader.FetchOBB();
                StartCoroutine(loadLevel());
            }
        }
    }

    protected IEnumerator loadLevel()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            Debug.Log("waiting mainPath " + mainPath);
            if (mainPath != null)
            {

                // Once a path appears the loop always breaks, after loading the file if that has
                // not been started yet.
                if (!downloadStarted)
                {
                    downloadStarted = true;

                    string uri = "file://" + mainPath;

                
                    Debug.Log("downloading " + uri);

                    WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
                    yield return www;

                    // On error the coroutine only logs and ends, so the player stays on the
                    // current scene.
                    if (www.error != null)
                    {
                      
                        Debug.Log("wwww error " + www.error);
                    }
                    else
                    {
                        
                        StartGame();
                      
                    }


                }
                break;
            }
        }


    }
}
