/*
 * Unit tests that build each core piece directly rather than through a scene: service lookup, the
 * text cipher, localization parsing, file and serializer round trips, the win-rewards panel, a
 * breakable city prop, the texture loader, the expansion-file loader, a link button and a flare.
 * Several tests first call EngineHost.Reset. Those that touch files first call Play.NewDataFolder
 * to get a fresh persistent-data folder. Frames are advanced by hand with EngineHost.RunFrames, so
 * each time-based check counts frames, not seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// It extends IManager but is never registered, so Get on it is expected to throw
    /// NotImplementedException rather than the plain Exception that the asserts above it expect.
    /// </summary>
    interface IUnregisteredManager : IManager { }

    [Fact]
    public void ServicesAreStoredAndFoundByInterface()
    {
        // Sets a fresh persistent-data folder before any manager is created.
        Play.NewDataFolder();
        var settings = new SettingsManager();
        var locator = new Locator();
        locator.Register<ISettingsManager>(settings);
        Assert.Same(settings, locator.Resolve<ISettingsManager>());
        // ManagerLocator is static and shared by every test in the process, unlike the Locator
        // instance above.
        ManagerLocator.RegisterManager<ISettingsManager>(settings);
        Assert.Same(settings, ManagerLocator.Get<ISettingsManager>());

        // Here T is inferred as the class SettingsManager, not an interface; the test expects a
        // plain Exception both for registering under a class and for getting by one.
        Assert.Throws<Exception>(() => ManagerLocator.RegisterManager(settings));
        Assert.Throws<Exception>(() => ManagerLocator.Get<SettingsManager>());
        Assert.Throws<NotImplementedException>(() => ManagerLocator.Get<IUnregisteredManager>());
    }

    [Fact]
    public void CipherRoundTrips()
    {
        // The Cyrillic key makes the round trip cover characters beyond ASCII as well as JSON
        // quotes and braces.
        string text = "{\"coins\": 250, \"ник\": \"Ann\"}";
        Assert.NotEqual(text, text.Crypt());
        Assert.Equal(text, text.Crypt().Decrypt());
    }

    [Fact]
    public void LocalizationReadsKeyValueLines()
    {
        // Traced: "play_Play" gives play → Play, "garage_Garage_x" gives garage → Garage (only the
        // part between the first and second underscore is kept), and "no separator" is expected to
        // be skipped.
        var model = new LocalizatonModel(new List<string> { "play_Play", "garage_Garage_x", "no separator" }, Languages.English);
        Assert.Equal(new Dictionary<string, string> { ["play"] = "Play", ["garage"] = "Garage" }, model.dictionary);
        // A repeated key is expected to throw ArgumentException rather than overwrite the first
        // value.
        Assert.Throws<ArgumentException>(() => new LocalizatonModel(new List<string> { "a_1", "a_2" }, Languages.English));
    }

    [Fact]
    public void FileManagerSavesAndLoadsTextAndJson()
    {
        string folder = Play.NewDataFolder();
        var files = new FileManager();
        // The text overload takes the content first and the path second, the reverse of the object
        // overload below; the "a" subfolder does not exist yet, so Save is expected to create it.
        files.Save("hello", Path.Combine(folder, "a", "text.txt"));
        Assert.Equal("hello", files.Load(Path.Combine(folder, "a", "text.txt")));
        files.Save(Path.Combine(folder, "balance.json"), new GameBalance { expForHopping = 7 });
        Assert.Equal(7, files.Load<GameBalance>(Path.Combine(folder, "balance.json")).expForHopping);
        // A missing file is expected to throw, not to give null or an empty string.
        Assert.Throws<FileNotFoundException>(() => files.Load(Path.Combine(folder, "none")));
    }

    [Fact]
    public void EachSerializerRoundTrips()
    {
        // JsonSerializer here is the game's ISerializer, not Newtonsoft's, since this file does
        // not import Newtonsoft.Json.
        foreach (ISerializer serializer in new ISerializer[] { new TinyJsonSerializer(), new JsonSerializer(), new NewtonSoftSerializer() })
        {
            var data = new LastHoppingData { CarID = "3", HoppingSeconds2 = new List<float> { 0.5f } };
            LastHoppingData copy = serializer.Deserialize<LastHoppingData>(serializer.Serialize(data));
            Assert.Equal(("3", 0.5f), (copy.CarID, copy.HoppingSeconds2[0]));
        }
    }

    [Fact]
    public void WinRewardsDoubleAllButRespect()
    {
        EngineHost.Reset();
        RewardViewItem View(CurrencyItemID id)
        {
            var panel = new GameObject(id.ToString());
            // The view panels start inactive, so the assert on activeSelf shows that UpdateUI
            // turns on the panel of each reward it shows.
            panel.SetActive(false);
            return new RewardViewItem { itemID = id, panel = panel, amountText = panel.AddComponent<Text>() };
        }
        var panel = new GameObject().AddComponent<WinRewardsPanel>();
        panel.rewardViewItems = new List<RewardViewItem> { View(CurrencyItemID.Coins), View(CurrencyItemID.RESPECT) };
        var rewards = new List<EventReward> { new EventReward(CurrencyItemID.Coins, "", 50), new EventReward(CurrencyItemID.RESPECT, "", 5) };

        // With the flag set, the coins double, 50 → 100, while RESPECT stays 5; without it, the
        // coins show 50.
        panel.UpdateUI(rewards, true);
        Assert.Equal(("100", "5"), (panel.rewardViewItems[0].amountText.text, panel.rewardViewItems[1].amountText.text));
        Assert.True(panel.rewardViewItems[0].panel.activeSelf);
        panel.UpdateUI(rewards);
        Assert.Equal("50", panel.rewardViewItems[0].amountText.text);
    }

    [Fact]
    public void CityPropBreaksOnAFastHitOnly()
    {
        EngineHost.Reset();
        var prop = new GameObject("Prop").AddComponent<PhysicalCityProp>();
        // Must run before propRigidbody is read, since the test uses that field straight after.
        prop.GetRigidbody();
        prop.propRigidbody.isKinematic = true;
        var car = new GameObject("Car").AddComponent<Rigidbody>();
        var collider = new GameObject("Wheel").AddComponent<BoxCollider>();
        // The hit collider sits on a child of the car, so the prop has to reach the car's
        // Rigidbody through the parent to get its speed.
        collider.transform.SetParent(car.transform);

        // A speed of 0.4 is expected to leave the prop kinematic, while 5 frees it and sends it on
        // at 10, twice the car's speed.
        car.velocity = new Vector3(0, 0, 0.4f);
        prop.OnCollisionEnter(new Collision(collider));
        Assert.True(prop.propRigidbody.isKinematic);

        car.velocity = new Vector3(0, 0, 5);
        prop.OnCollisionEnter(new Collision(collider));
        Assert.False(prop.propRigidbody.isKinematic);
        Assert.Equal(10, prop.propRigidbody.velocity.z, 3);
        EngineHost.RunFrames(501);
        // Relies on the engine's Object truth test, which is false once the prop has been
        // destroyed some time within the 501 frames.
        Assert.False(prop);
    }

    [Fact]
    public void TextureLoaderSavesAndLoadsPng()
    {
        string folder = Play.NewDataFolder();
        WWWTextureLoader loader = WWWTextureLoader.Create();
        // Saved under the data folder as 42.jpg and loaded by the bare id "42", so the loader is
        // expected to build that same path from the id. An unsaved id such as "7" gives null.
        loader.SaveImageToPath(Path.Combine(folder, "42.jpg"), new Texture2D(3, 2));
        Texture2D loaded = loader.LoadLocalTextureByFBID("42");
        Assert.Equal((3, 2), (loaded.width, loaded.height));
        Assert.Null(loader.LoadLocalTextureByFBID("7"));
    }

    [Fact]
    public void ObbDownloaderGoesOnToLevelOneOffAndroid()
    {
        EngineHost.Reset();
        // loadedLevel is a static field shared across tests, so it is reset so that the later
        // check sees this run's change.
        Application.loadedLevel = 0;
        new GameObject().AddComponent<DownloadObbExample>();
        // RunningOnAndroid is false on this machine, so after one frame the downloader is expected
        // to go straight on to level 1.
        EngineHost.RunFrames();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LinkButtonOpensItsAddress()
    {
        var button = new GameObject().AddComponent<LinkButton>();
        button.link = "example.org/news";
        button.OnPointerClick(new PointerEventData());
        Assert.Equal("http://example.org/news", Application.openedURL);
    }

    [Fact]
    public void FlareDimsWithDistance()
    {
        EngineHost.Reset();
        new GameObject("Camera").AddComponent<Camera>();
        var flare = new GameObject("Flare");
        flare.AddComponent<LensFlare>();
        flare.AddComponent<FixedFlare>();
        // The camera stays at the origin, so the flare's z is its distance: quadrupling it, 4 →
        // 16, is expected to halve the brightness, 1.5 → 0.75.
        flare.transform.position = new Vector3(0, 0, 4);
        EngineHost.RunFrames();
        Assert.Equal(1.5f, flare.GetComponent<LensFlare>().brightness, 3);
        flare.transform.position = new Vector3(0, 0, 16);
        EngineHost.RunFrames();
        Assert.Equal(0.75f, flare.GetComponent<LensFlare>().brightness, 3);
    }
}
