/*
 * Runs the game against the loopback GameServer, whose data folder is seeded with version,
 * balance, shop-car and exclusive-car files. It checks that a matching version loads and keeps the
 * server data, that another version opens the old-version dialog and keeps nothing, and that a
 * logged-in player's garage and last hop are posted. xUnit makes a new instance for each test, so
 * each test gets its own port and folder. Dispose stops the server and restores the static version
 * and login flag that the tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>Against the server stand-in on loopback, with its own data folder.</summary>
public class PlatformTests : IDisposable
{
    readonly string serverData = Path.Combine(Path.GetTempPath(), "game-server-tests", Guid.NewGuid().ToString());
    readonly string url;
    readonly GameServer server;

    public PlatformTests()
    {
        Directory.CreateDirectory(serverData);
        // The trailing newline still has to count as matching the default version 1.0 in the first
        // test, and the old-version dialog shows it as plain "1.0".
        File.WriteAllText(Path.Combine(serverData, "CurrentGameVersion"), "1.0\n");
        File.WriteAllText(Path.Combine(serverData, "GetGameBalance"), "{\"expForHopping\": 7}");
        File.WriteAllText(Path.Combine(serverData, "GetShopCars"), "[{\"id\": \"1\", \"price\": 900}]");
        File.WriteAllText(Path.Combine(serverData, "GetExclusive"), "[{\"id\": \"9\"}]");
        // Binding to port 0 lets the system choose a free port; the probe is closed so that the
        // server can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new GameServer(port, serverData);
        url = "http://127.0.0.1:" + port;
    }

    public void Dispose()
    {
        server.Stop();
        Application.version = "1.0";
        FB.IsLoggedIn = false;
    }

    [Fact]
    public void MatchingVersionLoadsAndKeepsTheData()
    {
        Play.Scene(GameTypes.FREE_RIDE, server: url);
        // Requests finish on background tasks, so the test runs frames until the last file, the
        // exclusive cars, has been applied.
        Play.Until(() => ExclusiveManager.ins.exclusiveCars.Count == 1);
        Assert.Equal(7, GameEventsManager.ins.Gamebalance.expForHopping);
        Assert.Equal(900, CarManager.ins.shopCars[0].price);
        // The kept balance copy must not hold the field name in plain text.
        Assert.DoesNotContain("expForHopping", File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameBalanceV2")));

        // Restarted with no server: the kept copies are applied first.
        GameScene.Build(GameTypes.FREE_RIDE, false, "1");
        // Emptied after Build but before the first frame, so nothing can come from the server and
        // the values below must come from the kept copies.
        PhpClient.ServerUrl = string.Empty;
        EngineHost.RunFrames();
        Assert.Equal(7, GameEventsManager.ins.Gamebalance.expForHopping);
        Assert.Equal(900, CarManager.ins.shopCars[0].price);
    }

    [Fact]
    public void OtherVersionOpensTheOldVersionDialog()
    {
        Application.version = "0.9";
        Play.Scene(GameTypes.FREE_RIDE, server: url);
        Play.Until(() => UnityEngine.Object.FindObjectOfType<OldVersionDialog>());
        Assert.Equal("1.0", UnityEngine.Object.FindObjectOfType<OldVersionDialog>().serverVersionText.text);
        // With a mismatched version, no balance copy is written.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "GameBalanceV2")));
    }

    [Fact]
    public void LoggedInPlayerSyncsGarageCarsAndLastHop()
    {
        FB.IsLoggedIn = true;
        Play.Scene(GameTypes.FREE_RIDE, server: url);
        // Each Set is expected to post to the server, which writes every received body to a file
        // named after its method; waiting for SetLastHopping also covers the garage sync checked
        // next.
        ManagerLocator.Get<ISettingsManager>().Set("Nickname", "Ann");
        ManagerLocator.Get<ISettingsManager>().Set("GarageCars", new List<CarData> { new CarData { CarID = "1", CarGarageID = "g7" } });
        ManagerLocator.Get<ISettingsManager>().Set("LastHopping", new LastHoppingData { CarID = "1", CarGarageID = "g7" });
        Play.Until(() => File.Exists(Path.Combine(serverData, "SetLastHopping")));
        Assert.Contains("g7", File.ReadAllText(Path.Combine(serverData, "SyncGarageCars")));

        // A direct call posts one car to UpdateGarageCar.
        PlatformManager.ins.SendCurrentCarOnServer(new CarData { CarGarageID = "g8" });
        Play.Until(() => File.Exists(Path.Combine(serverData, "UpdateGarageCar")));
        Assert.Contains("g8", File.ReadAllText(Path.Combine(serverData, "UpdateGarageCar")));
    }
}
