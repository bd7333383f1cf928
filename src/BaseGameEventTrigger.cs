/*
 * Tracks whether a collider belonging to a PlayerCar is inside this trigger, setting inTrigger on
 * entry and clearing it on exit.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BaseGameEventTrigger : MonoBehaviour
{
    public string eventUID;
    public bool inTrigger = false;


    public void OnTriggerEnter(Collider other)
    {
        // GetComponentInParent also matches colliders on child objects of the car.
        PlayerCar player = other.GetComponentInParent<PlayerCar>();
        if (player != null && !inTrigger)
        {
            inTrigger = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        PlayerCar player = other.GetComponentInParent<PlayerCar>();
        if (player != null && inTrigger)
        {
            inTrigger = false;
        }
    }
}
