/*
 * These tests check startup and persistence: which service types ManagerLocator holds after a
 * scene starts, and how dialogs open with parameters and close on Escape. They also check that
 * settings and event unlocks survive a new SettingsManager instance, which stands for a restart,
 * and what the event info dialog shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartRegistersTheServices()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        Assert.IsType<SettingsManager>(ManagerLocator.Get<ISettingsManager>());
        Assert.IsType<DialogManager>(ManagerLocator.Get<IDialogManager>());
        Assert.Equal(GameTypes.FREE_RIDE, ManagerLocator.Get<INavigationManager>().GetParam<GameTypes>("GAME_TYPE"));
    }

    [Fact]
    public void DialogOpensWithItsParametersAndClosesOnBack()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        bool closed = false;
        // The trailing string is handed to the dialog, which shows it in serverVersionText. The
        // callback sets closed, so the test can see that it ran.
        var dialog = ManagerLocator.Get<IDialogManager>().Open<OldVersionDialog>(false, () => closed = true, "2.5");
        Assert.Equal("2.5", dialog.serverVersionText.text);
        Assert.True(dialog.gameObject.activeSelf);

        Play.Key(KeyCode.Escape);
        Assert.False(dialog.gameObject.activeSelf);
        Assert.True(closed);
        // After the old-version dialog closes, a GameplayControlDialog is expected to exist.
        Assert.True(Object.FindObjectOfType<GameplayControlDialog>());
    }

    [Fact]
    public void SettingsLastAcrossARestart()
    {
        Play.NewDataFolder();
        new SettingsManager().Set("sfx", false);
        // A fresh instance reads the value that an earlier instance wrote to the new data folder.
        Assert.False(new SettingsManager().sfx);
        // A missing key returns the default that the caller passes, here 5.
        Assert.Equal(5, new SettingsManager().Get("missing", 5));
    }

    [Fact]
    public void UnlockedEventStaysUnlockedAfterARestart()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        ManagerLocator.Get<ISettingsManager>().Set("EventIsOpened_1", false);
        BaseGameEvent hopping = GameEventsManager.ins.GetEventByID("4");
        Assert.False(hopping.IsUnlocked());
        // Event "1" counts as unlocked even though its stored flag was just set to false.
        Assert.True(GameEventsManager.ins.GetEventByID("1").IsUnlocked());

        hopping.UnlockEvent();
        // A fresh SettingsManager replaces the registered one, and the unlock must still be read
        // back from storage.
        ManagerLocator.RegisterManager<ISettingsManager>(new SettingsManager());
        Assert.True(hopping.IsUnlocked());
    }

    [Fact]
    public void EventInfoShowsTheEventsGameTypeAndLocation()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        var dialog = ManagerLocator.Get<IDialogManager>().Open<EventInfoDialog>(false, null, "4");
        // The text fields are private, so this helper reads them by reflection from the dialog
        // instance.
        Text Field(string name) => (Text)typeof(EventInfoDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
        Assert.Equal(("HOPPING", "Beach"), (Field("gameTypeNameText").text, Field("locationNameText").text));
    }
}
