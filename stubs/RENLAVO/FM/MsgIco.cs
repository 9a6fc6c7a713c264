// Stand-in for the missing functions manager's message box as RENLAVO.FM names it: MsgIco (same members and values as DD.FM.MsgIco).
namespace RENLAVO.FM
{
    /// <summary>
    /// Icon of a message box; every spelling the callers use of one icon has the same value.
    /// </summary>
    public enum MsgIco
    {
        None = 0,

        Information = 1,
        INFORMATION = 1,
        Infos = 1,
        INFO = 1,
        MsgInfo = 1,
        icoI = 1,
        eMsgIcoInfo = 1,
        msgIcoInfo = 1,
        IcoInformation = 1,
        MSG_ICO_INFORMATION = 1,
        MSG_ICON1 = 1,
        InformationDots = 1,

        Warning = 2,
        WARNING = 2,
        Warn = 2,
        ICO_WARNING = 2,
        icoW = 2,
        icoC = 2,
        msgIcoWarning = 2,
        MSG_ICO_EXCLAMATION = 2,
        Hmi_Std_Icon_Message_Warning = 2,

        Error = 3,
        ERROR = 3,
        Errore = 3,
        IcoError = 3,
        icoE = 3,
        msgIcoError = 3,
        ICO_ERROR = 3,

        Question = 4,
        Qu = 4,
        MsgQUestion = 4,
        IcoQuestion = 4,
        Msg_Ico_Question = 4,
        msgIcoQuestionAdmin = 4,
        MSG_ICON2 = 4
    }
}
