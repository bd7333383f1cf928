/*
 * Builds the gameplay scene from the game type and online flag passed through the navigation
 * manager. Free ride spawns the car at a preset location with an orbit camera. Dancing loads the
 * event's location and sets up either a show dance or a repeater dance. Hopping loads the location
 * and places the player and an opponent. Locations are instantiated from Resources by ID and set
 * the skybox, and during dancing FixedUpdate damps the car's velocity and snaps it back to the
 * origin if it drifts too far.
 */
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour
{
	/// <summary>
	/// ID of the entry in locations used as the free ride spawn point.
	/// </summary>
	public string startedLocation = "1";

    public LocationParams[] locations;

    public static GameSceneController ins;
    public LocationParams currentLocation;
    public GameTypes gameType;
    public bool isOnline;
    public Camera gameplayUICamera;
    public Rigidbody carRigidbody;

    /// <summary>
    /// Compared against the squared distance from the origin, so 0.4 allows about 0.63 units of
    /// drift.
    /// </summary>
    public float borderMagnitude = 0.4f;
    /// <summary>
    /// Per-axis velocity multipliers applied each physics step while dancing; y is 1, so vertical
    /// motion is not damped.
    /// </summary>
    public Vector3 carDanceBodyDrag = new Vector3(0.95f,1f,0.95f);
    private void Awake()
    {
        // Keeps the first controller; later duplicates destroy their own GameObject.
        if (ins == null)
        {
            ins = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        gameType = ManagerLocator.Get<INavigationManager>().GetParam<GameTypes>("GAME_TYPE");
        isOnline = ManagerLocator.Get<INavigationManager>().GetParam<bool>("IS_ONLINE");
        
        if (gameType == GameTypes.FREE_RIDE) //free ride
        {
            CarManager.ins.SpawnCurrentCarOnLocation(FindLocationPos(startedLocation).position, Quaternion.identity);
            MainCameraManager.ins.CameraTarget = CarManager.ins.lastSpawnedCar.transform;
            MainCameraManager.ins.EnableOrbitCam();
            ManagerLocator.Get<IDialogManager>().CloseAllDialogs();
            ManagerLocator.Get<IDialogManager>().Open<GameplayControlDialog>();
        }
        else if (gameType == GameTypes.DANCING)
        {
            Debug.Log("DANCING EVENT STARTED " + GameEventsManager.ins.selectedEvent.danceControll.ToString());
            // SHOW and CLASSIC share the show setup; any control value other than these and
            // RENEWAL sets nothing up.
            if (GameEventsManager.ins.selectedEvent.danceControll == DanceControl.SHOW || GameEventsManager.ins.selectedEvent.danceControll == DanceControl.CLASSIC)
            {
                SetupShowDance();
            }
            else if (GameEventsManager.ins.selectedEvent.danceControll == DanceControl.RENEWAL)
            {
                SetupRepeatorDance();
            }
        }
        else if (gameType == GameTypes.HOPPING)
        {
            BaseGameEvent baseEvent = GameEventsManager.ins.selectedEvent;
            
            currentLocation = SpawnLocation(baseEvent);
          

            ManagerLocator.Get<IDialogManager>().CloseAllDialogs();
            ManagerLocator.Get<IDialogManager>().Open<GameplayHoppingDialog>(false, null, new object[] { isOnline });
            // currentLocation must be assigned before this call, because HoppingRoundRespawn reads
            // its spawn points.
            HoppingRoundRespawn();
            MainCameraManager.ins.EnableStaticCamera(currentLocation.hoppingCameraPosition);
            currentLocation.hoppingEnvironment.gameObject.SetActive(true);
            currentLocation.dancingEnvironment.gameObject.SetActive(true);
        }
    }



    public void SetupShowDance()
    {
        BaseGameEvent baseEvent = GameEventsManager.ins.selectedEvent;
        LocationParams location = SpawnLocation(baseEvent);



        // The car sits at the origin, which FixedUpdate treats as the centre of the dance area.
        CarManager.ins.SpawnCurrentCarOnLocation(Vector3.zero, Quaternion.identity);
        CarManager.ins.lastSpawnedCar.GetComponent<BaseCarController>().ActiveCarEngine(false);
        // carRigidbody is only assigned here, and this enables the damping in FixedUpdate.
        carRigidbody = CarManager.ins.lastSpawnedCar.GetComponent<Rigidbody>();
      
        MainCameraManager.ins.EnableDanceMode(location);
        location.hoppingEnvironment.gameObject.SetActive(false);
        location.dancingEnvironment.gameObject.SetActive(true);
        ManagerLocator.Get<IDialogManager>().CloseAllDialogs();
        if (baseEvent.danceControll!=DanceControl.NONE)
        {
            ManagerLocator.Get<IDialogManager>().Open<GameplayDanceDialog>();
        }
    }

    public void SetupRepeatorDance()
    {
        BaseGameEvent baseEvent = GameEventsManager.ins.selectedEvent;
        LocationParams location = SpawnLocation(baseEvent);



        CarManager.ins.DestroyLastSpawnedCars();
        CarManager.ins.SpawnCurrentCarOnLocation(location.repeatorModePlayerPosition.position, location.repeatorModePlayerPosition.rotation);
        // The opponent is a random bot rather than the event's OpponentId.
        BotsManager.ins.InstantiateBot(BotsManager.ins.GetRandomBotInfo().id, location.repeatorModeBotPosition.position, location.repeatorModeBotPosition.rotation);
        
        
        
        MainCameraManager.ins.EnableStaticCamera(location.repeatorModeCameraPosition);
        location.hoppingEnvironment.gameObject.SetActive(false);
        location.dancingEnvironment.gameObject.SetActive(true);



        ManagerLocator.Get<IDialogManager>().CloseAllDialogs();
      
        ManagerLocator.Get<IDialogManager>().Open<GameplayRepeatorDialog>();
    }

    internal Camera GetDanceUICamera()
    {
        return gameplayUICamera;
    }

    public void FixedUpdate()
    {
        if (gameType == GameTypes.DANCING && carRigidbody!=null)
        {
            // With the default drag, velocity (2, 1, 2) becomes (1.9, 1, 1.9) after one step.
            carRigidbody.velocity = new Vector3(carRigidbody.velocity.x * carDanceBodyDrag.x, carRigidbody.velocity.y * carDanceBodyDrag.y, carRigidbody.velocity.z * carDanceBodyDrag.z);
            float sqrMagnitude = Vector3.SqrMagnitude(Vector3.zero - CarManager.ins.lastSpawnedCar.transform.position);
            // At (0.5, 0, 0.5) the squared distance is 0.5, above 0.4, so the car is moved back to
            // the origin and stopped.
            if (sqrMagnitude>borderMagnitude)
            {
                CarManager.ins.lastSpawnedCar.transform.position = Vector3.zero;
                carRigidbody.velocity = Vector3.zero;
            }
        }
    }

    public void HoppingRoundRespawn()
    {
        // Previously spawned cars are destroyed before the player respawns at the hopping spawn
        // point.
        CarManager.ins.DestroyLastSpawnedCars();
        CarManager.ins.SpawnCurrentCarOnLocation(currentLocation.hoppingPlayerPosition.position, currentLocation.hoppingPlayerPosition.rotation);
        // Online play builds the opponent from its garage car data; offline play uses the bot ID
        // copied by SelectEvent.
        if (isOnline)
        {
            CarData opponentCar = GameEventsManager.ins.onlineOpponentData.GarageCarData;
            BotsManager.ins.InstantiateOnlineOpponent(opponentCar, currentLocation.hoppingBotPosition.position, currentLocation.hoppingBotPosition.rotation);
        }
        else
        {
            BotsManager.ins.InstantiateBot(GameEventsManager.ins.hoppingOponentID, currentLocation.hoppingBotPosition.position, currentLocation.hoppingBotPosition.rotation);
        }
    }

    public LocationParams SpawnLocation(BaseGameEvent gameEvent)
     {
        Debug.Log("Load location :"+(gameEvent.locationData.locationID));
        // The prefab path follows the location ID, so ID "2" loads "Locations/2".
        var loc = Resources.Load(string.Format("Locations/{0}",gameEvent.locationData.locationID)) as GameObject;
        var locationPrefab = Instantiate(loc, Vector3.zero, Quaternion.identity);
        LocationParams locationParams = locationPrefab.GetComponent<LocationParams>();
        Debug.Log("location  loaded"+locationParams.name);
        locationParams.transform.position = Vector3.zero;
        // Each loaded location replaces the scene skybox.
        RenderSettings.skybox = locationParams.skybox;
        return locationParams;
    }


    public Transform FindLocationPos(string locationId)
    {
       // Matches locations by string equality on ID, and the first match wins.
       return locations.FirstOrDefault(f => f.ID.Equals(locationId)).locationPosition;
    }

    public LocationParams GetLocationData(string id)
    {
        // Returns null when no entry has the ID.
        return locations.FirstOrDefault(f => f.ID.Equals(id));
    }
}
