using DD.FM.Architecture;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Dialog "SafetyWarningDialogId": the safety message of the SafetyParams given as user data
    /// (kind, title, buttons, statements). Result[0] = 1 when accepted, 0 when refused.
    /// </summary>
    public class SafetyWarningDialogBox : GenericSafetyDialogBox
    {
        public SafetyWarningDialogBox()
            : base(eSafetyType.Warning, string.Empty, ePopupButtonType.YES_NO)
        {
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            SafetyParams safetyParams = userData != null && userData.Length > 0 ? userData[0] as SafetyParams : null;
            if (safetyParams != null)
            {
                safetyPopupControl.InitializeSafetyPopup(safetyParams.SafetyType, safetyParams.Title, safetyParams.PopupButtonType);
                safetyPopupControl.SetStatements(safetyParams.StatementOfHazard, safetyParams.StatementOfAvoidance, safetyParams.StatementOfConsequence);
            }
        }
    }
}
