public class GameplayHoppingDialog : BaseDialog {

    public bool isOnline;

    protected override void OnOpen(params object[] param) {
        isOnline = (bool)param[0];
        base.OnOpen(param);
    }
}
