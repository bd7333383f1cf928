using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene that the game expects, with the references that the
/// engine's scene would hold, and registers the prefabs Locations/1 and Cars/1.
/// </summary>
public static class GameScene
{
    public static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>Sets a serialized private field, as the engine's scene does.</summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static T Dialog<T>(DialogManager manager) where T : BaseDialog, new()
    {
        T dialog = Add<T>(typeof(T).Name, manager.transform);
        dialog.gameObject.SetActive(false);
        return dialog;
    }

    public static AudioClip Tone(string name, float hertz, float seconds)
    {
        const int frequency = 8000;
        AudioClip clip = AudioClip.Create(name, (int)(seconds * frequency), 1, frequency, false);
        clip.SetData(Enumerable.Range(0, clip.samples).Select(i => (float)Math.Sin(2 * Math.PI * hertz * i / frequency)).ToArray(), 0);
        return clip;
    }

    /// <summary>The scene, with the parameters set as the menu screen sets them for this mode.</summary>
    public static void Build(GameTypes gameType, bool isOnline, string eventId)
    {
        EngineHost.Reset();
        DialogManager dialogs = Add<DialogManager>("Dialogs");
        Dialog<GameplayControlDialog>(dialogs);
        Dialog<GameplayDanceDialog>(dialogs);
        Dialog<GameplayRepeatorDialog>(dialogs);
        Dialog<GameplayHoppingDialog>(dialogs);
        Dialog<OldVersionDialog>(dialogs).serverVersionText = Add<Text>("Version", dialogs.transform);
        EventInfoDialog info = Dialog<EventInfoDialog>(dialogs);
        Set(info, "gameTypeNameText", Add<Text>("Game type", info.transform));
        Set(info, "locationNameText", Add<Text>("Location", info.transform));
        DecalsDialog decals = Dialog<DecalsDialog>(dialogs);
        decals.itemTemplate = Add<DecalsDialogItem>("Decal item", decals.transform);
        decals.itemTemplate.image = decals.itemTemplate.gameObject.AddComponent<Image>();
        decals.itemTemplate.gameObject.SetActive(false);
        ColorSlidersPanel sliders = Dialog<EditDecalDialog>(dialogs).slidersPanel = Add<ColorSlidersPanel>("Colour", dialogs.transform);
        (sliders.red, sliders.green, sliders.blue) = (Add<Slider>("R", sliders.transform), Add<Slider>("G", sliders.transform), Add<Slider>("B", sliders.transform));
        Dialog<PaintCarDialog>(dialogs).carMaterials = Enum.GetValues<ColorType>()
            .Select(t => new CarMaterial { colorType = t, material = new Material(t.ToString()) }).ToList();

        Add<GameBootstrapper>("Bootstrapper");
        ManagerLocator.Get<INavigationManager>().SetParam("GAME_TYPE", gameType);
        ManagerLocator.Get<INavigationManager>().SetParam("IS_ONLINE", isOnline);

        GameObject managers = new GameObject("Managers");
        managers.AddComponent<GameEventsManager>().SelectEvent(eventId);
        if (isOnline)
            GameEventsManager.ins.onlineOpponentData = new OnlineOpponentData { Nickname = "Opponent", GarageCarData = new CarData { CarID = "1", CarGarageID = "opponent" } };
        managers.AddComponent<CarManager>();
        managers.AddComponent<BotsManager>();
        managers.AddComponent<ExclusiveManager>();
        managers.AddComponent<NewDecalsManager>().shopDecals = Enumerable.Range(1, 3)
            .Select(i => new ShopDecal { id = i.ToString(), sprite = new Sprite { name = "Decal " + i } }).ToList();
        managers.AddComponent<AudioManager>().sfxButtonClick = Tone("Click", 880, 0.1f);
        MusicManager music = managers.AddComponent<MusicManager>();
        music.source = managers.AddComponent<AudioSource>();
        music.tracks = new List<AudioClip> { Tone("Track 1", 220, 2), Tone("Track 2", 330, 2), Tone("Track 3", 440, 2) };
        managers.AddComponent<PlatformManager>();

        MiniPlayer player = Add<MiniPlayer>("MiniPlayer");
        (player.colors, player.durationColorChange) = (new List<Color> { new Color(1, 0, 0), new Color(0, 0, 1) }, 1);
        player.background = Add<Image>("Background", player.transform);
        player.hideButton = Add<Image>("Hide", player.transform);
        (player.showButton, player.playButton, player.pauseButton) = (Add<Button>("Show", player.transform), Add<Button>("Play", player.transform), Add<Button>("Pause", player.transform));
        player.trackNameText = Add<Text>("Track name", player.transform);
        player.canvasGroupTrackName = Add<CanvasGroup>("Track panel", player.transform);
        (player.targetShowPos, player.targetPositionForTextPanel) = (new GameObject("Show").transform, new GameObject("Text shown").transform);
        player.targetShowPos.localPosition = player.targetPositionForTextPanel.localPosition = new Vector3(0, 100, 0);
        MusicVisualizer visualizer = Add<MusicVisualizer>("Visualizer");
        visualizer.gameObject.AddComponent<GridLayoutGroup>();
        visualizer.maxRow = 8;
        Add<Slider>("Bar", visualizer.transform);

        MainCameraManager cameras = Add<MainCameraManager>("Main Camera");
        cameras.gameObject.AddComponent<Camera>();
        cameras.followCam = cameras.gameObject.AddComponent<VehicleCameraController>();
        cameras.cameraOrbit = cameras.gameObject.AddComponent<bl_CameraOrbit>();
        cameras.clapCamera = cameras.gameObject.AddComponent<ClapCamera>();
        cameras.freerideCameraState = FreeRideCameraState.ORBIT;

        LocationParams location = Add<LocationParams>("Location 1");
        (location.ID, location.locationName, location.skybox) = ("1", "Beach", new Material("Beach sky"));
        FieldInfo[] points = typeof(LocationParams).GetFields().Where(f => f.FieldType == typeof(Transform)).ToArray();
        for (int i = 0; i < points.Length; i++)
        {
            Transform point = new GameObject(points[i].Name).transform;
            point.SetParent(location.transform);
            point.localPosition = new Vector3(2 * i - 10, 0, 5);
            points[i].SetValue(location, point);
        }
        for (int i = 0; i < 3; i++)
            new GameObject("Camera point " + i).transform.SetParent(location.danceCameraPatch, false);
        location.danceCameraPatch.GetChild(1).localPosition = new Vector3(0, 2, 6);
        EngineHost.RegisterPrefab("Locations/1", location.gameObject);
        managers.AddComponent<GameSceneController>().locations = new[] { location };

        CarSettings car = Add<CarSettings>("Car 1");
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<BoxCollider>().enabled = false;
        car.gameObject.AddComponent<BaseCarController>();
        car.camHoodView = new GameObject("Hood view").transform;
        car.camHoodView.SetParent(car.transform);
        car.camHoodView.localPosition = new Vector3(0, 1, 1);
        CenterOfMassPosition centerOfMass = Add<CenterOfMassPosition>("Center of mass", car.transform);
        centerOfMass.transform.localPosition = new Vector3(0, -0.5f, 0);
        Set(car.gameObject.AddComponent<DelayedCollision>(), "cp", centerOfMass);
        EngineHost.RegisterPrefab("Cars/1", car.gameObject);
    }
}
