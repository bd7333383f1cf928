using System.Collections.Generic;

public interface ISettingsAssistant : IAssistant {
    bool sfx { get; }
    bool PlayMusicInGarage { get; }
    List<CarData> GarageCars { get; }
    LastHoppingData LastHopping { get; }
}
