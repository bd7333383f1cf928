using System;

[Serializable]
public class OnlineOpponentData {
    public string Nickname;
    public CarData GarageCarData;
}
