using UnityEngine;

/// <summary>
/// The start: registers the services before any Start in the scene runs.
/// </summary>
public class GameBootstrapper : BaseBootstrapper {

    protected override void Initialize() {
        SettingsManager settings = new SettingsManager();
        AssistantLocator.RegisterAssistant<ISettingsAssistant>(settings);
        ManagerLocator.RegisterAssistant<ISettingsManager>(settings);
        ManagerLocator.RegisterAssistant<INavigationManager>(new NavigationManager());
        ManagerLocator.RegisterAssistant<IDialogManager>(FindObjectOfType<DialogManager>());
    }
}
