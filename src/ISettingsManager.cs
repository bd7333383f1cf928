using System.Collections.Generic;

public interface ISettingsManager : IManager {
    T Get<T>(string key, T defaultValue);
    void Set<T>(string key, T value);
    bool sfx { get; }
    bool PlayMusicInGarage { get; }
    List<CarData> GarageCars { get; }
    LastHoppingData LastHopping { get; }
}
