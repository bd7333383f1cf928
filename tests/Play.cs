using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the start's scene over a fresh data folder and runs its frames.</summary>
public static class Play
{
    public static string NewDataFolder()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        return Application.persistentDataPath;
    }

    public static void Scene(GameTypes gameType, bool isOnline = false, string eventId = "1", string server = "")
    {
        NewDataFolder();
        PhpClient.ServerUrl = server;
        GameScene.Build(gameType, isOnline, eventId);
        EngineHost.RunFrames();
    }

    public static void Key(KeyCode key)
    {
        EngineHost.ReleaseKey(key);
        EngineHost.RunFrames();
    }

    /// <summary>Runs frames until the condition holds, for at most five seconds.</summary>
    public static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            EngineHost.RunFrames();
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }
}
