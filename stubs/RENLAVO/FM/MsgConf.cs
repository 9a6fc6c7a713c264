// Stand-in for the missing functions manager's message box as RENLAVO.FM names it: MsgConf (same fields as DD.FM.MsgConf).
namespace RENLAVO.FM
{
    /// <summary>
    /// Settings of a message box; FunctionsManagerBrick.DisplayMessageDialogBox takes it and
    /// answers a RENLAVO.FM.MsgBt.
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

        /// <summary>The same settings as a DD.FM.MsgConf (the enums have the same values).</summary>
        public DD.FM.MsgConf ToMsgConf()
        {
            return new DD.FM.MsgConf((DD.FM.MsgIco)(int)iconType, (DD.FM.MsgStyle)(int)buttonsList, (DD.FM.MsgBt)(int)defaultResultButton, title);
        }
    }
}
