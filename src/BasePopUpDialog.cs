public class BasePopUpDialog : BaseDialog {
}
