public class GameplayDanceDialog : BaseDialog {
}
