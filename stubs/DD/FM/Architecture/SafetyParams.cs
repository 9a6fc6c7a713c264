// Stand-in for the missing functions manager's safety pop-up data: SafetyParams, what a safety message dialog shows (kind, title, buttons, statements).
namespace DD.FM.Architecture
{
    /// <summary>
    /// Content of a safety message dialog, given as user data to the safety dialog panels
    /// (DisplayComplexDialogBoxNoBorder(SafetyWarning, safetyParams)).
    /// </summary>
    public class SafetyParams
    {
        /// <summary>
        /// Seriousness of the hazard; the names are those of the safety message categories.
        /// </summary>
        public enum eSafetyType
        {
            Danger = 0,
            DANGER = 0,
            Warning = 1,
            WARNING = 1,
            Caution = 2,
            CAUTION = 2,
            Notice = 3,
            NOTICE = 3
        }

        /// <summary>
        /// Buttons of the safety pop-up.
        /// </summary>
        public enum ePopupButtonType
        {
            None = 0,
            YES_NO = 1,
            OK = 2,
            OK_CANCEL = 3,
            CancelWithCautionMessage = 4,
            OkOrCloseSafetyCaution = 5
        }

        public SafetyParams(eSafetyType safetyType, string title, ePopupButtonType popupButtonType,
            string statementOfHazard, string statementOfAvoidance, string statementOfConsequence, string moreInformation)
        {
            SafetyType = safetyType;
            Title = title ?? string.Empty;
            PopupButtonType = popupButtonType;
            StatementOfHazard = statementOfHazard ?? string.Empty;
            StatementOfAvoidance = statementOfAvoidance ?? string.Empty;
            StatementOfConsequence = statementOfConsequence ?? string.Empty;
        }

        public eSafetyType SafetyType { get; set; }

        public string Title { get; set; }

        public ePopupButtonType PopupButtonType { get; set; }

        public string StatementOfHazard { get; set; }

        public string StatementOfAvoidance { get; set; }

        public string StatementOfConsequence { get; set; }
    }
}
