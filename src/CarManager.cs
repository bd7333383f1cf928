using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop cars, and the cars of the scene: the player's current garage car and the bots' cars,
/// spawned from the prefabs Cars/{CarID}.
/// </summary>
public class CarManager : MonoBehaviour {

    public static CarManager ins;
    public List<ShopCarData> shopCars = new List<ShopCarData>();
    public CarSettings lastSpawnedCar;
    public List<CarSettings> spawnedCars = new List<CarSettings>();
    public CarData currentCar;
    public string starterCarID = "1";

    void Awake() {
        ins = this;
    }

    /// <summary>
    /// The first car of the garage; the starter car while the garage is empty.
    /// </summary>
    public CarData CurrentCar() {
        if (currentCar == null) {
            List<CarData> garage = ManagerLocator.Get<ISettingsManager>().GarageCars;
            currentCar = garage != null && garage.Count > 0 ? garage[0] : new CarData { CarID = starterCarID, CarGarageID = starterCarID };
        }
        return currentCar;
    }

    public void GetShopCarsFromDB(Action callbackSucces) {
        var request = new PhpRequest<List<ShopCarData>>(new PhpClient(), "GetShopCars", string.Empty);
        request.Execute();
        request.WhenSuccess += (data) => {
            shopCars = data.Content;
            new DataFilesLoader<List<ShopCarData>>("ShopCarsV2", true).Save(shopCars);
            if (callbackSucces != null) callbackSucces();
        };
    }

    public void SpawnCurrentCarOnLocation(Vector3 position, Quaternion rotation) {
        lastSpawnedCar = SpawnCar(CurrentCar(), position, rotation);
        lastSpawnedCar.gameObject.AddComponent<PlayerCar>();
    }

    public CarSettings SpawnCar(CarData data, Vector3 position, Quaternion rotation) {
        GameObject prefab = Resources.Load(string.Format("Cars/{0}", data.CarID)) as GameObject;
        CarSettings car = Instantiate(prefab, position, rotation).GetComponent<CarSettings>();
        car.carData = data;
        spawnedCars.Add(car);
        return car;
    }

    public void DestroyLastSpawnedCars() {
        foreach (CarSettings car in spawnedCars) {
            Destroy(car.gameObject);
        }
        spawnedCars.Clear();
    }
}
