// Stand-in for the missing functions manager's message box as RENLAVO.FM names it: MsgStyle (same members and values as DD.FM.MsgStyle).
namespace RENLAVO.FM
{
    using System;

    /// <summary>
    /// Buttons (and modality) of a message box, as flags: Yes | No, Retry | Abort, BTN1 | BTN2.
    /// A style naming no button (Modal, Standard, None...) lets the default button choose the
    /// buttons (see DD.FM.Architecture.MessageDialog.GetButtons).
    /// </summary>
    [Flags]
    public enum MsgStyle
    {
        None = 0,
        Standard = 0,
        MsgBoxStandard = 0,
        StyleClassicMessageBox = 0,
        TCAT = 0,
        Todo = 0,

        // Buttons.
        OK = 0x1,
        Ok = 0x1,
        Buttons_OK = 0x1,
        MSG_STYLE_OK = 0x1,
        OkOnly = 0x1,
        OkayOnly = 0x1,
        msgStyleOK = 0x1,
        Single = 0x1,
        MSG_STY1 = 0x1,
        bts1 = 0x1,

        msgStyleCancelButton = 0x2,

        OKCancel = 0x3,
        Ok_Cancel = 0x3,
        OkayCancel = 0x3,
        vbOKCancel = 0x3,
        Buttons_Cancel_OK = 0x3,
        msgStyleCancel = 0x3,

        Yes = 0x4,
        No = 0x8,
        Yes_No = 0xC,
        YesNo = 0xC,
        YESNO = 0xC,
        eMsgYesNo = 0xC,
        MSG_STYLE_YESNO = 0xC,
        Yes_No_Default1 = 0xC,
        bts4 = 0xC,

        Retry = 0x10,
        Abort = 0x20,

        // Buttons known only by their place (answers MsgBt.BTN1..MSG_BT3).
        BTN1 = 0x100,
        BTN2 = 0x200,
        BTN3 = 0x400,
        MSG_STY3 = 0x700,

        // Modality and default button; they add no button.
        Modal = 0x1000,
        Styles_Style_Modal = 0x1000,
        MsgModal = 0x1000,
        Application_Modal = 0x2000,
        ModaleLess = 0x4000,
        Modal_System_Msg = 0x8000 | 0x3,
        msgStyleDefaultBt1 = 0x10000,
        msgStyleDefaultBt2 = 0x20000
    }
}
