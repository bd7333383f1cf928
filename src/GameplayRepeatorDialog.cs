public class GameplayRepeatorDialog : BaseDialog {
}
