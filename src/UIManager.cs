/*
 * The component only declares the four UI state values.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    public enum UIState { MAIN_MENU, GARAGE, EVENTS, SETTINGS }
}
