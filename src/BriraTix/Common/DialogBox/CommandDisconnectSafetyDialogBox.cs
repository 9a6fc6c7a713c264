/*
 * A warning safety dialog whose hazard, avoidance and consequence texts come from resources.
 * SetUserData rebuilds the popup on each call so that its buttons follow the caller's message
 * style.
 */
using BriraTix.Properties;
using DD.FM;
using GUIDeviceLibrary.SafetyPopup;
using static DD.FM.Architecture.SafetyParams;

namespace BriraTix.Common.DialogBox
{
    /// <summary>
    /// Dialog "CommandDisconnectSafetyDialogBox": the warning before the command is released.
    /// User data: {unused, MsgStyle}; Buttons_Cancel_OK adds Cancel. Result[0] = 1 (OK) or 0 (Cancel).
    /// </summary>
    public class CommandDisconnectSafetyDialogBox : GenericSafetyDialogBox
    {
        public CommandDisconnectSafetyDialogBox()
            : base(eSafetyType.Warning, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE, ePopupButtonType.OK)
        {
            StatementOfHazard = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_HEADER;
            StatementOfAvoidance = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_BODY;
            StatementOfConsequence = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_FAILURE;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Only a MsgStyle equal to Buttons_Cancel_OK in the second slot adds Cancel; null, a
            // shorter array or another type gives OK alone.
            bool cancel = userData != null && userData.Length > 1 && userData[1] is MsgStyle && (MsgStyle)userData[1] == MsgStyle.Buttons_Cancel_OK;
            // This replaces the OK-only setup made by the constructor, with the same type and
            // title.
            safetyPopupControl.InitializeSafetyPopup(eSafetyType.Warning, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE, cancel ? ePopupButtonType.OK_CANCEL : ePopupButtonType.OK);
        }
    }
}
