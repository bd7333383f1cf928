using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bots, from the data file Resources/Bots, and their cars in the scene.
/// </summary>
public class BotsManager : MonoBehaviour {

    public static BotsManager ins;
    public List<BotInfo> bots;

    void Awake() {
        ins = this;
        bots = new FileManager().LoadFromResource<List<BotInfo>>("Bots");
    }

    public BotInfo GetRandomBotInfo() {
        return bots[Random.Range(0, bots.Count)];
    }

    public CarSettings InstantiateBot(string id, Vector3 position, Quaternion rotation) {
        return CarManager.ins.SpawnCar(bots.Find(b => b.id == id).car, position, rotation);
    }

    public CarSettings InstantiateOnlineOpponent(CarData carData, Vector3 position, Quaternion rotation) {
        return CarManager.ins.SpawnCar(carData, position, rotation);
    }
}
