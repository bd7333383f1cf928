using System;
using UnityEngine;

public class BaseDialog : MonoBehaviour {

    protected IDialogManager _dialogManager;
    private Action _onClose;

    public void Open(IDialogManager dialogManager, Action onClose, params object[] param) {
        _dialogManager = dialogManager;
        _onClose = onClose;
        gameObject.SetActive(true);
        OnOpen(param);
    }

    protected virtual void OnOpen(params object[] param) {
    }

    public virtual void BackButtonActions() {
        Close();
    }

    public void Close() {
        gameObject.SetActive(false);
        if (_onClose != null) {
            _onClose();
            _onClose = null;
        }
    }
}
