using UnityEngine.UI;

public class OldVersionDialog : BasePopUpDialog {

    public Text serverVersionText;

    protected override void OnOpen(params object[] param) {
        serverVersionText.text = param[0] as string;
        base.OnOpen(param);
    }
}
