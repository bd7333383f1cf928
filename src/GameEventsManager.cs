/*
 * Defines serializable event records with rewards and a location, plus a manager that loads the
 * event list from a resource in Awake, selects an event by ID and fetches game balance from a PHP
 * server. Unlock state lives in the settings manager under a key built from the event UID.
 * SelectEvent also copies the chosen event's opponent ID for later use by hopping rounds.
 */
using SmartLocalization;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[Serializable]
public class BaseGameEvent
{
    public string eventUID;
    public GameTypes gametype;
    public List<EventReward> rewards;
    public List<EventReward> rewards2x;
    public DanceControl danceControll;
    public string OpponentId;
    public LocationData locationData;



    public Sprite GetLocationImage()
    {
        // The sprite path follows the location ID, so ID "3" loads "LocationImages/3";
        // locationData must be set.
        return Resources.Load<Sprite>(string.Format("LocationImages/{0}", locationData.locationID));
    }

    public void UnlockEvent()
    {
        ManagerLocator.Get<ISettingsManager>().Set<bool>(string.Format("EventIsOpened_{0}", eventUID), true);
    }

    public bool IsUnlocked()
    {
        // Events "1" and "2" count as unlocked without any saved flag.
        if (eventUID == "1" || eventUID=="2")
        {
            return true;
        }
        else
        {
            // An event with no saved entry is still locked.
            return ManagerLocator.Get<ISettingsManager>().Get<bool>(string.Format("EventIsOpened_{0}", eventUID), false);
        }
    }
}
[Serializable]
public class EventReward
{
    public CurrencyItemID itemID;
    public string special;
    public int amount;
    public bool isBet;
    public EventReward(CurrencyItemID ItemID = CurrencyItemID.Coins, string special = "", int amount = 0)
    {
        this.itemID = ItemID;
        this.special = special;
        this.amount = amount;
    }
    public EventReward(CurrencyItemID ItemID = CurrencyItemID.Coins,  int amount = 0)
    {
        this.itemID = ItemID;
        this.amount = amount;
    }
}
[Serializable]
public class BaseGameType
{
}

public class GameEventsManager : MonoBehaviour
{
    public static GameEventsManager ins;
    public GameBalance Gamebalance = new GameBalance();
    public List<BaseGameEvent> events;
    public BaseGameEvent selectedEvent;
    public string hoppingOponentID;
    public OnlineOpponentData onlineOpponentData;

    void Awake()
    {
        // The last instance to wake becomes the static instance used by other scripts.
        ins = this;
        events = new FileManager().LoadFromResource<List<BaseGameEvent>>("Events");
    }

    public BaseGameEvent GetEventByID(string eventUID)
    {
        // Returns null when no event matches; with duplicate IDs the first match wins.
        return events.Find(e => e.eventUID == eventUID);
    }

    public void SelectEvent(string eventUID)
    {
        selectedEvent = GetEventByID(eventUID);
        // selectedEvent is read by GameSceneController when the gameplay scene starts.
        hoppingOponentID = selectedEvent.OpponentId;
    }

    public void FetchGameBalanceFromServer(Action callbackSucces)
    {
        var request = new PhpRequest<GameBalance>(new PhpClient(), "GetGameBalance", string.Empty);
        request.Execute();
        // On success the fetched balance replaces the in-memory copy and is saved under
        // GameBalanceV2 before the callback runs.
        request.WhenSuccess += (data) => {
            Gamebalance = data.Content;
            new DataFilesLoader<GameBalance>("GameBalanceV2", true).Save(Gamebalance);
            if (callbackSucces != null) callbackSucces();
        };
    }
}
