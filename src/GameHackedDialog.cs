/*
 * Dialog whose back button does nothing, and whose Quit action exits the application.
 */
using UnityEngine;

public class GameHackedDialog : BaseDialog {

    public override void BackButtonActions() {
        
    }

    public void Quit() {
        Application.Quit();
    }
}
