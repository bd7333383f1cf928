using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Opens the dialogs that are its children in the scene; Escape goes back in the top open dialog.
/// </summary>
public class DialogManager : MonoBehaviour, IDialogManager {

    private List<BaseDialog> openDialogs = new List<BaseDialog>();

    public T Open<T>() where T : BaseDialog {
        return Open<T>(false, null);
    }

    public T Open<T>(bool closeOthers, Action onClose, params object[] param) where T : BaseDialog {
        if (closeOthers) {
            CloseAllDialogs();
        }
        T dialog = GetComponentsInChildren<T>(true).First();
        openDialogs.Remove(dialog);
        openDialogs.Add(dialog);
        dialog.Open(this, onClose, param);
        return dialog;
    }

    public void CloseAllDialogs() {
        foreach (BaseDialog dialog in openDialogs.ToList()) {
            dialog.Close();
        }
        openDialogs.Clear();
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            openDialogs.RemoveAll(d => !d.gameObject.activeSelf);
            if (openDialogs.Count > 0) {
                openDialogs.Last().BackButtonActions();
            }
        }
    }
}
