/*
 * Builds whole scenes with Play.Scene for free ride, the show and repeat dances and hopping. The
 * tests check where cars, bots and the camera are placed, which dialog opens, and how the
 * free-ride camera and the event trigger respond. Expected positions come from the LocationParams
 * on the Locations/1 prefab, so the checks follow that prefab's points rather than fixed numbers.
 */
using System.Linq;
using EVP;
using UnityEngine;
using Xunit;

public class SceneTests
{
    static LocationParams Location => Resources.Load<GameObject>("Locations/1").GetComponent<LocationParams>();
    /// <summary>
    /// Uses the engine's Object-to-bool conversion, false when no such dialog exists.
    /// </summary>
    static bool IsOpen<T>() where T : BaseDialog => Object.FindObjectOfType<T>();

    [Fact]
    public void FreeRideSpawnsTheGarageCarAtTheStartedLocation()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        CarSettings car = CarManager.ins.lastSpawnedCar;
        Assert.Equal(Location.locationPosition.position, car.transform.position);
        Assert.True(car.GetComponent<PlayerCar>());
        Assert.True(MainCameraManager.ins.cameraOrbit.enabled);
        Assert.True(IsOpen<GameplayControlDialog>());

        // The trigger counts the player's car, by any of its colliders, and no other car.
        var trigger = new GameObject("Trigger").AddComponent<BaseGameEventTrigger>();
        // A bot's own collider must leave inTrigger false.
        trigger.OnTriggerEnter(BotsManager.ins.InstantiateBot("1", Vector3.zero, Quaternion.identity).GetComponent<Collider>());
        Assert.False(trigger.inTrigger);
        // A new collider added on the player's car must set it.
        trigger.OnTriggerEnter(GameScene.Add<BoxCollider>("Bumper", car.transform));
        Assert.True(trigger.inTrigger);
    }

    [Fact]
    public void CKeyCyclesTheFreeRideCameras()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        MainCameraManager cameras = MainCameraManager.ins;
        // The scene starts in orbit, so each C press steps ORBIT → FOLLOW → HOOD → ORBIT.
        Play.Key(KeyCode.C);
        Assert.Equal(FreeRideCameraState.FOLLOW, cameras.freerideCameraState);
        Assert.True(cameras.followCam.enabled && !cameras.cameraOrbit.enabled);
        Assert.Equal(VehicleCameraController.Mode.SmoothFollow, cameras.followCam.mode);

        Play.Key(KeyCode.C);
        Assert.Equal(FreeRideCameraState.HOOD, cameras.freerideCameraState);
        // In hood view the camera sits exactly at the car's camHoodView point.
        Assert.Equal(CarManager.ins.lastSpawnedCar.camHoodView.position, cameras.transform.position);

        Play.Key(KeyCode.C);
        Assert.Equal(FreeRideCameraState.ORBIT, cameras.freerideCameraState);
        Assert.True(cameras.cameraOrbit.enabled && !cameras.followCam.enabled);
    }

    [Fact]
    public void ShowDanceHoldsTheCarAtTheOrigin()
    {
        Play.Scene(GameTypes.DANCING, eventId: "1");
        CarSettings car = CarManager.ins.lastSpawnedCar;
        Assert.Equal("Beach sky", RenderSettings.skybox.name);
        Assert.False(car.GetComponent<BaseCarController>().engineActive);
        Assert.True(MainCameraManager.ins.clapCamera.enabled);
        Assert.True(IsOpen<GameplayDanceDialog>());

        Rigidbody body = car.GetComponent<Rigidbody>();
        // One frame is expected to scale x by 0.95 and leave y alone: (1, 1, 0) becomes (0.95, 1,
        // ·).
        body.velocity = new Vector3(1, 1, 0);
        EngineHost.RunFrames();
        Assert.Equal((0.95f, 1f), (body.velocity.x, body.velocity.y));
        // A drift of 0.7 on x is expected to be pulled back to the origin within one frame.
        car.transform.position = new Vector3(0.7f, 0, 0);
        EngineHost.RunFrames();
        Assert.Equal(Vector3.zero, car.transform.position);

        // The dance camera moves along the path, and the car's colliders come on after a second.
        EngineHost.RunFrames(50);
        Vector3 camera = MainCameraManager.ins.transform.position;
        Assert.Equal(Location.danceCameraPatch.position.x, camera.x);
        Assert.InRange(camera.y, 0.5f, 1.5f);
        Assert.True(car.GetComponent<BoxCollider>().enabled);
        // Fifty frames is one second only if a frame is a fiftieth of a second; by then the box
        // collider is on and the centre of mass is lowered to -0.5.
        Assert.Equal(-0.5f, body.centerOfMass.y);
    }

    [Fact]
    public void RepeatDancePlacesThePlayerAndABot()
    {
        // Event 3 is the repeat mode; spawned cars are listed with the player first and the bot
        // second.
        Play.Scene(GameTypes.DANCING, eventId: "3");
        Assert.Equal(new[] { Location.repeatorModePlayerPosition.position, Location.repeatorModeBotPosition.position },
            CarManager.ins.spawnedCars.Select(c => c.transform.position));
        Assert.Equal(Location.repeatorModeCameraPosition.position, MainCameraManager.ins.transform.position);
        Assert.True(IsOpen<GameplayRepeatorDialog>());
    }

    [Fact]
    public void HoppingFacesTheEventsBotOfflineAndTheOpponentOnline()
    {
        // Offline, event 4 spawns the player's garage car "1" and the event's bot "bot1".
        Play.Scene(GameTypes.HOPPING, eventId: "4");
        Assert.False(Object.FindObjectOfType<GameplayHoppingDialog>().isOnline);
        Assert.Equal(new[] { "1", "bot1" }, CarManager.ins.spawnedCars.Select(c => c.carData.CarGarageID));
        CarSettings first = CarManager.ins.lastSpawnedCar;
        // Respawning destroys the old player car and spawns a new one at the hopping start,
        // keeping two cars in the list.
        GameSceneController.ins.HoppingRoundRespawn();
        Assert.False(first);
        Assert.Equal(Location.hoppingPlayerPosition.position, CarManager.ins.lastSpawnedCar.transform.position);
        Assert.Equal(2, CarManager.ins.spawnedCars.Count);

        // Online, the second car is the opponent, placed where the bot stood.
        Play.Scene(GameTypes.HOPPING, true, "4");
        Assert.True(Object.FindObjectOfType<GameplayHoppingDialog>().isOnline);
        Assert.Equal("opponent", CarManager.ins.spawnedCars[1].carData.CarGarageID);
        Assert.Equal(Location.hoppingBotPosition.position, CarManager.ins.spawnedCars[1].transform.position);
    }
}
