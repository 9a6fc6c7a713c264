// Stand-in for the missing functions manager's message box: MsgConf, what a message box shows (icon, buttons, default button, title).
namespace DD.FM
{
    /// <summary>
    /// Settings of a message box given to FunctionsManagerBrick.DisplayMessageDialogBox.
    /// </summary>
    public class MsgConf
    {
        public MsgIco iconType;

        public MsgStyle buttonsList;

        public MsgBt defaultResultButton;

        public string title;

        public MsgConf()
        {
            title = string.Empty;
        }

        public MsgConf(MsgIco iconType, MsgStyle buttonsList, MsgBt defaultResultButton, string title)
        {
            this.iconType = iconType;
            this.buttonsList = buttonsList;
            this.defaultResultButton = defaultResultButton;
            this.title = title ?? string.Empty;
        }
    }
}
