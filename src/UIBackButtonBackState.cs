/*
 * A serializable pair linking a UI state to the state its back button returns to.
 */
using UnityEngine;
using System;

[Serializable]
public class UIBackButtonBackState
{

    public UIManager.UIState currentState;
    public UIManager.UIState backToState;

}
