using System;

public interface IDialogManager : IManager {
    T Open<T>() where T : BaseDialog;
    T Open<T>(bool closeOthers, Action onClose, params object[] param) where T : BaseDialog;
    void CloseAllDialogs();
}
