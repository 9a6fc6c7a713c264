// Stand-in for the missing functions manager's message box as RENLAVO.FM names it: MsgBt (same members and values as DD.FM.MsgBt).
namespace RENLAVO.FM
{
    /// <summary>
    /// A message box button. The callers spell the same button in many ways; every spelling of one
    /// button has the same value. Values 1 to 7 match System.Windows.Forms.DialogResult.
    /// Names that read as a set of buttons (OkCancel, BtnYesNo, Continue_Cancel) stand for the
    /// confirming button of that set.
    /// </summary>
    public enum MsgBt
    {
        None = 0,

        OK = 1,
        Ok = 1,
        Buttons_OK = 1,
        msgBtOK = 1,
        Ok_btn = 1,
        OKOnly = 1,
        MSG_BT_OK = 1,
        ButtonOk = 1,
        OkCancel = 1,
        Msg_Bt_OkCancel = 1,
        msgBtOKCancel = 1,

        Cancel = 2,
        CANCEL = 2,
        msgBtCancel = 2,

        Abort = 3,
        Retry = 4,
        Ignore = 5,

        Yes = 6,
        YES = 6,
        btYES = 6,
        btYes = 6,
        msgBtYes = 6,
        MSG_BT_YES = 6,
        ButtonYes = 6,
        eMsgDefaultYes = 6,
        BtnYesNo = 6,

        No = 7,
        NO = 7,
        btNo = 7,
        MSG_BT_NO = 7,

        Continue = 8,
        Continue_Cancel = 8,

        // Buttons known only by their place in the box (MsgStyle.BTN1..BTN3, MSG_STY3).
        MSG_BT1 = 11,
        BTN1 = 11,
        BTN11 = 11,
        First = 11,
        MSG_BT2 = 12,
        BTN2 = 12,
        MSG_BT3 = 13
    }
}
