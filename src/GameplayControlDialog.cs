public class GameplayControlDialog : BaseDialog {
}
