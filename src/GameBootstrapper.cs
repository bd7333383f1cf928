using UnityEngine;

/// <summary>
/// The start: registers the services before any Start in the scene runs.
/// </summary>
public class GameBootstrapper : BaseBootstrapper {

    protected override void Initialize() {
        ManagerLocator.RegisterManager<ISettingsManager>(new SettingsManager());
        ManagerLocator.RegisterManager<INavigationManager>(new NavigationManager());
        ManagerLocator.RegisterManager<IDialogManager>(FindObjectOfType<DialogManager>());
    }
}
