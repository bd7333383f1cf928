using System;

[Serializable]
public class BotInfo {
    public string id;
    public string name;
    public CarData car;
}
